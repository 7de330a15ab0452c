// Stand-in for SharePoint's lists and list templates, a server that can't be had here: they read
// and write the <List> and <ListTemplate> elements of a web in the farm file (see SPFarm).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Microsoft.SharePoint.Administration;

namespace Microsoft.SharePoint
{
    /// <summary>
    /// The standard list types, with SharePoint's numbers (the server template of a list).
    /// </summary>
    public enum SPListTemplateType
    {
        GenericList = 100,
        DocumentLibrary = 101,
        Survey = 102,
        Links = 103,
        Announcements = 104,
        Contacts = 105,
        Events = 106,
        Tasks = 107
    }

    /// <summary>
    /// A list template of a web: its name and the server template of the lists made from it.
    /// </summary>
    public class SPListTemplate
    {
        internal SPListTemplate(XElement element)
        {
            Name = (string)element.Attribute("Name");
            Type = (int)element.Attribute("Type");
        }

        public string Name { get; private set; }

        internal int Type { get; private set; }
    }

    /// <summary>
    /// The list templates of a web.
    /// </summary>
    public class SPListTemplateCollection : IEnumerable<SPListTemplate>
    {
        private readonly List<SPListTemplate> _templates;

        internal SPListTemplateCollection(List<SPListTemplate> templates)
        {
            _templates = templates;
        }

        /// <summary>
        /// Gets the template of the given name; throws ArgumentException where the web has none.
        /// </summary>
        public SPListTemplate this[string name]
        {
            get
            {
                SPListTemplate template = _templates.FirstOrDefault(t => t.Name == name);
                if (template == null)
                {
                    throw new ArgumentException("The list template '" + name + "' does not exist on this site.");
                }
                return template;
            }
        }

        public IEnumerator<SPListTemplate> GetEnumerator()
        {
            return _templates.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    /// <summary>
    /// The lists of a web.
    /// </summary>
    public class SPListCollection
    {
        private readonly XElement _web;

        internal SPListCollection(XElement web)
        {
            _web = web;
        }

        public SPList this[Guid id]
        {
            get
            {
                XElement list = _web.Elements("List").FirstOrDefault(l => (string)l.Attribute("Id") == id.ToString());
                if (list == null)
                {
                    throw new ArgumentException("The list " + id + " does not exist on this site.");
                }
                return new SPList(list);
            }
        }

        public Guid Add(string title, string description, SPListTemplateType templateType)
        {
            return Add(title, description, (int)templateType);
        }

        public Guid Add(string title, string description, SPListTemplate template)
        {
            return Add(title, description, template.Type);
        }

        /// <summary>
        /// Adds and saves the list; refuses an empty title or one that the web already holds.
        /// </summary>
        private Guid Add(string title, string description, int serverTemplate)
        {
            if (string.IsNullOrEmpty(title))
            {
                throw new ArgumentException("The list needs a title.");
            }
            if (_web.Elements("List").Any(l => string.Equals((string)l.Attribute("Title"), title, StringComparison.OrdinalIgnoreCase)))
            {
                throw new ArgumentException("A list titled '" + title + "' already exists on this site.");
            }

            Guid id = Guid.NewGuid();
            _web.Add(new XElement("List",
                new XAttribute("Id", id),
                new XAttribute("Title", title),
                new XAttribute("Description", description),
                new XAttribute("ServerTemplate", serverTemplate)));
            SPFarm.Save();
            return id;
        }
    }

    /// <summary>
    /// A list; its settings are saved by Update.
    /// </summary>
    public class SPList
    {
        private readonly XElement _element;

        internal SPList(XElement element)
        {
            _element = element;
            AllowDeletion = (bool?)element.Attribute("AllowDeletion") == true;
            OnQuickLaunch = (bool?)element.Attribute("OnQuickLaunch") == true;
            EnableAttachments = (bool?)element.Attribute("EnableAttachments") == true;
            EnableModeration = (bool?)element.Attribute("EnableModeration") == true;
            EnableVersioning = (bool?)element.Attribute("EnableVersioning") == true;
        }

        public string Title
        {
            get { return (string)_element.Attribute("Title"); }
        }

        public bool AllowDeletion { get; set; }

        public bool OnQuickLaunch { get; set; }

        public bool EnableAttachments { get; set; }

        public bool EnableModeration { get; set; }

        public bool EnableVersioning { get; set; }

        public SPEventReceiverDefinitionCollection EventReceivers
        {
            get { return new SPEventReceiverDefinitionCollection(_element); }
        }

        /// <summary>
        /// Saves the list's settings.
        /// </summary>
        public void Update()
        {
            _element.SetAttributeValue("AllowDeletion", AllowDeletion);
            _element.SetAttributeValue("OnQuickLaunch", OnQuickLaunch);
            _element.SetAttributeValue("EnableAttachments", EnableAttachments);
            _element.SetAttributeValue("EnableModeration", EnableModeration);
            _element.SetAttributeValue("EnableVersioning", EnableVersioning);
            SPFarm.Save();
        }
    }
}
