/*
 * Units with fixed numbers that leave gaps: 1, 2, 6, 7, 13 and 17 to 20 name no member, and
 * CustomUnit is 21.
 */
namespace PRIRONOR.Lars.Core.Data
{
    public enum Units
    {
        Gram = 0,
        Milligram = 3,
        Microgram = 4,
        Carat = 5,
        Ounce = 8,
        TroyOunce = 9,
        Grain = 10,
        PennyWeight = 11,
        Momme = 12,
        TaelHongKong = 14,
        TaelSingapore = 15,
        TaelTaiwanese = 16,
        CustomUnit = 21,
    }
}
