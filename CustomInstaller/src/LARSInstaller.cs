using System;
using System.IO;
using System.IO.Compression;
using System.Collections;
using System.Windows.Forms;
using System.ComponentModel;
using System.Diagnostics;
using System.Reflection;

using IWshRuntimeLibrary; // For creating shortcut files.

namespace CustomInstaller
{
    /// <summary>
    /// Class used to provide installation, uninstallation, and rollback actions that run when the parent application is installed.
    /// </summary>
    [RunInstaller(true)]
    public partial class LARSInstaller : System.Configuration.Install.Installer
    {
        public LARSInstaller()
        {
            InitializeComponent();
        }

        /// <summary>
        /// See MSDN documentation for base.Install (http://msdn2.microsoft.com/en-us/library/system.configuration.install.installer.install.aspx).
        /// </summary>
        /// <param name="stateSaver"></param>
        public override void Install(IDictionary stateSaver)
        {
            base.Install(stateSaver);
        }

        /// <summary>
        /// See MSDN documentation for base.OnAfterInstall (http://msdn2.microsoft.com/en-us/library/system.configuration.install.installer.onafterinstall.aspx).
        /// </summary>
        /// <param name="savedState"></param>
        protected override void OnAfterInstall(IDictionary savedState)
        {
            // The base call raises the AfterInstall event before the libraries are unpacked.
            base.OnAfterInstall(savedState);

            // "assemblypath" is the full path of the installer assembly. Cutting at the last
            // backslash leaves the folder with no trailing separator, e.g.
            // "C:\App\CustomInstaller.dll" gives "C:\App", so every appended path starts with a
            // backslash.
            string exepath = Context.Parameters["assemblypath"];

            //we need the directory of the executable
            exepath = exepath.Substring(0, exepath.LastIndexOf('\\'));

            FileInfo file64bit = new FileInfo(exepath + @"\x64\DeviceAdapter.dll.x64");
            FileInfo file32bit = new FileInfo(exepath + @"\x86\DeviceAdapter.dll.x86");

            // The compressed file is deleted only after DecompressFile returns and its streams are
            // closed. If unpacking the 64-bit file throws, neither compressed file is deleted and
            // the 32-bit file is never unpacked.
            DecompressFile(file64bit, ".x64");
            file64bit.Delete();

            DecompressFile(file32bit, ".x86");
            file32bit.Delete();

            //Removing the old DeviceAdapter.dll
            RemoveOldDeviceAdapter();
        }

        /// <summary>
        /// See MSDN documentation for base.OnBeforeRollback (http://msdn2.microsoft.com/en-us/library/system.configuration.install.installer.onbeforerollback.aspx).
        /// </summary>
        /// <param name="savedState"></param>
        protected override void OnBeforeRollback(IDictionary savedState)
        {
            base.OnBeforeRollback(savedState);

            // The libraries are written by OnAfterInstall rather than copied by the setup, so they
            // are removed here when the install is undone.
            DeleteInMotionDLLS();
        }

        /// <summary>
        /// See MSDN documentation for base.OnBeforeUninstall (http://msdn2.microsoft.com/en-us/library/system.configuration.install.installer.onbeforeuninstall.aspx).
        /// </summary>
        /// <param name="savedState"></param>
        protected override void OnBeforeUninstall(IDictionary savedState)
        {
            base.OnBeforeUninstall(savedState);

            // Ensure InMotion Dlls are deleted for upgrade
            DeleteInMotionDLLS();
        }

        /// <summary>
        /// See MSDN documentation for base.Uninstall (http://msdn2.microsoft.com/en-us/library/system.configuration.install.installer.uninstall.aspx).
        /// </summary>
        /// <param name="savedState"></param>
        public override void Uninstall(IDictionary savedState)
        {
            base.Uninstall(savedState);
        }

        /// <summary>
        /// Launches LARSII.exe from the installer's directory when the "RunOnExit" parameter is not empty.
        /// </summary>
        private void RunLARSIIApplication()
        {
            if (Context.Parameters["RunOnExit"] != String.Empty)
            {
                try
                {
                    // Both the working directory and the program path come from the folder of this
                    // installer assembly.
                    Directory.SetCurrentDirectory(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location));
                    System.Diagnostics.Process.Start(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\LARSII.exe");
                }
                catch { }
            }
        }

