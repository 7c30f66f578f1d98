/*
 * Test result: Unknown 0, Failed 1, Passed 2 and Aborted 3; Unknown is the unset value.
 */
namespace PRIRONOR.Lars.Core.Tests.USP41MinWeigh
{
    public enum USP41TestStatus
    {
        Unknown = 0,
        Failed = 1,
        Passed = 2,
        Aborted = 3
    }
}
