using System.ComponentModel;

namespace PRIRONOR.Lars.Core.Tests.ComparatorCalibration
{
    /// <summary>
    /// Pan shapes; the Description attribute holds the display text.
    /// </summary>
    public enum PanShapeEnum
    {
        [Description("N/A")]
        NA = 0,

        [Description("Round")]
        Round = 1,

        [Description("Rectangular")]
        Rectangular = 2,

        [Description("Star Shaped")]
        StarShaped = 3,
        // Other spellings the callers use, with the values of the members they name.
        None = NA,
        none = NA,
        undef = NA,
    }
}
