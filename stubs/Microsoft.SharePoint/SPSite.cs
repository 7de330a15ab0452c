// Stand-in for SharePoint's site collection, a server that can't be had here: it reads and writes
// a <Site> of the farm file (see SPFarm).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Microsoft.SharePoint.Administration;

namespace Microsoft.SharePoint
{
    /// <summary>
    /// A site collection: the farm's site whose root web holds the URL asked for.
    /// </summary>
    public class SPSite : IDisposable
    {
        private readonly XElement _element;
        private readonly string _requestUrl;

        /// <summary>
        /// Opens the site collection whose URL begins the URL given; throws where there is none.
        /// </summary>
        public SPSite(string requestUrl)
        {
            _element = SPFarm.Document.Root.Elements("Site")
                .Where(s => SPFarm.Begins(requestUrl, (string)s.Element("Web").Attribute("Url")))
                .OrderByDescending(s => ((string)s.Element("Web").Attribute("Url")).Length)
                .FirstOrDefault();
            if (_element == null)
            {
                throw new FileNotFoundException("The Web application at " + requestUrl + " could not be found.");
            }
            _requestUrl = requestUrl;
        }

        /// <summary>
        /// Gets the top-level web of the site collection.
        /// </summary>
        public SPWeb RootWeb
        {
            get { return new SPWeb(_element.Element("Web")); }
        }

        /// <summary>
        /// Opens the deepest web whose URL begins the URL the site was opened with.
        /// </summary>
        public SPWeb OpenWeb()
        {
            return new SPWeb(_element.Descendants("Web")
                .Where(w => SPFarm.Begins(_requestUrl, (string)w.Attribute("Url")))
                .OrderByDescending(w => ((string)w.Attribute("Url")).Length)
                .First());
        }

        /// <summary>
        /// Gets the site templates (names such as STS#0) of the given language.
        /// </summary>
        public List<SPWebTemplate> GetWebTemplates(uint language)
        {
            return _element.Elements("WebTemplate")
                .Where(t => (uint)t.Attribute("Language") == language)
                .Select(t => new SPWebTemplate((string)t.Attribute("Name")))
                .ToList();
        }

        public void Dispose()
        {
        }
    }
}

namespace Microsoft.SharePoint
{
    /// <summary>
    /// A site template of the site collection.
    /// </summary>
    public class SPWebTemplate
    {
        internal SPWebTemplate(string name)
        {
            Name = name;
        }

        /// <summary>
        /// Gets the template's name, such as STS#0.
        /// </summary>
        public string Name { get; private set; }
    }
}
