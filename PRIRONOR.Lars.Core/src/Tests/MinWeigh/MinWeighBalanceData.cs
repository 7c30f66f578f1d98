using PRIRONOR.DevicePackage.DataTypes;

namespace PRIRONOR.Lars.Core.Tests.MinWeigh
{
    /// <summary>
    /// Daten einer Waage für Mindestlast
    /// </summary>
    public class MinWeighBalanceData
    {
        /// <summary>
        /// Modell
        /// </summary>
        public string ModelName { get; set; }

        /// <summary>
        /// Kunde
        /// </summary>
        public string CustomerName { get; set; }

        /// <summary>
        /// Hersteller
        /// </summary>
        public string Manufacturer { get; set; }

        /// <summary>
        /// wiederholbarkeit1
        /// </summary>
        public decimal Repeatability1 { get; set; }

        /// <summary>
        /// maximale Menge1
        /// </summary>
        public decimal MaxCapacity1 { get; set; }

        /// <summary>
        /// Wiederholbarkeit2
        /// </summary>
        public decimal Repeatability2 { get; set; }

        /// <summary>
        /// maximale Menge2
        /// </summary>
        public decimal MaxCapacity2 { get; set; }

        /// <summary>
        /// Messaufgabe
        /// </summary>
        public RangeType RangeType { get; set; }

        /// <summary>
        /// Daten sind korrekt
        /// </summary>
        public bool Valid { get; set; }

        /// <summary>
        /// Clear Daten
        /// </summary>
        public void Clear()
        {
            // CustomerName is not reset here and keeps its previous value.
            this.ModelName = string.Empty;
            this.Manufacturer = string.Empty;
            this.MaxCapacity1 = 0.0m;
            this.MaxCapacity2 = 0.0m;
            this.Repeatability1 = 0.0m;
            this.Repeatability2 = 0.0m;
            this.RangeType = RangeType.Unknown;
            // Cleared data always counts as invalid until Valid is set again.
            this.Valid = false;
        }
    }
}
