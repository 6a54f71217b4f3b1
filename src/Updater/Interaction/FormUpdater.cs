/*
 * Main window for browsing the update server and installing a package, acting as a view over
 * UpdaterManager. User actions are pushed into the manager: typing a user id, clicking a
 * breadcrumb, selecting or opening list items and pressing Install. The manager's PropertyChanged
 * and download events then redraw the user id, breadcrumb, list and Install button. In unattended
 * mode the form starts installing as soon as it is shown, and closes itself when the install ends,
 * fails or cannot start.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Net;
using System.Windows.Forms;

namespace LorleTec.Updater.Interaction
{
    /// <summary>
    /// Finestra principale: sfoglia i canali del server e installa il pacchetto scelto.
    /// </summary>
    internal partial class FormUpdater : Form
    {
        UpdaterManager manager;
        string destFolder;
        bool unattended;
        /// <summary>
        /// Set while RefreshContent refills the list, so the selection changes it causes are not
        /// written back into the manager.
        /// </summary>
        bool loadingContent;

        /// <summary>
        /// Inizializza una nuova istanza della classe <see cref="FormUpdater"/>.
        /// </summary>
        public FormUpdater(UpdaterManager manager, string destFolder, bool unattended)
        {
            InitializeComponent();

            this.manager = manager;
            this.destFolder = destFolder;
            this.unattended = unattended;
            this.manager.PropertyChanged += new PropertyChangedEventHandler(this.manager_PropertyChanged);
            this.manager.DownloadProgressChanged += new DownloadProgressChangedEventHandler(this.manager_DownloadProgressChanged);
            this.manager.DownloadFileCompleted += new EventHandler<AsyncCompletedEventArgs>(this.manager_DownloadFileCompleted);

            this.labelCurrentVersion.Text = "Versione installata: " + this.manager.CurrentVersion;
            this.RefreshUserId();
            this.RefreshContent();
        }

        /// <summary>
        /// Entra nella cartella indicata e seleziona il suo primo elemento.
        /// </summary>
        private void NavigateTo(string relativeUri)
        {
            this.manager.NavigateToUri(relativeUri);
            // The first visible item becomes the selection after navigating, or null when the user
            // can see nothing in that folder.
            this.manager.SelectedItem = this.manager.CurrentContentByPrivileges.FirstOrDefault();
            this.RefreshContent();
        }

        /// <summary>
        /// Scarica e installa il pacchetto selezionato.
        /// </summary>
        private void InstallSelectedPackage()
        {
            // The button is disabled before starting, so a second click cannot launch another
            // download. It is re-enabled by the completion handler or, when starting throws, from
            // IsValidUpdateFile below.
            try
            {
                this.buttonInstall.Enabled = false;
                this.manager.InstallSelectedPackageAsync(this.destFolder, this.unattended);
            }
            catch (Exception ex)
            {
                this.ShowError(ex);
                this.buttonInstall.Enabled = this.manager.IsValidUpdateFile;
                // An unattended run has nobody to retry, so a failure to start closes the window
                // once the error dialog is dismissed.
                if (this.unattended)
                    this.Close();
            }
        }

        private void ShowError(Exception ex)
        {
            using (FormErrorMessage form = new FormErrorMessage(ex))
            {
                form.ShowDialog(this);
            }
        }

        private void RefreshUserId()
        {
            // A null or empty label shows the placeholder text instead; the manager maps that
            // placeholder back to an empty UserId, as its tests show.
            if (string.IsNullOrEmpty(this.manager.UserIdLabel))
                this.textBoxUserId.Text = UpdaterManager.TextBoxPlaceHolder;
            else
                this.textBoxUserId.Text = this.manager.UserIdLabel;
        }

        /// <summary>
        /// Ricarica il percorso e l'elenco della cartella corrente.
        /// </summary>
        private void RefreshContent()
        {
            // Each crumb becomes a LinkLabel whose Tag holds the relative URI to navigate to, and
            // only the name part is clickable. For example, name "stable" gives the text "stable
            // >" with LinkArea(0, 6).
            this.flowLayoutPanelBreadCrumb.Controls.Clear();
            foreach (KeyValuePair<ContentItem, string> crumb in this.manager.BreadCrumb)
            {
                LinkLabel link = new LinkLabel();
                link.AutoSize = true;
                link.Text = crumb.Key.Name + " >";
                link.LinkArea = new LinkArea(0, crumb.Key.Name.Length);
                link.Tag = crumb.Value;
                link.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkBreadCrumb_LinkClicked);
                this.flowLayoutPanelBreadCrumb.Controls.Add(link);
            }

            // Selection is restored from manager.SelectedItem item by item, and the flag keeps
            // these programmatic selections from firing back into the manager.
            this.loadingContent = true;
            this.listViewContent.Items.Clear();
            foreach (ContentItem item in this.manager.CurrentContentByPrivileges)
            {
                Package package = item as Package;
                ListViewItem listItem = this.listViewContent.Items.Add(item.Name);
                listItem.Tag = item;
                // The update suffix changes only the shown text; the Tag still refers to the item
                // itself.
                if (package != null && package.IsUpdateVersion)
                    listItem.Text += " (aggiornamento)";
                listItem.Selected = item == this.manager.SelectedItem;
            }
            this.loadingContent = false;
            this.buttonInstall.Enabled = this.manager.IsValidUpdateFile;
        }

        private void manager_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Property names are matched as plain strings, so they must match the names the
            // manager raises.
            if (e.PropertyName == "UserIdLabel")
                this.RefreshUserId();
            else if (e.PropertyName == "CurrentContent")
                this.RefreshContent();
            else if (e.PropertyName == "IsValidUpdateFile")
                this.buttonInstall.Enabled = this.manager.IsValidUpdateFile;
        }

        private void manager_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            // The value is assigned as a percentage, matching the bar's default 0 to 100 range.
            this.progressBar.Value = e.ProgressPercentage;
        }

        private void manager_DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
            // UserState must be the DownloadArgs given when the download started; it says whether
            // the run is unattended.
            DownloadArgs args = (DownloadArgs)e.UserState;
            if (e.Error != null)
            {
                this.ShowError(e.Error);
            }
            else
            {
                // On success the bar is filled and the current folder is re-read, so the list
                // reflects the installed version.
                this.progressBar.Value = this.progressBar.Maximum;
                this.manager.RefreshCurrentContent();
                if (!args.UnattendedUpdate)
                    MessageBox.Show(this, string.Format("Il pacchetto '{0}' è stato installato", args.PackageName), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

            // Unattended runs close whether the install succeeded or not, which ends
            // Application.Run in Program.
            if (args.UnattendedUpdate)
                this.Close();
            else
                this.buttonInstall.Enabled = this.manager.IsValidUpdateFile;
        }

        private void FormUpdater_Shown(object sender, EventArgs e)
        {
            // The unattended install waits for Shown rather than the constructor, so the window is
            // on screen before it starts.
            if (!this.unattended)
                return;
            if (this.manager.IsValidUpdateFile)
                this.InstallSelectedPackage();
            else
                this.Close();
        }

        /// <summary>
        /// Validated fires when focus leaves the box, so the manager's user id changes then, not on
        /// every keystroke.
        /// </summary>
        private void textBoxUserId_Validated(object sender, EventArgs e)
        {
            this.manager.UserIdLabel = this.textBoxUserId.Text;
        }

        private void linkBreadCrumb_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The Tag set in RefreshContent holds the crumb's relative URI.
            this.NavigateTo((string)((LinkLabel)sender).Tag);
        }

        private void listViewContent_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.loadingContent)
                return;
            if (this.listViewContent.SelectedItems.Count > 0)
                this.manager.SelectedItem = (ContentItem)this.listViewContent.SelectedItems[0].Tag;
            else
                this.manager.SelectedItem = null;
        }

        private void listViewContent_ItemActivate(object sender, EventArgs e)
        {
            // Only folders are opened; activating a package does nothing here, since installing
            // goes through the button.
            ContentItem item = (ContentItem)this.listViewContent.SelectedItems[0].Tag;
            if (item is Folder)
                this.NavigateTo(item.RelativeUri);
        }

        private void buttonInstall_Click(object sender, EventArgs e)
        {
            this.InstallSelectedPackage();
        }
    }
}
