/*
 * Test fixture that serves a copy of the sample update folders over HTTP through a Python script
 * on a loopback port. The constructor finds the repository root by walking up from the test
 * binaries, copies the samples into a fresh temp folder, adds a "bad" channel, picks a free port
 * and starts the script. Root and Folder expose the address and the served copy, and Dispose kills
 * the process and deletes the copy.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Net.Sockets;

namespace LorleTec.Updater.Tests
{
    /// <summary>
    /// Runs stubs/update-server.py on a free loopback port over a copy of stubs/updates, with a
    /// folder "bad/" beside the sample channels holding an unsafe and a missing package
    /// listed before a folder.
    /// </summary>
    public class UpdateServer : IDisposable
    {
        Process process;

        public UpdateServer()
        {
            string repo = AppDomain.CurrentDomain.BaseDirectory;
            // Walks up one folder at a time; TrimEnd stops GetDirectoryName from returning the
            // same folder for a path ending in a separator. If no ancestor has the script, repo
            // becomes null and Path.Combine throws.
            while (!File.Exists(Path.Combine(repo, "stubs", "update-server.py")))
                repo = Path.GetDirectoryName(repo.TrimEnd(Path.DirectorySeparatorChar));
            string sample = Path.Combine(repo, "stubs", "updates");

            this.Folder = NewTempFolder();
            foreach (string file in Directory.GetFiles(sample, "*", SearchOption.AllDirectories))
            {
                // The substring keeps the leading separator of the relative path, so plain
                // concatenation rebuilds it under Folder.
                string copy = this.Folder + file.Substring(sample.Length);
                Directory.CreateDirectory(Path.GetDirectoryName(copy));
                File.Copy(file, copy);
            }
            Directory.CreateDirectory(Path.Combine(this.Folder, "bad"));
            // The index lists the two packages before the subfolder, and the browse test expects
            // the folder to be listed first anyway.
            File.WriteAllText(Path.Combine(this.Folder, "bad", "simpup.index"), "missing.zip\nevil.zip\nsub\n");
            using (ZipArchive zip = new ZipArchive(File.Create(Path.Combine(this.Folder, "bad", "evil.zip")), ZipArchiveMode.Create))
            {
                // An entry named "../x" resolves outside the extraction folder; the install test
                // expects it to be rejected with InvalidDataException.
                using (StreamWriter writer = new StreamWriter(zip.CreateEntry("../x").Open()))
                    writer.Write("outside");
            }

            // Port 0 lets the system choose a free port, which is released again so the script can
            // bind it.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            this.Root = "http://127.0.0.1:" + port + "/";

            ProcessStartInfo info = new ProcessStartInfo("python3", string.Format("\"{0}\" {1} \"{2}\"", Path.Combine(repo, "stubs", "update-server.py"), port, this.Folder));
            info.UseShellExecute = false;
            info.RedirectStandardOutput = true;
            info.RedirectStandardError = true;
            this.process = Process.Start(info);
            // Blocks until the script prints its first line, taken as the sign that it is serving.
            // Reading stderr asynchronously keeps the script from stalling on a full pipe.
            this.process.StandardOutput.ReadLine();
            this.process.BeginErrorReadLine();
        }

        public string Folder { get; private set; }
        public string Root { get; private set; }

        public static string NewTempFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "updater-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        public void Dispose()
        {
            // The script is killed only if it is still running, then the served copy, including
            // bad/, is deleted.
            if (!this.process.HasExited)
                this.process.Kill();
            Directory.Delete(this.Folder, true);
        }
    }
}
