/*
 * Tests the QuickWebPartPusher form, which adds parts on a worker thread that it keeps in
 * webpartAddingThread. Each test writes a small definition to a temp file. Start fills the fields
 * and clicks Add, and Push also waits for the worker and pumps events so the log is complete.
 * SitesWithPart then finds the webs whose files hold a part with a given Title. The pause and stop
 * test builds its form on the shared UI thread and clicks from the test thread while the worker
 * saves the farm.
 */
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using NorveNor.SharePoint.Applications.Forms;
using Xunit;

namespace NorveNor.SharePoint.Applications.Tests
{
    public class QuickWebPartPusherTests : ToolTest
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own temp file, and
        /// overwriting it with bad content touches no other test.
        /// </summary>
        private readonly string _definition = Path.GetTempFileName();

        public QuickWebPartPusherTests()
        {
            // A minimal definition whose Title property is Weather, the title that SitesWithPart
            // searches for.
            File.WriteAllText(_definition, "<webParts><webPart xmlns=\"http://schemas.microsoft.com/WebPart/v3\"><metaData>"
                + "<type name=\"Sample.WebParts.WeatherWebPart, Sample.WebParts\" /></metaData><data><properties>"
                + "<property name=\"Title\" type=\"string\">Weather</property></properties></data></webPart></webParts>");
        }

        /// <summary>
        /// Fills the fields and starts the worker; returns it.
        /// </summary>
        private static Thread Start(QuickWebPartPusher form, string site, string page, string definition)
        {
            Get<TextBox>(form, "sitePath").Text = site;
            Get<TextBox>(form, "sitePage").Text = page;
            Get<TextBox>(form, "webpartDefPath").Text = definition;
            Get<ComboBox>(form, "chromeType").SelectedItem = "None";
            Get<ComboBox>(form, "webpartZone").Text = "Left";
            Get<TextBox>(form, "zoneIndex").Text = "0";
            Click(form, "addWebPart");
            // The field is read straight after the click, so the click handler must have assigned
            // the thread before it returns.
            return Get<Thread>(form, "webpartAddingThread");
        }

        /// <summary>
        /// Fills the fields, starts the worker and waits for it to end; returns the log.
        /// </summary>
        internal static string Push(QuickWebPartPusher form, string site, string page, string definition)
        {
            Thread worker = Start(form, site, page, definition);
            // WaitUntil pumps events while it waits, so any updates the worker sends to the UI
            // thread can run.
            WaitUntil(() => !worker.IsAlive);
            // One more pump after the worker ends lets the last log line arrive before the text is
            // read.
            Application.DoEvents();
            return Get<TextBox>(form, "logText").Text;
        }

        private string[] SitesWithPart(string title)
        {
            // Any element under a web's File elements whose name attribute is Title and whose text
            // matches counts, and the URLs come back in document order.
            return Farm.Descendants("Web")
                .Where(w => w.Elements("File").Descendants().Any(e => (string)e.Attribute("name") == "Title" && e.Value == title))
                .Select(w => (string)w.Attribute("Url")).ToArray();
        }

        /// <summary>
        /// Clicks the button on the UI thread while the worker runs and the stand-in saves the farm:
        /// while the file beside the farm file is there.
        /// </summary>
        private void ClickWhileSaving(QuickWebPartPusher form, string button, Thread worker)
        {
            bool clicked = false;
            Assert.True(SpinWait.SpinUntil(() =>
            {
                // This file check is only a cheap first test made off the UI thread. It is
                // repeated on the UI thread, together with the worker's state, because the save
                // may finish in between.
                if (File.Exists(FarmFile + ".saving"))
                {
                    OnUiThread(() =>
                    {
                        // Running rules out a worker that is already suspended or finished, so the
                        // click lands while it is in the middle of a save.
                        if (File.Exists(FarmFile + ".saving") && worker.ThreadState == ThreadState.Running)
                        {
                            Click(form, button);
                            clicked = true;
                        }
                    });
                }
                return clicked;
            }, 30000));
        }

