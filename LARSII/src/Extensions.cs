namespace LARSII
{
    using PRIRONOR.DevicePackage.Kernel;

    /// <summary>
    /// The helpers the screens call in extension form.
    /// </summary>
    public static class Extensions
    {
        /// <summary>The object as T, or null when it is no T.</summary>
        public static T As<T>(this object value) where T : class
        {
            return value as T;
        }

        public static string FloatingPointToString(this double input)
        {
            return Statistics.FloatingPointToString(input);
        }

        public static string ConvertToSafeFileName(this string name)
        {
            return Utilities.ConvertToSafeFileName(name);
        }
    }
}
