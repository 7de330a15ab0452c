/*
 * Drives the QuickListCreator form on the shared UI thread and checks both its controls and the
 * farm file it writes. LoadTemplates and Create fill the named private text boxes and press the
 * buttons, so each test loads a site before it creates lists. After Run disposes the form, the
 * list checks read the farm file back through Web and List.
 */
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using NorveNor.SharePoint.Applications.Forms;
using Xunit;

namespace NorveNor.SharePoint.Applications.Tests
{
    public class QuickListCreatorTests : ToolTest
    {
        /// <summary>
        /// Loading fills templateName and enables ListSettings, as the first test shows, and Create
        /// depends on that.
        /// </summary>
        private static void LoadTemplates(QuickListCreator form, string site)
        {
            Get<TextBox>(form, "sitePath").Text = site;
            Click(form, "loadSite");
        }

        private static void Create(QuickListCreator form, string startPath, string name)
        {
            Get<TextBox>(form, "startPath").Text = startPath;
            Get<TextBox>(form, "newListName").Text = name;
            Click(form, "createLists");
        }

        [Fact]
        public void LoadTemplatesListsTheSiteTemplatesAndEnablesTheSettings()
        {
            // The recent site is set before the form is built, so the form must read it on start
            // to fill startPath.
            ConfigurationHelper.RecentSite = "http://localhost";
            Run<QuickListCreator>(form =>
            {
                Assert.Equal("http://localhost", Get<TextBox>(form, "startPath").Text);
                LoadTemplates(form, "http://localhost/sales");

                Assert.Equal(new[] { "Custom List", "Tasks" }, Get<ComboBox>(form, "templateName").Items.Cast<string>());
                Assert.True(Get<GroupBox>(form, "ListSettings").Enabled);
            });
        }

        [Fact]
        public void LoadTemplatesOnASiteThatCannotBeOpenedKeepsTheSettingsDisabled()
        {
            Run<QuickListCreator>(form =>
            {
                LoadTemplates(form, "http://nowhere");

                // Single also shows that exactly one message box was answered by the dialog timer.
                Assert.StartsWith("Error loading templates: ", Messages.Single());
                Assert.False(Get<GroupBox>(form, "ListSettings").Enabled);
            });
        }

        [Fact]
        public void CreateListsByTypeRecursiveCreatesTheListWithItsSettingsOnTheStartPathAndBeneath()
        {
            Run<QuickListCreator>(form =>
            {
                LoadTemplates(form, "http://localhost");
                Get<ComboBox>(form, "listType").SelectedItem = "Tasks";
                Get<TextBox>(form, "newListDescription").Text = "Work to do";
                Get<CheckBox>(form, "recursiveCreate").Checked = true;
                Get<CheckBox>(form, "enableModeration").Checked = true;
                Create(form, "http://localhost/sales", "Team Tasks");
                Assert.Equal("Lists Created.", Get<ToolStripStatusLabel>(form, "toolStripStatusLabel1").Text);
            });

            // The list is expected on the start site and on both sites beneath it, while the
            // parent and the sibling blog, checked below, stay without it.
            foreach (string web in new[] { "http://localhost/sales", "http://localhost/sales/east", "http://localhost/sales/west" })
            {
                XElement list = List(web, "Team Tasks");
                Assert.Equal("107", (string)list.Attribute("ServerTemplate"));
                Assert.Equal("Work to do", (string)list.Attribute("Description"));
                Assert.True((bool)list.Attribute("AllowDeletion"));
                Assert.False((bool)list.Attribute("OnQuickLaunch"));
                Assert.True((bool)list.Attribute("EnableModeration"));
                Assert.True((bool)list.Attribute("EnableVersioning"));
            }
            Assert.Null(List("http://localhost", "Team Tasks"));
            Assert.Null(List("http://localhost/blog", "Team Tasks"));
        }

        [Fact]
        public void CreateListsByTemplateOnChildSitesOnlyReportsASiteThatLacksTheTemplateAndGoesOn()
        {
            Run<QuickListCreator>(form =>
            {
                LoadTemplates(form, "http://localhost");
                Get<ComboBox>(form, "templateName").SelectedItem = "Document Library";
                Get<CheckBox>(form, "childSitesOnly").Checked = true;
                // With childSitesOnly the start site gets no list. Sales lacks the template, so it
                // is logged and counted, and the run still reaches blog. East, beneath sales, gets
                // none either.
                Create(form, "http://localhost", "Reports");

                Assert.Contains("Could not add the list to the site : The list template 'Document Library' does not exist", Get<TextBox>(form, "logText").Text);
                Assert.Equal("Could not add the list to 1 site(s).", Get<ToolStripStatusLabel>(form, "toolStripStatusLabel1").Text);
            });

            Assert.Equal("101", (string)List("http://localhost/blog", "Reports").Attribute("ServerTemplate"));
            Assert.Null(List("http://localhost/sales", "Reports"));
            Assert.Null(List("http://localhost", "Reports"));
            Assert.Null(List("http://localhost/sales/east", "Reports"));
        }

        [Fact]
        public void CreateListsReportsAnEmptyNameAndATitleThatExists()
        {
            Run<QuickListCreator>(form =>
            {
                LoadTemplates(form, "http://localhost");
                Get<ComboBox>(form, "listType").SelectedItem = "Links";
                // Neither an empty title nor a title the site already has creates a list, and each
                // one adds a line to the log.
                Create(form, "http://localhost", "");
                Assert.Contains("Could not add the list to the site : The list needs a title.", Get<TextBox>(form, "logText").Text);

                Create(form, "http://localhost", "Pages");
                Assert.Contains("Could not add the list to the site : A list titled 'Pages' already exists", Get<TextBox>(form, "logText").Text);
            });

            // After both refusals, the root web is expected to still hold just its one list.
            Assert.Single(Web("http://localhost").Elements("List"));
        }
    }
}
