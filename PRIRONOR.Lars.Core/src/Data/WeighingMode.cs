/*
 * Weighing modes with display texts, numbered 0 to 6; values 0 to 3 match the test WeighingMode
 * enums, which spell Checkweighing with a lower-case w.
 */
namespace PRIRONOR.Lars.Core.Data
{
    public enum WeighingMode
    {
        [EnumDescription("Universal")]
        Universal = 0,

        [EnumDescription("Dosing")]
        Dosing = 1,

        [EnumDescription("Sensor Mode")]
        SensorMode = 2,

        [EnumDescription("Check Weighing")]
        CheckWeighing = 3,

        [EnumDescription("Dynamic Weighing")]
        DynamicWeighing = 4,

        [EnumDescription("NA")]
        NA = 5,

        [EnumDescription("No Filter")]
        NoFilter = 6,
    }
}
