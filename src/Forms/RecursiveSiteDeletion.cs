/*
 * Loads a site hierarchy into a tree and deletes a chosen web with all its sub webs, or only the
 * sub webs. Each background worker's DoWork passes its string argument to LoadSites or DeleteSite,
 * and both methods marshal their work onto the UI thread through Invoke. So the tree building and
 * the deletion both run on the UI thread. Node Tags carry web URLs from the tree-building code to
 * selection and deletion. When a deletion finishes, the site tree is reloaded from the path box.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;

namespace NorveNor.SharePoint.Applications.Forms
{
    public partial class RecursiveSiteDeletion : Form
    {
        public RecursiveSiteDeletion()
        {
            InitializeComponent();
        }

        // Fires when user selects a Node in the Site Collection HierarchyTreeView
        private void siteTreeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // The Tag is the web URL set when the tree was built.
            selectedSiteUrl.Text = e.Node.Tag.ToString();
            if (e.Node.Nodes.Count == 0)
            {
                //If Node has no Child Node do not accept user option DeleteOnlySubSites
                deleteOnlySubSites.Checked = false;
                deleteOnlySubSites.Enabled = false;
            }
            else
            {
                deleteOnlySubSites.Enabled = true;
            }
        }

        private void DeleteSites_Click(object sender, EventArgs e)
        {
            string warningMessage;
            if (deleteOnlySubSites.Checked)
            {
                // In only-sub-sites mode, DeleteSite keeps the web whose URL equals the selected
                // node's Tag and deletes everything beneath it.
                warningMessage = "Are you sure you want to delete all the sites under the '" + selectedSiteUrl.Text + "' site?";
            }
            else
            {
                warningMessage = "Are you sure you want to delete the '" + selectedSiteUrl.Text + "' site and its sub sites?";
            }

            DialogResult result = MessageBox.Show(warningMessage, "Are you sure?", MessageBoxButtons.OKCancel);
            if (result == DialogResult.OK && siteTreeView.SelectedNode != null)
            {
                this.Cursor = Cursors.WaitCursor;
                toolStripProgressBar1.Value = 0;
                // GetNodeCount(true) counts all descendants. For example, two children and one
                // grandchild give 3, and deleting the selected site as well adds 1, giving 4
                // steps.
                toolStripProgressBar1.Maximum = siteTreeView.SelectedNode.GetNodeCount(true);
                if (!deleteOnlySubSites.Checked)
                {
                    toolStripProgressBar1.Maximum += 1;
                }
                deleteSitesBackground.RunWorkerAsync(siteTreeView.SelectedNode.Tag);
            }
        }


        /// <summary>
        /// Running mean of seconds per visited web. It is never reset, so it and the counter below
        /// carry over across every deletion run of this form instance.
        /// </summary>
        private double siteDeleteAvgTime;
        private int sitesDeleted;

        private void expandCollapseAll_CheckedChanged(object sender, EventArgs e)
        {
            if (expandCollapseAll.Checked)
            {
                siteTreeView.ExpandAll();
            }
            else
            {
                siteTreeView.CollapseAll();
            }
        }

        private void loadSite_Click(object sender, EventArgs e)
        {
            //reset
            loadSite.Enabled = false;
            selectedSiteUrl.Text = "";
            deleteOnlySubSites.Checked = false;
            siteTreeView.Nodes.Clear();
            this.Cursor = Cursors.WaitCursor;
            this.Refresh();

            try
            {
                // Failures while saving the recent site are swallowed so that loading still
                // proceeds.
                ConfigurationHelper.RecentSite = sitePath.Text;
            }
            catch
            {
            }

            loadSitesBackgroundWorker.RunWorkerAsync(sitePath.Text);

        }

        private void RecursiveSiteDeletion_Load(object sender, EventArgs e)
        {
            sitePath.Text = ConfigurationHelper.RecentSite;
        }

        private void LoadSites(string rootSite)
        {
            try
            {
                // OpenWeb on a site built from a URL opens the web at that URL, so the tree is
                // rooted at the entered path rather than at the collection root.
                using (SPSite site = new SPSite(rootSite))
                {
                    using (SPWeb web = site.OpenWeb())
                    {
                        AddWebToTree(web, null);
                    }
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
        }

        private void AddWebToTree(SPWeb web, TreeNode parent)
        {
            MethodInvoker method = new MethodInvoker(
                delegate()
                {

                    // When this runs from a worker thread, it re-enters itself on the UI thread,
                    // so tree nodes are only touched on the thread that owns them.
                    if (this.InvokeRequired)
                    {
                        this.Invoke(new MethodInvoker(
                            delegate()
                            {
                                this.AddWebToTree(web, parent);

                            }));
                    }
                    else
                    {
                        this.Cursor = Cursors.WaitCursor;
                        this.Refresh();
                        TreeNode newNode;
                        if (parent == null)
                        {
                            // The root node is expanded so its direct children are visible. Deeper
                            // levels stay collapsed unless Expand/Collapse All is used.
                            newNode = siteTreeView.Nodes.Add(web.Title);
                            newNode.Expand();
                        }
                        else
                        {
                            newNode = parent.Nodes.Add(web.Title);
                        }

                        newNode.Tag = web.Url;
                        if (web.Webs.Count > 0)
                        {
                            // A parent's title shows its direct child count, for example
                            // "Team(3)".
                            newNode.Text += "(" + web.Webs.Count.ToString() + ")";
                        }

                        // Recursion is depth-first, and each sub web is disposed at the end of its
                        // own call once its subtree has been added.
                        foreach (SPWeb subWeb in web.Webs)
                        {
                            AddWebToTree(subWeb, newNode);
                        }

                        web.Dispose();
                    }
                }
                );

            method();
        }

        private void DeleteSite(string url)
        {
            MethodInvoker method = new MethodInvoker(
                delegate()
                {
                    if (this.InvokeRequired)
                    {
                        this.Invoke(new MethodInvoker(
                            delegate()
                            {
                                this.DeleteSite(url);
                            }));
                    }
                    else
                    {
                        try
                        {
                            // This start time is taken before the children are deleted, so a
                            // parent's measured time includes all of its descendants.
                            DateTime now = DateTime.Now;

                            toolStripStatusLabel1.Text = "trying to delete " + url;
                            this.Refresh();
                            using (SPSite site = new SPSite(url))
                            {
                                using (SPWeb web = site.OpenWeb())
                                {
                                    // Children are deleted before their parent, so the deepest
                                    // webs are removed first.
                                    foreach (SPWeb child in web.Webs)
                                    {
                                        DeleteSite(child.Url);
                                        child.Dispose();
                                    }

                                    // The web is deleted unless it is the selected root and
                                    // only-sub-sites mode is on.
                                    if (web.Url != siteTreeView.SelectedNode.Tag.ToString() || !deleteOnlySubSites.Checked)
                                    {
                                        web.Delete();
                                        toolStripStatusLabel1.Text = url + " deleted.";
                                    }
                                }
                            }

                            // This counts every web visited, including a root that was kept. For
                            // example, a 3-second average over 2 sites followed by a 6-second site
                            // gives (3*2+6)/3 = 4.
                            sitesDeleted += 1;
                            TimeSpan deleteTimeSpan = DateTime.Now.Subtract(now);
                            siteDeleteAvgTime = (siteDeleteAvgTime * (sitesDeleted - 1) + deleteTimeSpan.TotalSeconds) / sitesDeleted;
                            toolStripStatusLabel2.Text = "Avarage seconds to delete a site:" + siteDeleteAvgTime.ToString();
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(ex.Message);
                        }
                        // The progress bar throws if Value exceeds Maximum. In only-sub-sites
                        // mode, the kept root is visited too, which is one more visit than the
                        // Maximum allows, so this guard absorbs the extra step.
                        if (toolStripProgressBar1.Value < toolStripProgressBar1.Maximum)
                            toolStripProgressBar1.Value += 1;
                    }
                }
            );
            method();
        }

        private void loadSitesBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            string argument = (string)e.Argument;
            LoadSites(argument);
        }

        private void loadSitesBackgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {

        }

        private void loadSitesBackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            loadSite.Enabled = true;
            this.Cursor = Cursors.Default;
        }

        private void deleteSitesBackground_DoWork(object sender, DoWorkEventArgs e)
        {
            string argument = (string)e.Argument;
            DeleteSite(argument);
        }

        private void deleteSitesBackground_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {

        }

        private void deleteSitesBackground_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The bar is filled even if some deletions failed and did not reach the guarded
            // increment.
            toolStripProgressBar1.Value = toolStripProgressBar1.Maximum;
            this.Cursor = Cursors.Default;
            // Reuses the load handler to rebuild the tree from the path box, which removes the
            // deleted webs and clears the selection.
            loadSite_Click(sender, e);
        }
    }
}
