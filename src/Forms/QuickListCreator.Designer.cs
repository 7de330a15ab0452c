namespace NorveNor.SharePoint.Applications.Forms
{
    partial class QuickListCreator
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.loadSite = new System.Windows.Forms.Button();
            this.sitePath = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.ListSettings = new System.Windows.Forms.GroupBox();
            this.childSitesOnly = new System.Windows.Forms.CheckBox();
            this.recursiveCreate = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.enableVersioning = new System.Windows.Forms.CheckBox();
            this.enableModeration = new System.Windows.Forms.CheckBox();
            this.enableAttachments = new System.Windows.Forms.CheckBox();
            this.onQuickLaunch = new System.Windows.Forms.CheckBox();
            this.allowDeletion = new System.Windows.Forms.CheckBox();
            this.listByName = new System.Windows.Forms.RadioButton();
            this.listByType = new System.Windows.Forms.RadioButton();
            this.templateName = new System.Windows.Forms.ComboBox();
            this.listType = new System.Windows.Forms.ComboBox();
            this.newListDescription = new System.Windows.Forms.TextBox();
            this.startPath = new System.Windows.Forms.TextBox();
            this.newListName = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.createLists = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.logText = new System.Windows.Forms.TextBox();
            this.ListSettings.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // loadSite
            // 
            this.loadSite.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.loadSite.Location = new System.Drawing.Point(453, 10);
            this.loadSite.Name = "loadSite";
            this.loadSite.Size = new System.Drawing.Size(93, 23);
            this.loadSite.TabIndex = 1;
            this.loadSite.Text = "Load Templates";
            this.toolTip1.SetToolTip(this.loadSite, "Connect to the site and load the list templates that are installed for it");
            this.loadSite.UseVisualStyleBackColor = true;
            this.loadSite.Click += new System.EventHandler(this.loadSite_Click);
            // 
            // sitePath
            // 
            this.sitePath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.sitePath.Location = new System.Drawing.Point(58, 11);
            this.sitePath.Name = "sitePath";
            this.sitePath.Size = new System.Drawing.Size(389, 20);
            this.sitePath.TabIndex = 0;
            this.sitePath.Text = "http://localhost";
            this.toolTip1.SetToolTip(this.sitePath, "Path to the root site that contains the site you want to add the list to");
            this.sitePath.TextChanged += new System.EventHandler(this.sitePath_TextChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(-1, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "Site Path:";
            // 
            // ListSettings
            // 
            this.ListSettings.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.ListSettings.Controls.Add(this.logText);
            this.ListSettings.Controls.Add(this.childSitesOnly);
            this.ListSettings.Controls.Add(this.recursiveCreate);
            this.ListSettings.Controls.Add(this.groupBox1);
            this.ListSettings.Controls.Add(this.listByName);
            this.ListSettings.Controls.Add(this.listByType);
            this.ListSettings.Controls.Add(this.templateName);
            this.ListSettings.Controls.Add(this.listType);
            this.ListSettings.Controls.Add(this.newListDescription);
            this.ListSettings.Controls.Add(this.startPath);
            this.ListSettings.Controls.Add(this.newListName);
            this.ListSettings.Controls.Add(this.label4);
            this.ListSettings.Controls.Add(this.createLists);
            this.ListSettings.Controls.Add(this.label5);
            this.ListSettings.Controls.Add(this.label3);
            this.ListSettings.Enabled = false;
            this.ListSettings.Location = new System.Drawing.Point(13, 39);
            this.ListSettings.Name = "ListSettings";
            this.ListSettings.Size = new System.Drawing.Size(539, 326);
            this.ListSettings.TabIndex = 2;
            this.ListSettings.TabStop = false;
            // 
            // childSitesOnly
            // 
            this.childSitesOnly.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.childSitesOnly.AutoSize = true;
            this.childSitesOnly.Location = new System.Drawing.Point(340, 162);
            this.childSitesOnly.Name = "childSitesOnly";
            this.childSitesOnly.Size = new System.Drawing.Size(99, 17);
            this.childSitesOnly.TabIndex = 8;
            this.childSitesOnly.Text = "Child Sites Only";
            this.toolTip1.SetToolTip(this.childSitesOnly, "Create the list from the child sites of the selected site and not on the selected site itself");
            this.childSitesOnly.UseVisualStyleBackColor = true;
            // 
            // recursiveCreate
            // 
            this.recursiveCreate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.recursiveCreate.AutoSize = true;
            this.recursiveCreate.Location = new System.Drawing.Point(340, 179);
            this.recursiveCreate.Name = "recursiveCreate";
            this.recursiveCreate.Size = new System.Drawing.Size(74, 17);
            this.recursiveCreate.TabIndex = 9;
            this.recursiveCreate.Text = "Recursive";
            this.toolTip1.SetToolTip(this.recursiveCreate, "Create the list on all child sites of the selected site");
            this.recursiveCreate.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.enableVersioning);
            this.groupBox1.Controls.Add(this.enableModeration);
            this.groupBox1.Controls.Add(this.enableAttachments);
            this.groupBox1.Controls.Add(this.onQuickLaunch);
            this.groupBox1.Controls.Add(this.allowDeletion);
            this.groupBox1.Location = new System.Drawing.Point(340, 14);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(187, 127);
            this.groupBox1.TabIndex = 7;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Advanced List Settings";
            // 
            // enableVersioning
            // 
            this.enableVersioning.AutoSize = true;
            this.enableVersioning.Location = new System.Drawing.Point(7, 88);
            this.enableVersioning.Name = "enableVersioning";
            this.enableVersioning.Size = new System.Drawing.Size(111, 17);
            this.enableVersioning.TabIndex = 3;
            this.enableVersioning.Text = "Enable Versioning";
            this.toolTip1.SetToolTip(this.enableVersioning, "Sets if the list supports versioning");
            this.enableVersioning.UseVisualStyleBackColor = true;
            // 
            // enableModeration
            // 
            this.enableModeration.AutoSize = true;
            this.enableModeration.Location = new System.Drawing.Point(7, 106);
            this.enableModeration.Name = "enableModeration";
            this.enableModeration.Size = new System.Drawing.Size(115, 17);
            this.enableModeration.TabIndex = 4;
            this.enableModeration.Text = "Enable Moderation";
            this.toolTip1.SetToolTip(this.enableModeration, "Sets if the list requires moderation (approval) for new items. Requires versioning to be turned on");
            this.enableModeration.UseVisualStyleBackColor = true;
            this.enableModeration.CheckedChanged += new System.EventHandler(this.enableModeration_CheckedChanged);
            // 
            // enableAttachments
            // 
            this.enableAttachments.AutoSize = true;
            this.enableAttachments.Location = new System.Drawing.Point(7, 52);
            this.enableAttachments.Name = "enableAttachments";
            this.enableAttachments.Size = new System.Drawing.Size(121, 17);
            this.enableAttachments.TabIndex = 2;
            this.enableAttachments.Text = "Enable Attachments";
            this.toolTip1.SetToolTip(this.enableAttachments, "Sets if the list allows attachments");
            this.enableAttachments.UseVisualStyleBackColor = true;
            // 
            // onQuickLaunch
            // 
            this.onQuickLaunch.AutoSize = true;
            this.onQuickLaunch.Location = new System.Drawing.Point(7, 35);
            this.onQuickLaunch.Name = "onQuickLaunch";
            this.onQuickLaunch.Size = new System.Drawing.Size(110, 17);
            this.onQuickLaunch.TabIndex = 1;
            this.onQuickLaunch.Text = "On Quick Launch";
            this.toolTip1.SetToolTip(this.onQuickLaunch, "Sets if the list will appear on the site's quick launch");
            this.onQuickLaunch.UseVisualStyleBackColor = true;
            // 
            // allowDeletion
            // 
            this.allowDeletion.AutoSize = true;
            this.allowDeletion.Checked = true;
            this.allowDeletion.CheckState = System.Windows.Forms.CheckState.Checked;
            this.allowDeletion.Location = new System.Drawing.Point(7, 19);
            this.allowDeletion.Name = "allowDeletion";
            this.allowDeletion.Size = new System.Drawing.Size(93, 17);
            this.allowDeletion.TabIndex = 0;
            this.allowDeletion.Text = "Allow Deletion";
            this.toolTip1.SetToolTip(this.allowDeletion, "Sets if the list can be deleted using the web UI");
            this.allowDeletion.UseVisualStyleBackColor = true;
            // 
            // listByName
            // 
            this.listByName.AutoSize = true;
            this.listByName.Location = new System.Drawing.Point(10, 48);
            this.listByName.Name = "listByName";
            this.listByName.Size = new System.Drawing.Size(103, 17);
            this.listByName.TabIndex = 2;
            this.listByName.TabStop = true;
            this.listByName.Text = "Template Name:";
            this.toolTip1.SetToolTip(this.listByName, "Create a list based on an available template");
            this.listByName.UseVisualStyleBackColor = true;
            // 
            // listByType
            // 
            this.listByType.AutoSize = true;
            this.listByType.Location = new System.Drawing.Point(10, 21);
            this.listByType.Name = "listByType";
            this.listByType.Size = new System.Drawing.Size(71, 17);
            this.listByType.TabIndex = 0;
            this.listByType.TabStop = true;
            this.listByType.Text = "List Type:";
            this.toolTip1.SetToolTip(this.listByType, "Create a list based on a default list type");
            this.listByType.UseVisualStyleBackColor = true;
            this.listByType.CheckedChanged += new System.EventHandler(this.listByType_CheckedChanged);
            // 
            // templateName
            // 
            this.templateName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.templateName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.templateName.FormattingEnabled = true;
            this.templateName.Location = new System.Drawing.Point(123, 46);
            this.templateName.Name = "templateName";
            this.templateName.Size = new System.Drawing.Size(211, 21);
            this.templateName.TabIndex = 3;
            this.templateName.SelectedIndexChanged += new System.EventHandler(this.templateName_SelectedIndexChanged);
            // 
            // listType
            // 
            this.listType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.listType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.listType.FormattingEnabled = true;
            this.listType.Location = new System.Drawing.Point(123, 19);
            this.listType.Name = "listType";
            this.listType.Size = new System.Drawing.Size(211, 21);
            this.listType.TabIndex = 1;
            this.listType.SelectedIndexChanged += new System.EventHandler(this.listType_SelectedIndexChanged);
            // 
            // newListDescription
            // 
            this.newListDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.newListDescription.Location = new System.Drawing.Point(75, 117);
            this.newListDescription.Multiline = true;
            this.newListDescription.Name = "newListDescription";
            this.newListDescription.Size = new System.Drawing.Size(259, 50);
            this.newListDescription.TabIndex = 5;
            this.toolTip1.SetToolTip(this.newListDescription, "Description for the list");
            // 
            // startPath
            // 
            this.startPath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.startPath.Location = new System.Drawing.Point(75, 173);
            this.startPath.Name = "startPath";
            this.startPath.Size = new System.Drawing.Size(259, 20);
            this.startPath.TabIndex = 6;
            this.toolTip1.SetToolTip(this.startPath, "The site where the list will be created");
            // 
            // newListName
            // 
            this.newListName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.newListName.Location = new System.Drawing.Point(75, 90);
            this.newListName.Name = "newListName";
            this.newListName.Size = new System.Drawing.Size(259, 20);
            this.newListName.TabIndex = 4;
            this.toolTip1.SetToolTip(this.newListName, "The name of the new list");
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(7, 181);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(57, 13);
            this.label4.TabIndex = 17;
            this.label4.Text = "Start Path:";
            // 
            // createLists
            // 
            this.createLists.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.createLists.Location = new System.Drawing.Point(455, 172);
            this.createLists.Name = "createLists";
            this.createLists.Size = new System.Drawing.Size(72, 23);
            this.createLists.TabIndex = 10;
            this.createLists.Text = "Create Lists";
            this.toolTip1.SetToolTip(this.createLists, "Create the list\\lists in the specified site\\sites");
            this.createLists.UseVisualStyleBackColor = true;
            this.createLists.Click += new System.EventHandler(this.createLists_Click);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(7, 117);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(63, 13);
            this.label5.TabIndex = 15;
            this.label5.Text = "Description:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(7, 94);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(38, 13);
            this.label3.TabIndex = 16;
            this.label3.Text = "Name:";
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1});
            this.statusStrip1.Location = new System.Drawing.Point(0, 368);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(558, 22);
            this.statusStrip1.TabIndex = 16;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(0, 17);
            // 
            // logText
            // 
            this.logText.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.logText.Location = new System.Drawing.Point(10, 212);
            this.logText.Multiline = true;
            this.logText.Name = "logText";
            this.logText.ReadOnly = true;
            this.logText.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.logText.Size = new System.Drawing.Size(517, 108);
            this.logText.TabIndex = 18;
            // 
            // QuickListCreator
            // 
            this.ClientSize = new System.Drawing.Size(558, 390);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.sitePath);
            this.Controls.Add(this.loadSite);
            this.Controls.Add(this.ListSettings);
            this.Name = "QuickListCreator";
            this.Text = "Quick List Creator";
            this.Load += new System.EventHandler(this.QuickListCreator_Load);
            this.ListSettings.ResumeLayout(false);
            this.ListSettings.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.CheckBox allowDeletion;
        private System.Windows.Forms.CheckBox childSitesOnly;
        private System.Windows.Forms.Button createLists;
        private System.Windows.Forms.CheckBox enableAttachments;
        private System.Windows.Forms.CheckBox enableModeration;
        private System.Windows.Forms.CheckBox enableVersioning;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.RadioButton listByName;
        private System.Windows.Forms.RadioButton listByType;
        private System.Windows.Forms.GroupBox ListSettings;
        private System.Windows.Forms.ComboBox listType;
        private System.Windows.Forms.Button loadSite;
        private System.Windows.Forms.TextBox newListDescription;
        private System.Windows.Forms.TextBox newListName;
        private System.Windows.Forms.CheckBox onQuickLaunch;
        private System.Windows.Forms.CheckBox recursiveCreate;
        private System.Windows.Forms.TextBox sitePath;
        private System.Windows.Forms.TextBox startPath;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ComboBox templateName;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.TextBox logText;
    }
}
