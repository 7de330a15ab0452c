// Stand-in for SharePoint's farm, a server that can't be had here: the whole farm is one XML file,
// named by the SHAREPOINT_FARM_FILE environment variable, else the sample farm beside this assembly.
using System;
using System.IO;
using System.Xml.Linq;

namespace Microsoft.SharePoint.Administration
{
    /// <summary>
    /// Holds the farm file that every SPSite in the process shares, and writes each change to it.
    /// </summary>
    internal static class SPFarm
    {
        private static readonly object _lock = new object();
        private static string _path;
        private static XDocument _document;

        /// <summary>
        /// Gets the farm, loaded again when the environment names another file.
        /// </summary>
        public static XDocument Document
        {
            get
            {
                lock (_lock)
                {
                    string path = Environment.GetEnvironmentVariable("SHAREPOINT_FARM_FILE")
                        ?? Path.Combine(Path.GetDirectoryName(typeof(SPFarm).Assembly.Location), "SampleFarm.xml");
                    if (path != _path)
                    {
                        _document = XDocument.Load(path);
                        _path = path;
                    }
                    return _document;
                }
            }
        }

        /// <summary>
        /// Writes the farm to a file beside its file, then puts that in place of it in one step,
        /// so that the farm file is always the last whole save, whatever befalls the saving thread.
        /// </summary>
        public static void Save()
        {
            lock (_lock)
            {
                string saving = _path + ".saving";
                _document.Save(saving);
                File.Replace(saving, _path, null);
            }
        }

        /// <summary>
        /// Tells whether the URL lies at or beneath the prefix, case and a trailing slash aside.
        /// </summary>
        public static bool Begins(string url, string prefix)
        {
            url = url.TrimEnd('/');
            prefix = prefix.TrimEnd('/');
            return url.Equals(prefix, StringComparison.OrdinalIgnoreCase)
                || url.StartsWith(prefix + "/", StringComparison.OrdinalIgnoreCase);
        }
    }
}
