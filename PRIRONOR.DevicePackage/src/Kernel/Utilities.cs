/*
 * Static helpers used across the device code: copying into zero-terminated char buffers, counting
 * decimal places, minimum and maximum search, and average and standard deviation with zero-safe
 * division. They also cover rounding away from zero, quote escaping, and splitting on whitespace
 * while keeping quoted text together. The lazily created NumberFormat instance is shared by the
 * decimal-counting methods and by Statistics.Format, so the text they read or produce uses '.' as
 * the decimal separator whatever the current culture.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

using PRIRONOR.DevicePackage.DataTypes;

namespace PRIRONOR.DevicePackage.Kernel
{
    public class Utilities
    {
        /// <summary>
        /// Writes count characters into destination starting at offset, but the last of those
        /// positions always receives '\0' instead of source[count - 1]. With count -1, the count
        /// becomes source.Length + 1 capped at sizeOfDestination. For example, "abc" into a 10-char
        /// buffer writes a, b, c, \0, while a 3-char buffer gets a, b, \0. A count of 0 writes
        /// nothing.
        /// </summary>
        public static void CharBufferCopy(char[] destination, int offset, int sizeOfDestination, char[] source, int count)
        {

            // Last character in Source will be zero 
            if (count == -1)
            {
                count = Math.Min(source.Length + 1, sizeOfDestination);
            }
            
            for (int loopCount = 0; loopCount < count; loopCount++)
            {

                //This is a hack to set the last character in Source to zero 
                if (loopCount == (count - 1))
                {
                    destination[offset + loopCount] = (char)0;
                    continue;
                }

                destination[offset + loopCount] = source[loopCount];
            }
        }

        // returns all decimals places(including leading and non-leading zeros),
        // rounded digits are not considered
        public static int GetNumberOfDecimalPlaces(double input)
        {
            // The round-trip "R" string keeps every significant digit, and NumberFormat fixes '.'
            // as the separator, so in plain form the digits after '.' are the decimal places:
            // 0.125 gives "0.125" and 3.
            string notation = input.ToString("R", NumberFormat); 

            int decimalSeperatorIndex = notation.IndexOf('.');

            int dotNotationIndex = notation.IndexOf('E');

            if (decimalSeperatorIndex < 0 && dotNotationIndex < 0)
            {
                return 0;
            }

            if (dotNotationIndex > 0)
            {
                // In exponential form, the places are the negated exponent plus the mantissa
                // digits after '.'. For example, 1.5E-05 gives 5 + 1 = 6, 1E-05 gives 5, and a
                // positive exponent such as 1E+20 gives 0.
                int exponent = int.Parse(notation.Substring(dotNotationIndex + 1));
                if (exponent < 0)
                {
                    int numOfDigitsInMantissa = 0;
                    int decimalMagintudeFromExponent = Math.Abs(exponent);

                    if (decimalSeperatorIndex >= 0 && (decimalSeperatorIndex + 1) != dotNotationIndex)
                    {
                        // exclude the decimal seperator
                        numOfDigitsInMantissa = dotNotationIndex - decimalSeperatorIndex - 1;
                        return (decimalMagintudeFromExponent + numOfDigitsInMantissa);
                    }

                    return decimalMagintudeFromExponent;
                }

                return 0;
            }


            int numOfDecimals = notation.Length - decimalSeperatorIndex - 1;
            
            return numOfDecimals;
        }

        public static double GetMaximum(double[] arrayOfDouble)
        {
            // Defaults to comparing by magnitude.
            return GetMaximum(arrayOfDouble, true);
        }

        /// <summary>
        /// An empty array returns 0. With absolute false this is a plain maximum; for example, -5,
        /// 3 gives 3.
        /// </summary>
        public static double GetMaximum(double[] arrayOfDouble, bool absolute)
        {
            if (arrayOfDouble.Length > 0)
            {
                int count = 0;
                double maximum = absolute ? Math.Abs(arrayOfDouble[count++]) : arrayOfDouble[count++];

                for (; count < arrayOfDouble.Length; count++)
                {
                    double number = absolute ? Math.Abs(arrayOfDouble[count]) : arrayOfDouble[count];

                    if (number > (absolute ? Math.Abs(maximum) : maximum))
                    {
                        maximum = arrayOfDouble[count];
                    }
                }

                return maximum;
            }
            
            return 0;
        }

        /// <summary>
        /// Collects each Weight's Value and passes them to the one-argument GetMaximum.
        /// </summary>
        public static double GetMaximum(Weight[] arrayOfWeights, bool absolute)
        {
            List<double> values = new List<double>();

            foreach (Weight weight in arrayOfWeights)
            {
                values.Add(weight.Value);
            }

            return GetMaximum(values.ToArray());
        }

        public static double GetMinimum(double[] arrayOfDouble)
        {
            return GetMinimum(arrayOfDouble, true);
        }

        /// <summary>
        /// An empty array returns 0. With absolute false this is a plain minimum; for example, 4,
        /// -2, 7 gives -2.
        /// </summary>
        public static double GetMinimum(double[] arrayOfDouble, bool absolute)
        {
            if (arrayOfDouble.Length > 0)
            {
                int count = 0;
                double minimum = arrayOfDouble[count++];

                for (; count < arrayOfDouble.Length; count++)
                {
                    double number = absolute ? Math.Abs(arrayOfDouble[count]) : arrayOfDouble[count];

                    if (number < minimum)
                    {
                        minimum = number;
                    }
                }

                return minimum;
            }

            return 0;
        }

        /// <summary>
        /// Collects each Weight's Value and passes them to the one-argument GetMinimum.
        /// </summary>
        public static double GetMinimum(Weight[] arrayOfWeights, bool absolute)
        {
            List<double> values = new List<double>();

            foreach (Weight weight in arrayOfWeights)
            {
                values.Add(weight.Value);
            }

            return GetMinimum(values.ToArray());
        }

        private static NumberFormatInfo nfi;

        /// <summary>
        /// Created on first access and then reused. A new NumberFormatInfo has culture-independent
        /// defaults such as '.' for the decimal separator, and the group separator is set to '.' as
        /// well.
        /// </summary>
        public static NumberFormatInfo NumberFormat 
        {
            get 
            {
                if (nfi == null)
                {
                    nfi = new NumberFormatInfo();
                    nfi.NumberGroupSeparator = ".";
                }

                return nfi;
            }
        }

        /// <summary>
        /// Accepts anything DateTime.Parse accepts under the current culture, so the same text can
        /// pass on one machine and fail on another. Null returns false without parsing.
        /// </summary>
        public static bool CheckDate(string date)
        {
            if (date == null)
            {
                return false;
            }
            try
            {
                DateTime.Parse(date);
                return true;
            }
            catch
            {
                return false;
            }
        }

        public static decimal ConvertToDecimal(int resolution)
        {
            // Starts from 1.0 (mantissa 10, scale 1) and divides by ten resolution times, turning
            // a count of decimals into a step size. For example, 3 gives 0.001, and zero or a
            // negative value gives 1.0.
            decimal returned = new decimal(10, 0, 0, false, 1);
            while (resolution-- > 0)
            {
                returned /= 10;
            }

            return returned;
        }

        public static string[] ParseIntoParts(String input)
        {
            // Splits on whitespace only when an even number of double quotes, zero included,
            // follows it to the end of the string, so whitespace inside a quoted segment does not
            // split. For example, a b "c d" gives a, b and "c d", with the quotes kept.
            String regFormat = @"\s+(?!([^""]*""[^""]*"")*[^""]*""[^""]*$)";

            System.Text.RegularExpressions.Regex r = new System.Text.RegularExpressions.Regex(regFormat);

            String[] parts = r.Split(input);

            return parts;
        }

        /// <summary>
        /// Returns the longest prefix of input whose characters all occur in pattern. With pattern
        /// "0123456789", "42kg" gives "42"; a first character outside pattern gives an empty
        /// string.
        /// </summary>
        public static String SpanInluding(string input, string pattern)
        {
            String returned = String.Empty;

            for (int i = 0; i < input.Length; i++)
            {
                if (pattern.IndexOf(input[i]) == -1)
                {
                    break;
                }
                returned += input[i];
            }

            return returned;
        }

        public static int IndexOfNonNumeric(string source)
        {
            // Returns -1 when every character is numeric or the string is empty. Char.IsNumber
            // also accepts Unicode numeric characters beyond 0-9.
            int index = -1;

            for (int i = 0; i < source.Length; i++)
            {
                if (!Char.IsNumber(source[i]))
                {
                    index = i;
                    break;
                }
            }

            return index;
        }

        public static String GetWholeNumber(String floatNumber, char decimalPoint)
        {
            int index = floatNumber.IndexOf(decimalPoint);

            if (index > -1)
            {
                return floatNumber.Substring(0, index);
            }

            return floatNumber;
        }

        /// <summary>
        /// Keeps the separator: "12.50" with '.' gives ".50" here and "12" from GetWholeNumber.
        /// Without the separator, the decimal part is empty and the whole string is the whole
        /// number.
        /// </summary>
        public static String GetDecimalNumber(String floatNumber, char decimalPoint)
        {
            int index = floatNumber.IndexOf(decimalPoint);

            if (index > -1)
            {
                return floatNumber.Substring(index);
            }

            return String.Empty;
        }

        public static int GetNumberOfDecimalsFromPrecision(decimal precision)
        {
            // A decimal's text keeps the trailing zeros of its scale, so 0.010m gives 3, 0.01m
            // gives 2, and 5m gives 0.
            string notation = precision.ToString(NumberFormat); // see same function  above
            int numOfDecimals = -1;

            int decimalSeperatorIndex = notation.IndexOf('.');
            if (decimalSeperatorIndex < 0)
            {
                numOfDecimals = 0;
            }
            else
            {
                numOfDecimals = notation.Length - decimalSeperatorIndex - 1;
            }

            return numOfDecimals;
        }


        public static int GetPrecision(Double number)
        {
        	// For a value below 1, counts the multiplications by ten needed until the integer
        	// part's last digit is non-zero, which is the position of the first significant
        	// decimal. For example, 0.05 becomes 0.5 (digit 0) and then 5, giving 2. Values of 1
        	// or more, and 0, give 0.
        	int result = 0;
        	
        	if ((int) number >= 1)
			{
        		return 0;
			}
        	
        	while (number != 0)
			{
        		number *= 10;
        		result++;
        		
				int residual =  ((int) number) % 10;

        		if(residual != 0)
				{
        			break;
				}
        	}


            return result;
        }
        #region Statistic
        /// <summary>
        /// Returns the standard deviations
        /// </summary>
        /// <param name="data">Data</param>
        /// <returns>sample standard deviations of the data values contained in an array</returns>
        public static double StandardDeviation(double[] data)
        {
            double returnValue = 0;
            double avg = 0;
            double total = 0;
            int count = 0;

            try
            {
                count = data.Length;

                if (count == 0)
                {
                    return returnValue;
                }

                avg = Average(data);

                for (int loop = 0; loop < count; loop++)
                {
                    total = total + Math.Pow(data[loop] - avg, 2);
                }

                // Divides by the count, not count - 1. For example, 2, 4, 6 gives sqrt(8 / 3),
                // about 1.633, whereas Statistics.Stdev gives 2 for the same data. An empty array
                // returns 0 before any division.
                returnValue = Math.Sqrt(SafeDivide(total, count));
            }
            catch (Exception)
            {
                throw;
            }
            return returnValue;
        }


        /// <summary>
        /// Returns the standard deviations
        /// </summary>
        /// <param name="data">Data</param>
        /// <param name="precision">Precision</param>
        /// <returns>sample standard deviations of the data values contained in an array</returns>
        public static double StandardDeviation(double[] data, int precision)
        {
            double returnValue = 0;
            double avg = 0;
            double total = 0;
            int count = 0;

            try
            {
                count = data.Length;

                if (count == 0)
                {
                    return returnValue;
                }

                // This Average overload rounds the sum, not the mean, so avg may carry more than
                // precision decimals. Only the final deviation is rounded to precision.
                avg = Average(data, precision);

                for (int loop = 0; loop < count; loop++)
                {
                    total = total + Math.Pow(data[loop] - avg, 2);
                }

                returnValue = Round(Math.Sqrt(SafeDivide(total, count)), precision);
            }
            catch (Exception)
            {
                throw;
            }
            return returnValue;
        }
        /// <summary>
        /// Returns the average.
        /// </summary>
        /// <param name="data">Data</param>
        /// <returns>average of the data values contained in an array</returns>
        public static double Average(double[] data)
        {
            double returnValue = 0;

            try
            {
                for (int loop = 0; loop < data.Length; loop++)
                {
                    returnValue += data[loop];
                }
                // An empty array gives 0 because SafeDivide maps a zero denominator to 0 instead
                // of NaN.
                return SafeDivide(returnValue, data.Length);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Returns the average.
        /// </summary>
        /// <param name="data">Data</param>
        /// <param name="precision">Precision</param>
        /// <returns>average of the data values contained in an array</returns>
        public static double Average(double[] data, int precision)
        {
            double returnValue = 0;

            try
            {
                for (int loop = 0; loop < data.Length; loop++)
                {
                    returnValue += data[loop];
                }
                return SafeDivide(Round(returnValue, precision), data.Length);

            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Returns the quotient.
        /// </summary>
        /// <param name="value1">Numerator</param>
        /// <param name="value2">Denominator</param>
        /// <returns>quotient of the 2 numbers</returns>
        public static double SafeDivide(double value1, double value2)
        {
            double returnValue = 0;

            try
            {
                // Returns 0 when either operand is 0, so x / 0 gives 0 instead of infinity or NaN;
                // other inputs give the ordinary quotient.
                if (value1 == 0 || value2 == 0)
                {
                    return returnValue;
                }
                returnValue = value1 / value2;

            }
            catch { }

            return returnValue;
        }

        #endregion
        public double SafeRound(double input, int numberOfDigits)
        {
            // Rounds twice, both times away from zero: first to one extra digit, then to
            // numberOfDigits. For example, 2.49 to 0 digits becomes 2.5 and then 3, where a single
            // Round gives 2.
            double temp = Round(input, numberOfDigits + 1);

            return Round(temp, numberOfDigits);
        }

        public static double Round(double input, int numberOfDigits)
        {
            // Both overloads round midpoints away from zero, so 2.5 gives 3 and -2.5 gives -3,
            // instead of the default banker's rounding that gives 2.
            return System.Math.Round(input, numberOfDigits, System.MidpointRounding.AwayFromZero);
        }

        public static decimal Round(decimal input, int numberOfDigits)
        {
            return System.Math.Round(input, numberOfDigits, System.MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// Maps Environment.OSVersion to a product name for a fixed set of releases and returns an
        /// empty string for any platform or version not matched.
        /// </summary>
        public static string GetWindowsVersion()
        {
            string returnString = string.Empty;

            System.OperatingSystem runningSystem = System.Environment.OSVersion;

            switch (runningSystem.Platform)
            {
                case System.PlatformID.Win32Windows:
                    int minorVersion = runningSystem.Version.Minor;

                    switch (minorVersion)
                    {
                        case 0:
                            returnString = "Windows 95";
                            break;

                        case 10:
                            int revision = runningSystem.Version.Revision;
                            if (runningSystem.Version.Build == 2222)
                            {
                                returnString = "Windows 98 Second Edition";
                            }
                            else
                            {
                                returnString = "Windows 98";
                            }
                            break;

                        case 90:
                            returnString = "Windows Me";
                            break;
                    }

                    break;
                case System.PlatformID.Win32NT:
                    switch (runningSystem.Version.Major)
                    {
                        case 3:
                            returnString = "Windows NT 3.51";
                            break;
                        case 4:
                            returnString = "Windows NT 4.0";
                            break;
                        case 5:
                            if (runningSystem.Version.Minor == 0)
                            {
                                returnString = "Windows 2000";
                            }
                            else
                            {
                                returnString = "Windows XP";
                            }
                            break;
                    }

                    // For NT, this check overrides the major-version result. It requires build
                    // 7600 or higher, major 6 or higher and minor 1 or higher, so a version with
                    // minor 0 and major 6 or more, such as 6.0 or 10.0, gives an empty string.
                    if (runningSystem.Version.Build >= 7600 && runningSystem.Version.Major >= 6 && runningSystem.Version.Minor >= 1)
                    {
                        returnString = "Windows 7";
                    }

                    break;
            }
            return returnString;
        }

        public static string AddEscapeSequenceToDoubleQuote(string inputString)
        {
            // Puts a backslash before every double quote and copies all other characters
            // unchanged; RemoveEscapeSequenceFromDoubleQuote turns each backslash-quote pair back
            // into a bare quote.
            string outString = string.Empty;
            char inputStringLetter;
            foreach (char c in inputString)
            {
                inputStringLetter = c;
                switch (inputStringLetter)
                {
                    case '"':
                        outString = outString + "\\\"";
                        break;
                    default:
                        outString = outString + inputStringLetter;
                        break;
                }
            }

            return outString;
        }

        public static string EncloseInQuotes(string inputString)
        {
            // Inner quotes are not escaped; AddEscapeSequenceToDoubleQuote does that separately.
            return "\"" + inputString + "\"";
        }

        public static string RemoveEnclosingQuotes(string inputString)
        {
            string outString = string.Empty;

            // Strips one quote from each end only when both ends are quotes; text quoted on one
            // side only is returned unchanged.
            if (inputString[0] == '"' && inputString[inputString.Length - 1] == '"')
            {
                outString = inputString.Substring(1, inputString.Length - 2);
            }
            else
            {
                outString = inputString;
            }
            return outString;
        }

        public static string RemoveEscapeSequenceFromDoubleQuote(string inputString)
        {
            return inputString.Replace(@"\""", "\"");
        }
    }
}
