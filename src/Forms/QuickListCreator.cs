using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.SharePoint;

namespace NorveNor.SharePoint.Applications.Forms
{
    public partial class QuickListCreator : Form
    {
        private int _sitesFailed;

        public QuickListCreator()
        {
            InitializeComponent();

            // Add the defined list types to the combobox
            foreach (string name in Enum.GetNames(typeof(SPListTemplateType)))
            {
                listType.Items.Add(name);
            }
        }

        /// <summary>
        /// Load the list templates for the specified site
        /// </summary>
        private void loadSite_Click(object sender, EventArgs e)
        {
            // Cleared first so names from a previously loaded site never remain.
            templateName.Items.Clear();
           
            this.Cursor = Cursors.WaitCursor;
            SetStatus("Loading Available List Templates");
            // Settings stay disabled unless the templates load without error.
            ListSettings.Enabled = false;

            try
            {
                using (SPSite site = new SPSite(sitePath.Text))
                {

                    using (SPWeb web = site.OpenWeb())
                    {

                        foreach (SPListTemplate t in web.ListTemplates)
                        {
                            templateName.Items.Add(t.Name);
                        }

                        try
                        {
                            // Failing to remember the site must not block the templates that were
                            // loaded.
                            ConfigurationHelper.RecentSite = sitePath.Text;
                        }
                        catch
                        {
                            // Ignore errors for configuring the recent site path
                        }
                    } // using web

                } // using site
                ListSettings.Enabled = true;
                SetStatus("Available List Templates Loaded");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error loading templates", MessageBoxButtons.OK);
                SetStatus("Error loading templates");
            }

            this.Cursor = Cursors.Default;

        }

        /// <summary>
        /// Turn on versioning when moderation is enabled
        /// </summary>
        private void enableModeration_CheckedChanged(object sender, EventArgs e)
        {
            // Moderation requires versioning, so checking it forces versioning on. Unchecking it
            // leaves versioning unchanged.
            if (enableModeration.Checked)
            {
                enableVersioning.Checked = true;
            }
        }

        private void listByType_CheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Select the list type option
        /// </summary>
        private void listType_SelectedIndexChanged(object sender, EventArgs e)
        {
            listByType.Checked = true;
        }

        /// <summary>
        /// Mirror the site path in the start path
        /// </summary>
        private void sitePath_TextChanged(object sender, EventArgs e)
        {
            startPath.Text = sitePath.Text;
        }

        private void templateName_SelectedIndexChanged(object sender, EventArgs e)
        {
            listByName.Checked = true;
        }

        private void QuickListCreator_Load(object sender, EventArgs e)
        {
            this.sitePath.Text = ConfigurationHelper.RecentSite;
            // The mirror misses a recent site equal to the designer default, so it is set here too.
            this.startPath.Text = this.sitePath.Text;
        }

        /// <summary>
        /// Add the selected list to the selected site
        /// </summary>
        private void createLists_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            logText.Text = "";
            _sitesFailed = 0;

            SetStatus("Creating Lists");

            try
            {
                using (SPSite site = new SPSite(startPath.Text))
                {

                    using (SPWeb web = site.OpenWeb())
                    {

                        // Create the list on any child sites or just the root site
                        if (childSitesOnly.Checked)
                        {
                            // Only direct children are visited here; deeper levels depend on the
                            // Recursive option inside AddListToSite.
                            foreach (SPWeb childWeb in web.Webs)
                            {
                                AddListToSite(childWeb);
                                childWeb.Dispose();
                            }
                        }
                        else
                        {
                            AddListToSite(web);
                        }

                    } // using web
                    site.RootWeb.Dispose();
                } // using site

                SetStatus(_sitesFailed == 0 ? "Lists Created." : "Could not add the list to " + _sitesFailed + " site(s).");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error loading templates", MessageBoxButtons.OK);
                SetStatus("Error loading templates");
            }
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Creates the list on one web, then on its sub webs when Recursive is checked. Failures
        /// are reported in the status line and counted, not rethrown, so one site does not stop the rest.
        /// The web passed in is always disposed on exit.
        /// </summary>
        private void AddListToSite(SPWeb web)
        {
            SetStatus("Adding the list to '" + web.Title + "'");
            try
            {
                
                
                    Guid listGuid;
                    if (listByType.Checked)
                    {
                        SPListTemplateType type = (SPListTemplateType)Enum.Parse(typeof(SPListTemplateType), listType.Text);
                        listGuid = web.Lists.Add(newListName.Text, newListDescription.Text, type);

                    }
                    else
                    {
                        // Template names were loaded from the web at the site path. A sub web
                        // without that template fails here and is caught below.
                        SPListTemplate template = web.ListTemplates[templateName.Text];
                        listGuid = web.Lists.Add(newListName.Text, newListDescription.Text, template);

                    }

                    // Property changes on the list take effect only after the Update call below.
                    SPList list = web.Lists[listGuid];

                    list.AllowDeletion = allowDeletion.Checked;
                    list.OnQuickLaunch = onQuickLaunch.Checked;
                    list.EnableAttachments = enableAttachments.Checked;
                    list.EnableModeration = enableModeration.Checked;
                    list.EnableVersioning = enableVersioning.Checked;

                    list.Update();


               
            }
            catch (Exception ex)
            {
                _sitesFailed += 1;
                SetStatus("Could not add the list to the site : " + ex.Message);
            }
            finally
            {
                try
                {
                    // Runs in finally so sub webs are still visited when this web's list could not
                    // be created.
                    if (recursiveCreate.Checked)
                    {
                        foreach (SPWeb subWeb in web.Webs)
                        {
                            AddListToSite(subWeb);
                            subWeb.Dispose();
                        }

                    }
                }
                finally
                {
                    web.Dispose();
                }
            }
        }

        private void SetStatus(string message)
        {
            this.toolStripStatusLabel1.Text = message;
            this.logText.AppendText(message + Environment.NewLine);
            // Handlers run on the UI thread, so this repaints the status before the long
            // SharePoint calls continue.
            this.Refresh();
        }
    }
}