        [Fact]
        public void LoadSiteDefinitionsListsTheSiteTemplates()
        {
            Run<QuickWebPartPusher>(form =>
            {
                Get<TextBox>(form, "sitePath").Text = "http://localhost/sales";
                Get<CheckBox>(form, "useRules").Checked = true;
                Click(form, "loadSiteDefs");

                Assert.Equal(new[] { "STS#0", "STS#1", "BLOG#0" }, Get<ComboBox>(form, "siteDefs").Items.Cast<string>());
            });
        }

        [Fact]
        public void AddWebPartAddsItRecursivelyWhereThePropertyMatches()
        {
            Run<QuickWebPartPusher>(form =>
            {
                Get<CheckBox>(form, "includeSubSites").Checked = true;
                Get<CheckBox>(form, "useRules").Checked = true;
                Get<TextBox>(form, "propName").Text = "department";
                Get<TextBox>(form, "propVal").Text = "sales";
                // With includeSubSites and the rule department=sales, only webs whose property
                // matches get the part, and the others log the skip line.
                string log = Push(form, "http://localhost", "default.aspx", _definition);

                Assert.Contains("Webpart Added to page http://localhost/sales/east/default.aspx", log);
                Assert.Contains("Site does not meet the filters specified. Skipping.", log);
                Assert.EndsWith("Done!" + System.Environment.NewLine, log);
            });

            // In the sample farm the root, sales and east match the rule, while west and blog are
            // skipped.
            Assert.Equal(new[] { "http://localhost", "http://localhost/sales", "http://localhost/sales/east" }, SitesWithPart("Weather"));
            XElement[] parts = Web("http://localhost").Element("File").Elements("WebPart").ToArray();
            // The root page already held a part. After the new part is added at zone index 0, the
            // existing part is expected to show Index 1, and the new one, which comes second in
            // the document, to show Index 0.
            Assert.Equal(new[] { "1", "0" }, parts.Select(p => (string)p.Attribute("Index")));
            Assert.Equal("None", parts[1].Descendants().Single(e => (string)e.Attribute("name") == "ChromeType").Value);
        }

        [Fact]
        public void AddWebPartOnSubSitesOnlyAddsItWhereTheSiteTemplateMatches()
        {
            Run<QuickWebPartPusher>(form =>
            {
                // changeOnlySubs leaves the start site out, and of the sites below it only east
                // and west are expected to match STS#1.
                Get<CheckBox>(form, "changeOnlySubs").Checked = true;
                Get<CheckBox>(form, "includeSubSites").Checked = true;
                Get<CheckBox>(form, "useRules").Checked = true;
                Get<ComboBox>(form, "siteDefs").Text = "STS#1";
                Push(form, "http://localhost", "default.aspx", _definition);
            });

            Assert.Equal(new[] { "http://localhost/sales/east", "http://localhost/sales/west" }, SitesWithPart("Weather"));
        }

        [Fact]
        public void AddWebPartLogsAPageThatIsNotThereAndAFileThatIsNotADefinition()
        {
            Run<QuickWebPartPusher>(form =>
            {
                Assert.Contains("Could not find the file http://localhost/missing.aspx", Push(form, "http://localhost", "missing.aspx", _definition));

                // Overwriting the definition with XML that is not a web part makes the next push
                // fail at the add. With stopOnErrors off, the failure is logged.
                File.WriteAllText(_definition, "<notes>not a web part</notes>");
                Assert.Contains("Could not add the web part to http://localhost/default.aspx because of error", Push(form, "http://localhost", "default.aspx", _definition));
            });

            Assert.Empty(SitesWithPart("Weather"));
        }

        [Fact]
        public void StopOnErrorsShowsTheErrorInsteadOfLoggingIt()
        {
            File.WriteAllText(_definition, "<notes>not a web part</notes>");
            Run<QuickWebPartPusher>(form =>
            {
                Get<CheckBox>(form, "stopOnErrors").Checked = true;
                // With stopOnErrors the error goes to a message box with an empty caption, which
                // explains the leading ": " in the Messages check below.
                Assert.DoesNotContain("Could not add", Push(form, "http://localhost", "default.aspx", _definition));
            });

            Assert.StartsWith(": Could not add the web part to http://localhost/default.aspx because of error", Messages.Single());
        }

