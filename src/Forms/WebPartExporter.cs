/*
 * Windows form that exports one web part from a SharePoint page as an XML file. The user enters a
 * site URL and presses Load Pages, which fills the page list from GetPageList and enables the
 * export group. Picking a page lists that page's shared-scope web parts and rebuilds
 * webpartsCollection, which maps each combo index to a web part ID. Export then looks the part up
 * through that map and writes it to the chosen file. Each handler opens its own SPSite and SPWeb
 * from the current sitePath text, and SetBusy/SetNotBusy bracket every SharePoint call.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.SharePoint;
using Microsoft.SharePoint.WebPartPages;
using System.Collections;
using System.Xml;
using System.IO;

namespace NorveNor.SharePoint.Applications.Forms
{
    /// <summary>
    /// Form used to export a web part. It exports the web part definition to an XML file.
    /// </summary>
    public class WebPartExporter : Form
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="T:WebPartExporter"/> class.
        /// </summary>
        public WebPartExporter()
        {
            InitializeComponent();
        }


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components is only disposed when it was created; base.Dispose still runs on every
            // path and disposes the form's child controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.Windows.Forms.GroupBox exportDetails;
        private System.Windows.Forms.Button exportWebPart;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button loadPages;
        private System.Windows.Forms.ComboBox pageName;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.TextBox sitePath;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.ComboBox webPartName;
        /// <summary>
        /// Keys are boxed int indexes into webPartName.Items and values are web part IDs. It stays
        /// null until a page is first selected and is replaced on each page change, so it only
        /// matches the web part list currently shown.
        /// </summary>
        private System.Collections.Hashtable webpartsCollection;


        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.sitePath = new System.Windows.Forms.TextBox();
            this.pageName = new System.Windows.Forms.ComboBox();
            this.loadPages = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.webPartName = new System.Windows.Forms.ComboBox();
            this.exportWebPart = new System.Windows.Forms.Button();
            this.exportDetails = new System.Windows.Forms.GroupBox();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.exportDetails.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(8, 22);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(28, 13);
            this.label1.TabIndex = 11;
            this.label1.Text = "Site:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(20, 30);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(35, 13);
            this.label2.TabIndex = 10;
            this.label2.Text = "Page:";
            // 
            // sitePath
            // 
            this.sitePath.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.sitePath.Location = new System.Drawing.Point(96, 19);
            this.sitePath.Name = "sitePath";
            this.sitePath.Size = new System.Drawing.Size(360, 20);
            this.sitePath.TabIndex = 8;
            this.sitePath.Text = "http://localhost";
            // 
            // pageName
            // 
            this.pageName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pageName.FormattingEnabled = true;
            this.pageName.Location = new System.Drawing.Point(85, 26);
            this.pageName.Name = "pageName";
            this.pageName.Size = new System.Drawing.Size(441, 21);
            this.pageName.TabIndex = 12;
            this.pageName.SelectedIndexChanged += new System.EventHandler(this.pageName_SelectedIndexChanged);
            // 
            // loadPages
            // 
            this.loadPages.Location = new System.Drawing.Point(462, 19);
            this.loadPages.Name = "loadPages";
            this.loadPages.Size = new System.Drawing.Size(75, 23);
            this.loadPages.TabIndex = 13;
            this.loadPages.Text = "Load Pages";
            this.loadPages.UseVisualStyleBackColor = true;
            this.loadPages.Click += new System.EventHandler(this.loadPages_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(20, 57);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(52, 13);
            this.label3.TabIndex = 10;
            this.label3.Text = "Web Part";
            // 
            // webPartName
            // 
            this.webPartName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.webPartName.Enabled = false;
            this.webPartName.FormattingEnabled = true;
            this.webPartName.Location = new System.Drawing.Point(85, 53);
            this.webPartName.Name = "webPartName";
            this.webPartName.Size = new System.Drawing.Size(441, 21);
            this.webPartName.TabIndex = 12;
            // 
            // exportWebPart
            // 
            this.exportWebPart.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.exportWebPart.Location = new System.Drawing.Point(451, 80);
            this.exportWebPart.Name = "exportWebPart";
            this.exportWebPart.Size = new System.Drawing.Size(75, 23);
            this.exportWebPart.TabIndex = 14;
            this.exportWebPart.Text = "Export...";
            this.exportWebPart.UseVisualStyleBackColor = true;
            this.exportWebPart.Click += new System.EventHandler(this.exportWebPart_Click);
            // 
            // exportDetails
            // 
            this.exportDetails.Controls.Add(this.label3);
            this.exportDetails.Controls.Add(this.exportWebPart);
            this.exportDetails.Controls.Add(this.label2);
            this.exportDetails.Controls.Add(this.pageName);
            this.exportDetails.Controls.Add(this.webPartName);
            this.exportDetails.Enabled = false;
            this.exportDetails.Location = new System.Drawing.Point(11, 46);
            this.exportDetails.Name = "exportDetails";
            this.exportDetails.Size = new System.Drawing.Size(543, 123);
            this.exportDetails.TabIndex = 15;
            this.exportDetails.TabStop = false;
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1});
            this.statusStrip1.Location = new System.Drawing.Point(0, 172);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(566, 22);
            this.statusStrip1.TabIndex = 16;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(181, 17);
            this.toolStripStatusLabel1.Text = "Select a site and press \"Load Pages\"";
            // 
            // WebPartExporter
            // 
            this.ClientSize = new System.Drawing.Size(566, 194);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.exportDetails);
            this.Controls.Add(this.loadPages);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.sitePath);
            this.Name = "WebPartExporter";
            this.Text = "Web Part Exporter";
            this.Load += new System.EventHandler(this.WebPartExporter_Load);
            this.exportDetails.ResumeLayout(false);
            this.exportDetails.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        
        private System.ComponentModel.IContainer components = null;

        private void exportWebPart_Click(object sender, EventArgs e)
        {
            // Cancelling the dialog does nothing, so the busy state is never entered.
            if (saveFileDialog1.ShowDialog(this) == DialogResult.OK)
            {
                // Set busy
                SetBusy();

                // This outer try catches failures that occur outside the inner try, such as
                // creating the writer, and failures raised inside the inner finally block.
                try
                {
                    // The file is created before SharePoint is contacted, so it can exist even
                    // when the export fails. That is why the finally block checks both that it
                    // exists and that it has a length. Errors from creating the file land in the
                    // outer catch. No byte order mark is written, so a failed export leaves it empty.
                    XmlWriter xmlWriter = XmlWriter.Create(saveFileDialog1.FileName, new XmlWriterSettings { Encoding = new System.Text.UTF8Encoding(false) });
                    
                    
                    try
                    {
                        // The site is reopened from the text box as it reads now, which may differ
                        // from the site the pages were loaded from.
                        using (SPSite site = new SPSite(this.sitePath.Text))
                        {
                            using (SPWeb web = site.OpenWeb())
                            {
                                SPFile webPartPageFile = web.GetFile(pageName.Text);
                                SPLimitedWebPartManager webPartManager = webPartPageFile.GetLimitedWebPartManager
                                    (System.Web.UI.WebControls.WebParts.PersonalizationScope.Shared);
                                // If no web part is selected, SelectedIndex is -1 and has no entry
                                // in the map, so the ToString call throws and the inner catch
                                // shows the message.
                                webPartManager.ExportWebPart(
                                    webPartManager.WebParts[webpartsCollection[webPartName.SelectedIndex].ToString()],
                                    xmlWriter);
                            }
                        }
                        // Focus only returns to the page list when the export did not throw.
                        pageName.Select();
                        pageName.Focus();
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message);
                    }
                    finally
                    {
                        // Flush and Close run whether or not the export threw, so the size check
                        // below reflects everything the writer produced. On failure the user first
                        // sees the exception text and then one of the error boxes below.
                        xmlWriter.Flush();
                        xmlWriter.Close();

                        SetNotBusy();

                        // Make sure the file was created
                        if (File.Exists(saveFileDialog1.FileName))
                        {
                            FileInfo fi = new FileInfo(saveFileDialog1.FileName);
                            // A zero length means the writer wrote nothing; for example, the
                            // export threw before its first write.
                            if (fi.Length>0)
                                MessageBox.Show(this,"Web part was downloaded to '" + saveFileDialog1.FileName + "'", 
                                    "Success!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            else
                                MessageBox.Show(this, "Unknown error - While export seemed to work, the file '" 
                                    + saveFileDialog1.FileName + "' was created but is empty.", "Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        else
                        {
                            MessageBox.Show(this, "Unknown error - While export seemed to work, the file '" 
                                    + saveFileDialog1.FileName + "' was not created.", "Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }

                                
                    }
                }
                catch (System.IO.IOException ex)
                {
                    // The inner finally may not have run here, for example when XmlWriter.Create
                    // threw, so the busy state is reset in each catch.
                    SetNotBusy();
                    MessageBox.Show(this, "Could not download the file: " + ex.Message, "Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                catch (Exception ex)
                {
                    SetNotBusy();
                    MessageBox.Show(this, "Could not download the file: " + ex.Message, "Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            
        }

        /// <summary>
        /// Both lists are cleared first, so no page or web part from a previous site stays
        /// selectable after a reload.
        /// </summary>
        private void loadPages_Click(object sender, EventArgs e)
        {
            // Set busy
            SetBusy();

            // Clear field
            pageName.Items.Clear();
            webPartName.Items.Clear();


            try
            {
                using (SPSite site = new SPSite(sitePath.Text))
                {
                    using (SPWeb web = site.OpenWeb())
                    {
                        try
                        {
                            // Saving the recent site runs only after the site has opened without
                            // error, and any failure is ignored so page loading still goes on.
                            ConfigurationHelper.RecentSite = sitePath.Text;
                        }
                        catch
                        {
                            // Do nothing
                        }

                        // Both bare root file names and library file paths are requested, so the
                        // page list can mix the two forms.
                        List<string> pages = GetPageList(web, true, true);
                        foreach (string p in pages)
                        {
                            pageName.Items.Add(p);
                            
                        }
                    }
                }
                exportDetails.Enabled = true;
                pageName.Select();
                pageName.Focus();
            }
            catch (Exception ex)
            {
                // On failure the export group is disabled, so export cannot run against an empty
                // or half-filled page list.
                exportDetails.Enabled = false;
                MessageBox.Show(ex.Message);
            }

            // Set not busy
            SetNotBusy();

        }

        /// <summary>
        /// The web part list and index map are rebuilt from scratch each time, and the web part
        /// combo is enabled only after the enumeration succeeds.
        /// </summary>
        private void pageName_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Set busy
            SetBusy();

            // Clear field
            webPartName.Items.Clear();

            try
            {
                using (SPSite site = new SPSite(sitePath.Text))
                {
                    using (SPWeb web = site.OpenWeb())
                    {
                        SPFile webPartPageFile = web.GetFile(pageName.Text);
                        // A new map is created before enumeration, so a failure partway leaves it
                        // holding only the parts read so far.
                        webpartsCollection = new Hashtable();
                        SPLimitedWebPartManager webPartManager = webPartPageFile.GetLimitedWebPartManager
                            (System.Web.UI.WebControls.WebParts.PersonalizationScope.Shared);
                        foreach (System.Web.UI.WebControls.WebParts.WebPart webpart in webPartManager.WebParts)
                        {
                            webPartName.Items.Add(webpart.Title);
                            // The key is the index of the item just added. For example, the third
                            // title added gets index 2, which maps to that part's ID.
                            webpartsCollection.Add(webPartName.Items.Count - 1, webpart.ID);
                        }
                    }
                }
                webPartName.Enabled = true;
                webPartName.Select();
                webPartName.Focus();
            }
            catch (Exception ex)
            {
                // The web part combo is disabled on error, so a partial list cannot be used for
                // export.
                webPartName.Enabled = false;
                MessageBox.Show("Error '" + ex.Message + "'.\nMake sure you selected a valid web part page.");
            }

            // Set not busy
            SetNotBusy();
        }

        private void WebPartExporter_Load(object sender, EventArgs e)
        {
            // Restores the last site saved by a successful Load Pages.
            sitePath.Text = ConfigurationHelper.RecentSite;
        }

        /// <summary>This method returns a list of all known aspx pages of a SharePoint site</summary>
        /// <param name="web">The SharePoint site to target</param>
        /// <param name="includeRoot">When set to true, also aspx files in the root are returned</param>
        /// <param name="includeLibraries">When set to true, also aspx files located in page libraries are returned by using a site data query</param>
        /// <returns>The names and paths of the pages found</returns>
        private List<string> GetPageList(SPWeb web, bool includeRoot, bool includeLibraries)
        {
            // List object to hold list of pages
            List<string> pages = new List<string>();

            // Add root files (overview pages) to the list if boolean allows this
            if (includeRoot)
            {
                // Only files directly in the web's root folder are scanned, not its subfolders.
                foreach (SPFile file in web.RootFolder.Files)
                {
                    // Lower-casing before the check makes the extension test case-insensitive, so
                    // "Default.ASPX" is included.
                    if (file.Name.ToLower().EndsWith(".aspx"))
                        pages.Add(file.Name);
                }
            }

            // Examine the page libraries of the site using SPSiteDataQuery
            if (includeLibraries)
            {
                SPSiteDataQuery query = new SPSiteDataQuery();
                // The Where clause keeps items whose ID is greater than zero.
                string Where = "<Where><Gt><FieldRef Name=\"ID\" />" +
                "<Value Type=\"File\">0</Value></Gt></Where>";
                string OrderBy = "<OrderBy><FieldRef Name=\"FileRef\" />" +
                "</OrderBy>";
                // Results are ordered by FileRef.
                query.Query = Where + OrderBy;

                // The query is limited to lists created from server template 850.
                query.Lists = "<Lists ServerTemplate=\"850\" />";
                query.ViewFields = "<FieldRef Name=\"Title\" />" +
                "<FieldRef Name=\"FileRef\" />";

                // Retrieve all the files meeting the query
                DataTable dt = web.GetSiteData(query);
                foreach (DataRow row in dt.Rows)
                {
                    // No duplicate check is made, so a page can appear both from the root scan and
                    // from this query.
                    string file = row["FileRef"].ToString();
                    if (file.ToLower().EndsWith(".aspx"))
                    {
                        // Retrieve only the file path in case the id is 
                        // also in the row metadata
                        if (file.Contains(";#"))
                            file = file.Substring(file.IndexOf("#") + 1);
                        pages.Add(file);
                    }

                }
            }

            return pages;

        }

        /// <summary>Changes the state of the form to busy</summary>
        private void SetBusy()
        {
            toolStripStatusLabel1.Text = "Please wait while the application is loading data";
            Cursor = Cursors.WaitCursor;
            // Refresh repaints the form so the status text and wait cursor appear before the
            // blocking SharePoint call holds the UI thread.
            this.Refresh();
        }

        /// <summary>Changes the state of the form to not busy</summary>
        private void SetNotBusy()
        {
            // Every handler calls this on its success and failure paths, so the form always
            // returns to Ready with the default cursor.
            toolStripStatusLabel1.Text = "Ready";
            Cursor = Cursors.Default;
            this.Refresh();
        }
        
    }
}
