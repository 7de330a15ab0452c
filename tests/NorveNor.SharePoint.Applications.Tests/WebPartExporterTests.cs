/*
 * Tests the WebPartExporter form: it loads a site's pages, lists a page's web parts and exports
 * one through the save dialog. The dialog timer in ToolTest fills the save dialog with SaveAs and
 * records each message box in Messages. The export test then hands the written file to
 * QuickWebPartPusherTests.Push to show that the pusher can add it back.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using NorveNor.SharePoint.Applications.Forms;
using Xunit;

namespace NorveNor.SharePoint.Applications.Tests
{
    public class WebPartExporterTests : ToolTest
    {
        private static void LoadPages(WebPartExporter form, string site)
        {
            Get<TextBox>(form, "sitePath").Text = site;
            Click(form, "loadPages");
        }

        private static void PickPage(WebPartExporter form, string page)
        {
            // Setting SelectedItem is expected to make the form fill webPartName with that page's
            // parts.
            Get<ComboBox>(form, "pageName").SelectedItem = page;
        }

        [Fact]
        public void LoadPagesListsTheRootPagesAndThePageLibraryPages()
        {
            Run<WebPartExporter>(form =>
            {
                LoadPages(form, "http://localhost");

                // Root pages are expected by name alone, and page library pages by a path that
                // starts with /Pages/.
                Assert.Equal(new[] { "default.aspx", "/Pages/about.aspx", "/Pages/news.aspx" }, Get<ComboBox>(form, "pageName").Items.Cast<string>());
                Assert.True(Get<GroupBox>(form, "exportDetails").Enabled);
            });
        }

        [Fact]
        public void LoadPagesOnASiteThatCannotBeOpenedKeepsTheExportDisabled()
        {
            Run<WebPartExporter>(form =>
            {
                LoadPages(form, "http://nowhere");

                Assert.Contains("http://nowhere", Messages.Single());
                Assert.False(Get<GroupBox>(form, "exportDetails").Enabled);
            });
        }

        [Fact]
        public void PickingAPageListsItsWebParts()
        {
            Run<WebPartExporter>(form =>
            {
                LoadPages(form, "http://localhost");
                PickPage(form, "/Pages/news.aspx");
                Assert.Equal(new[] { "Links" }, Get<ComboBox>(form, "webPartName").Items.Cast<string>());

                PickPage(form, "default.aspx");
                Assert.Equal(new[] { "Notice" }, Get<ComboBox>(form, "webPartName").Items.Cast<string>());
                Assert.True(Get<ComboBox>(form, "webPartName").Enabled);
            });
        }

        [Fact]
        public void ExportWritesTheChosenWebPartWhichThePusherAddsBack()
        {
            // A random name in the temp folder gives each run its own file, and the save dialog is
            // answered with this path.
            SaveAs = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".webpart");
            Run<WebPartExporter>(form =>
            {
                LoadPages(form, "http://localhost");
                PickPage(form, "default.aspx");
                Get<ComboBox>(form, "webPartName").SelectedIndex = 0;
                Click(form, "exportWebPart");
            });
            Assert.Equal("Success!: Web part was downloaded to '" + SaveAs + "'", Messages.Single());

            // The exported file is pushed to sales, and the pushed part's properties are expected
            // to keep the exported title, chrome and text.
            Run<QuickWebPartPusher>(form => QuickWebPartPusherTests.Push(form, "http://localhost/sales", "default.aspx", SaveAs));
            XElement pushed = Web("http://localhost/sales").Element("File").Element("WebPart");
            Assert.Equal(new[] { "Notice", "None", "Welcome to the farm." }, pushed.Descendants().Where(e => e.Name.LocalName == "property").Select(e => e.Value));
            File.Delete(SaveAs);
        }

        [Fact]
        public void ExportWithNoWebPartChosenGivesTheFailure()
        {
            SaveAs = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".webpart");
            Run<WebPartExporter>(form =>
            {
                LoadPages(form, "http://localhost");
                PickPage(form, "default.aspx");
                Click(form, "exportWebPart");
            });

            // Two message boxes are expected, and only the second, about the empty file, is
            // checked.
            Assert.Equal(2, Messages.Count);
            Assert.StartsWith("Error!: Unknown error - While export seemed to work, the file '" + SaveAs + "' was created but is empty.", Messages[1]);
            File.Delete(SaveAs);
        }
    }
}
