/*
 * A downloadable content item. IsUpdateVersion starts false and MarkAsUpdateVersion can only set
 * it, never clear it; the form labels flagged items as updates.
 */
namespace LorleTec.Updater
{
    internal class Package : ContentItem
    {
        public Package(UpdaterManager manager, ContentItem parentItem, string name)
            : base(manager, parentItem, name)
        {
        }

        public bool IsUpdateVersion { get; private set; }

        public void MarkAsUpdateVersion()
        {
            this.IsUpdateVersion = true;
        }
    }
}
