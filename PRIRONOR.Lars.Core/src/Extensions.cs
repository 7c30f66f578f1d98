using Utilities = PRIRONOR.DevicePackage.Kernel.Utilities;

namespace PRIRONOR.Lars.Core
{
    /// <summary>
    /// The device package's string and number helpers in the call form the activities use.
    /// </summary>
    public static class Extensions
    {
        public static string AddEscapeSequenceToDoubleQuote(this string inputString)
        {
            return Utilities.AddEscapeSequenceToDoubleQuote(inputString);
        }

        public static string EncloseInQuotes(this string inputString)
        {
            return Utilities.EncloseInQuotes(inputString);
        }

        public static int GetNumberOfDecimalPlaces(this double input)
        {
            return Utilities.GetNumberOfDecimalPlaces(input);
        }
    }
}
