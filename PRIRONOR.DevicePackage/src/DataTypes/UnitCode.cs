/*
 * Numbers units two ways. UnitCode gives each unit a plain code, and AllUnits gives each one a bit
 * flag, so several units can be OR-ed into one set. For codes 0 to 20 the flag is 1 shifted left
 * by the code: Ounce, code 8, becomes 0x100.
 */
using System;

namespace PRIRONOR.DevicePackage.DataTypes
{
    public enum UnitCode
    {
        Gram = 0,
        Kilogram = 1,
        Ton = 2,
        Milligram = 3,
        Microgram = 4,
        Carat = 5,
        Newton = 6,
        Pound = 7,
        Ounce = 8,
        TroyOunce = 9,
        Grain = 10,
        PennyWeight = 11,
        Momme = 12,
        Mesghal = 13,
        HongKongTael = 14,
        SingaporeTael = 15,
        TaiwanTael = 16,
        Tical = 17,
        Tola = 18,
        Baht = 19,
        PoundOunces = 20,
        /// <summary>
        /// Codes 21 and 22 are not assigned, so the list jumps from PoundOunces at 20 to None at
        /// 23.
        /// </summary>
        None = 23,    // NOT AN ACTUAL UNIT CODE, NEEDED FOR NO UNIT SELECTED
        Custom = 24,  //"user unit"
        Pieces = 25,
        Stueck = 26,
        Prozent = 27,
        Promille = 28,
        Celsius = 29,
        CM = 30,
        M = 31,
    }

    /// <summary>
    /// Flags values can be combined, so one AllUnits value can hold any subset of these units.
    /// </summary>
    [Flags]
    public enum AllUnits
    {
        Gram = 0x00000001,
        Kilogram = 0x00000002,
        Ton = 0x00000004,
        Milligram = 0x00000008,
        Microgram = 0x00000010,
        Carat = 0x00000020,
        Newton = 0x00000040,
        Pound = 0x00000080,
        Ounce = 0x00000100,
        TroyOunce = 0x00000200,
        Grain = 0x00000400,
        PennyWeight = 0x00000800,
        Momme = 0x00001000,
        Mesghal = 0x00002000,
        HongKongTael = 0x00004000,
        SingaporeTael = 0x00008000,
        TaiwanTael = 0x00010000,
        Tical = 0x00020000,
        Tola = 0x00040000,
        Baht = 0x00080000,
        PoundOunces = 0x00100000,
        /// <summary>
        /// Bits 21 to 24 are reserved. From here on the bit positions no longer follow the UnitCode
        /// numbers: NoUnit is bit 25, while UnitCode.None is 23.
        /// </summary>
        NotUsed1 = 0x00200000,
        NotUsed2 = 0x00400000,
        NotUsed3 = 0x00800000,
        NotUsed4 = 0x01000000,
        NoUnit = 0x02000000,
        Piece = 0x04000000,
        Percent = 0x08000000,
        Custom1 = 0x10000000,
    }
}
