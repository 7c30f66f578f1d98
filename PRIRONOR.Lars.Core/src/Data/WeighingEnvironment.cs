/*
 * Weighing environment from VeryStable at 0 to VeryUnstable at 4, with display texts; Automatic,
 * at 5, has no match in the test Environment enums.
 */
namespace PRIRONOR.Lars.Core.Data
{
    public enum WeighingEnvironment
    {
        [EnumDescription("Very Stable")]
        VeryStable = 0,

        [EnumDescription("Stable")]
        Stable = 1,

        [EnumDescription("Standard")]
        Standard = 2,

        [EnumDescription("Unstable")]
        Unstable = 3,

        [EnumDescription("Very Unstable")]
        VeryUnstable = 4,

        [EnumDescription("Automatic")]
        Automatic = 5,
    }
}
