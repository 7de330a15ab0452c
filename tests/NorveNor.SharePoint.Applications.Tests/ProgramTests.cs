/*
 * Checks the program's entry point: each tool name given as the first argument opens that tool's
 * form and ends with exit code 0, and the site one tool loads last is saved for the others and for
 * the config file. Start runs Main on an STA thread of its own and polls every 100 ms, closing a
 * visible form whose type name equals the first argument so that Main can return.
 */
using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using NorveNor.SharePoint.Applications.Forms;
using Xunit;

namespace NorveNor.SharePoint.Applications.Tests
{
    public class ProgramTests : ToolTest
    {
        /// <summary>
        /// Runs the program's Main on a thread of its own and closes the form it opens.
        /// </summary>
        private static object Start(params string[] args)
        {
            object result = null;
            // The args array is wrapped in an object[] so Invoke passes it as Main's one parameter
            // instead of spreading its strings.
            Thread thread = new Thread(() => result = typeof(ConfigurationHelper).Assembly.EntryPoint.Invoke(null, new object[] { args }));
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            while (!thread.Join(100))
            {
                // A name that matches no form, as "Program" below, closes nothing, so the loop
                // just waits for Main to return by itself.
                Form tool = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == args[0] && f.Visible);
                if (tool != null)
                {
                    tool.Invoke(new MethodInvoker(tool.Close));
                }
            }
            return result;
        }

        [Fact]
        public void StartOpensEachToolItNamesAndGivenNoneExplainsItself()
        {
            foreach (string tool in new[] { "QuickListCreator", "QuickWebPartPusher", "RecursiveSiteDeletion", "WebPartExporter" })
            {
                Assert.Equal(0, Start(tool));
            }
            Assert.Equal(1, Start("Program"));
        }

        [Fact]
        public void TheSiteLastLoadedIsSavedAndShownByEveryTool()
        {
            Run<QuickListCreator>(form =>
            {
                Get<TextBox>(form, "sitePath").Text = "http://localhost/sales";
                Click(form, "loadSite");
                // The tests expect this site not to open, and the checks below show that a failed
                // load does not replace the saved recent site.
                Get<TextBox>(form, "sitePath").Text = "http://nowhere";
                Click(form, "loadSite");
            });

            Run<QuickWebPartPusher>(form => Assert.Equal("http://localhost/sales", Get<TextBox>(form, "sitePath").Text));
            Run<RecursiveSiteDeletion>(form => Assert.Equal("http://localhost/sales", Get<TextBox>(form, "sitePath").Text));
            Run<WebPartExporter>(form => Assert.Equal("http://localhost/sales", Get<TextBox>(form, "sitePath").Text));
            XDocument config = XDocument.Load(AppDomain.CurrentDomain.SetupInformation.ConfigurationFile);
            Assert.Equal("http://localhost/sales", (string)config.Descendants("add").Single(a => (string)a.Attribute("key") == "RecentSite").Attribute("value"));
        }
    }
}
