/*
 * Holds one measured value with its unit, display precision, status and validity flag, and
 * converts it to and from text. Parse reads a string such as "12.340 kg", and ToString writes it
 * back with Precision decimals and the unit symbol. ChangeToUnit rescales Value and Precision
 * together through grams using the factor table in Unit. The operators combine raw values and keep
 * the left operand's unit.
 */
using System;
using PRIRONOR.DevicePackage.Kernel;

namespace PRIRONOR.DevicePackage.DataTypes
{
    public class Weight
    {
        #region GetterSetter
        //-------------------------------------------------

        public WeightStatus Status
        {
            get;
            set;
        }
        public double Value
        {
            get;
            set;
        }
        public int Precision
        {
            get;
            set;
        }
        public Unit Unit
        {
            get;
            set;
        }
        public bool Valid
        {
            get;
            set;
        }
        //-------------------------------------------------
        #endregion



        public Weight()
        {
            Status = WeightStatus.Unknown;
            Unit = Unit.Unknown;
        }

        public Weight(double value, Unit unit)
        {
            Status = WeightStatus.Unknown;
            Value = value;
            Unit = unit;
        }


        /// <summary>
        /// Precision is taken from the scale of the step passed in: 0.01m prints as "0.01" and
        /// gives 2, 1m gives 0, and 0.010m gives 3 because the decimal keeps its trailing zero.
        /// Unlike the two-argument form, this constructor sets Valid.
        /// </summary>
        public Weight(double value, Unit unit, decimal precision)
        {
            Value = value;
            Unit = unit;
     
            String s = precision.ToString(Utilities.NumberFormat);
            Int32 idx = s.IndexOf('.');
            if (idx >= 0)
            {
                Precision = s.Length - idx - 1;
            }
            else
            {
                Precision = 0;
            }
            Status = WeightStatus.Unknown;
            Valid = true;
        }


        /// <summary>
        /// Splits on spaces, ignoring repeats. The first token is the number and an optional second
        /// token is the unit, e.g. "12.340 kg" gives 12.34, Kilogram, Precision 3. Without a unit
        /// token Unit stays Unknown, and without a point, or with a leading one as in ".5",
        /// Precision stays 0. Empty or null text and number format errors throw to the caller.
        /// </summary>
        public static Weight Parse(string text)
        {
            Weight w = new Weight();
            try
            {
                String[] ss = text.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                w.Value = double.Parse(ss[0],Utilities.NumberFormat);
                if (ss.Length > 1)
                {
                    w.Unit = Unit.Parse(ss[1]);
                }

                int idx = ss[0].IndexOf('.');
                if (idx > 0)
                {
                    w.Precision = ss[0].Length - 1 - idx;
                }

                w.Valid = true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return w;
        }

        /// <summary>
        /// Values are combined as they stand, so callers bring both operands to one unit first,
        /// e.g. with ChangeToUnit. The result takes the left unit, Precision 0 and Status Unknown.
        /// </summary>
        public static Weight operator -(Weight subtractor, Weight subtrahend)
        {
            Weight w = new Weight();

            w.Value = subtractor.Value - subtrahend.Value;
            w.Valid = true;
            w.Unit = subtractor.Unit;

            return w;
        }

        public static Weight operator +(Weight addend1, Weight addend2)
        {
            Weight w = new Weight();

            w.Value = addend1.Value + addend2.Value;
            w.Valid = true;
            w.Unit = addend1.Unit;

            return w;
        }

        public static Weight operator +(Weight addend1, double addend2)
        {
            Weight w = new Weight();

            w.Value = addend1.Value + addend2;
            w.Valid = true;
            w.Unit = addend1.Unit;

            return w;
        }

        /// <summary>
        /// Builds a custom format with Precision zeros: Precision 3 gives "{0:0.000}", so 12.34
        /// prints as "12.340 kg". A negative Precision, as after Clear, adds no zeros, and a null
        /// Unit leaves only the trailing space.
        /// </summary>
        public override string ToString()
        {
            String textFormat = "{0:0.";
            for (int i = 0; i < Precision; i++)
            {
                textFormat += "0";
            }
            textFormat += "}";

            String text = String.Format(Utilities.NumberFormat, textFormat, Value);

            text += " ";

            if (Unit != null)
            {
                text += Unit.Text;
            }
            return text;
        }

        public string ToString(Boolean withUnit)
        {
            String textFormat = "{0:0.";
            for (int i = 0; i < Precision; i++)
            {
                textFormat += "0";
            }
            textFormat += "}";

            // Formats with the current culture, unlike ToString(), which passes
            // Utilities.NumberFormat.
            String text = String.Format(textFormat, Value);

            if (withUnit)
            {
                text += " ";

                if (Unit != null)
                {
                    text += Unit.Text;
                }
            }

            return text;
        }



        public void Clear()
        {
            Unit = null;
            Valid = false;
            Value = 0.0;
            Precision = -1;
        }

        /// <summary>
        /// Status is not copied.
        /// </summary>
        public void Copy(Weight src)
        {
            Unit = src.Unit;
            Valid = src.Valid;
            Value = src.Value;
            Precision = src.Precision;
        }

        /// <summary>
        /// Returns false and leaves the value untouched when either unit is not convertible,
        /// including a null Unit after Clear. In this method Unit names the property for instance
        /// access and the type for static calls.
        /// </summary>
        public Boolean ChangeToUnit(Unit newUnit)
        {
            if (Unit.IsConvertableUnit(newUnit) == false ||
                Unit.IsConvertableUnit(Unit) == false)
            {
                // Unconvertable Unit found
                return false;
            }

            if (newUnit == Unit)
            {
                // same, no change
                return true;
            }

            if (Unit != Unit.Gram)
            {
                this.Value /= Unit.UnitConversionFactor[Unit.Code];
                // Precision shifts by the factor's decimal magnitude, e.g. kg to g: factor 0.001,
                // Log10 -3, so the count of decimals drops by 3.
                this.Precision += (int)Math.Ceiling(Math.Log10(Unit.UnitConversionFactor[Unit.Code]));
                this.Unit = Unit.Gram;
            }

            if (newUnit != Unit.Gram)
            {
                // Passing the product through decimal keeps at most 15 significant digits, which
                // drops binary noise before the value is stored back.
                decimal i = Convert.ToDecimal(Value * Unit.UnitConversionFactor[newUnit.Code]);
                Value = Convert.ToDouble(i);
                // E.g. 1500 g to lb: the factor is 0.00220462, its Log10 is about -2.66 and the
                // ceiling is -2, so Precision rises by 2 and 3.30693 prints as 3.31 lb.
                this.Precision -= (int)Math.Ceiling(Math.Log10(Unit.UnitConversionFactor[newUnit.Code]));
                this.Unit = newUnit;
            }
            return true;
        }
    }
}
