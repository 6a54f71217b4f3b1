/*
 * Base node of the tree of update-server content: each item knows its manager, its parent and its
 * name, and builds its URI by joining names up the parent chain. Access is decided per user from
 * an explicit privilege list, falling back to DefaultAccess, and GetEnumeratorByParent walks from
 * an item up to the root, yielding only the items that user may see.
 */
using System.Collections.Generic;

namespace LorleTec.Updater
{
    internal class ContentItem
    {
        public ContentItem(UpdaterManager manager, ContentItem parentItem, string name)
        {
            this.Manager = manager;
            this.ParentItem = parentItem;
            this.Name = name;
            this.Privileges = new List<ContentPrivilege>();
        }

        public UpdaterManager Manager { get; private set; }
        public ContentItem ParentItem { get; private set; }
        public string Name { get; private set; }
        public ContentAccess DefaultAccess { get; set; }
        public List<ContentPrivilege> Privileges { get; private set; }

        /// <summary>
        /// Names are joined without separators, and Folder appends the slash, so a package
        /// "1.1.zip" whose parent is a parentless Folder "stable" gets "stable/1.1.zip".
        /// </summary>
        public virtual string RelativeUri
        {
            get
            {
                if (this.ParentItem == null)
                    return this.Name;
                else
                    return this.ParentItem.RelativeUri + this.Name;
            }
        }

        public string Uri
        {
            get { return this.Manager.RootUri + this.RelativeUri; }
        }

        public virtual ContentFolder ChildContent
        {
            get { return null; }
        }

        /// <summary>
        /// User ids compare case-insensitively, and the first matching privilege overrides
        /// DefaultAccess; any value other than Deny counts as allowed. A null userId matches only a
        /// privilege whose UserId is also null.
        /// </summary>
        public bool IsUserAllowed(string userId)
        {
            ContentPrivilege privilege = this.Privileges.Find(p => string.Compare(p.UserId, userId, true) == 0);
            if (privilege != null)
                return privilege.Access != ContentAccess.Deny;
            return this.DefaultAccess != ContentAccess.Deny;
        }

        /// <summary>
        /// Lazy: the chain is walked during enumeration, starting with this item; a denied item is
        /// skipped, but the walk goes on above it.
        /// </summary>
        public IEnumerable<ContentItem> GetEnumeratorByParent(string userId)
        {
            for (ContentItem item = this; item != null; item = item.ParentItem)
            {
                if (item.IsUserAllowed(userId))
                    yield return item;
            }
        }
    }
}
