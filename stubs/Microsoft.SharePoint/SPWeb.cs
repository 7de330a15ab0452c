// Stand-in for SharePoint's web (site), a server that can't be had here: it reads and writes a
// <Web> of the farm file (see SPFarm).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Microsoft.SharePoint.Administration;

namespace Microsoft.SharePoint
{
    /// <summary>
    /// A web of the farm, with its sub webs, lists, list templates, properties and files.
    /// </summary>
    public class SPWeb : IDisposable
    {
        private readonly XElement _element;

        internal SPWeb(XElement element)
        {
            _element = element;
        }

        public string Title
        {
            get { return (string)_element.Attribute("Title"); }
        }

        /// <summary>
        /// Gets the absolute URL of the web.
        /// </summary>
        public string Url
        {
            get { return (string)_element.Attribute("Url"); }
        }

        /// <summary>
        /// Gets the direct sub webs.
        /// </summary>
        public SPWebCollection Webs
        {
            get { return new SPWebCollection(_element.Elements("Web").Select(w => new SPWeb(w)).ToList()); }
        }

        public SPListCollection Lists
        {
            get { return new SPListCollection(_element); }
        }

        public SPListTemplateCollection ListTemplates
        {
            get { return new SPListTemplateCollection(_element.Elements("ListTemplate").Select(t => new SPListTemplate(t)).ToList()); }
        }

        public uint Language
        {
            get { return (uint)_element.Attribute("Language"); }
        }

        /// <summary>
        /// Gets the web's properties; a name that is absent reads as null.
        /// </summary>
        public StringDictionary Properties
        {
            get
            {
                StringDictionary properties = new StringDictionary();
                foreach (XElement property in _element.Elements("Property"))
                {
                    properties[(string)property.Attribute("Name")] = (string)property.Attribute("Value");
                }
                return properties;
            }
        }

        /// <summary>
        /// Gets the name of the site template the web was made from, such as STS.
        /// </summary>
        public string WebTemplate
        {
            get { return (string)_element.Attribute("WebTemplate"); }
        }

        public int WebTemplateId
        {
            get { return (int)_element.Attribute("WebTemplateId"); }
        }

        /// <summary>
        /// Gets the web's root folder, whose files are the web's own pages.
        /// </summary>
        public SPFolder RootFolder
        {
            get { return new SPFolder(_element.Elements("File").Select(f => new SPFile(f)).ToList()); }
        }

        /// <summary>
        /// Gets a page of the web by its path from the web (slashes or backslashes), its path from
        /// the server, or its absolute URL; throws where there is none.
        /// </summary>
        public SPFile GetFile(string url)
        {
            string path = url.Replace('\\', '/');
            if (path.StartsWith("/"))
            {
                path = new Uri(Url).GetLeftPart(UriPartial.Authority) + path;
            }
            else if (!path.StartsWith("http", StringComparison.OrdinalIgnoreCase))
            {
                path = Url + "/" + path;
            }

            XElement file = Files().FirstOrDefault(f => string.Equals(FileUrl(f), path, StringComparison.OrdinalIgnoreCase));
            if (file == null)
            {
                throw new FileNotFoundException("The file " + path + " does not exist.");
            }
            return new SPFile(file);
        }

        /// <summary>
        /// Gives a row for each item of this web's lists whose server template the query's Lists
        /// names, with the columns its ViewFields name (FileRef as ID;#path), in FileRef order.
        /// </summary>
        public DataTable GetSiteData(SPSiteDataQuery query)
        {
            string serverTemplate = Regex.Match(query.Lists, "ServerTemplate=\"(\\d+)\"").Groups[1].Value;
            List<string> fields = Regex.Matches(query.ViewFields, "Name=\"(\\w+)\"").Cast<Match>()
                .Select(m => m.Groups[1].Value).ToList();

            DataTable table = new DataTable();
            foreach (string field in fields)
            {
                table.Columns.Add(field);
            }

            var items = _element.Elements("List")
                .Where(l => (string)l.Attribute("ServerTemplate") == serverTemplate)
                .SelectMany(l => l.Elements("File").Select((f, index) => new { File = f, Id = index + 1 }))
                .Select(i => new { i.File, i.Id, Path = new Uri(FileUrl(i.File)).AbsolutePath })
                .OrderBy(i => i.Path, StringComparer.Ordinal);
            foreach (var item in items)
            {
                table.Rows.Add(fields.Select(f => f == "FileRef" ? item.Id + ";#" + item.Path : (string)item.File.Attribute(f)).ToArray());
            }
            return table;
        }

        /// <summary>
        /// Deletes the web; refuses one that still has sub webs.
        /// </summary>
        public void Delete()
        {
            if (_element.Elements("Web").Any())
            {
                throw new InvalidOperationException("The site " + Url + " can't be deleted while it has sub sites.");
            }
            _element.Remove();
            SPFarm.Save();
        }

        public void Dispose()
        {
        }

        private IEnumerable<XElement> Files()
        {
            return _element.Elements("File").Concat(_element.Elements("List").Elements("File"));
        }

        /// <summary>
        /// Gets a file's absolute URL: beneath the web, or beneath its library named by its title.
        /// </summary>
        private string FileUrl(XElement file)
        {
            string folder = file.Parent == _element ? "" : (string)file.Parent.Attribute("Title") + "/";
            return Url + "/" + folder + (string)file.Attribute("Name");
        }
    }

    /// <summary>
    /// The direct sub webs of a web, as they were when it was read.
    /// </summary>
    public class SPWebCollection : IEnumerable<SPWeb>
    {
        private readonly List<SPWeb> _webs;

        internal SPWebCollection(List<SPWeb> webs)
        {
            _webs = webs;
        }

        public int Count
        {
            get { return _webs.Count; }
        }

        public IEnumerator<SPWeb> GetEnumerator()
        {
            return _webs.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    /// <summary>
    /// A folder of a web.
    /// </summary>
    public class SPFolder
    {
        internal SPFolder(List<SPFile> files)
        {
            Files = files;
        }

        public List<SPFile> Files { get; private set; }
    }

    /// <summary>
    /// A query over the items of a web's lists.
    /// </summary>
    public class SPSiteDataQuery
    {
        /// <summary>
        /// Gets or sets the CAML Where and OrderBy; the stand-in always orders by FileRef.
        /// </summary>
        public string Query { get; set; }

        /// <summary>
        /// Gets or sets the lists to query, as &lt;Lists ServerTemplate="850" /&gt;.
        /// </summary>
        public string Lists { get; set; }

        public string ViewFields { get; set; }
    }
}
