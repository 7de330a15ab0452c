namespace NorveNor.SharePoint.Applications.Forms
{
    partial class RecursiveSiteDeletion
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.loadSite = new System.Windows.Forms.Button();
            this.sitePath = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.expandCollapseAll = new System.Windows.Forms.CheckBox();
            this.DeleteSites = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.deleteOnlySubSites = new System.Windows.Forms.CheckBox();
            this.siteTreeView = new System.Windows.Forms.TreeView();
            this.selectedSiteUrl = new System.Windows.Forms.TextBox();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripProgressBar1 = new System.Windows.Forms.ToolStripProgressBar();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
            this.loadSitesBackgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.deleteSitesBackground = new System.ComponentModel.BackgroundWorker();
            this.groupBox1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // loadSite
            // 
            this.loadSite.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.loadSite.Location = new System.Drawing.Point(491, 12);
            this.loadSite.Name = "loadSite";
            this.loadSite.Size = new System.Drawing.Size(75, 23);
            this.loadSite.TabIndex = 1;
            this.loadSite.Text = "Load Site";
            this.loadSite.UseVisualStyleBackColor = true;
            this.loadSite.Click += new System.EventHandler(this.loadSite_Click);
            // 
            // sitePath
            // 
            this.sitePath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.sitePath.Location = new System.Drawing.Point(61, 14);
            this.sitePath.Name = "sitePath";
            this.sitePath.Size = new System.Drawing.Size(424, 20);
            this.sitePath.TabIndex = 0;
            this.sitePath.Text = "http://localhost";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 17);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Site Path:";
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.expandCollapseAll);
            this.groupBox1.Controls.Add(this.DeleteSites);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.deleteOnlySubSites);
            this.groupBox1.Controls.Add(this.siteTreeView);
            this.groupBox1.Controls.Add(this.selectedSiteUrl);
            this.groupBox1.Location = new System.Drawing.Point(61, 40);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(505, 509);
            this.groupBox1.TabIndex = 5;
            this.groupBox1.TabStop = false;
            // 
            // expandCollapseAll
            // 
            this.expandCollapseAll.AutoSize = true;
            this.expandCollapseAll.Checked = true;
            this.expandCollapseAll.CheckState = System.Windows.Forms.CheckState.Indeterminate;
            this.expandCollapseAll.Location = new System.Drawing.Point(20, 15);
            this.expandCollapseAll.Name = "expandCollapseAll";
            this.expandCollapseAll.Size = new System.Drawing.Size(121, 17);
            this.expandCollapseAll.TabIndex = 2;
            this.expandCollapseAll.Text = "Expand\\Collapse All";
            this.expandCollapseAll.UseVisualStyleBackColor = true;
            this.expandCollapseAll.CheckedChanged += new System.EventHandler(this.expandCollapseAll_CheckedChanged);
            // 
            // DeleteSites
            // 
            this.DeleteSites.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.DeleteSites.Location = new System.Drawing.Point(404, 472);
            this.DeleteSites.Name = "DeleteSites";
            this.DeleteSites.Size = new System.Drawing.Size(75, 23);
            this.DeleteSites.TabIndex = 5;
            this.DeleteSites.Text = "Delete Sites";
            this.DeleteSites.UseVisualStyleBackColor = true;
            this.DeleteSites.Click += new System.EventHandler(this.DeleteSites_Click);
            // 
            // label3
            // 
            this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(17, 450);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(78, 13);
            this.label3.TabIndex = 8;
            this.label3.Text = "Site To Delete:";
            // 
            // deleteOnlySubSites
            // 
            this.deleteOnlySubSites.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.deleteOnlySubSites.AutoSize = true;
            this.deleteOnlySubSites.Location = new System.Drawing.Point(404, 449);
            this.deleteOnlySubSites.Name = "deleteOnlySubSites";
            this.deleteOnlySubSites.Size = new System.Drawing.Size(95, 17);
            this.deleteOnlySubSites.TabIndex = 4;
            this.deleteOnlySubSites.Text = "Only Sub Sites";
            this.deleteOnlySubSites.UseVisualStyleBackColor = true;
            // 
            // siteTreeView
            // 
            this.siteTreeView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.siteTreeView.Location = new System.Drawing.Point(20, 38);
            this.siteTreeView.Name = "siteTreeView";
            this.siteTreeView.Size = new System.Drawing.Size(479, 403);
            this.siteTreeView.TabIndex = 3;
            this.siteTreeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.siteTreeView_AfterSelect);
            // 
            // selectedSiteUrl
            // 
            this.selectedSiteUrl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.selectedSiteUrl.Enabled = false;
            this.selectedSiteUrl.Location = new System.Drawing.Point(101, 447);
            this.selectedSiteUrl.Name = "selectedSiteUrl";
            this.selectedSiteUrl.Size = new System.Drawing.Size(297, 20);
            this.selectedSiteUrl.TabIndex = 5;
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripProgressBar1,
            this.toolStripStatusLabel1,
            this.toolStripStatusLabel2});
            this.statusStrip1.Location = new System.Drawing.Point(0, 552);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(588, 22);
            this.statusStrip1.TabIndex = 6;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripProgressBar1
            // 
            this.toolStripProgressBar1.Name = "toolStripProgressBar1";
            this.toolStripProgressBar1.Size = new System.Drawing.Size(200, 16);
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(0, 17);
            // 
            // toolStripStatusLabel2
            // 
            this.toolStripStatusLabel2.Name = "toolStripStatusLabel2";
            this.toolStripStatusLabel2.Size = new System.Drawing.Size(169, 17);
            this.toolStripStatusLabel2.Text = "Avarage seconds to delete a site:";
            // 
            // loadSitesBackgroundWorker
            // 
            this.loadSitesBackgroundWorker.WorkerReportsProgress = true;
            this.loadSitesBackgroundWorker.WorkerSupportsCancellation = true;
            this.loadSitesBackgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.loadSitesBackgroundWorker_DoWork);
            this.loadSitesBackgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.loadSitesBackgroundWorker_RunWorkerCompleted);
            this.loadSitesBackgroundWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.loadSitesBackgroundWorker_ProgressChanged);
            // 
            // deleteSitesBackground
            // 
            this.deleteSitesBackground.WorkerReportsProgress = true;
            this.deleteSitesBackground.WorkerSupportsCancellation = true;
            this.deleteSitesBackground.DoWork += new System.ComponentModel.DoWorkEventHandler(this.deleteSitesBackground_DoWork);
            this.deleteSitesBackground.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.deleteSitesBackground_RunWorkerCompleted);
            this.deleteSitesBackground.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.deleteSitesBackground_ProgressChanged);
            // 
            // RecursiveSiteDeletion
            // 
            this.ClientSize = new System.Drawing.Size(588, 574);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.sitePath);
            this.Controls.Add(this.loadSite);
            this.Name = "RecursiveSiteDeletion";
            this.Text = "Site Deletion";
            this.Load += new System.EventHandler(this.RecursiveSiteDeletion_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.Button loadSite;
        private System.Windows.Forms.TextBox sitePath;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TreeView siteTreeView;
        private System.Windows.Forms.Button DeleteSites;
        private System.Windows.Forms.CheckBox deleteOnlySubSites;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox selectedSiteUrl;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.CheckBox expandCollapseAll;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.ToolStripProgressBar toolStripProgressBar1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel2;
        private System.ComponentModel.BackgroundWorker loadSitesBackgroundWorker;
        private System.ComponentModel.BackgroundWorker deleteSitesBackground;
    }
}