        [Fact]
        public void PauseAndStopDuringASaveLeaveAWholeFarmFileAndStartIsOffWhileAdding()
        {
            XDocument farm = Farm;
            // 400 extra webs, each with a 10000-character property, make the farm file large
            // enough that each save lasts long enough to click during it.
            for (int i = 0; i < 400; i++)
            {
                farm.Root.Element("Site").Element("Web").Add(new XElement("Web", new XAttribute("Url", "http://localhost/site" + i),
                    new XAttribute("Language", "1033"), new XElement("File", new XAttribute("Name", "default.aspx")),
                    new XElement("Property", new XAttribute("Name", "notes"), new XAttribute("Value", new string('x', 10000)))));
            }
            farm.Save(FarmFile);

            // The test's thread acts while the UI thread runs the form, as a person would.
            QuickWebPartPusher form = null;
            Thread worker = null;
            // The form is built here rather than through Run, so the test thread stays free to
            // click while the UI thread pumps.
            OnUiThread(() =>
            {
                form = new QuickWebPartPusher();
                form.Show();
                Get<CheckBox>(form, "includeSubSites").Checked = true;
                worker = Start(form, "http://localhost", "default.aspx", _definition);
            });
            ClickWhileSaving(form, "pauseAdding", worker);
            Assert.True(SpinWait.SpinUntil(() => worker.ThreadState == ThreadState.Suspended, 30000));
            string paused = File.ReadAllText(FarmFile);
            // 405 is the 400 added webs plus the sample farm's five. A parse that finds all of
            // them shows that pausing left a whole file.
            Assert.Equal(405, XDocument.Parse(paused).Descendants("Web").Count());
            Thread.Sleep(500);
            Assert.Equal(paused, File.ReadAllText(FarmFile));
            OnUiThread(() =>
            {
                // Clicking Add while paused is expected to keep the same worker rather than start
                // another.
                Click(form, "addWebPart");
                Assert.Same(worker, Get<Thread>(form, "webpartAddingThread"));
            });

            // A second click on pause resumes the worker, and the file growing past its paused
            // length shows that the worker saved again.
            OnUiThread(() => Click(form, "pauseAdding"));
            Assert.True(SpinWait.SpinUntil(() => File.ReadAllText(FarmFile).Length > paused.Length, 30000));
            ClickWhileSaving(form, "pauseAdding", worker);
            Assert.True(SpinWait.SpinUntil(() => worker.ThreadState == ThreadState.Suspended, 30000));
            // Stop is pressed while the worker is suspended, and it must still let the worker end
            // within 30 seconds.
            OnUiThread(() => Click(form, "stopAdding"));
            Assert.True(worker.Join(30000));
            OnUiThread(() =>
            {
                // This pump lets the form finish its end-of-run handling for the buttons and
                // cursor before they are checked.
                Application.DoEvents();
                Assert.False(Get<Button>(form, "stopAdding").Enabled || Get<Button>(form, "pauseAdding").Enabled);
                Assert.Equal(Cursors.Default, form.Cursor);
                Assert.True(Get<Button>(form, "addWebPart").Enabled);
                form.Dispose();
            });

            Assert.Equal(405, Farm.Descendants("Web").Count());
            Assert.True(Farm.Descendants("WebPart").Count() > XDocument.Parse(paused).Descendants("WebPart").Count());
            // File.Delete does not throw for a missing file, so this line runs whether or not the
            // marker remains.
            File.Delete(FarmFile + ".saving");
        }

        [Fact]
        public void AddIsEnabledOnlyWhileTheFieldsAreValid()
        {
            Run<QuickWebPartPusher>(form =>
            {
                Get<TextBox>(form, "sitePath").Text = "http://localhost";
                Get<TextBox>(form, "sitePage").Text = "default.aspx";
                Get<ComboBox>(form, "webpartZone").Text = "Left";
                Get<ComboBox>(form, "chromeType").SelectedItem = "None";
                Get<TextBox>(form, "webpartDefPath").Text = _definition + ".missing";
                Assert.False(Get<Button>(form, "addWebPart").Enabled);

                Get<TextBox>(form, "webpartDefPath").Text = _definition;
                Assert.True(Get<Button>(form, "addWebPart").Enabled);

                Get<TextBox>(form, "zoneIndex").Text = "first";
                Assert.False(Get<Button>(form, "addWebPart").Enabled);
            });
        }
    }
}
