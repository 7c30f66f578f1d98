/*
 * Holds one comparator balance's identity, its repeatability and maximum capacity for two ranges,
 * the range type and a validity flag. Clear resets all of these except CustomerName to empty
 * strings, zeros, RangeType.Unknown and false.
 */
namespace PRIRONOR.Lars.Core.Tests.ComparatorCalibration
{
    public class ComparatorBalanceData
    {
        public string ModelName { get; set; }
        public string CustomerName { get; set; }
        public string Manufacturer { get; set; }
        public decimal Repeatability1 { get; set; }
        public decimal MaxCapacity1 { get; set; }
        public decimal Repeatability2 { get; set; }
        public decimal MaxCapacity2 { get; set; }
        public RangeType RangeType { get; set; }
        public bool Valid { get; set; }

        public void Clear()
        {
            ModelName = string.Empty;
            Manufacturer = string.Empty;
            MaxCapacity1 = 0.0m;
            MaxCapacity2 = 0.0m;
            Repeatability1 = 0.0m;
            Repeatability2 = 0.0m;
            RangeType = RangeType.Unknown;
            Valid = false;
        }
    }
}
