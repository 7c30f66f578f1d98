/*
 * Minimum weight certificate kinds with display texts; WithoutCertificate is 0, so an unset field
 * of this type reads as it.
 */
namespace PRIRONOR.Lars.Core.Data
{
    public enum MinWeighType
    {
        [EnumDescription("Without Certificate")]
        WithoutCertificate = 0,

        [EnumDescription("Static With Synerex Alnolor Certificate")]
        StaticWithPelnoTroCertificate = 1,

        [EnumDescription("Static With Third Party Certificate")]
        StaticWithThirdPartyCertificate = 2,

        [EnumDescription("Dynamic")]
        Dynamic = 3
    }
}
