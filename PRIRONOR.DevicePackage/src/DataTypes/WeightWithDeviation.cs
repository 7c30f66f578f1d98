/*
 * Holds one array of weights and one of deviations; nothing here checks that their lengths match.
 */
namespace PRIRONOR.DevicePackage.DataTypes
{
    public class WeightWithDeviation
    {
        #region Properties

        public Weight[] Weights
        { get; set; }

        public Weight[] Deviations
        { get; set; }

        #endregion
    }
}
