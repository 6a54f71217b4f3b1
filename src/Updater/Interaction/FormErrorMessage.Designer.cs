using System.Windows.Forms;
namespace LorleTec.Updater.Interaction
{
    partial class FormErrorMessage
    {
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">Set to true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormErrorMessage));
            this.groupBoxError = new System.Windows.Forms.GroupBox();
            this.splitContainerError = new System.Windows.Forms.SplitContainer();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.labelErrorMessage = new System.Windows.Forms.Label();
            this.labelError = new System.Windows.Forms.Label();
            this.panelRowTimeAndDetails = new System.Windows.Forms.Panel();
            this.labelErrorTime = new System.Windows.Forms.Label();
            this.checkBoxDetails = new System.Windows.Forms.CheckBox();
            this.splitContainerDetails = new System.Windows.Forms.SplitContainer();
            this.textBoxDetails = new System.Windows.Forms.TextBox();
            this.listViewStackTrace = new System.Windows.Forms.ListView();
            this.columnHeaderLine = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderRowNumber = new System.Windows.Forms.ColumnHeader();
            this.labelStackTrace = new System.Windows.Forms.Label();
            this.buttonOk = new System.Windows.Forms.Button();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.buttonClipboardCopy = new System.Windows.Forms.Button();
            this.buttonGetScreenShot = new System.Windows.Forms.Button();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.groupBoxError.SuspendLayout();
            this.splitContainerError.Panel1.SuspendLayout();
            this.splitContainerError.Panel2.SuspendLayout();
            this.splitContainerError.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.panelRowTimeAndDetails.SuspendLayout();
            this.splitContainerDetails.Panel1.SuspendLayout();
            this.splitContainerDetails.Panel2.SuspendLayout();
            this.splitContainerDetails.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBoxError
            // 
            this.groupBoxError.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
                        | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            this.groupBoxError.Controls.Add(this.splitContainerError);
            this.groupBoxError.Location = new System.Drawing.Point(72, 4);
            this.groupBoxError.Name = "groupBoxError";
            this.groupBoxError.Size = new System.Drawing.Size(380, 290);
            this.groupBoxError.TabIndex = 1;
            this.groupBoxError.TabStop = false;
            // 
            // splitContainerError
            // 
            this.splitContainerError.Dock = DockStyle.Fill;
            this.splitContainerError.FixedPanel = FixedPanel.Panel1;
            this.splitContainerError.IsSplitterFixed = true;
            this.splitContainerError.Location = new System.Drawing.Point(3, 16);
            this.splitContainerError.Name = "splitContainerError";
            this.splitContainerError.Orientation = Orientation.Horizontal;
            this.splitContainerError.Panel1.Controls.Add(this.tableLayoutPanel1);
            this.splitContainerError.Panel1MinSize = 132;
            this.splitContainerError.Panel2.Controls.Add(this.splitContainerDetails);
            this.splitContainerError.Panel2.Padding = new Padding(6);
            this.splitContainerError.Size = new System.Drawing.Size(374, 271);
            this.splitContainerError.SplitterDistance = 132;
            this.splitContainerError.TabIndex = 0;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.labelErrorMessage, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.labelError, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.panelRowTimeAndDetails, 0, 2);
            this.tableLayoutPanel1.Dock = DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(374, 132);
            this.tableLayoutPanel1.TabIndex = 4;
            // 
            // labelErrorMessage
            // 
            this.labelErrorMessage.AutoSize = true;
            this.labelErrorMessage.BackColor = System.Drawing.Color.White;
            this.labelErrorMessage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelErrorMessage.Dock = DockStyle.Fill;
            this.labelErrorMessage.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelErrorMessage.Location = new System.Drawing.Point(3, 24);
            this.labelErrorMessage.Name = "labelErrorMessage";
            this.labelErrorMessage.Padding = new Padding(0, 2, 0, 2);
            this.labelErrorMessage.Size = new System.Drawing.Size(368, 84);
            this.labelErrorMessage.TabIndex = 4;
            this.labelErrorMessage.Text = "Error message";
            // 
            // labelError
            // 
            this.labelError.AutoSize = true;
            this.labelError.Dock = DockStyle.Fill;
            this.labelError.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelError.Location = new System.Drawing.Point(3, 3);
            this.labelError.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.labelError.Name = "labelError";
            this.labelError.Size = new System.Drawing.Size(368, 21);
            this.labelError.TabIndex = 0;
            this.labelError.Text = "Attenzione si è verificato il seguente errore:";
            // 
            // panelRowTimeAndDetails
            // 
            this.panelRowTimeAndDetails.Controls.Add(this.labelErrorTime);
            this.panelRowTimeAndDetails.Controls.Add(this.checkBoxDetails);
            this.panelRowTimeAndDetails.Dock = DockStyle.Fill;
            this.panelRowTimeAndDetails.Location = new System.Drawing.Point(3, 111);
            this.panelRowTimeAndDetails.Name = "panelRowTimeAndDetails";
            this.panelRowTimeAndDetails.Size = new System.Drawing.Size(368, 18);
            this.panelRowTimeAndDetails.TabIndex = 5;
            // 
            // labelErrorTime
            // 
            this.labelErrorTime.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom)
                        | AnchorStyles.Right)));
            this.labelErrorTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelErrorTime.Location = new System.Drawing.Point(180, 1);
            this.labelErrorTime.Margin = new System.Windows.Forms.Padding(3);
            this.labelErrorTime.Name = "labelErrorTime";
            this.labelErrorTime.Size = new System.Drawing.Size(185, 16);
            this.labelErrorTime.TabIndex = 3;
            this.labelErrorTime.Text = "labelErrorTime";
            this.labelErrorTime.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // checkBoxDetails
            // 
            this.checkBoxDetails.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom)
                        | AnchorStyles.Left)));
            this.checkBoxDetails.AutoSize = true;
            this.checkBoxDetails.Location = new System.Drawing.Point(0, 2);
            this.checkBoxDetails.Name = "checkBoxDetails";
            this.checkBoxDetails.Size = new System.Drawing.Size(99, 17);
            this.checkBoxDetails.TabIndex = 2;
            this.checkBoxDetails.Text = "Più informazioni";
            this.checkBoxDetails.UseVisualStyleBackColor = true;
            this.checkBoxDetails.CheckedChanged += new System.EventHandler(this.checkBoxDetails_CheckedChanged);
            // 
            // splitContainerDetails
            // 
            this.splitContainerDetails.Dock = DockStyle.Fill;
            this.splitContainerDetails.Location = new System.Drawing.Point(6, 6);
            this.splitContainerDetails.Name = "splitContainerDetails";
            this.splitContainerDetails.Orientation = Orientation.Horizontal;
            // 
            // splitContainerDetails.Panel1
            // 
            this.splitContainerDetails.Panel1.Controls.Add(this.textBoxDetails);
            // 
            // splitContainerDetails.Panel2
            // 
            this.splitContainerDetails.Panel2.Controls.Add(this.listViewStackTrace);
            this.splitContainerDetails.Panel2.Controls.Add(this.labelStackTrace);
            this.splitContainerDetails.Size = new System.Drawing.Size(362, 123);
            this.splitContainerDetails.SplitterDistance = 61;
            this.splitContainerDetails.TabIndex = 2;
            // 
            // textBoxDetails
            // 
            this.textBoxDetails.BackColor = System.Drawing.SystemColors.Window;
            this.textBoxDetails.Dock = DockStyle.Fill;
            this.textBoxDetails.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxDetails.Location = new System.Drawing.Point(0, 0);
            this.textBoxDetails.Multiline = true;
            this.textBoxDetails.Name = "textBoxDetails";
            this.textBoxDetails.ReadOnly = true;
            this.textBoxDetails.ScrollBars = ScrollBars.Both;
            this.textBoxDetails.Size = new System.Drawing.Size(362, 61);
            this.textBoxDetails.TabIndex = 0;
            this.textBoxDetails.WordWrap = false;
            // 
            // listViewStackTrace
            // 
            this.listViewStackTrace.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
                        | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            this.listViewStackTrace.Columns.AddRange(new ColumnHeader[] {
            this.columnHeaderLine,
            this.columnHeaderRowNumber});
            this.listViewStackTrace.FullRowSelect = true;
            this.listViewStackTrace.GridLines = true;
            this.listViewStackTrace.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            this.listViewStackTrace.HideSelection = false;
            this.listViewStackTrace.Location = new System.Drawing.Point(0, 16);
            this.listViewStackTrace.MultiSelect = false;
            this.listViewStackTrace.Name = "listViewStackTrace";
            this.listViewStackTrace.Size = new System.Drawing.Size(362, 42);
            this.listViewStackTrace.TabIndex = 1;
            this.listViewStackTrace.UseCompatibleStateImageBehavior = false;
            this.listViewStackTrace.View = View.Details;
            // 
            // columnHeaderLine
            // 
            this.columnHeaderLine.Text = "Funzione";
            // 
            // columnHeaderRowNumber
            // 
            this.columnHeaderRowNumber.Text = "Riga";
            this.columnHeaderRowNumber.TextAlign = HorizontalAlignment.Right;
            // 
            // labelStackTrace
            // 
            this.labelStackTrace.AutoSize = true;
            this.labelStackTrace.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelStackTrace.Location = new System.Drawing.Point(3, 0);
            this.labelStackTrace.Name = "labelStackTrace";
            this.labelStackTrace.Size = new System.Drawing.Size(69, 13);
            this.labelStackTrace.TabIndex = 0;
            this.labelStackTrace.Text = "Stacktrace";
            // 
            // buttonOk
            // 
            this.buttonOk.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.buttonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOk.Location = new System.Drawing.Point(369, 300);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(83, 29);
            this.buttonOk.TabIndex = 0;
            this.buttonOk.Text = "&Ok";
            this.buttonOk.UseVisualStyleBackColor = true;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(12, 29);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(45, 38);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBox1.TabIndex = 2;
            this.pictureBox1.TabStop = false;
            // 
            // buttonClipboardCopy
            // 
            this.buttonClipboardCopy.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.buttonClipboardCopy.Image = ((System.Drawing.Image)(resources.GetObject("buttonClipboardCopy.Image")));
            this.buttonClipboardCopy.Location = new System.Drawing.Point(72, 300);
            this.buttonClipboardCopy.Name = "buttonClipboardCopy";
            this.buttonClipboardCopy.Size = new System.Drawing.Size(32, 29);
            this.buttonClipboardCopy.TabIndex = 3;
            this.buttonClipboardCopy.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.toolTip.SetToolTip(this.buttonClipboardCopy, "Copia il testo del messaggio nella clipboard");
            this.buttonClipboardCopy.UseVisualStyleBackColor = true;
            this.buttonClipboardCopy.Click += new System.EventHandler(this.buttonClipboardCopy_Click);
            // 
            // buttonGetScreenShot
            // 
            this.buttonGetScreenShot.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.buttonGetScreenShot.Image = ((System.Drawing.Image)(resources.GetObject("buttonGetScreenShot.Image")));
            this.buttonGetScreenShot.Location = new System.Drawing.Point(110, 300);
            this.buttonGetScreenShot.Name = "buttonGetScreenShot";
            this.buttonGetScreenShot.Size = new System.Drawing.Size(32, 29);
            this.buttonGetScreenShot.TabIndex = 3;
            this.buttonGetScreenShot.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.toolTip.SetToolTip(this.buttonGetScreenShot, "Cattura uno screeshot della situazione attuale");
            this.buttonGetScreenShot.UseVisualStyleBackColor = true;
            this.buttonGetScreenShot.Click += new System.EventHandler(this.buttonGetScreenShot_Click);
            // 
            // FormErrorMessage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(464, 335);
            this.Controls.Add(this.buttonGetScreenShot);
            this.Controls.Add(this.buttonClipboardCopy);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.groupBoxError);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(480, 264);
            this.Name = "FormErrorMessage";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Notifica errore";
            this.groupBoxError.ResumeLayout(false);
            this.splitContainerError.Panel1.ResumeLayout(false);
            this.splitContainerError.Panel2.ResumeLayout(false);
            this.splitContainerError.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.panelRowTimeAndDetails.ResumeLayout(false);
            this.panelRowTimeAndDetails.PerformLayout();
            this.splitContainerDetails.Panel1.ResumeLayout(false);
            this.splitContainerDetails.Panel1.PerformLayout();
            this.splitContainerDetails.Panel2.ResumeLayout(false);
            this.splitContainerDetails.Panel2.PerformLayout();
            this.splitContainerDetails.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }

        private GroupBox groupBoxError;
        private SplitContainer splitContainerError;
        private TableLayoutPanel tableLayoutPanel1;
        private Button buttonOk;
        private PictureBox pictureBox1;
        private Label labelError;
        private TextBox textBoxDetails;
        private CheckBox checkBoxDetails;
        private Label labelErrorTime;
        private SplitContainer splitContainerDetails;
        private Label labelStackTrace;
        private ListView listViewStackTrace;
        private Button buttonClipboardCopy;
        private ColumnHeader columnHeaderLine;
        private Button buttonGetScreenShot;
        private ToolTip toolTip;
        private Label labelErrorMessage;
        private Panel panelRowTimeAndDetails;
        private ColumnHeader columnHeaderRowNumber;


    }
}
