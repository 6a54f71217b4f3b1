/*
 * Integration tests of UpdaterManager and the built updater against the UpdateServer fixture. They
 * cover browsing channels and breadcrumbs, per-user access, installing a package into a folder,
 * errors from broken or missing packages, the self-version check, and a full unattended run.
 * IClassFixture shares one server across all tests of the class, and the tests only read its
 * files.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using Xunit;

namespace LorleTec.Updater.Tests
{
    public class UpdaterManagerTests : IClassFixture<UpdateServer>
    {
        UpdateServer server;

        public UpdaterManagerTests(UpdateServer server)
        {
            this.server = server;
        }

        /// <summary>
        /// Names of the items the current user may see in the current folder, in display order.
        /// </summary>
        private static string[] Names(UpdaterManager manager)
        {
            return manager.CurrentContentByPrivileges.Select(item => item.Name).ToArray();
        }

        private static AsyncCompletedEventArgs Install(UpdaterManager manager, string dest, out int progressEvents)
        {
            // Clears the synchronization context so the manager's async events are not queued to a
            // context that the blocking wait below never lets run.
            SynchronizationContext.SetSynchronizationContext(null);
            int progress = 0;
            AsyncCompletedEventArgs completed = null;
            ManualResetEvent done = new ManualResetEvent(false);
            // Progress events are counted with Interlocked because they may arrive on another
            // thread.
            manager.DownloadProgressChanged += (sender, e) => Interlocked.Increment(ref progress);
            manager.DownloadFileCompleted += (sender, e) => { completed = e; done.Set(); };
            manager.InstallSelectedPackageAsync(dest, false);
            // Waits up to 30 seconds; any install error comes back in the completion args instead
            // of being thrown.
            Assert.True(done.WaitOne(30000), "download not completed");
            progressEvents = progress;
            return completed;
        }

        [Fact]
        public void StartInstallsTheUpdateUnattendedAndExits()
        {
            string home = UpdateServer.NewTempFolder();
            string dest = UpdateServer.NewTempFolder();
            // Runs Updater.exe under mono as an unattended install over the installed
            // stable/1.0.zip.
            ProcessStartInfo info = new ProcessStartInfo("mono", string.Format("\"{0}\" --root={1} --source=stable/1.0.zip --unattended \"--dest={2}\"", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Updater.exe"), this.server.Root, dest));
            info.UseShellExecute = false;
            // HOME points at a fresh folder, so the desktop shortcut lands there. http_proxy
            // routes web requests through the test server, as DefaultWebProxy does in
            // CheckVersionComparesWithTheServer.
            info.EnvironmentVariables["HOME"] = home;
            info.EnvironmentVariables["http_proxy"] = this.server.Root;
            using (Process process = Process.Start(info))
            {
                // A run that has not exited within a minute is killed, so the test fails instead
                // of hanging.
                bool exited = process.WaitForExit(60000);
                if (!exited)
                    process.Kill();
                Assert.True(exited, "the updater did not close by itself");
            }
            // A passing run leaves the 1.1 files in dest, keeps the package under Updates, and
            // writes a shortcut to one.exe on the desktop under HOME.
            Assert.Equal("1.1", File.ReadAllText(Path.Combine(dest, "data", "version.txt")).Trim());
            Assert.True(File.Exists(Path.Combine(dest, "Updates", "1.1.zip")));
            Assert.Contains("Target=" + Path.Combine(dest, "one.exe"), File.ReadAllText(Path.Combine(home, "Desktop", "one.lnk")));
        }

        [Fact]
        public void BrowseStartsInTheInstalledSourceNewestPackageFirst()
        {
            UpdaterManager manager = new UpdaterManager(this.server.Root);
            // Initialize with a source opens that package's folder and selects the newest package,
            // which is flagged as an update.
            manager.Initialize(null, "stable/1.0.zip");

            Assert.Equal("1.0.zip", manager.CurrentVersion);
            Assert.Equal(new[] { "1.1.zip", "1.0.zip" }, Names(manager));
            Package update = Assert.IsType<Package>(manager.SelectedItem);
            Assert.Equal("1.1.zip", update.Name);
            Assert.True(update.IsUpdateVersion);
            Assert.True(manager.IsValidUpdateFile);
            Assert.Equal(this.server.Root + "stable/1.1.zip", update.Uri);
            Assert.Equal(new[] { "Canali", "stable" }, manager.BreadCrumb.Select(crumb => crumb.Key.Name).ToArray());
            // Breadcrumb values are the relative URIs used for navigation: "/" for the root named
            // Canali and "stable/" for the channel.
            Assert.Equal(new[] { "/", "stable/" }, manager.BreadCrumb.Select(crumb => crumb.Value).ToArray());

            manager.NavigateToUri("/");
            Assert.Equal(new[] { "stable" }, Names(manager));
            Assert.Equal(new[] { "Canali" }, manager.BreadCrumb.Select(crumb => crumb.Key.Name).ToArray());

            // A folder the server does not have makes Initialize throw WebException.
            Assert.Throws<WebException>(() => new UpdaterManager(this.server.Root + "stable/nothing/").Initialize(null, null));

            manager = new UpdaterManager(this.server.Root + "bad/");
            manager.Initialize(null, "evil.zip");
            // The folder is listed before the packages, and the packages appear in reverse of
            // their index order. The first package, evil.zip, is flagged as the update version.
            Assert.Equal(new[] { "sub", "evil.zip", "missing.zip" }, Names(manager));
            Assert.True(((Package)manager.CurrentContentByPrivileges.ElementAt(1)).IsUpdateVersion);
        }

        [Fact]
        public void AccessFollowsTheUserId()
        {
            UpdaterManager manager = new UpdaterManager(this.server.Root);
            manager.Initialize("tester", null);
            // User tester also sees beta. The placeholder label maps to an empty UserId, which
            // sees only stable, as an unknown user does.
            Assert.Equal(new[] { "stable", "beta" }, Names(manager));

            manager.UserIdLabel = UpdaterManager.TextBoxPlaceHolder;
            Assert.Equal("", manager.UserId);
            Assert.Equal(new[] { "stable" }, Names(manager));

            manager.UserIdLabel = "someone";
            Assert.Equal(new[] { "stable" }, Names(manager));

            // Initialize can run again on the same manager to switch both user and source.
            manager.Initialize("tester", "beta/2.0.zip");
            Assert.Equal(new[] { "2.0.zip" }, Names(manager));
        }

        [Fact]
        public void InstallUnpacksIntoDestAndKeepsThePackage()
        {
            UpdaterManager manager = new UpdaterManager(this.server.Root);
            manager.Initialize(null, "stable/1.0.zip");
            string dest = UpdateServer.NewTempFolder();

            int progressEvents;
            AsyncCompletedEventArgs completed = Install(manager, dest, out progressEvents);

            Assert.Null(completed.Error);
            Assert.True(progressEvents > 0);
            // Install unpacks the package into dest, and dest/Updates holds only the downloaded
            // package file.
            Assert.True(File.Exists(Path.Combine(dest, "one.exe")));
            Assert.Equal("1.1", File.ReadAllText(Path.Combine(dest, "data", "version.txt")).Trim());
            Assert.Equal(new[] { "1.1.zip" }, Directory.GetFiles(Path.Combine(dest, "Updates")).Select(Path.GetFileName).ToArray());
        }

        [Fact]
        public void InstallReportsAnUnsafeEntryAndAMissingPackage()
        {
            UpdaterManager manager = new UpdaterManager(this.server.Root + "bad/");
            manager.Initialize(null, null);
            manager.SelectedItem = manager.CurrentContentByPrivileges.Single(item => item.Name == "evil.zip");
            string parent = UpdateServer.NewTempFolder();
            string dest = Path.Combine(parent, "dest");
            int progressEvents;

            AsyncCompletedEventArgs completed = Install(manager, dest, out progressEvents);
            // Failures arrive as the completion Error, whose InnerException gives the cause. The
            // "../x" entry gives InvalidDataException and no file x is written beside dest; a
            // package the server lacks gives WebException.
            Assert.IsType<InvalidDataException>(completed.Error.InnerException);
            Assert.False(File.Exists(Path.Combine(parent, "x")));

            manager.SelectedItem = manager.CurrentContentByPrivileges.Single(item => item.Name == "missing.zip");
            completed = Install(manager, dest, out progressEvents);
            Assert.IsType<WebException>(completed.Error.InnerException);
        }

        [Fact]
        public void CheckVersionComparesWithTheServer()
        {
            // The default proxy is global, so it is saved and restored in finally. Pointing it at
            // the fixture makes CheckVersion's request reach the test server.
            IWebProxy proxy = WebRequest.DefaultWebProxy;
            try
            {
                WebRequest.DefaultWebProxy = new WebProxy(this.server.Root);
                string remoteVer;
                Assert.True(UpdaterManager.CheckVersion(typeof(UpdaterManager).Assembly.GetName().Version.ToString(), out remoteVer));
                Assert.False(UpdaterManager.CheckVersion("0.9.0.0", out remoteVer));
                Assert.Equal("1.0.0.0", remoteVer);
            }
            finally
            {
                WebRequest.DefaultWebProxy = proxy;
            }
        }
    }
}
