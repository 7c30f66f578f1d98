namespace PRIRONOR.Lars.Core.Tests.USP41MinWeigh
{
    /// <summary>
    /// USP41 test types as the settings name them, with their USP41TestType values: the annual test
    /// rounds the relative error to 0.1 %, the initial one to 0.10 %.
    /// </summary>
    public enum USP41TestTypes
    {
        Undefined = USP41TestType.undefined,
        Annual = USP41TestType.USPZeroPointOneRounded,
        Initial = USP41TestType.USPZeroPointOneZeroRounded
    }
}
