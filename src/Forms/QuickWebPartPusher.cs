using System;
using System.Drawing;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Microsoft.SharePoint;
using Microsoft.SharePoint.WebPartPages;

namespace NorveNor.SharePoint.Applications.Forms
{
    public class QuickWebPartPusher : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Text.StringBuilder sbLog;
        private System.Threading.Thread webpartAddingThread;

        public QuickWebPartPusher()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// The finalizer stops a still-running worker and swallows any error from that.
        /// Dispose(false) then skips disposing components.
        /// </summary>
        ~QuickWebPartPusher()
        {
            try
            {
                if (this.webpartAddingThread != null && this.webpartAddingThread.IsAlive)
                {
                    this.webpartAddingThread.Abort();
                }
            }
            catch { }
            finally
            {
                this.Dispose(false);
            }
        }

        private void changeOnlySubs_CheckedChanged(object sender, EventArgs e)
        {
            this.CheckAddButtonState();
        }

        private void chromeType_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.CheckAddButtonState();
        }

        private void includeSubSites_CheckedChanged(object sender, EventArgs e)
        {
            this.CheckAddButtonState();
        }

        private void loadSiteDefs_Click(object sender, EventArgs e)
        {
            try
            {
                this.siteDefs.Items.Clear();
                this.siteDefs.Enabled = true;
                using (SPSite site = new SPSite(this.sitePath.Text))
                {
                    using (SPWeb rootWeb = site.OpenWeb())
                    {
                        // The templates are listed for the root web's language. Their names are
                        // what CheckWebRules expects to find in "name#id" form.
                        foreach (SPWebTemplate template in site.GetWebTemplates(rootWeb.Language))
                        {
                            this.siteDefs.Items.Add(template.Name);
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                // The list stays disabled after a failed load, so no stale template can be chosen.
                this.siteDefs.Enabled = false;
                MessageBox.Show("Could not load the templates from the site. Make sure the site URL is correct." + Environment.NewLine + exception.Message);
            }
        }

        private void pauseAdding_Click(object sender, EventArgs e)
        {
            // Only the exact Running and Suspended states act. If the worker is blocked, for
            // example waiting on a SharePoint call, its state matches neither and the click does
            // nothing.
            if (this.webpartAddingThread.ThreadState == ThreadState.Running)
            {
                this.webpartAddingThread.Suspend();
            }
            else if (this.webpartAddingThread.ThreadState == ThreadState.Suspended)
            {
                this.webpartAddingThread.Resume();
            }
        }

        private void QuickWebPartAdd_Load(object sender, EventArgs e)
        {
            // The combo is filled with the PartChromeType names, so the text always parses back
            // with Enum.Parse.
            string[] names = Enum.GetNames(typeof(System.Web.UI.WebControls.WebParts.PartChromeType));
            this.chromeType.Items.AddRange(names);

            this.sitePath.Text = ConfigurationHelper.RecentSite;
        }

        private void sitePage_TextChanged(object sender, EventArgs e)
        {
            this.CheckAddButtonState();
        }

        private void sitePath_TextChanged(object sender, EventArgs e)
        {
            this.CheckAddButtonState();
        }

        private void stopAdding_Click(object sender, EventArgs e)
        {
            // A suspended thread can't be aborted until it runs again.
            if (this.webpartAddingThread.ThreadState == ThreadState.Suspended)
            {
                this.webpartAddingThread.Resume();
            }
            this.webpartAddingThread.Abort();
        }

        private void useRules_CheckedChanged(object sender, EventArgs e)
        {
            this.siteFilterBox.Enabled = useRules.Checked;
        }

        private void webPartBrowse_Click(object sender, EventArgs e)
        {
            if (openFileDialog1.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
            {
                this.webpartDefPath.Text = openFileDialog1.FileName;
            }
        }

        private void webpartDefPath_TextChanged(object sender, EventArgs e)
        {
            this.CheckAddButtonState();
        }

        private void webpartZone_TextChanged(object sender, EventArgs e)
        {
            this.CheckAddButtonState();
        }

        private void zoneIndex_TextChanged(object sender, EventArgs e)
        {
            this.CheckAddButtonState();
        }

        #region methods
        /// <summary>
        /// Start is switched off before the worker starts, so a second click cannot launch a second
        /// run. It stays off because SetThreadingControlsState enables Stop, and
        /// CheckAddButtonState keeps Start off while Stop is enabled.
        /// </summary>
        private void addWebPart_Click(object sender, EventArgs e)
        {
            this.addWebPart.Enabled = false;
            //lets start the webpart adding in a new thread
            webpartAddingThread = new System.Threading.Thread(AddWebPartsRecursive);
            webpartAddingThread.Start();
        }

        private void AddWebPart(string WebUrl)
        {
            ReportMessage("Checking site " + WebUrl);
            try
            {
                using (SPSite site = new SPSite(WebUrl))
                {
                    using (SPWeb web = site.OpenWeb())
                    {
                        if (CheckWebRules(web))
                        {
                            ReportMessage("Adding Webpart to site " + WebUrl);

                            SPFile page = null;
                            bool pageFound = true;
                            // A failure to get the page skips only the import for this site. The
                            // subsite walk below still runs.
                            try
                            {
                                page = web.GetFile(sitePage.Text);
                            }
                            catch (Exception)
                            {
                                ReportMessage("Could not find the file " + WebUrl + "/" + sitePage.Text);
                                pageFound = false; //the page does not exist
                            }
                            if (pageFound)
                            {
                                try
                                {
                                    string err;
                                    SPLimitedWebPartManager webPartManager = page.GetLimitedWebPartManager(System.Web.UI.WebControls.WebParts.PersonalizationScope.Shared);
                                    System.Xml.XmlReader xr = GetWebPartDef(this.webpartDefPath.Text);

                                    System.Web.UI.WebControls.WebParts.WebPart newPart = webPartManager.ImportWebPart(xr, out err);
                                    // The reader is closed here, after the import has consumed it.
                                    xr.Close();
                                    if (newPart == null)
                                    {
                                        // A null result carries its reason in err. Throwing routes
                                        // it into the same handler as other add failures.
                                        throw new Exception(err);
                                    }

                                    // The chrome text is parsed as an enum name. Start is only
                                    // enabled when the text is one of the names loaded in
                                    // QuickWebPartAdd_Load.
                                    newPart.ChromeType = (System.Web.UI.WebControls.WebParts.PartChromeType)Enum.Parse(typeof(System.Web.UI.WebControls.WebParts.PartChromeType), this.chromeType.Text);
                                    // The zone index was already checked with int.TryParse before
                                    // Start could be enabled.
                                    webPartManager.AddWebPart(newPart, this.webpartZone.Text, int.Parse(this.zoneIndex.Text));
                                    ReportMessage("Webpart Added to page " + WebUrl + "/" + sitePage.Text);
                                }
                                catch (Exception ex)
                                {
                                    if (this.stopOnErrors.Checked)
                                    {
                                        // MessageBox.Show on the worker thread blocks this thread
                                        // until the box is dismissed.
                                        MessageBox.Show("Could not add the web part to " + WebUrl + "/" + sitePage.Text + " because of error '" + ex.Message + "'");
                                    }
                                    else
                                    {
                                        ReportMessage("Could not add the web part to " + WebUrl + "/" + sitePage.Text + " because of error '" + ex.Message + "'");
                                    }
                                }
                            }
                        }
                        else
                        {
                            ReportMessage("Site does not meet the filters specified. Skipping.");
                        }

                        // Subsites are visited even when this site failed the filter or its page
                        // was missing. The filter only decides whether the part is added here.
                        if (includeSubSites.Checked)
                        {
                            // recursive on subsites
                            foreach (SPWeb subWeb in web.Webs)
                            {
                                // A failure in one subsite is logged, so its siblings are still
                                // processed.
                                try
                                {
                                    this.AddWebPart(subWeb.Url);
                                }
                                catch (Exception exception)
                                {
                                    ReportMessage(exception.Message);
                                }
                                finally
                                {
                                    // Each SPWeb taken from web.Webs is disposed here, once its
                                    // whole subtree is done.
                                    subWeb.Dispose();
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                if (this.stopOnErrors.Checked)
                {
                    MessageBox.Show("Could not add the web part to " + WebUrl + " because " + exception.Message);
                }
                else
                {
                    ReportMessage("Could not add the web part to " + WebUrl + " because " + exception.Message);
                }
            }
        }

        private void AddWebPartsRecursive()
        {
            // The log is reset before the first ReportMessage, because ReportMessage appends to
            // sbLog.
            this.sbLog = new StringBuilder("");
            this.ReportMessage("Starting to add web parts");
            SetBusy();
            SetThreadingControlsState(true);
            try
            {
                // In this mode the root site itself is never processed. Each direct subsite goes
                // through AddWebPart, which descends further only when Recursive is checked.
                if (this.changeOnlySubs.Checked)
                {
                    using (SPSite site = new SPSite(this.sitePath.Text))
                    {
                        using (SPWeb web = site.OpenWeb())
                        {
                            foreach (SPWeb subWeb in web.Webs)
                            {
                                try
                                {
                                    this.AddWebPart(subWeb.Url);
                                }
                                catch (Exception exception)
                                {
                                    ReportMessage(exception.Message);
                                }
                                finally
                                {
                                    subWeb.Dispose();
                                }
                            }
                        }
                    }
                }
                else
                {
                    try
                    {
                        this.AddWebPart(this.sitePath.Text);
                    }
                    catch (Exception e)
                    {
                        this.ReportMessage(e.Message);
                    }
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
            finally
            {
                SetThreadingControlsState(false);
                SetNotBusy();
                ReportMessage("Done!");
                // This replaces the truncated tail with the whole log once the run is finished.
                this.Invoke(new MethodInvoker(delegate() { this.logText.Text = this.sbLog.ToString(); }));
            }
        }

        /// <summary>
        /// The fields are checked in form order, and the first failing field turns red and disables
        /// Start. Fields after that one keep whatever color they had before.
        /// </summary>
        private void CheckAddButtonState()
        {
            if (this.sitePath.Text.Length > 0)
            {
                this.sitePath.ForeColor = Color.Black;
                if (this.sitePage.Text.Length > 0)
                {
                    this.sitePage.ForeColor = Color.Black;
                    if (this.webpartDefPath.Text.Length > 0)
                    {
                        // A path that is not empty but names no existing file is marked red the
                        // same way as an empty path.
                        if (System.IO.File.Exists(this.webpartDefPath.Text))
                        {
                            this.webpartDefPath.ForeColor = Color.Black;
                            if (this.webpartZone.Text.Length > 0)
                            {
                                this.webpartZone.ForeColor = Color.Black;
                                int index;
                                if ((this.zoneIndex.Text.Length > 0) && int.TryParse(this.zoneIndex.Text, out index))
                                {
                                    this.zoneIndex.ForeColor = Color.Black;
                                    // Start stays off while a run is under way and until a chrome type is chosen.
                                    this.addWebPart.Enabled = !this.stopAdding.Enabled && this.chromeType.Items.Contains(this.chromeType.Text);
                                    return;
                                }
                                this.zoneIndex.ForeColor = Color.Red;
                                this.addWebPart.Enabled = false;
                                return;
                            }
                            this.webpartZone.ForeColor = Color.Red;
                            this.addWebPart.Enabled = false;
                            return;
                        }
                        this.webpartDefPath.ForeColor = Color.Red;
                        this.addWebPart.Enabled = false;
                        return;
                    }
                    this.webpartDefPath.ForeColor = Color.Red;
                    this.addWebPart.Enabled = false;
                    return;
                }
                this.sitePage.ForeColor = Color.Red;
                this.addWebPart.Enabled = false;
                return;
            }
            this.sitePath.ForeColor = Color.Red;
            this.addWebPart.Enabled = false;
        }

        /// <summary>
        /// When filtering is off, every site passes. Otherwise a site passes only if a filter
        /// explicitly matches.
        /// </summary>
        private bool CheckWebRules(SPWeb web)
        {
            if (!useRules.Checked)
            {
                return true;
            }

            try
            {
                // The property match and the template match are alternatives: either one passing
                // selects the site. With both fields blank, no site passes while the filters are
                // on.
                if (this.propName.Text.Trim().Length > 0
                    && web.Properties[this.propName.Text] != null
                    && web.Properties[this.propName.Text] == this.propVal.Text)
                {
                    return true;
                }

                if (this.siteDefs.Text.Trim().Length > 0)
                {
                    sbLog.AppendLine("web site template is '" + web.WebTemplate + "', template id is '" + web.WebTemplateId + "'");
                    string sTemplToFind = this.siteDefs.Text;
                    // The template text must have the form "name#id", split at the first '#'. For
                    // example "STS#1" gives name "STS" and id 1. With no '#', or a non-numeric id,
                    // Substring or int.Parse throws, the catch below swallows it, and the site
                    // counts as not matching.
                    string tmplName = sTemplToFind.Substring(0, sTemplToFind.IndexOf("#"));
                    string tmplId = sTemplToFind.Substring(sTemplToFind.IndexOf("#") + 1);
                    if (web.WebTemplate == tmplName && web.WebTemplateId == int.Parse(tmplId))
                    {
                        return true;
                    }
                }
            }
            catch (Exception) { }

            return false;
        }

        private static System.Xml.XmlReader GetWebPartDef(string path)
        {
            System.Xml.XmlReaderSettings settings = new System.Xml.XmlReaderSettings();
            // Fragment conformance lets the reader accept input that is not a single-rooted
            // document. Comments and whitespace are dropped before the import sees them.
            settings.ConformanceLevel = System.Xml.ConformanceLevel.Fragment;
            settings.IgnoreWhitespace = true;
            settings.IgnoreComments = true;

            return System.Xml.XmlReader.Create(path, settings);
        }

        private delegate void ReportMessageCallBack(string message);
        /// <summary>
        /// This can be called from the worker thread. Invoke marshals it to the UI thread and
        /// waits, so log lines keep their order.
        /// </summary>
        private void ReportMessage(string message)
        {
            if (this.InvokeRequired)
            {
                ReportMessageCallBack c = new ReportMessageCallBack(this.ReportMessage);
                this.Invoke(c, new object[] { message });
                return;
            }
            else
            {
                message = System.DateTime.Now.ToLongDateString() + System.DateTime.Now.ToLongTimeString() + " : " + message;
                this.toolStripStatusLabel1.Text = message;
                this.sbLog.AppendLine(message);

                // The box shows at most the last 10000 characters. For example, with a
                // 12500-character log it shows Substring(2500, 10000). The full log stays in sbLog
                // and is written out when the run ends.
                if (this.sbLog.Length > 10000)
                {
                    this.logText.Text = this.sbLog.ToString().Substring(this.sbLog.Length - 10000, 10000);
                }
                else
                {
                    this.logText.Text = this.sbLog.ToString();
                }

                this.Refresh();
            }
        }

        private delegate void SetBusyCallBack();
        private void SetBusy()
        {
            if (this.InvokeRequired)
            {
                SetBusyCallBack c = new SetBusyCallBack(this.SetBusy);
                this.Invoke(c);
                return;
            }
            else
            {
                this.Cursor = Cursors.WaitCursor;
                this.toolStripStatusLabel1.Text = "Please wait while the application is loading data";
                this.Refresh();
            }
        }

        private delegate void SetNotBusyCallBack();
        private void SetNotBusy()
        {
            if (this.InvokeRequired)
            {
                SetNotBusyCallBack c = new SetNotBusyCallBack(this.SetNotBusy);
                this.Invoke(c);
                return;
            }
            else
            {
                this.toolStripStatusLabel1.Text = "Ready";
                this.Cursor = Cursors.Default;
                this.Refresh();
            }

        }

        private delegate void SetThreadingControlsStateCallBack(bool enabled);
        private void SetThreadingControlsState(bool enabled)
        {
            // The form and its buttons share the UI thread, so the button's InvokeRequired answers
            // for the form as well.
            if (this.stopAdding.InvokeRequired)
            {
                SetThreadingControlsStateCallBack c = new SetThreadingControlsStateCallBack(this.SetThreadingControlsState);
                this.Invoke(c, new object[] { enabled });
            }
            else
            {
                // The Stop state is set before CheckAddButtonState runs, because that check reads
                // stopAdding.Enabled to decide Start.
                this.stopAdding.Enabled = enabled;
                this.pauseAdding.Enabled = enabled;
                this.CheckAddButtonState();
                if (enabled)
                {
                    this.stopAdding.Cursor = Cursors.Default;
                    this.pauseAdding.Cursor = Cursors.Default;
                }
                else
                {
                    this.stopAdding.Cursor = Cursors.No;
                    this.pauseAdding.Cursor = Cursors.No;
                }
            }
        }
        #endregion

        #region windows designer stuff
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) {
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
            this.sitePath = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label3 = new System.Windows.Forms.Label();
            this.changeOnlySubs = new System.Windows.Forms.CheckBox();
            this.includeSubSites = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.sitePage = new System.Windows.Forms.TextBox();
            this.webPartDetails = new System.Windows.Forms.GroupBox();
            this.label10 = new System.Windows.Forms.Label();
            this.chromeType = new System.Windows.Forms.ComboBox();
            this.webPartBrowse = new System.Windows.Forms.Button();
            this.webpartZone = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.zoneIndex = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.webpartDefPath = new System.Windows.Forms.TextBox();
            this.addWebPart = new System.Windows.Forms.Button();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.useRules = new System.Windows.Forms.CheckBox();
            this.siteFilterBox = new System.Windows.Forms.GroupBox();
            this.loadSiteDefs = new System.Windows.Forms.Button();
            this.label9 = new System.Windows.Forms.Label();
            this.siteDefs = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.propVal = new System.Windows.Forms.TextBox();
            this.propName = new System.Windows.Forms.TextBox();
            this.logText = new System.Windows.Forms.TextBox();
            this.pauseAdding = new System.Windows.Forms.Button();
            this.stopAdding = new System.Windows.Forms.Button();
            this.stopOnErrors = new System.Windows.Forms.CheckBox();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.groupBox1.SuspendLayout();
            this.webPartDetails.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.siteFilterBox.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // sitePath
            // 
            this.sitePath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.sitePath.Location = new System.Drawing.Point(95, 22);
            this.sitePath.Name = "sitePath";
            this.sitePath.Size = new System.Drawing.Size(454, 20);
            this.sitePath.TabIndex = 0;
            this.sitePath.Text = "http://localhost";
            this.sitePath.TextChanged += new System.EventHandler(this.sitePath_TextChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 58);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(35, 13);
            this.label2.TabIndex = 5;
            this.label2.Text = "Page:";
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.changeOnlySubs);
            this.groupBox1.Controls.Add(this.includeSubSites);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.sitePage);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.sitePath);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(638, 123);
            this.groupBox1.TabIndex = 6;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Connect To Site";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(308, 58);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(242, 13);
            this.label3.TabIndex = 8;
            this.label3.Text = "(example: \"default.aspx\" or \"pages\\sample.aspx\")";
            // 
            // changeOnlySubs
            // 
            this.changeOnlySubs.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.changeOnlySubs.AutoSize = true;
            this.changeOnlySubs.Location = new System.Drawing.Point(95, 99);
            this.changeOnlySubs.Name = "changeOnlySubs";
            this.changeOnlySubs.Size = new System.Drawing.Size(211, 17);
            this.changeOnlySubs.TabIndex = 3;
            this.changeOnlySubs.Text = "Change only sub sites (not the root site)";
            this.changeOnlySubs.UseVisualStyleBackColor = true;
            this.changeOnlySubs.CheckedChanged += new System.EventHandler(this.changeOnlySubs_CheckedChanged);
            // 
            // includeSubSites
            // 
            this.includeSubSites.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.includeSubSites.AutoSize = true;
            this.includeSubSites.Location = new System.Drawing.Point(95, 81);
            this.includeSubSites.Name = "includeSubSites";
            this.includeSubSites.Size = new System.Drawing.Size(163, 17);
            this.includeSubSites.TabIndex = 2;
            this.includeSubSites.Text = "Recursive (change sub sites)";
            this.includeSubSites.UseVisualStyleBackColor = true;
            this.includeSubSites.CheckedChanged += new System.EventHandler(this.includeSubSites_CheckedChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(7, 25);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(28, 13);
            this.label1.TabIndex = 7;
            this.label1.Text = "Site:";
            // 
            // sitePage
            // 
            this.sitePage.Location = new System.Drawing.Point(95, 55);
            this.sitePage.Name = "sitePage";
            this.sitePage.Size = new System.Drawing.Size(213, 20);
            this.sitePage.TabIndex = 1;
            this.sitePage.TextChanged += new System.EventHandler(this.sitePage_TextChanged);
            // 
            // webPartDetails
            // 
            this.webPartDetails.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.webPartDetails.Controls.Add(this.label10);
            this.webPartDetails.Controls.Add(this.chromeType);
            this.webPartDetails.Controls.Add(this.webPartBrowse);
            this.webPartDetails.Controls.Add(this.webpartZone);
            this.webPartDetails.Controls.Add(this.label5);
            this.webPartDetails.Controls.Add(this.label6);
            this.webPartDetails.Controls.Add(this.zoneIndex);
            this.webPartDetails.Controls.Add(this.label7);
            this.webPartDetails.Controls.Add(this.webpartDefPath);
            this.webPartDetails.Location = new System.Drawing.Point(12, 141);
            this.webPartDetails.Name = "webPartDetails";
            this.webPartDetails.Size = new System.Drawing.Size(638, 130);
            this.webPartDetails.TabIndex = 7;
            this.webPartDetails.TabStop = false;
            this.webPartDetails.Text = "Select Web Part";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(6, 49);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(46, 13);
            this.label10.TabIndex = 6;
            this.label10.Text = "Chrome:";
            // 
            // chromeType
            // 
            this.chromeType.FormattingEnabled = true;
            this.chromeType.Location = new System.Drawing.Point(95, 45);
            this.chromeType.Name = "chromeType";
            this.chromeType.Size = new System.Drawing.Size(213, 21);
            this.chromeType.TabIndex = 2;
            this.chromeType.SelectedIndexChanged += new System.EventHandler(this.chromeType_SelectedIndexChanged);
            // 
            // webPartBrowse
            // 
            this.webPartBrowse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.webPartBrowse.Location = new System.Drawing.Point(557, 18);
            this.webPartBrowse.Name = "webPartBrowse";
            this.webPartBrowse.Size = new System.Drawing.Size(75, 23);
            this.webPartBrowse.TabIndex = 1;
            this.webPartBrowse.Text = "B&rowse...";
            this.webPartBrowse.UseVisualStyleBackColor = true;
            this.webPartBrowse.Click += new System.EventHandler(this.webPartBrowse_Click);
            // 
            // webpartZone
            // 
            this.webpartZone.FormattingEnabled = true;
            this.webpartZone.Items.AddRange(new object[] {
            "Left",
            "Right",
            "Top",
            "Bottom"});
            this.webpartZone.Location = new System.Drawing.Point(95, 72);
            this.webpartZone.Name = "webpartZone";
            this.webpartZone.Size = new System.Drawing.Size(213, 21);
            this.webpartZone.TabIndex = 3;
            this.webpartZone.TextChanged += new System.EventHandler(this.webpartZone_TextChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(6, 76);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(35, 13);
            this.label5.TabIndex = 1;
            this.label5.Text = "Zone:";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(6, 103);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(64, 13);
            this.label6.TabIndex = 1;
            this.label6.Text = "Zone Index:";
            // 
            // zoneIndex
            // 
            this.zoneIndex.Location = new System.Drawing.Point(95, 99);
            this.zoneIndex.Name = "zoneIndex";
            this.zoneIndex.Size = new System.Drawing.Size(213, 20);
            this.zoneIndex.TabIndex = 4;
            this.zoneIndex.Text = "0";
            this.zoneIndex.TextChanged += new System.EventHandler(this.zoneIndex_TextChanged);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(6, 23);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(74, 13);
            this.label7.TabIndex = 1;
            this.label7.Text = "Web Part File:";
            // 
            // webpartDefPath
            // 
            this.webpartDefPath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.webpartDefPath.Location = new System.Drawing.Point(95, 19);
            this.webpartDefPath.Name = "webpartDefPath";
            this.webpartDefPath.Size = new System.Drawing.Size(454, 20);
            this.webpartDefPath.TabIndex = 0;
            this.webpartDefPath.TextChanged += new System.EventHandler(this.webpartDefPath_TextChanged);
            // 
            // addWebPart
            // 
            this.addWebPart.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.addWebPart.Enabled = false;
            this.addWebPart.Location = new System.Drawing.Point(553, 474);
            this.addWebPart.Name = "addWebPart";
            this.addWebPart.Size = new System.Drawing.Size(75, 23);
            this.addWebPart.TabIndex = 1;
            this.addWebPart.Text = "&Start";
            this.addWebPart.UseVisualStyleBackColor = true;
            this.addWebPart.Click += new System.EventHandler(this.addWebPart_Click);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.Filter = "Webpart Files|*.dwp;*.webpart|XML file|*.xml|All files|*.*";
            this.openFileDialog1.RestoreDirectory = true;
            this.openFileDialog1.Title = "Open Exported Webpart Definition";
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox2.Controls.Add(this.useRules);
            this.groupBox2.Controls.Add(this.siteFilterBox);
            this.groupBox2.Location = new System.Drawing.Point(12, 277);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(638, 164);
            this.groupBox2.TabIndex = 9;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Site Selection Filter";
            // 
            // useRules
            // 
            this.useRules.AutoSize = true;
            this.useRules.Location = new System.Drawing.Point(9, 19);
            this.useRules.Name = "useRules";
            this.useRules.Size = new System.Drawing.Size(195, 17);
            this.useRules.TabIndex = 0;
            this.useRules.Text = "Use Additional Site Selection Filters:";
            this.useRules.UseVisualStyleBackColor = true;
            this.useRules.CheckedChanged += new System.EventHandler(this.useRules_CheckedChanged);
            // 
            // siteFilterBox
            // 
            this.siteFilterBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                        | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.siteFilterBox.Controls.Add(this.loadSiteDefs);
            this.siteFilterBox.Controls.Add(this.label9);
            this.siteFilterBox.Controls.Add(this.siteDefs);
            this.siteFilterBox.Controls.Add(this.label8);
            this.siteFilterBox.Controls.Add(this.label4);
            this.siteFilterBox.Controls.Add(this.propVal);
            this.siteFilterBox.Controls.Add(this.propName);
            this.siteFilterBox.Enabled = false;
            this.siteFilterBox.Location = new System.Drawing.Point(9, 38);
            this.siteFilterBox.Name = "siteFilterBox";
            this.siteFilterBox.Size = new System.Drawing.Size(621, 120);
            this.siteFilterBox.TabIndex = 10;
            this.siteFilterBox.TabStop = false;
            // 
            // loadSiteDefs
            // 
            this.loadSiteDefs.Location = new System.Drawing.Point(302, 19);
            this.loadSiteDefs.Name = "loadSiteDefs";
            this.loadSiteDefs.Size = new System.Drawing.Size(96, 23);
            this.loadSiteDefs.TabIndex = 0;
            this.loadSiteDefs.Text = "Load From Site";
            this.loadSiteDefs.UseVisualStyleBackColor = true;
            this.loadSiteDefs.Click += new System.EventHandler(this.loadSiteDefs_Click);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(7, 20);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(75, 13);
            this.label9.TabIndex = 3;
            this.label9.Text = "Site Definition:";
            // 
            // siteDefs
            // 
            this.siteDefs.Enabled = false;
            this.siteDefs.FormattingEnabled = true;
            this.siteDefs.Location = new System.Drawing.Point(83, 20);
            this.siteDefs.Name = "siteDefs";
            this.siteDefs.Size = new System.Drawing.Size(213, 21);
            this.siteDefs.TabIndex = 1;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(157, 50);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(42, 13);
            this.label8.TabIndex = 1;
            this.label8.Text = "Equals:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(7, 51);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(49, 13);
            this.label4.TabIndex = 1;
            this.label4.Text = "Property:";
            // 
            // propVal
            // 
            this.propVal.Location = new System.Drawing.Point(205, 47);
            this.propVal.Name = "propVal";
            this.propVal.Size = new System.Drawing.Size(91, 20);
            this.propVal.TabIndex = 3;
            // 
            // propName
            // 
            this.propName.Location = new System.Drawing.Point(83, 47);
            this.propName.Name = "propName";
            this.propName.Size = new System.Drawing.Size(68, 20);
            this.propName.TabIndex = 2;
            // 
            // logText
            // 
            this.logText.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.logText.Location = new System.Drawing.Point(13, 448);
            this.logText.Multiline = true;
            this.logText.Name = "logText";
            this.logText.ReadOnly = true;
            this.logText.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.logText.Size = new System.Drawing.Size(534, 179);
            this.logText.TabIndex = 10;
            this.logText.TabStop = false;
            // 
            // pauseAdding
            // 
            this.pauseAdding.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pauseAdding.Enabled = false;
            this.pauseAdding.Location = new System.Drawing.Point(553, 504);
            this.pauseAdding.Name = "pauseAdding";
            this.pauseAdding.Size = new System.Drawing.Size(75, 23);
            this.pauseAdding.TabIndex = 2;
            this.pauseAdding.Text = "&Pause";
            this.pauseAdding.UseVisualStyleBackColor = true;
            this.pauseAdding.Click += new System.EventHandler(this.pauseAdding_Click);
            // 
            // stopAdding
            // 
            this.stopAdding.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.stopAdding.Enabled = false;
            this.stopAdding.Location = new System.Drawing.Point(553, 533);
            this.stopAdding.Name = "stopAdding";
            this.stopAdding.Size = new System.Drawing.Size(75, 23);
            this.stopAdding.TabIndex = 3;
            this.stopAdding.Text = "S&top";
            this.stopAdding.UseVisualStyleBackColor = true;
            this.stopAdding.Click += new System.EventHandler(this.stopAdding_Click);
            // 
            // stopOnErrors
            // 
            this.stopOnErrors.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.stopOnErrors.AutoSize = true;
            this.stopOnErrors.Location = new System.Drawing.Point(555, 450);
            this.stopOnErrors.Name = "stopOnErrors";
            this.stopOnErrors.Size = new System.Drawing.Size(95, 17);
            this.stopOnErrors.TabIndex = 0;
            this.stopOnErrors.Text = "Stop On Errors";
            this.stopOnErrors.UseVisualStyleBackColor = true;
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(0, 17);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1});
            this.statusStrip1.Location = new System.Drawing.Point(0, 630);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(656, 22);
            this.statusStrip1.TabIndex = 8;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // QuickWebPartPusher
            // 
            this.ClientSize = new System.Drawing.Size(656, 652);
            this.Controls.Add(this.stopOnErrors);
            this.Controls.Add(this.stopAdding);
            this.Controls.Add(this.pauseAdding);
            this.Controls.Add(this.logText);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.webPartDetails);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.addWebPart);
            this.Name = "QuickWebPartPusher";
            this.Text = "Quick Add Web Part";
            this.Load += new System.EventHandler(this.QuickWebPartAdd_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.webPartDetails.ResumeLayout(false);
            this.webPartDetails.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.siteFilterBox.ResumeLayout(false);
            this.siteFilterBox.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        #endregion

        #region winform items
        private System.Windows.Forms.Button addWebPart;
        private System.Windows.Forms.ComboBox chromeType;
        private System.Windows.Forms.CheckBox changeOnlySubs;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.CheckBox includeSubSites;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Button loadSiteDefs;
        private System.Windows.Forms.TextBox logText;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.Button pauseAdding;
        private System.Windows.Forms.TextBox propName;
        private System.Windows.Forms.TextBox propVal;
        private System.Windows.Forms.ComboBox siteDefs;
        private System.Windows.Forms.GroupBox siteFilterBox;
        private System.Windows.Forms.TextBox sitePage;
        private System.Windows.Forms.TextBox sitePath;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.Button stopAdding;
        private System.Windows.Forms.CheckBox stopOnErrors;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.CheckBox useRules;
        private System.Windows.Forms.Button webPartBrowse;
        private System.Windows.Forms.TextBox webpartDefPath;
        private System.Windows.Forms.GroupBox webPartDetails;
        private System.Windows.Forms.ComboBox webpartZone;
        private System.Windows.Forms.TextBox zoneIndex;
        #endregion
    }
}
