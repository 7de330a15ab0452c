// Stand-in for SharePoint's event receivers, a server that can't be had here: they read and write
// the <EventReceiver> elements of a list in the farm file (see SPFarm).
using System;
using System.Linq;
using System.Xml.Linq;
using Microsoft.SharePoint.Administration;

namespace Microsoft.SharePoint
{
    /// <summary>
    /// The events a receiver handles, with SharePoint's numbers.
    /// </summary>
    public enum SPEventReceiverType
    {
        ItemAdding = 1,
        ItemUpdating = 2,
        ItemDeleting = 3,
        ItemAdded = 10001,
        ItemUpdated = 10002,
        ItemDeleted = 10003
    }

    /// <summary>
    /// The event receivers of a list.
    /// </summary>
    public class SPEventReceiverDefinitionCollection
    {
        private readonly XElement _list;

        internal SPEventReceiverDefinitionCollection(XElement list)
        {
            _list = list;
        }

        public int Count
        {
            get { return _list.Elements("EventReceiver").Count(); }
        }

        public SPEventReceiverDefinition this[int index]
        {
            get { return new SPEventReceiverDefinition(_list, _list.Elements("EventReceiver").ElementAt(index)); }
        }

        /// <summary>
        /// Gives a new definition, which its Update adds to the list.
        /// </summary>
        public SPEventReceiverDefinition Add()
        {
            return new SPEventReceiverDefinition(_list, null);
        }
    }

    /// <summary>
    /// An event receiver of a list; its Update saves it, its Delete removes it at once.
    /// </summary>
    public class SPEventReceiverDefinition
    {
        private readonly XElement _list;
        private XElement _element;

        internal SPEventReceiverDefinition(XElement list, XElement element)
        {
            _list = list;
            _element = element;
            if (element != null)
            {
                Name = (string)element.Attribute("Name");
                Type = (SPEventReceiverType)Enum.Parse(typeof(SPEventReceiverType), (string)element.Attribute("Type"));
                Assembly = (string)element.Attribute("Assembly");
                Class = (string)element.Attribute("Class");
                Data = (string)element.Attribute("Data");
            }
        }

        public string Name { get; set; }

        public SPEventReceiverType Type { get; set; }

        public string Assembly { get; set; }

        public string Class { get; set; }

        public string Data { get; set; }

        public void Update()
        {
            if (_element == null)
            {
                _element = new XElement("EventReceiver");
                _list.Add(_element);
            }
            _element.SetAttributeValue("Name", Name);
            _element.SetAttributeValue("Type", Type);
            _element.SetAttributeValue("Assembly", Assembly);
            _element.SetAttributeValue("Class", Class);
            _element.SetAttributeValue("Data", Data);
            SPFarm.Save();
        }

        public void Delete()
        {
            _element.Remove();
            SPFarm.Save();
        }
    }
}
