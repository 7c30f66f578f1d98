// Stand-in for the Windows Script Host object model (IWshRuntimeLibrary, COM interop of wshom.ocx),
// which exists only on Windows. It holds just what CustomInstaller.LARSInstaller calls: a shell that
// creates a shortcut object, whose Save writes the shortcut file (as a plain text file here).
using System.IO;

namespace IWshRuntimeLibrary
{
    public interface IWshShortcut
    {
        string TargetPath { get; set; }
        string Arguments { get; set; }
        string Description { get; set; }
        void Save();
    }

    public interface WshShell
    {
        object CreateShortcut(string pathLink);
    }

    public class WshShellClass : WshShell
    {
        public object CreateShortcut(string pathLink)
        {
            return new WshShortcut(pathLink);
        }

        private class WshShortcut : IWshShortcut
        {
            private readonly string fullName;

            public WshShortcut(string fullName)
            {
                this.fullName = fullName;
            }

            public string TargetPath { get; set; }
            public string Arguments { get; set; }
            public string Description { get; set; }

            public void Save()
            {
                File.WriteAllLines(fullName, new[] { TargetPath, Arguments ?? "", Description ?? "" });
            }
        }
    }
}
