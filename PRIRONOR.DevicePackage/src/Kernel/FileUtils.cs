/*
 * Opens an embedded resource of the executing assembly by manifest name, returning null when the
 * name is not found or the lookup throws.
 */
using System;
using System.IO;
using System.Reflection;

namespace PRIRONOR.DevicePackage.Kernel
{
    public class FileUtils
    {
        public static Stream GetXMLResourceStream(string resourceCode)
        {
            Stream resourceStream = null;

            try
            {
                string name = resourceCode;
                resourceStream = Assembly.GetExecutingAssembly().GetManifestResourceStream(name);
            }
            catch (Exception) { }

            return resourceStream;
        }
    }
}
