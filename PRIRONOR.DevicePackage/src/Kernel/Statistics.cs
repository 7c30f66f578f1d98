/*
 * Static helpers for the mean, sample variance and standard deviation over the first samples
 * elements of an array, and for fixed-point text using Utilities.NumberFormat.
 */
using System;

namespace PRIRONOR.DevicePackage.Kernel
{
    public class Statistics
    {
        //avg
        public static double Average(double[] data, int samples)
        {
            // Only the first samples entries are summed, so data may be longer than samples; zero
            // samples gives 0.
            if (samples == 0)
            {
                return 0;
            }
            double DataSum = 0;
            for (int i = 0; i < samples; i++)
            {
                DataSum = DataSum + data[i];
            }
            return (DataSum/samples);
        }
      
        //var
        public static double Variance(double[] data, int samples)
        {
            double SampleAvg = Average(data, samples);
            double SampleVar = 0;
            for (int i = 0; i < samples; i++)
            {
                SampleVar = SampleVar
                             + System.Math.Pow(data[i] - SampleAvg, 2);
            }
            // Divides by samples - 1, the sample form: for 2, 4, 6 the mean is 4, the squared
            // deviations sum to 8, and the result is 4.
            return (SampleVar/(samples-1));
        }

        //stdev
        public static double Stdev(double[] data, int samples)
        {
            return Math.Sqrt(Variance(data, samples));
        }

        public static string Format(Double value, int precision)
        {
            // Builds a pattern with precision zeros after the point; precision 3 gives
            // "{0:0.000}".
            string format = "{0:0.";
            for (int i = 0; i < precision; i++)
            {
                format += "0";
            }
            format += "}";

            string returned=String.Format(Utilities.NumberFormat, format, value);

            return returned;
        }

        public static string FloatingPointToString(double input)
        {
            // Uses every digit of the round-trip form as the precision, so 0.125 formats as
            // "0.125".
            string returned = Statistics.Format(input, Utilities.GetNumberOfDecimalPlaces(input));

            return returned;
        }
        
    }
}
