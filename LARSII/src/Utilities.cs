/*
 * Adds desktop helpers on top of the kernel utility class. They cover a system beep through the
 * Windows user32 MessageBeep call, an interactive check before saving a file, and a function that
 * reduces arbitrary text to a file-name-friendly string. The save check asks the user through
 * DevExpress message boxes parented to the given control.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Security.Principal;
using DevExpress.XtraEditors;
using System.Windows.Forms;
using System.Security.AccessControl;
using PRIRONOR.Lars.Core;
using PRIRONOR.Workflow;
using PRIRONOR.ModernTimes;
using System.Management;
using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.Lars.Core.Data.Godot;


namespace LARSII
{
    public class Utilities : PRIRONOR.DevicePackage.Kernel.Utilities
    {
        [DllImport("user32.dll")]
        static extern int MessageBeep(uint n);

        public static void Beep()
        {
            // Passing 0 plays the system's default sound; the returned status is ignored.
            MessageBeep(0);

        }
        /// <summary>
        /// Returns true when saving may proceed: either the user agreed to overwrite, or the file
        /// is absent and its folder exists or was just created. No or Cancel at any prompt, or a
        /// failed folder creation, returns false.
        /// </summary>
        public static bool PrepareFileNameForSaving(Control context,
            string path)
        {
            if (File.Exists(path) == true)
            {
                if (XtraMessageBox.Show(context, path +
                    "\r\n\r\nFile exists. Overwrite?",
                    Language.LanguageHelper.LarsII,
                    MessageBoxButtons.YesNoCancel,
                    MessageBoxIcon.Question) !=
                    DialogResult.Yes)
                    return false;
            }
            else
            {
                // Make sure the storage folder exists
                int pos = path.LastIndexOf(Path.DirectorySeparatorChar);
                // Skips the folder check when the path has no separator or only a leading one, so
                // a bare name like report.xml goes straight to true.
                if (pos > 0)
                {
                    string folder = path.Substring(0, pos);
                    if (Directory.Exists(folder) == false)
                    {
                        DialogResult result =
                            XtraMessageBox.Show(context, folder +
                            "\r\n\r\nThe folder does not exist. Do you want to create it?",
                            Language.LanguageHelper.LarsII,
                            MessageBoxButtons.YesNoCancel,
                            MessageBoxIcon.Question);

                        if (result != DialogResult.Yes)
                            return false;
                        try
                        {
                            Directory.CreateDirectory(folder);
                        }
                        catch
                        {
                            XtraMessageBox.Show(context, folder +
                                "\r\n\r\nThe folder cannot be created.",
                                Language.LanguageHelper.LarsII,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Stop);
                            return false;
                        }
                    }
                }
            }
            return true;
        }


        public static string ConvertToSafeFileName(string name)
        {
            // A null name throws from Trim; an empty or all-space name returns an empty string.
            string converted = name.Trim();
            // First, replace spaces with a dash
            converted = converted.Replace(" ", "-");
            converted = converted.Replace("/", "-");
            if (converted.IndexOf("--") > -1)
                while (converted.IndexOf("--") > -1)
                    converted = converted.Replace("--", "-");
            // Runs after the dash steps, so other characters such as dots are dropped rather than
            // dashed. For example, "  My File/v2 " becomes "My-File-v2", and "a - b" becomes
            // "a---b", which collapses to "a-b".
            converted = Regex.Replace(converted, @"[^a-z0-9\-_A-Z]", string.Empty);
            // Names longer than 80 characters are cut to 79. The trimming that follows can shorten
            // the result further.
            if (converted.Length > 80) 
                converted = converted.Substring(0, 79); 
            char[] trimchars = new char[] { '-', '.' };
            converted = converted.TrimStart(trimchars);
            converted = converted.TrimEnd(trimchars);
            return converted;
        }

    }
}
