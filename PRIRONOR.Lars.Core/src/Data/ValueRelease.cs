/*
 * Value release from VeryFast at 0 to VeryReliable at 4, with display texts; unlike the test
 * copies of this enum, it has no undefined at -1.
 */
namespace PRIRONOR.Lars.Core.Data
{
    public enum ValueRelease
    {
        [EnumDescription("Very Fast")]
        VeryFast = 0,

        [EnumDescription("Fast")]
        Fast = 1,

        [EnumDescription("Reliable And Fast")]
        ReliableAndFast = 2,

        [EnumDescription("Reliable")]
        Reliable = 3,

        [EnumDescription("Very Reliable")]
        VeryReliable = 4
    }
}
