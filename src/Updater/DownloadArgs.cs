/*
 * Property bag for one package install; FormUpdater reads it back from the completion event's
 * UserState to name the package and decide whether to close.
 */
namespace LorleTec.Updater
{
    internal class DownloadArgs
    {
        public string PackageName { get; set; }
        public string PackageUri { get; set; }
        public string DestFolderPackages { get; set; }
        public string DestTmpFile { get; set; }
        public string DestFolder { get; set; }
        public bool UnattendedUpdate { get; set; }
    }
}
