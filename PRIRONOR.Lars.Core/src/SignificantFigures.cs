/*
 * Formats a number to a given count of significant digits, counted from the first nonzero digit of
 * its fractional part, then adds any integer part back. The count of leading fractional zeros is
 * taken before and after rounding, so a round-up that removes a zero also removes one decimal
 * place.
 */
namespace PRIRONOR.Lars.Core
{
    using System;    

    public class SignificantFigures
    {
        public static string Format(double d, int significant)
        {
            string e = string.Empty;
            int i = 0;
            double s = 0;
            int zero = 0;
            int zeros = 0;
            int j = 0;
            double ip = 0;

            if (d >= 1)
            {
                ip = Math.Truncate(d);
                d = d - ip;
            }

            // Index 2 skips the "0." prefix, so 0.00123 gives zeros = 2.
            for (j = 2; j < d.ToString("0.############################").Length; j++)
            {
                if (d.ToString("0.############################")[j] == '0')
                    zeros++;
                else break;
            }

            while (d > 1)
            {
                d /= 10;
                i++;
            }

            int k = i;
            // For 0.00123 with 2 significant digits, this rounds to 4 places, giving 0.0012.
            s = Math.Round(d, significant + zeros);

            for (j = 2; j < s.ToString("0.############################").Length; j++)
            {
                if (s.ToString("0.############################")[j] != '0')
                    break;
                zero++;
            }

            // A fraction that rounds up to 1.0 costs one decimal place.
            if (s >= 1)
            {
                k++;
            }

            // For 0.0996 with 2 significant digits, s becomes 0.1 and zeros drops from 1 to 0, so
            // the output is "0.10".
            if (zero < zeros)
            {
                zeros--;
            }
               
            while (i > 0)
            {
                s *= 10;
                i--;
            }
               

            // Integer digits are not counted, so 12.5 with 2 significant digits gives "12.50".
            e = (ip + s).ToString("F" + (significant - k + zeros));
            return e;
        }

    }
}
