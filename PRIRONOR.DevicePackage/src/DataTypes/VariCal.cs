/*
 * Holds a numeric range as a minimum, a maximum and a step increment, each settable after
 * construction; its text form shows only the maximum.
 */
namespace PRIRONOR.DevicePackage.DataTypes
{
    public class VariCal
    {
        public double Minimum
        {
            get;
            set;
        }
        public double Maximum
        {
            get;
            set;
        }
        public double Increment
        {
            get;
            set;
        }

        public VariCal(double min, double max, double inc)
        {
            this.Minimum = min;
            this.Maximum = max;
            this.Increment = inc;
        }

        /// <summary>
        /// Minimum and Increment are left out, so two ranges that share a maximum print the same.
        /// </summary>
        public override string ToString()
        {
            return this.Maximum.ToString();
        }
    }
}
