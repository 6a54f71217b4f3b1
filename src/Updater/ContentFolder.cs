/*
 * Builds one level of an update content tree read from a web server. Construction downloads the
 * folder's index list and turns each line into a Folder or Package item. It then downloads an
 * optional access file that attaches default access and per-user privileges to those items. The
 * location is the manager's root URI plus the parent item's relative URI, so the root folder,
 * which has no parent, reads its files directly under the root URI. The index must load first
 * because privileges are attached by matching names against items it has already added.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Net;
using System.Windows.Forms;
using System.Xml;

namespace LorleTec.Updater
{
    internal class ContentFolder : List<ContentItem>
    {
        /// <summary>
        /// Both downloads run synchronously here, and every failure except a missing access file
        /// propagates, so a folder either loads its index or is not created.
        /// </summary>
        public ContentFolder(UpdaterManager manager, ContentItem parentItem)
        {
            this.Manager = manager;
            this.ParentItem = parentItem;
            this.LoadIndexFile();
            this.LoadAccessFile();
        }

        public UpdaterManager Manager { get; private set; }
        public ContentItem ParentItem { get; private set; }

        public bool IsRootFolder
        {
            get { return this.ParentItem == null; }
        }

        public string RelativeUri
        {
            get
            {
                // The root contributes an empty string, so its Uri is exactly RootUri and the file
                // names are appended straight after it; this concatenation relies on the URIs
                // ending with a separator.
                if (this.ParentItem == null)
                    return "";
                else
                    return this.ParentItem.RelativeUri;
            }
        }

        public string Uri
        {
            get { return this.Manager.RootUri + this.RelativeUri; }
        }

        /// <summary>
        /// Searches only items the manager's current user may see, in list order. An exact match on
        /// a Folder yields its child content, an exact match on a Package yields this folder, and a
        /// prefix match recurses into that item's children. With no match the current folder is
        /// returned, so an unknown path resolves to the deepest folder reached.
        /// </summary>
        public ContentFolder NavigateToUri(string relativeUri)
        {
            ContentFolder navContFolder = this;
            foreach (ContentItem item in this.GetEnumeratorByPrivileges(this.Manager.UserId))
            {
                if (relativeUri == item.RelativeUri)
                {
                    if (item.GetType() == typeof(Folder))
                        navContFolder = item.ChildContent;
                    else
                        navContFolder = this;
                    break;
                }
                else if (relativeUri.StartsWith(item.RelativeUri))
                {
                    navContFolder = item.ChildContent.NavigateToUri(relativeUri);
                    break;
                }
            }
            return navContFolder;
        }

        /// <summary>
        /// Lazy iterator: the privilege check runs during enumeration, so each enumeration reflects
        /// the privileges at that moment.
        /// </summary>
        public IEnumerable<ContentItem> GetEnumeratorByPrivileges(string userId)
        {
            foreach (ContentItem item in this)
            {
                if (item.IsUserAllowed(userId))
                    yield return item;
            }
        }

        /// <summary>
        /// Reads one name per line; new items receive this folder's ParentItem, not the folder
        /// itself.
        /// </summary>
        private void LoadIndexFile()
        {
            try
            {
                bool doReverse = false;

                Uri indexFileUri = new Uri(this.Uri + "simpup.index");
                using (WebClient client = new WebClient())
                {
                    byte[] downloadedData = client.DownloadData(indexFileUri);
                    using (MemoryStream mstream = new MemoryStream(downloadedData))
                    {
                        using (StreamReader reader = new StreamReader(mstream))
                        {
                            string folderOrFileName;
                            while ((folderOrFileName = reader.ReadLine()) != null)
                            {
                                if (this.IsFolder(folderOrFileName))
                                {
                                    this.Add(new Folder(this.Manager, this.ParentItem, folderOrFileName));
                                }
                                else
                                {
                                    this.Add(new Package(this.Manager, this.ParentItem, folderOrFileName));
                                    doReverse = true;
                                }
                            }
                        }
                    }
                }

                // When any package was listed, the whole list is reversed and the first Package
                // after reversal, which is the last .zip line of the index, is marked as the
                // update version. For lines v1.zip then v2.zip the list becomes v2, v1 and v2 is
                // marked.
                if (doReverse && this.Count > 0)
                {
                    this.Reverse();
                    this.OfType<Package>().First().MarkAsUpdateVersion();
                }
            }
            catch { throw; }
        }

        private bool IsFolder(string name)
        {
            // The check ignores case, and every name not ending in .zip, including an empty line,
            // counts as a folder.
            return !name.ToLower().EndsWith(".zip");
        }

        /// <summary>
        /// Each privilege element names a folder and a default-policy, and its user children give
        /// an id and an access value. Only the value deny, in any case, denies; any other value
        /// allows. Elements whose folder matches no item name are ignored, with names compared
        /// case-insensitively and the first match used. A missing attribute makes the load fail.
        /// </summary>
        private void LoadAccessFile()
        {
            try
            {
                Uri accessFileUri = new Uri(this.Uri + "simpup.access");
                using (WebClient client = new WebClient())
                {
                    byte[] downloadedData = client.DownloadData(accessFileUri);
                    using (MemoryStream mstream = new MemoryStream(downloadedData))
                    {
                        XmlDocument doc = new XmlDocument();
                        // With no resolver, external resources referenced by the document are not
                        // fetched during Load.
                        doc.XmlResolver = null;
                        doc.Load(mstream);

                        XmlNodeList folderNodes = doc.SelectNodes("privileges/privilege");
                        foreach (XmlNode node in folderNodes)
                        {
                            string name = node.Attributes["folder"].Value;
                            string defPolicyValue = node.Attributes["default-policy"].Value;

                            ContentItem item = this.Find(child => string.Compare(name, child.Name, true) == 0);
                            if (item != null)
                            {
                                item.DefaultAccess = (defPolicyValue.ToLower() == "deny") ? (ContentAccess.Deny) : (ContentAccess.Allow);

                                XmlNodeList users = node.SelectNodes("user");
                                foreach (XmlNode userNode in users)
                                {
                                    string userIdValue = userNode.Attributes["id"].Value;
                                    string accessValue = userNode.Attributes["access"].Value;
                                    // Privileges are appended in document order, and repeated user
                                    // entries are all kept.
                                    item.Privileges.Add(new ContentPrivilege((accessValue.ToLower() == "deny") ? (ContentAccess.Deny) : (ContentAccess.Allow), userIdValue));
                                }
                            }
                        }
                    }
                }
            }
            catch (WebException ex)
            {
                // A 404 means the folder has no access file, so items keep their existing access
                // settings; other web errors propagate.
                var response = ex.Response as HttpWebResponse;
                if (response != null && response.StatusCode == HttpStatusCode.NotFound)
                    return;
                else
                    throw;
            }
            catch { throw; }
        }
    }
}
