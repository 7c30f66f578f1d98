/*
 * Looks up a weighing tolerance for a mass from a table sorted by ascending nominal mass in grams.
 * Only accuracy class E2 has a table, and every other class yields 0. GetLimit converts the mass
 * to grams, finds the first entry whose nominal is at least that mass, and converts that entry's
 * limit back to the caller's unit. GetNKS runs the same search and returns the entry's NKS count.
 */
namespace PRIRONOR.DevicePackage.DataTypes
{
    public class ToleranceLimit
    {
        #region Fileds

        ToleranceEntry[] e2Class = new ToleranceEntry[] {
            new ToleranceEntry(1e-3, 6e-6, 6),
            new ToleranceEntry(2e-3, 6e-6, 6),
            new ToleranceEntry(5e-3, 6e-6, 6),
            new ToleranceEntry(10e-3, 8e-6, 6),
            new ToleranceEntry(20e-3, 10e-6, 6),
            new ToleranceEntry(50e-3, 12e-6, 6),
            new ToleranceEntry(100e-3, 15e-6, 6),
            new ToleranceEntry( 200e-3, 20e-6, 6),
            new ToleranceEntry(500e-3, 25e-6, 6),
            new ToleranceEntry(1, 30e-6, 5),
            new ToleranceEntry(2, 40e-6, 5),
            new ToleranceEntry(5, 50e-6, 5),
            new ToleranceEntry(10, 60e-6, 5),
            new ToleranceEntry(20, 80e-6, 5),
            new ToleranceEntry(50, 100e-6, 5),
            new ToleranceEntry(100, 150e-6, 5),
            new ToleranceEntry(200, 0.0003, 5),
            new ToleranceEntry(500, 0.00075, 5),
            new ToleranceEntry(1000, 0.0015, 4),
            new ToleranceEntry(2000, 0.003, 4),
            new ToleranceEntry(5000, 0.0075, 4),
            new ToleranceEntry(10000, 0.015, 3),
            new ToleranceEntry(20000, 0.03, 3),
            new ToleranceEntry(50000, 0.075, 3) 
        };

        /// <summary>
        /// Both searches bound their loop with this constant rather than the array length, so it
        /// must match the number of entries in e2Class.
        /// </summary>
        public const int E2EntryCnt = 24; // Number of E2 entries above

        #endregion

        #region Properties

        public ToleranceEntry[] E2Class
        { get { return e2Class; } }


        #endregion

        #region Constructors

        #endregion

        #region Methods

        public double GetLimit(double dMass, AccuracyClass accuracy, Unit unit)
        {
            ToleranceEntry[] Us_limits = null;
            int Us_limits_size = 0;
            int Us_limits_index = 0;
            int Us_rounding;
            Weight wVal;

            switch (accuracy)
            {
                case AccuracyClass.E2: 
                    Us_limits = E2Class;
                    Us_limits_size = E2EntryCnt;
                    break;

                default:
                    return 0;
            }

            // Convert the tolerance earlier!
            wVal = new Weight(dMass, unit);
            // When ChangeToUnit returns false the method returns 0, the same value it returns for
            // an unsupported class.
            if (!wVal.ChangeToUnit(Unit.Gram))
                return 0; // Something happend here

            dMass = wVal.Value;
            // Stops at the first entry with Nominal >= dMass, or at the last entry for larger
            // masses. For example, 150 g stops at the 200 g entry (limit 0.0003 g, NKS 5), and
            // 80000 g stops at the 50000 g entry. The table must stay sorted ascending for this to
            // pick the next nominal up.
            for (; Us_limits[Us_limits_index].Nominal < dMass && Us_limits_index < Us_limits_size - 1; Us_limits_index++)
            {
                ;
            }
            if (Us_limits_index < Us_limits_size)
            {
                dMass = Us_limits[Us_limits_index].Limit;
                Us_rounding = Us_limits[Us_limits_index].NKS;
            }
            else
            {
                dMass = Us_limits[Us_limits_size - 1].Limit;
                Us_rounding = Us_limits[Us_limits_size - 1].NKS;
            }

            // The found limit replaces the mass in the same Weight object and takes the entry's
            // NKS as Precision. It is then converted from grams back to the requested unit before
            // being returned.
            wVal.Value = dMass;
            wVal.Precision = Us_rounding;
            wVal.ChangeToUnit(unit);
            return wVal.Value;
        }

        public int GetNKS(double dMass, AccuracyClass accuracy)
        {
            ToleranceEntry[] Us_limits = null;
            int Us_limits_size = 0;
            int Us_limits_index = 0;

            switch (accuracy)
            {
                case AccuracyClass.E2:
                    Us_limits = E2Class;
                    Us_limits_size = E2EntryCnt;
                    break;

                default:
                    return 0;
            }

            // Unlike GetLimit, no unit conversion happens here: dMass is compared directly with
            // the gram nominals.
            for (; Us_limits[Us_limits_index].Nominal < dMass && Us_limits_index < Us_limits_size - 1; Us_limits_index++)
            {
                ;
            }

            int Us_rounding;
            if (Us_limits_index < Us_limits_size)
            {
                Us_rounding = Us_limits[Us_limits_index].NKS;
            }
            else
            {
                Us_rounding = Us_limits[Us_limits_size - 1].NKS;
            }
            return Us_rounding;
        }

        #endregion
    }

    /// <summary>
    /// One table row: a nominal mass in grams, its tolerance limit in grams, and the NKS count that
    /// GetLimit hands to Weight.Precision.
    /// </summary>
    public struct ToleranceEntry
    {
        public ToleranceEntry(double nominal, double limit, int nks)
        {
            Nominal = nominal;
            Limit = limit;
            NKS = nks;
        }

        #region Fields

        public double Nominal;
        public double Limit;
        public int NKS;

        #endregion
    }
}
