/*
 * Creates lists and registers event receivers through the tool's helpers against the farm file,
 * then checks the saved XML. The checks read each list's attributes and its EventReceiver elements
 * through List, looked up by web URL and list title.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using Microsoft.SharePoint;
using Xunit;

namespace NorveNor.SharePoint.Applications.Tests
{
    public class ListHelperTests : ToolTest
    {
        private static SPWeb OpenWeb(string url)
        {
            return new SPSite(url).OpenWeb();
        }

        [Fact]
        public void CreateListAddsAListWithItsSettingsFromATemplateObjectOrFromAListTypeName()
        {
            SPWeb web = OpenWeb("http://localhost/sales");
            // The five flags map, in order, to AllowDeletion, OnQuickLaunch, EnableAttachments,
            // EnableModeration and EnableVersioning, as the check below expects.
            new NewListDefinition(web, web.ListTemplates["Tasks"], true, false, true, false, false) { Name = "Chores" }.CreateList();
            new NewListDefinition(web, "Links", false, true, false, true, true) { Name = "Bookmarks", Description = "Useful" }.CreateList();

            Assert.Equal("107", (string)List("http://localhost/sales", "Chores").Attribute("ServerTemplate"));
            Assert.Equal("103", (string)List("http://localhost/sales", "Bookmarks").Attribute("ServerTemplate"));
            Assert.Equal("Useful", (string)List("http://localhost/sales", "Bookmarks").Attribute("Description"));
            foreach (XElement list in new[] { List("http://localhost/sales", "Chores"), List("http://localhost/sales", "Bookmarks") })
            {
                bool chores = (string)list.Attribute("Title") == "Chores";
                // For Chores the expected flags are true, false, true, false, false, matching its
                // arguments; Bookmarks got the opposite of each.
                Assert.Equal(new bool?[] { chores, !chores, chores, !chores, !chores },
                    new[] { "AllowDeletion", "OnQuickLaunch", "EnableAttachments", "EnableModeration", "EnableVersioning" }.Select(a => (bool?)list.Attribute(a)));
            }
            // Assert.Throws passes only for an exception of exactly type Exception, not a
            // subclass.
            Exception none = Assert.Throws<Exception>(() => new NewListDefinition(web, "", true, false, true, false, false) { Name = "None" }.CreateList());
            Assert.Equal("List template type was not selected", none.Message);
        }

        [Fact]
        public void RegisterEventAddsAReceiverAndDeletesTheExistingOnesOnlyWhenAsked()
        {
            SPWeb web = OpenWeb("http://localhost");
            // The GUID must equal the Id attribute of the list titled Pages, which the counts
            // below read back.
            SPList pages = web.Lists[new Guid("0f6c3b8e-2d57-4a41-9a4e-5c2f1e7d9b10")];
            new EventHandler("Audit, Version=1.0.0.0", "Audit.Receiver", SPEventReceiverType.ItemAdding, "first", false).RegisterEvent(web, pages);
            string kept = new EventHandler("Audit, Version=1.0.0.0", "Audit.Receiver", SPEventReceiverType.ItemUpdated, "second", false).RegisterEvent(web, pages);
            Assert.Equal(2, List("http://localhost", "Pages").Elements("EventReceiver").Count());
            Assert.DoesNotContain("Deleting", kept);

            string log = new EventHandler("Audit, Version=1.0.0.0", "Audit.Receiver", SPEventReceiverType.ItemAdded, "third", true).RegisterEvent(web, pages);

            // Single fails unless exactly one receiver remains, proving both earlier ones were
            // deleted.
            XElement receiver = List("http://localhost", "Pages").Elements("EventReceiver").Single();
            Assert.Equal("Pages ItemAdded event receiver", (string)receiver.Attribute("Name"));
            Assert.Equal("ItemAdded", (string)receiver.Attribute("Type"));
            Assert.Equal("Audit.Receiver", (string)receiver.Attribute("Class"));
            Assert.Equal("third", (string)receiver.Attribute("Data"));
            // Each deleted receiver is logged by its name, built from the list title and event
            // type.
            Assert.Contains("deleting event Pages ItemAdding event receiver", log);
            Assert.Contains("deleting event Pages ItemUpdated event receiver", log);
            Assert.Contains("Event Added", log);
        }
    }
}
