/*
 * Holds the updater's shared state for a bound UI: the root URI, the content tree, the current
 * folder, the selected item and the user, raising PropertyChanged as these change. Initialize must
 * run after construction and before any navigation, since it builds the root ContentFolder that
 * every lookup goes through. Installing starts an asynchronous download of the selected package.
 * Its completion handler renames the file, extracts the zip into the destination, adds desktop
 * shortcuts for listed executables and reports the result through DownloadFileCompleted.
 * CheckVersion stands apart as a static comparison against a remote version file.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Net;
using System.Windows.Forms;
using LorleTec.Core.Archive;

namespace LorleTec.Updater
{
    internal class UpdaterManager : INotifyPropertyChanged
    {
        public string RootUri { get; private set; }
        public string InstalledSource { get; private set; }

        public event PropertyChangedEventHandler PropertyChanged;
        public event DownloadProgressChangedEventHandler DownloadProgressChanged;
        public event EventHandler<System.ComponentModel.AsyncCompletedEventArgs> DownloadFileCompleted;

        /// <summary>
        /// Label value that stands for no user: UserIdLabel maps it to an empty UserId.
        /// </summary>
        public const string TextBoxPlaceHolder = "******";

        /// <summary>
        /// Root of the tree, built by Initialize; currentContent is the folder being shown.
        /// </summary>
        ContentFolder treeContent;
        ContentFolder currentContent;
        ContentItem selectedItem;
        string userIdLabel;
        string userId;

        /// <summary>
        /// Only stores the root; nothing is downloaded until Initialize.
        /// </summary>
        public UpdaterManager(string rootUri)
        {
            this.RootUri = rootUri;
        }

        public void Initialize(string userId, string installedSource)
        {
            this.InstalledSource = installedSource;
            this.treeContent = new ContentFolder(this, null);
            // A null or empty id becomes an empty label and so an empty UserId. The user is set
            // before navigating because tree navigation filters items by UserId.
            if (string.IsNullOrEmpty(userId))
                this.UserIdLabel = "";
            else
                this.UserIdLabel = userId;
            this.NavigateToUri(installedSource);

            // If navigation lands on an empty folder, nothing is selected.
            if (this.CurrentContent.Count > 0)
                this.SelectedItem = this.CurrentContent[0];
        }

        /// <summary>
        /// Returns the text after the last '/' of the installed source, so folder/pkg.zip gives
        /// pkg.zip. With no '/', LastIndexOf is -1 and the whole string is returned; an unset
        /// source gives an empty string.
        /// </summary>
        public string CurrentVersion
        {
            get
            {
                string ver = "";
                if (!string.IsNullOrEmpty(this.InstalledSource))
                {
                    int pos = this.InstalledSource.LastIndexOf('/');
                    ver = this.InstalledSource.Substring(pos + 1);
                }
                return ver;
            }
        }

        public string UserId
        {
            get { return this.userId; }
            // Also announces CurrentContent, because which items are visible in the current folder
            // depends on the user.
            private set
            {
                if (this.userId != value)
                {
                    this.userId = value;
                    this.RaisePropertyChanged("UserId");
                    this.RaisePropertyChanged("CurrentContent");
                }
            }
        }

        public string UserIdLabel
        {
            get { return this.userIdLabel; }
            // The placeholder text yields an empty UserId, and any other value becomes the UserId
            // verbatim; the UserId notifications fire before the UserIdLabel one.
            set
            {
                if (this.userIdLabel != value)
                {
                    this.userIdLabel = value;
                    if (this.userIdLabel == TextBoxPlaceHolder)
                        this.UserId = "";
                    else
                        this.UserId = this.userIdLabel;
                    this.RaisePropertyChanged("UserIdLabel");
                }
            }
        }

        public ContentFolder CurrentContent
        {
            // The getter is private, so outside code sees the folder only through
            // CurrentContentByPrivileges and BreadCrumb.
            private get { return this.currentContent; }
            set
            {
                if (this.currentContent != value)
                {
                    this.currentContent = value;
                    this.RaisePropertyChanged("CurrentContent");
                }
            }
        }

        /// <summary>
        /// Raises the change without replacing the folder, so bound views re-read the same folder.
        /// </summary>
        public void RefreshCurrentContent()
        {
            RaisePropertyChanged("CurrentContent");
        }

        public ContentItem SelectedItem
        {
            get { return this.selectedItem; }
            set
            {
                if (this.selectedItem != value)
                {
                    this.selectedItem = value;
                    this.RaisePropertyChanged("SelectedItem");
                    // IsValidUpdateFile is derived from the selection, so it is announced together
                    // with it.
                    this.RaisePropertyChanged("IsValidUpdateFile");
                }
            }
        }

        public Package SelectedPackage
        {
            get { return this.selectedItem as Package; }
        }

        public bool IsValidUpdateFile
        {
            get { return this.SelectedPackage != null; }
        }

        /// <summary>
        /// Null, empty or / go to the root; other paths are resolved by the tree, which falls back
        /// to the deepest folder matched.
        /// </summary>
        public void NavigateToUri(string relativeUri)
        {
            if (string.IsNullOrEmpty(relativeUri) || relativeUri == "/")
            {
                this.CurrentContent = this.treeContent;
            }
            else
            {
                this.CurrentContent = this.treeContent.NavigateToUri(relativeUri);
            }
        }

        public IEnumerable<ContentItem> CurrentContentByPrivileges
        {
            get
            {
                // Before Initialize there is no current folder, and null, not an empty sequence,
                // is returned.
                if (this.CurrentContent != null)
                    return this.CurrentContent.GetEnumeratorByPrivileges(this.UserId);
                return null;
            }
        }

        /// <summary>
        /// Each item from the parent's enumeration is inserted at the front, so the list ends up in
        /// the reverse of that order. A new root entry with path / then goes before them all; at
        /// the root, only that entry is returned.
        /// </summary>
        public List<KeyValuePair<ContentItem, string>> BreadCrumb
        {
            get
            {
                List<KeyValuePair<ContentItem, string>> crumbList = new List<KeyValuePair<ContentItem, string>>();
                if (this.currentContent != null && !this.currentContent.IsRootFolder)
                {
                    foreach(ContentItem item in this.currentContent.ParentItem.GetEnumeratorByParent(this.userId))
                        crumbList.Insert(0, new KeyValuePair<ContentItem, string>(item, item.RelativeUri));
                }
                crumbList.Insert(0, new KeyValuePair<ContentItem, string>(new ContentItem(this, null, "Canali"), "/"));
                return crumbList;
            }
        }

        public void InstallSelectedPackageAsync(string destFolder, bool unattended)
        {
            // Nothing happens unless the selection is a Package. For destination D and package
            // p.zip, the download goes to D/Updates/p.zip.download and is later renamed to
            // D/Updates/p.zip.
            if (this.IsValidUpdateFile)
            {
                string destFolderPackages = Path.Combine(destFolder, "Updates");
                if (!Directory.Exists(destFolderPackages))
                    Directory.CreateDirectory(destFolderPackages);

                string destTmpFile = Path.Combine(destFolderPackages, this.SelectedPackage.Name + ".download");

                // These values travel with the asynchronous download as its user state, so the
                // completion handler knows where to put the file.
                DownloadArgs args = new DownloadArgs()
                {
                    PackageName = this.SelectedPackage.Name,
                    PackageUri = this.SelectedPackage.Uri,
                    DestFolderPackages = destFolderPackages,
                    DestTmpFile = destTmpFile, 
                    DestFolder = destFolder,
                    UnattendedUpdate = unattended
                };
                this.DownloadPackage(args);
            }
        }

        /// <summary>
        /// Reads the first line of the remote version file into remoteVer. Returns true only when
        /// it equals localVer after both are trimmed, ignoring case, so 1.2 with a trailing space
        /// matches 1.2.
        /// </summary>
        public static bool CheckVersion(string localVer, out string remoteVer)
        {
            bool isLatest = false;
            try
            {
                remoteVer = "";
                Uri versionFileUri = new Uri("http://updates.example/One.Updater/simpup.version");
                using (WebClient client = new WebClient())
                {
                    byte[] downloadedData = client.DownloadData(versionFileUri);
                    using (MemoryStream mstream = new MemoryStream(downloadedData))
                    {
                        using (StreamReader reader = new StreamReader(mstream))
                        {
                            remoteVer = reader.ReadLine();
                        }
                    }
                }
                isLatest = string.Compare(localVer.Trim(), remoteVer.Trim(), true) == 0;
            }
            catch { throw; }
            return isLatest;
        }

        #region private methods
        private static readonly string[] exeNames = new string[] { "one.exe" };
        /// <summary>
        /// Starts the download and returns at once; progress and completion arrive through the two
        /// handlers, with args handed back in e.UserState.
        /// </summary>
        private void DownloadPackage(DownloadArgs args)
        {
            try
            {
                Uri packageFileUri = new Uri(args.PackageUri);
                using (WebClient client = new WebClient())
                {
                    client.DownloadProgressChanged += new DownloadProgressChangedEventHandler(Client_DownloadProgressChanged);
                    client.DownloadFileCompleted += new AsyncCompletedEventHandler(Client_DownloadFileCompleted);
                    client.DownloadFileAsync(packageFileUri, args.DestTmpFile, args);
                }
            }
            catch { throw; }
        }

        private void Client_DownloadFileCompleted(object sender, System.ComponentModel.AsyncCompletedEventArgs e)
        {
            DownloadArgs args = (DownloadArgs)e.UserState;
            try
            {
                // A download error is wrapped and thrown into the catch below, so listeners learn
                // of it through DownloadFileCompleted.
                if (e.Error != null)
                    throw new Exception(string.Format("Errore durante il download del file '{0}' in '{1}'", args.PackageUri, args.DestTmpFile), e.Error);

                // An existing package file is deleted first because File.Move throws when the
                // destination already exists.
                string packageFilePath = Path.Combine(args.DestFolderPackages, args.PackageName);
                if (File.Exists(packageFilePath))
                    File.Delete(packageFilePath);
                File.Move(args.DestTmpFile, packageFilePath);

                // Process to extract the downloaded package
                List<string> exesPath = new List<string>();
                // The root is made absolute with a trailing separator so the prefix check below
                // cannot accept a sibling folder. With root C:\App\, a file resolving to C:\AppX\f
                // is rejected, although it would pass a check against C:\App. An empty DestFolder
                // means the current directory.
                string destRoot = Path.GetFullPath(string.IsNullOrEmpty(args.DestFolder) ? "." : args.DestFolder);
                if (!destRoot.EndsWith(Path.DirectorySeparatorChar.ToString()))
                    destRoot += Path.DirectorySeparatorChar;
                using (ZipStorer zip = ZipStorer.Open(packageFilePath, FileAccess.Read))
                {
                    List<ZipStorer.ZipFileEntry> dir = zip.ReadCentralDir();
                    foreach (ZipStorer.ZipFileEntry entry in dir)
                    {
                        string destFile = Path.Combine(args.DestFolder, entry.FilenameInZip);
                        try
                        {
                            // GetFullPath resolves .. segments and rooted entry names, so an entry
                            // such as ..\x resolves outside the root and is refused before
                            // anything is written.
                            string fullDestFile = Path.GetFullPath(destFile);
                            if (!fullDestFile.StartsWith(destRoot, StringComparison.OrdinalIgnoreCase))
                                throw new InvalidDataException(string.Format("L'elemento '{0}' punta fuori dalla cartella di destinazione", entry.FilenameInZip));

                            zip.ExtractFile(entry, destFile);

                            // Matching uses the file name only and ignores case, so a listed
                            // executable in any subfolder gets a shortcut.
                            foreach (string exeName in exeNames)
                            {
                                if (string.Compare(exeName, Path.GetFileName(destFile), true) == 0)
                                    exesPath.Add(destFile);
                            }
                        }
                        catch (Exception ex)
                        {
                            // Any entry failure aborts extraction and names that entry; files
                            // already extracted stay in place.
                            throw new Exception(string.Format("Errore durante la decompressione dell'elemento '{0}' su '{1}'", entry.FilenameInZip, destFile), ex);
                        }
                    }
                }

                // Process to create shortcut of updated applications
                foreach (string path in exesPath)
                {
                    // Shortcuts go on the user's desktop, named from the file name without
                    // extension with dots turned into ' - ', so one.exe gives one.
                    this.CreateShortCut(System.Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory), path, Path.GetFileNameWithoutExtension(path).Replace(".", " - "));
                }

                if (this.DownloadFileCompleted != null)
                    this.DownloadFileCompleted(this, new AsyncCompletedEventArgs(null, false, args));
            }
            catch (Exception ex)
            {
                // Every failure, including download and shortcut errors, is reported through the
                // event with args as state rather than rethrown.
                if (this.DownloadFileCompleted != null)
                    this.DownloadFileCompleted(this, new AsyncCompletedEventArgs(ex, false, args));
            }
            finally
            {
                // After a successful move the temporary file is gone, so this only removes what a
                // failed run left behind; delete errors are swallowed so they cannot replace the
                // reported result.
                try
                {
                    if (File.Exists(args.DestTmpFile))
                        File.Delete(args.DestTmpFile);
                }
                catch { }
            }
        }

        private void Client_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            // Forwards progress with the manager, not the WebClient, as sender.
            if (this.DownloadProgressChanged != null)
                this.DownloadProgressChanged(this, e);
        }

        private void RaisePropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Writes linkName.lnk into directoryName, replacing any existing link, with the target's
        /// folder as working directory. Errors go back to the completion handler, which reports
        /// them.
        /// </summary>
        private void CreateShortCut(string directoryName, string path, string linkName)
        {
            try
            {
                if (!System.IO.File.Exists(path))
                    throw new FileNotFoundException(string.Format("File {0} non trovato", path));

                directoryName = Path.Combine(directoryName, linkName + ".lnk");
                if (File.Exists(directoryName))
                    File.Delete(directoryName);

                MSjogren.Samples.ShellLink.ShellShortcut shortcut = new MSjogren.Samples.ShellLink.ShellShortcut(directoryName);
                shortcut.Description = "Collegamento a " + linkName;
                shortcut.WorkingDirectory = Path.GetDirectoryName(path);
                shortcut.Path = path;
                shortcut.Save();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion
    }
}
