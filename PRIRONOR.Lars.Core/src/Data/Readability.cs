/*
 * Values don't follow size: d1 to d1000 are 0 to 3, then d2 is 4 and d5 is 5.
 */
namespace PRIRONOR.Lars.Core.Data
{
    public enum Readability
    {
        [EnumDescription("1d")]
        d1 = 0,

        [EnumDescription("10d")]
        d10 = 1,

        [EnumDescription("100d")]
        d100 = 2,

        [EnumDescription("1000d")]
        d1000 = 3,

        [EnumDescription("2d")]
        d2 = 4,

        [EnumDescription("5d")]
        d5 = 5,
    }
}