        /// <summary>
        /// Creates a desktop shortcut for your program.
        /// </summary>
        /// <param name="folder">Destination folder you wish to place your shortcut.</param>
        /// <param name="name">File name of the shortcut.</param>
        /// <param name="target">The target path of your program that you want your shortcut to open.</param>
        /// <param name="argument">Any command-line arguments that you would normally run your program with.</param>
        /// <param name="description">File description of your shortcut.</param>
        private void CreateShortcut(string folder, string name, string target, string argument, string description)
        {
            string shortcutFile = Path.Combine(folder, name + ".lnk");
            try
            {
                WshShell wsh = new WshShellClass();

                IWshRuntimeLibrary.IWshShortcut shortcut =
                    (IWshRuntimeLibrary.IWshShortcut)wsh.CreateShortcut(shortcutFile);

                shortcut.TargetPath = target;
                shortcut.Arguments = argument;
                shortcut.Description = description;
                shortcut.Save();

            }
            catch (Exception ex)
            {
                MessageBox.Show(string.Format("The shortcut \"{0}\" could not be created.\n\n{1}", shortcutFile, ex.ToString()), "Create Shortcut", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Removes a desktop shortcut.
        /// </summary>
        /// <param name="folder">Folder to delete from.</param>
        /// <param name="name">Name of shortcut to delete.</param>
        private void DeleteShortcut(string folder, string name)
        {
            string shortcutFile = Path.Combine(folder, name + ".lnk");
            FileInfo file = new FileInfo(shortcutFile);
            if (file.Exists)
            {
                try
                {
                    file.Delete();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(string.Format("The shortcut \"{0}\" could not be deleted.\n\n{1}", shortcutFile, ex.ToString()), "Delete Shortcut", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
        }

        private void DecompressFile(FileInfo inputFile, string outputFileExtension)
        {
            using (FileStream originalFileStream = inputFile.OpenRead())
            {
                // Cuts the name at the first match of the suffix, so "DeviceAdapter.dll.x64"
                // becomes "DeviceAdapter.dll". File.Create overwrites any library already there.
                using (FileStream decompressedFileStream = File.Create(inputFile.FullName.Remove(inputFile.FullName.IndexOf(outputFileExtension))))
                {
                    // Reads raw deflate data with no gzip header, so the .x64 and .x86 files must
                    // be stored in that format.
                    using (DeflateStream decompressionStream = new DeflateStream(originalFileStream, CompressionMode.Decompress))
                    {
                        byte[] buffer = new byte[4096];
                        int bytesRead;

                        // Read from the file and write to the decompressed stream, until there is no more data.
                        while ((bytesRead = decompressionStream.Read(buffer, 0, buffer.Length)) != 0)
                        {
                            decompressedFileStream.Write(buffer, 0, bytesRead);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// These paths must match the files that OnAfterInstall unpacks into x64 and x86.
        /// </summary>
        private void DeleteInMotionDLLS()
        {
            // Ensure InMotion Dlls are deleted for upgrade
            string dllPath = Context.Parameters["assemblypath"].Substring(0, Context.Parameters["assemblypath"].LastIndexOf('\\')) + @"\x64\DeviceAdapter.dll";
            string dllPath32 = Context.Parameters["assemblypath"].Substring(0, Context.Parameters["assemblypath"].LastIndexOf('\\')) + @"\x86\DeviceAdapter.dll";

            if (File.Exists(dllPath))
                File.Delete(dllPath);
            if(File.Exists(dllPath32))
                File.Delete(dllPath32);
        }

        private void RemoveOldDeviceAdapter()
        {
            // Removes a DeviceAdapter.dll in the application folder itself, where the
            // per-architecture copies in x64 and x86 now take its place.
            string dllPath = Context.Parameters["assemblypath"].Substring(0, Context.Parameters["assemblypath"].LastIndexOf('\\')) + @"\DeviceAdapter.dll";

            if (File.Exists(dllPath))
                File.Delete(dllPath);
        }
    }
}
