/*
 * Shows one exception in a dialog: a headline message, a collapsible details pane with the chain
 * of inner exceptions, and a stack-trace list with one function and line-number row per frame. The
 * exception constructor chains to the parameterless one, which lays out the controls and collapses
 * the details pane. Only after that does it fill the controls from the exception. The details
 * check box switches the pane on or off and resizes the window. Two buttons put either a text
 * report of the stored exception or an image of every screen on the clipboard.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using System.Drawing.Imaging;
using System.Drawing;

namespace LorleTec.Updater.Interaction
{
    /// <summary>
    /// Form con dettagli sull'errore da risolvere.
    /// </summary>
    internal partial class FormErrorMessage : Form
    {
        /// <summary>
        /// Stored only by the exception constructor, so the clipboard button has something to
        /// report on; the parameterless constructor leaves it unset.
        /// </summary>
        System.Exception exception;

        /// <summary>
        /// Inizializza una nuova istanza della classe <see cref="FormErrorMessage"/>.
        /// </summary>
        public FormErrorMessage()
        {
            InitializeComponent();

            // The details pane must be collapsed before UpdateFormSize runs, because that method
            // picks the window height from this state.
            this.splitContainerError.Panel2Collapsed = true;
            this.checkBoxDetails.Checked = false;
            this.UpdateFormSize();
        }

        /// <summary>
        /// Inizializza una nuova istanza della classe <see cref="FormErrorMessage"/>.
        /// </summary>
        public FormErrorMessage(System.Exception ex)
            : this()
        {
            this.exception = ex;
            // The exception is stored before the controls are filled, so both the dialog and the
            // clipboard report describe the same exception.
            this.RefreshErrorInfo(ex);
        }

        /// <summary>
        /// Riempie la finestra con le informazioni dell'eccezione passata.
        /// </summary>
        /// <param name="ex">Eccezione di riferimento.</param>
        private void RefreshErrorInfo(System.Exception ex)
        {
            this.labelErrorMessage.Text = ex.Message;
            // The time shown is when the dialog was filled, not when the exception was thrown.
            this.labelErrorTime.Text = String.Format("Ore: {0}", DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss"));

            String tvDetails = "";

            // The outer trace is used first; the loop below swaps in the first non-empty inner
            // trace only when this one is null or empty.
            String tvStackTrace = ex.StackTrace;

            tvDetails = tvDetails + "Tipo: " + ex.GetType().ToString() + Environment.NewLine;
            tvDetails = tvDetails + "Messaggio: " + ex.Message + Environment.NewLine;
            if (ex.InnerException == null)
            {
                tvDetails = tvDetails + "   nessuna eccezione interna" + Environment.NewLine;
            }
            else
            {
                tvDetails = tvDetails + Environment.NewLine + "eccezioni innestate" + Environment.NewLine;
                Exception msgEx = ex.InnerException;
                // The indent grows by two for each nesting level: the first inner exception gets 5
                // spaces, the second 7, the third 9.
                int cnt = 0;
                tvDetails += Environment.NewLine;
                while (msgEx != null)
                {
                    if (String.IsNullOrEmpty(tvStackTrace)) tvStackTrace = msgEx.StackTrace;

                    cnt += 2;
                    String spaceStr = new String(' ', cnt + 3);
                    tvDetails = tvDetails + spaceStr + "...Tipo: " + msgEx.GetType().ToString() + Environment.NewLine;
                    tvDetails = tvDetails + spaceStr + " \\.Messaggio: " + msgEx.Message + Environment.NewLine;
                    msgEx = msgEx.InnerException;
                    if (msgEx != null)
                    {
                        // A "|" link is added only when a deeper exception follows, and it shares
                        // a line with the newline added just after it.
                        tvDetails = tvDetails + spaceStr + "  |";
                    }
                    tvDetails += Environment.NewLine;
                }
            }

            this.listViewStackTrace.Items.Clear();
            if (!String.IsNullOrEmpty(tvStackTrace))
            {
                // The trace is split on the literal "  in ", and empty pieces are dropped; each
                // remaining piece becomes one row of the list.
                foreach (string trace in tvStackTrace.Split(new string[] { "  in " }, StringSplitOptions.RemoveEmptyEntries))
                {
                    if (!String.IsNullOrEmpty(trace.Trim()))
                    {
                        String stack = trace.Trim();
                        String line = "";
                        // For a piece "M() in C:\a.cs:riga 12", the last colon sits before "riga
                        // 12". The function column becomes "M() in C:\a.cs", and the text after
                        // the first space, "12", becomes the line column. With no colon past index
                        // 0, the whole piece goes in the function column and the line column stays
                        // empty.
                        int index = stack.LastIndexOf(':');
                        if (index > 0)
                        {
                            line = stack.Substring(index + 1);
                            stack = stack.Substring(0, index);
                            index = line.IndexOf(' ');
                            if (index > 0)
                            {
                                line = line.Substring(index + 1);
                            }
                        }

                        var newListViewItem = this.listViewStackTrace.Items.Add(stack);
                        newListViewItem.SubItems.Add(new ListViewItem.ListViewSubItem(newListViewItem, line));
                    }
                }
            }
            // Columns are sized after every row is added, so each column fits its longest entry.
            this.listViewStackTrace.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);

            if (this.listViewStackTrace.Items.Count > 0)
            {
                // The last frame of the list is selected.
                this.listViewStackTrace.Items[this.listViewStackTrace.Items.Count - 1].Selected = true;
                // Before the handle exists Windows does not scroll, while Mono throws on the
                // collapsed list: scroll only once the list is on screen.
                if (this.listViewStackTrace.IsHandleCreated)
                    this.listViewStackTrace.Items[this.listViewStackTrace.Items.Count - 1].EnsureVisible();
            }


            // The details text is built as a single string and assigned once, at the end.
            this.textBoxDetails.Text = tvDetails;
        }

        /// <summary>
        /// Restituisce una stringa che descrive l'errore.
        /// </summary>
        /// <param name="ex">Eccezione di riferimento.</param>
        /// <returns>Restituisce una stringa che descrive l'errore.</returns>
        private string ErrorToText(System.Exception ex)
        {
            // Unlike the dialog, the report starts with the message and the time, and then lists
            // the type chain without repeating the outer message.
            String tvClipboard = ex.Message + Environment.NewLine + Environment.NewLine;
            tvClipboard = tvClipboard + String.Format("Ore: {0}", DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss")) + Environment.NewLine + Environment.NewLine;

            String tvDetails = "";

            tvDetails = tvDetails + "Tipo: " + ex.GetType().ToString() + Environment.NewLine;
            if (ex.InnerException == null)
            {
                tvDetails = tvDetails + "   nessuna eccezione interna" + Environment.NewLine;
            }
            else
            {
                tvDetails = tvDetails + Environment.NewLine + "eccezioni innestate" + Environment.NewLine;
                Exception msgEx = ex.InnerException;
                int cnt = 0;
                tvDetails += Environment.NewLine;
                while (msgEx != null)
                {
                    cnt += 2;
                    String spaceStr = new String(' ', cnt + 3);
                    tvDetails = tvDetails + spaceStr + "...Tipo: " + msgEx.GetType().ToString() + Environment.NewLine;
                    tvDetails = tvDetails + spaceStr + " \\.Messaggio: " + msgEx.Message + Environment.NewLine;
                    msgEx = msgEx.InnerException;
                    if (msgEx != null)
                    {
                        tvDetails = tvDetails + spaceStr + "  |";
                    }
                    tvDetails += Environment.NewLine;
                }
            }
            tvDetails += Environment.NewLine;

            tvDetails = tvDetails + "Stack trace:" + Environment.NewLine;
            // Only the outer exception's trace is used here, with no fallback to an inner one, so
            // it can differ from the dialog's list.
            tvDetails += ex.StackTrace;

            tvClipboard += tvDetails;
            return tvClipboard;
        }

        /// <summary>
        /// Aggiorna le dimensioni della form a seconda dell'impostazione.
        /// </summary>
        private void UpdateFormSize()
        {
            if (this.splitContainerError.Panel2Collapsed)
            {
                // Only the height changes. With the minimum of 264 set in the designer, the
                // collapsed window is 264 high and the expanded one is 384.
                this.Size = new Size(this.Size.Width, this.MinimumSize.Height);
            }
            else
            {
                this.Size = new Size(this.Size.Width, this.MinimumSize.Height + 120);
            }
        }

        /// <summary>
        /// Avvenimento scatenato quanto si modifica lo stato del checkbox <see cref="checkBoxDetails"/>.
        /// </summary>
        private void checkBoxDetails_CheckedChanged(object sender, EventArgs e)
        {
            if (this.checkBoxDetails.Checked)
            {
                // Checking the box maximizes the window so the details pane gets the most room.
                this.WindowState = FormWindowState.Maximized;
            }
            else
            {
                this.WindowState = FormWindowState.Normal;
                // When unchecked, the window returns to normal and shrinks back to its minimum
                // size before the height is set again below.
                this.Size = new Size(this.MinimumSize.Width, this.MinimumSize.Height);
            }
            // The pane state must be set before UpdateFormSize, which reads it to choose the
            // height.
            this.splitContainerError.Panel2Collapsed = !this.checkBoxDetails.Checked;
            this.UpdateFormSize();
        }

        /// <summary>
        /// Avvenimento scatenato quando l'utente preme il bottone per copiare il dettaglio dell'errore nella clipboard.
        /// </summary>
        private void buttonClipboardCopy_Click(object sender, EventArgs e)
        {
            // copy error message to clipboard
            Clipboard.SetText(this.ErrorToText(this.exception));
        }

        /// <summary>
        /// Avvenimento scatenato quando l'utente preme il bottone per scattare uno screenshot del desktop.
        /// </summary>
        private void buttonGetScreenShot_Click(object sender, EventArgs e)
        {
            // The bounds of every screen are merged into one rectangle, so a multi-monitor desktop
            // is captured in a single image.
            Rectangle screenSize = Rectangle.Empty;
            foreach (Screen screen in Screen.AllScreens)
                screenSize = Rectangle.Union(screenSize, screen.Bounds);


            // Mono's clipboard keeps the bitmap itself and reads it when it is pasted, so it is
            // not disposed here.
            Bitmap bitmap = new Bitmap(screenSize.Width, screenSize.Height, PixelFormat.Format32bppArgb);
            using (Graphics gc = Graphics.FromImage(bitmap))
            {

                // Copying starts from the merged rectangle's top-left corner and lands at the
                // bitmap's origin, so screens left of or above the primary one are included.
                gc.CopyFromScreen(screenSize.X, screenSize.Y, 0, 0, screenSize.Size, CopyPixelOperation.SourceCopy);

                // The image is put on the clipboard while the graphics object is still open.
                Clipboard.SetImage(bitmap);

            }

        }
    }
}
