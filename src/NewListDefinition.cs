using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.SharePoint;

namespace NorveNor.SharePoint.Applications
{
    /// <summary>
    /// Describes one list to create on a given web, either from a site template object or from a
    /// standard list type name.
    /// </summary>
    class NewListDefinition
    {
        #region Private vars

        string _name = "";
        string _description = "";
        string _templateType = "";
        public SPWeb web;
        SPListTemplate _listTemplate;
        bool _allowDeletion;
        bool _onQuickLaunch;
        bool _enableAttachments;
        bool _enableModeration;
        bool _enableVersioning;

        #endregion

        #region Public properties

        /// <summary>
        /// Name of the list to be generated
        /// </summary>
        public string Name
        {
            get { return _name;}
            set { _name = value; }
        }

        /// <summary>
        /// Description for the list to be generated
        /// </summary>
        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }

        /// <summary>
        /// SPListtemplateType to generate the list from
        /// </summary>
        public SPListTemplateType TemplateType
        {
            get
            {
                if (!string.IsNullOrEmpty(_templateType))
                {
                    // The stored name must match an SPListTemplateType member exactly; any other
                    // text makes Enum.Parse throw.
                    return (SPListTemplateType)Enum.Parse(typeof(SPListTemplateType), _templateType);
                }
                else throw new Exception("List template type was not selected");
            }
        }

        /// <summary>
        /// (Optional) ListTemplate to use when creating the list
        /// </summary>
        public SPListTemplate ListTemplate
        {
            get { return _listTemplate; }
        }

        #endregion

        #region Constructors

        public NewListDefinition(SPWeb web, SPListTemplate listTemplate, bool allowDeletion, bool onQuickLaunch, bool enableAttachments, bool enableModeration, bool enableVersioning)
        {
            this.web = web;
            _listTemplate = listTemplate;
            _allowDeletion = allowDeletion;
            _onQuickLaunch = onQuickLaunch;
            _enableAttachments = enableAttachments;
            _enableModeration = enableModeration;
            _enableVersioning = enableVersioning;
        }

        public NewListDefinition(SPWeb web, string templateType, bool allowDeletion, bool onQuickLaunch, bool enableAttachments, bool enableModeration, bool enableVersioning)
            : this(web, (SPListTemplate)null, allowDeletion, onQuickLaunch, enableAttachments, enableModeration, enableVersioning)
        {
            _templateType = templateType;
        }
        #endregion

        /// <summary>
        /// A template object takes precedence over a type name. With neither, the TemplateType
        /// getter throws before anything is added. Name and Description default to empty strings.
        /// The list then gets the five settings given to the constructor.
        /// </summary>
        public Guid CreateList()
        {
                    Guid listGuid;
                    if (ListTemplate != null)
                    {
                        listGuid = web.Lists.Add(Name, Description, ListTemplate);

                    }
                    else
                    {
                        listGuid = web.Lists.Add(Name, Description, TemplateType);

                    }
                    SPList list = web.Lists[listGuid];
                    list.AllowDeletion = _allowDeletion;
                    list.OnQuickLaunch = _onQuickLaunch;
                    list.EnableAttachments = _enableAttachments;
                    list.EnableModeration = _enableModeration;
                    list.EnableVersioning = _enableVersioning;
                    list.Update();
                    return listGuid;
        }

    }
}
