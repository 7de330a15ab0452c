using System.Configuration;

namespace NorveNor.SharePoint.Applications
{
    /// <summary>
    /// Reads and writes the program's settings in its .config file.
    /// </summary>
    internal static class ConfigurationHelper
    {
        /// <summary>
        /// Gets or sets the site that was last loaded successfully; setting it saves the file.
        /// </summary>
        public static string RecentSite
        {
            get { return OpenConfiguration().AppSettings.Settings["RecentSite"].Value; }
            set
            {
                Configuration configuration = OpenConfiguration();
                configuration.AppSettings.Settings["RecentSite"].Value = value;
                configuration.Save();
            }
        }

        /// <summary>
        /// Opens the file anew each time, as ConfigurationManager.AppSettings may not see a save
        /// made in the same run.
        /// </summary>
        private static Configuration OpenConfiguration()
        {
            return ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
        }
    }
}
