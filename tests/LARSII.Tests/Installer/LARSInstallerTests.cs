/*
 * Checks that LARSInstaller, run as the Windows Installer host would run it, unpacks the
 * deflate-compressed per-architecture DeviceAdapter libraries and later removes them. Pack writes
 * the compressed inputs, and Run invokes the before, main and after methods of one step through
 * reflection. The test then asserts which files exist after Install and after Uninstall.
 */
using System.Collections;
using System.Configuration.Install;
using System.IO;
using System.IO.Compression;
using CustomInstaller;
using Xunit;

namespace LARSII.Tests.Installer
{
    // The Windows Installer host's part: it sets the Context's assemblypath and calls Install, then Uninstall.
    // Mono's Installer.Install/Uninstall raise no events, so the host calls them in .NET's order.
    public class LARSInstallerTests
    {
        /// <summary>
        /// Non-public binding is needed because OnBeforeInstall and OnAfterInstall are protected;
        /// one state dictionary is shared by the three calls of a step.
        /// </summary>
        private static void Run(System.Configuration.Install.Installer installer, string step)
        {
            IDictionary state = new Hashtable();
            foreach (string name in new[] { "OnBefore" + step, step, "OnAfter" + step })
            {
                installer.GetType().GetMethod(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic)
                    .Invoke(installer, new object[] { state });
            }
        }

        /// <summary>
        /// Writes raw deflate data without a gzip header; disposing the DeflateStream before the
        /// FileStream flushes the last block into the file.
        /// </summary>
        private static void Pack(string file, byte[] content)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            using (FileStream fs = File.Create(file))
            using (DeflateStream ds = new DeflateStream(fs, CompressionMode.Compress))
            {
                ds.Write(content, 0, content.Length);
            }
        }

        [Fact]
        public void InstallUnpacksTheAdapterLibrariesAndUninstallRemovesThem()
        {
            string dir = Path.Combine(Path.GetTempPath(), "larsinstall-" + Path.GetRandomFileName());
            // Distinct bytes per architecture reveal a library unpacked into the wrong folder.
            byte[] x64 = { 1, 2, 3, 64 }, x86 = { 4, 5, 6, 86 };
            Pack(Path.Combine(dir, "x64", "DeviceAdapter.dll.x64"), x64);
            Pack(Path.Combine(dir, "x86", "DeviceAdapter.dll.x86"), x86);
            File.WriteAllText(Path.Combine(dir, "DeviceAdapter.dll"), "old");

            LARSInstaller installer = new LARSInstaller();
            installer.Context = new InstallContext();
            // The installer works in the folder this path names, which is dir here.
            installer.Context.Parameters["assemblypath"] = dir + "\\CustomInstaller.dll";
            Run(installer, "Install");

            Assert.Equal(x64, File.ReadAllBytes(Path.Combine(dir, "x64", "DeviceAdapter.dll")));
            Assert.Equal(x86, File.ReadAllBytes(Path.Combine(dir, "x86", "DeviceAdapter.dll")));
            Assert.False(File.Exists(Path.Combine(dir, "x64", "DeviceAdapter.dll.x64")));
            // Install must also remove the stale top-level DeviceAdapter.dll written above.
            Assert.False(File.Exists(Path.Combine(dir, "DeviceAdapter.dll")));

            Run(installer, "Uninstall");

            Assert.False(File.Exists(Path.Combine(dir, "x64", "DeviceAdapter.dll")));
            Assert.False(File.Exists(Path.Combine(dir, "x86", "DeviceAdapter.dll")));
            Directory.Delete(dir, true);
        }
    }
}
