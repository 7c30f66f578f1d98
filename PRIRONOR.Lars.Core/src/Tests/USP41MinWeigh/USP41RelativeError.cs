/*
 * undefined is -1, ZeroPointOne is 0 and One is 1.
 */
namespace PRIRONOR.Lars.Core.Tests.USP41MinWeigh
{
    public enum USP41RelativeError
    {
        undefined = -1,
        ZeroPointOne = 0,
        One = 1,
    }
}
