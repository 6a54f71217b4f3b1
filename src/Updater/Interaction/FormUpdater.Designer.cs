using System.Windows.Forms;
namespace LorleTec.Updater.Interaction
{
    partial class FormUpdater
    {
        private System.ComponentModel.IContainer components = null;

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
            this.labelUserId = new System.Windows.Forms.Label();
            this.textBoxUserId = new System.Windows.Forms.TextBox();
            this.labelCurrentVersion = new System.Windows.Forms.Label();
            this.flowLayoutPanelBreadCrumb = new System.Windows.Forms.FlowLayoutPanel();
            this.listViewContent = new System.Windows.Forms.ListView();
            this.columnHeaderName = new System.Windows.Forms.ColumnHeader();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.buttonInstall = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelUserId
            // 
            this.labelUserId.AutoSize = true;
            this.labelUserId.Location = new System.Drawing.Point(12, 15);
            this.labelUserId.Name = "labelUserId";
            this.labelUserId.Size = new System.Drawing.Size(52, 13);
            this.labelUserId.TabIndex = 0;
            this.labelUserId.Text = "Id utente:";
            // 
            // textBoxUserId
            // 
            this.textBoxUserId.Location = new System.Drawing.Point(80, 12);
            this.textBoxUserId.Name = "textBoxUserId";
            this.textBoxUserId.Size = new System.Drawing.Size(150, 20);
            this.textBoxUserId.TabIndex = 1;
            this.textBoxUserId.Validated += new System.EventHandler(this.textBoxUserId_Validated);
            // 
            // labelCurrentVersion
            // 
            this.labelCurrentVersion.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.labelCurrentVersion.Location = new System.Drawing.Point(242, 15);
            this.labelCurrentVersion.Name = "labelCurrentVersion";
            this.labelCurrentVersion.Size = new System.Drawing.Size(230, 13);
            this.labelCurrentVersion.TabIndex = 2;
            this.labelCurrentVersion.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // flowLayoutPanelBreadCrumb
            // 
            this.flowLayoutPanelBreadCrumb.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            this.flowLayoutPanelBreadCrumb.Location = new System.Drawing.Point(12, 40);
            this.flowLayoutPanelBreadCrumb.Name = "flowLayoutPanelBreadCrumb";
            this.flowLayoutPanelBreadCrumb.Size = new System.Drawing.Size(460, 24);
            this.flowLayoutPanelBreadCrumb.TabIndex = 3;
            // 
            // listViewContent
            // 
            this.listViewContent.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
                        | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            this.listViewContent.Columns.AddRange(new ColumnHeader[] {
            this.columnHeaderName});
            this.listViewContent.FullRowSelect = true;
            this.listViewContent.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            this.listViewContent.HideSelection = false;
            this.listViewContent.Location = new System.Drawing.Point(12, 70);
            this.listViewContent.MultiSelect = false;
            this.listViewContent.Name = "listViewContent";
            this.listViewContent.Size = new System.Drawing.Size(460, 230);
            this.listViewContent.TabIndex = 4;
            this.listViewContent.UseCompatibleStateImageBehavior = false;
            this.listViewContent.View = View.Details;
            this.listViewContent.ItemActivate += new System.EventHandler(this.listViewContent_ItemActivate);
            this.listViewContent.SelectedIndexChanged += new System.EventHandler(this.listViewContent_SelectedIndexChanged);
            // 
            // columnHeaderName
            // 
            this.columnHeaderName.Text = "Contenuto";
            this.columnHeaderName.Width = 430;
            // 
            // progressBar
            // 
            this.progressBar.Anchor = ((AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            this.progressBar.Location = new System.Drawing.Point(12, 310);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(366, 23);
            this.progressBar.TabIndex = 5;
            // 
            // buttonInstall
            // 
            this.buttonInstall.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.buttonInstall.Location = new System.Drawing.Point(389, 307);
            this.buttonInstall.Name = "buttonInstall";
            this.buttonInstall.Size = new System.Drawing.Size(83, 29);
            this.buttonInstall.TabIndex = 6;
            this.buttonInstall.Text = "&Installa";
            this.buttonInstall.UseVisualStyleBackColor = true;
            this.buttonInstall.Click += new System.EventHandler(this.buttonInstall_Click);
            // 
            // FormUpdater
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(484, 345);
            this.Controls.Add(this.buttonInstall);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.listViewContent);
            this.Controls.Add(this.flowLayoutPanelBreadCrumb);
            this.Controls.Add(this.labelCurrentVersion);
            this.Controls.Add(this.textBoxUserId);
            this.Controls.Add(this.labelUserId);
            this.MinimumSize = new System.Drawing.Size(400, 300);
            this.Name = "FormUpdater";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Aggiornamenti";
            this.Shown += new System.EventHandler(this.FormUpdater_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private Label labelUserId;
        private TextBox textBoxUserId;
        private Label labelCurrentVersion;
        private FlowLayoutPanel flowLayoutPanelBreadCrumb;
        private ListView listViewContent;
        private ColumnHeader columnHeaderName;
        private ProgressBar progressBar;
        private Button buttonInstall;
    }
}
