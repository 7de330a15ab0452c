// Stand-in for SharePoint's pages and web part manager, a server that can't be had here: they
// read and write the <File> elements of a web in the farm file (see SPFarm), each holding its web
// parts as <WebPart ID Zone Index> around the part's .webpart definition.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI.WebControls.WebParts;
using System.Xml;
using System.Xml.Linq;
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint.WebPartPages;

namespace Microsoft.SharePoint
{
    /// <summary>
    /// A page of a web.
    /// </summary>
    public class SPFile
    {
        private readonly XElement _element;

        internal SPFile(XElement element)
        {
            _element = element;
        }

        public string Name
        {
            get { return (string)_element.Attribute("Name"); }
        }

        /// <summary>
        /// Gets the manager of the page's web parts; the stand-in keeps one shared view of them.
        /// </summary>
        public SPLimitedWebPartManager GetLimitedWebPartManager(PersonalizationScope scope)
        {
            return new SPLimitedWebPartManager(_element);
        }
    }
}

namespace Microsoft.SharePoint.WebPartPages
{
    /// <summary>
    /// Reads, exports, imports and adds the web parts of a page.
    /// </summary>
    public class SPLimitedWebPartManager
    {
        private static readonly XNamespace _webPartNamespace = "http://schemas.microsoft.com/WebPart/v3";
        private readonly XElement _page;

        internal SPLimitedWebPartManager(XElement page)
        {
            _page = page;
        }

        /// <summary>
        /// Gets the page's web parts.
        /// </summary>
        public SPLimitedWebPartCollection WebParts
        {
            get
            {
                List<WebPart> parts = new List<WebPart>();
                foreach (XElement element in _page.Elements("WebPart"))
                {
                    WebPart part = Read(element.Elements().First());
                    part.ID = (string)element.Attribute("ID");
                    parts.Add(part);
                }
                return new SPLimitedWebPartCollection(parts);
            }
        }

        /// <summary>
        /// Writes the part's definition as a .webpart document.
        /// </summary>
        public void ExportWebPart(WebPart webPart, XmlWriter writer)
        {
            if (webPart == null)
            {
                throw new ArgumentNullException("webPart");
            }
            Write(webPart).WriteTo(writer);
        }

        /// <summary>
        /// Reads a .webpart document; gives null, with the error's text, for one it can't read.
        /// </summary>
        public WebPart ImportWebPart(XmlReader reader, out string errorMessage)
        {
            try
            {
                errorMessage = null;
                return Read(XElement.Load(reader));
            }
            catch (Exception e)
            {
                errorMessage = e.Message;
                return null;
            }
        }

        /// <summary>
        /// Gives the part an ID, places it in the zone at the index and saves the page.
        /// </summary>
        public void AddWebPart(WebPart webPart, string zoneId, int zoneIndex)
        {
            foreach (XElement other in _page.Elements("WebPart")
                .Where(p => (string)p.Attribute("Zone") == zoneId && (int)p.Attribute("Index") >= zoneIndex))
            {
                other.SetAttributeValue("Index", (int)other.Attribute("Index") + 1);
            }

            webPart.ID = "g_" + Guid.NewGuid().ToString().Replace('-', '_');
            _page.Add(new XElement("WebPart",
                new XAttribute("ID", webPart.ID),
                new XAttribute("Zone", zoneId),
                new XAttribute("Index", zoneIndex),
                Write(webPart)));
            SPFarm.Save();
        }

        /// <summary>
        /// Reads a .webpart definition: its type, Title, ChromeType and the rest of its properties.
        /// </summary>
        private static WebPart Read(XElement definition)
        {
            XElement type = definition.Elements(_webPartNamespace + "webPart").Elements(_webPartNamespace + "metaData")
                .Elements(_webPartNamespace + "type").FirstOrDefault();
            if (type == null)
            {
                throw new XmlException("The document is not a web part definition.");
            }

            StoredWebPart part = new StoredWebPart((string)type.Attribute("name"));
            foreach (XElement property in definition.Descendants(_webPartNamespace + "property"))
            {
                switch ((string)property.Attribute("name"))
                {
                    case "Title":
                        part.Title = property.Value;
                        break;
                    case "ChromeType":
                        part.ChromeType = (PartChromeType)Enum.Parse(typeof(PartChromeType), property.Value);
                        break;
                    default:
                        part.Properties.Add(new XElement(property));
                        break;
                }
            }
            return part;
        }

        /// <summary>
        /// Writes a part as a .webpart definition.
        /// </summary>
        private static XElement Write(WebPart webPart)
        {
            StoredWebPart part = (StoredWebPart)webPart;
            XNamespace ns = _webPartNamespace;
            return new XElement("webParts",
                new XElement(ns + "webPart",
                    new XElement(ns + "metaData",
                        new XElement(ns + "type", new XAttribute("name", part.TypeName)),
                        new XElement(ns + "importErrorMessage", "Cannot import this web part.")),
                    new XElement(ns + "data",
                        new XElement(ns + "properties",
                            new XElement(ns + "property", new XAttribute("name", "Title"), new XAttribute("type", "string"), part.Title),
                            new XElement(ns + "property", new XAttribute("name", "ChromeType"), new XAttribute("type", "chrometype"), part.ChromeType),
                            part.Properties))));
        }

        /// <summary>
        /// A web part as its definition describes it; the stand-in runs none of its code.
        /// </summary>
        private class StoredWebPart : WebPart
        {
            public StoredWebPart(string typeName)
            {
                TypeName = typeName;
                Properties = new List<XElement>();
            }

            public string TypeName { get; private set; }

            public List<XElement> Properties { get; private set; }
        }
    }

    /// <summary>
    /// The web parts of a page.
    /// </summary>
    public class SPLimitedWebPartCollection : IEnumerable<WebPart>
    {
        private readonly List<WebPart> _parts;

        internal SPLimitedWebPartCollection(List<WebPart> parts)
        {
            _parts = parts;
        }

        /// <summary>
        /// Gets the part with the given ID, or null.
        /// </summary>
        public WebPart this[string id]
        {
            get { return _parts.FirstOrDefault(p => p.ID == id); }
        }

        public IEnumerator<WebPart> GetEnumerator()
        {
            return _parts.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
