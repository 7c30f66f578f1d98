/*
 * Calibration kinds are numbered from 1, so an unset value, 0, names no member; EnumDescription
 * gives each one its display text.
 */
namespace PRIRONOR.Lars.Core.Data
{
    public enum CalibrationType
    {
        [EnumDescription("Static Calibration By Synerex Alnolor")]
        StaticCalibrationByPelnoTro = 1,

        [EnumDescription("Static Calibration By Third Party")]
        StaticCalibrationByThirdParty = 2,

        [EnumDescription("Dynamic")]
        Dynamic = 3
    }
}
