/*
 * Tests the RecursiveSiteDeletion form, which loads sites and deletes them through two
 * BackgroundWorkers. Load and DeleteSales click the buttons and then pump events until the workers
 * are idle, so the tree and the farm file have settled before a test checks them. DeleteSales also
 * waits for the tree to be refilled after the delete.
 */
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using NorveNor.SharePoint.Applications.Forms;
using Xunit;

namespace NorveNor.SharePoint.Applications.Tests
{
    public class RecursiveSiteDeletionTests : ToolTest
    {
        private static void Load(RecursiveSiteDeletion form, string site)
        {
            Get<TextBox>(form, "sitePath").Text = site;
            Click(form, "loadSite");
            WaitUntil(() => !Get<BackgroundWorker>(form, "loadSitesBackgroundWorker").IsBusy);
            // One more pump lets the worker's completion code run before the tree is read.
            Application.DoEvents();
        }

        private static TreeView Tree(RecursiveSiteDeletion form)
        {
            return Get<TreeView>(form, "siteTreeView");
        }

        /// <summary>
        /// Deletes Sales, the first sub site of the loaded site, and waits for the tree to reload.
        /// </summary>
        private static void DeleteSales(RecursiveSiteDeletion form, bool onlySubSites)
        {
            Tree(form).SelectedNode = Tree(form).Nodes[0].Nodes[0];
            Get<CheckBox>(form, "deleteOnlySubSites").Checked = onlySubSites;
            Click(form, "DeleteSites");
            // Idle workers alone are not enough: the tree must hold nodes again, which marks the
            // reload after the delete as done.
            WaitUntil(() => !Get<BackgroundWorker>(form, "deleteSitesBackground").IsBusy
                && !Get<BackgroundWorker>(form, "loadSitesBackgroundWorker").IsBusy && Tree(form).Nodes.Count > 0);
        }

        [Fact]
        public void LoadSiteShowsTheTreeWithSubSiteCountsAndLocksOnlySubSitesForALeaf()
        {
            Run<RecursiveSiteDeletion>(form =>
            {
                Click(form, "loadSite");
                Load(form, "http://localhost");

                TreeNode home = Tree(form).Nodes.Cast<TreeNode>().Single();
                // The number in brackets is the count of direct sub sites. Home has Sales and
                // Blog, Sales has East and West, and Blog has none, so it shows no brackets.
                Assert.Equal("Home(2)", home.Text);
                Assert.Equal(new[] { "Sales(2)", "Blog" }, home.Nodes.Cast<TreeNode>().Select(n => n.Text));
                Assert.Equal(new[] { "East", "West" }, home.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text));

                Tree(form).SelectedNode = home.Nodes[1];
                Assert.Equal("http://localhost/blog", Get<TextBox>(form, "selectedSiteUrl").Text);
                // Blog has no sub sites, so deleting only sub sites is expected to be disabled
                // while it is selected.
                Assert.False(Get<CheckBox>(form, "deleteOnlySubSites").Enabled);
                Tree(form).SelectedNode = home.Nodes[0];
                Assert.True(Get<CheckBox>(form, "deleteOnlySubSites").Enabled);
            });
        }

        [Fact]
        public void LoadingASiteThatCannotBeOpenedShowsTheErrorAndNoTree()
        {
            Run<RecursiveSiteDeletion>(form =>
            {
                Load(form, "http://nowhere");
                // A 50 ms timer answers message boxes, so the test waits until one has been
                // recorded.
                WaitUntil(() => Messages.Count > 0);

                Assert.Contains("http://nowhere", Messages.Single());
                Assert.Empty(Tree(form).Nodes);
            });
        }

        [Fact]
        public void DeleteSitesDeletesTheSiteAndEverySiteBeneathAndReloadsTheTree()
        {
            Run<RecursiveSiteDeletion>(form =>
            {
                Load(form, "http://localhost");
                DeleteSales(form, false);

                Assert.Null(Web("http://localhost/sales"));
                Assert.Null(Web("http://localhost/sales/east"));
                Assert.NotNull(Web("http://localhost/blog"));
                Assert.Equal("Home(1)", Tree(form).Nodes[0].Text);
                Assert.Equal(new[] { "Blog" }, Tree(form).Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text));
                ToolStripProgressBar progress = Get<ToolStripProgressBar>(form, "toolStripProgressBar1");
                // Sales, East and West make three deleted sites, so the progress bar is expected
                // to reach 3 of 3.
                Assert.Equal(3, progress.Maximum);
                Assert.Equal(3, progress.Value);
            });
        }

        [Fact]
        public void OnlySubSitesKeepsTheSelectedSiteAndCancelOrNoSelectionKeepsAll()
        {
            Run<RecursiveSiteDeletion>(form =>
            {
                Load(form, "http://localhost");
                // With no node selected, clicking Delete must not start the worker.
                Click(form, "DeleteSites");
                Assert.False(Get<BackgroundWorker>(form, "deleteSitesBackground").IsBusy);
                // Cancel answers the confirmation box, so the delete that follows removes nothing.
                Answer = DialogResult.Cancel;
                Tree(form).SelectedNode = Tree(form).Nodes[0].Nodes[0];
                Click(form, "DeleteSites");
                Assert.NotNull(Web("http://localhost/sales/east"));

                Answer = DialogResult.OK;
                // With only sub sites chosen, Sales stays but loses its children, so its node text
                // drops the count.
                DeleteSales(form, true);

                Assert.NotNull(Web("http://localhost/sales"));
                Assert.Null(Web("http://localhost/sales/east"));
                Assert.Null(Web("http://localhost/sales/west"));
                Assert.Equal("Sales", Tree(form).Nodes[0].Nodes[0].Text);
            });
        }
    }
}
