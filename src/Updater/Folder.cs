/*
 * A content item that can hold children. Its RelativeUri ends with a slash, so children's names
 * append directly, and its ContentFolder of children is created on first access and then reused.
 */
namespace LorleTec.Updater
{
    internal class Folder : ContentItem
    {
        ContentFolder childContent;

        public Folder(UpdaterManager manager, ContentItem parentItem, string name)
            : base(manager, parentItem, name)
        {
        }

        public override string RelativeUri
        {
            get { return base.RelativeUri + "/"; }
        }

        public override ContentFolder ChildContent
        {
            get
            {
                if (this.childContent == null)
                    this.childContent = new ContentFolder(this.Manager, this);
                return this.childContent;
            }
        }
    }
}
