namespace LARSII.Modules
{
	/// <summary>
	/// Tools ▸ Test Equipment: the test equipment a technician carries are the test weight sets,
	/// so this is the weight set editor (C:\LARS_II\Data\WeightSet.xml) under the equipment's name.
	/// </summary>
	public class TestEquipment : WeightSetModule
	{
		public TestEquipment()
		{
			this.Name = "TestEquipment";
		}
	}
}
