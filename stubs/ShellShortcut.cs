// Stand-in for the Windows shell's shortcut (.lnk) writer, which does not run here: Save() writes
// a small text file at the link path naming the target, its working folder and the description.
using System.IO;

namespace MSjogren.Samples.ShellLink
{
    internal class ShellShortcut
    {
        string linkPath;

        public ShellShortcut(string linkPath)
        {
            this.linkPath = linkPath;
        }

        public string Description { get; set; }
        public string WorkingDirectory { get; set; }
        public string Path { get; set; }

        public void Save()
        {
            Directory.CreateDirectory(System.IO.Path.GetDirectoryName(this.linkPath));
            File.WriteAllLines(this.linkPath, new string[] { "Target=" + this.Path, "WorkingDirectory=" + this.WorkingDirectory, "Description=" + this.Description });
        }
    }
}
