using System;
using System.Text;
using Microsoft.SharePoint;

namespace NorveNor.SharePoint.Applications
{
    /// <summary>
    /// Encapsulates variables for event handler registration on a list
    /// </summary>
    internal class EventHandler
    {
        private string _assemblyFullName = "";
        private string _className = "";
        private string _data = "";
        private bool _deleteExistingEvents = false;
        
        SPEventReceiverType _eventType;

        /// <summary>
        /// Gets the name of the assembly to use for the eventhandler.
        /// </summary>
        /// <value>The name of the assembly.</value>
        public string AssemblyFullName
        {
            get { return _assemblyFullName; }
        }

        /// <summary>
        /// Gets the name of the class to use within the assembly for the eventhandler.
        /// </summary>
        /// <value>The name of the class.</value>
        public string ClassName
        {
            get { return _className; }
        }

        /// <summary>
        /// Gets the type of event.
        /// </summary>
        /// <value>The event type.</value>
        SPEventReceiverType EventType
        {
            get { return _eventType; }
        }

        /// <summary>
        /// Gets the data to pass to the event handler.
        /// </summary>
        /// <value>The data to pass.</value>
        public string Data
        {
            get { return _data; }
        }

        /// <summary>
        /// Gets a value indicating whether existing events on target lists should 
        /// be cleared before adding the event.
        /// True:  this parameter will delete all existing events on the list
        /// False: (default) This parameter will simply add an event on the list, without clearing existing events.
        /// </summary>
        /// <value><c>true</c> if delete existing; otherwise, <c>false</c>.</value>
        public bool DeleteExistingEvents
        {
            get { return _deleteExistingEvents; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="EventHandler"/> class.
        /// </summary>
        /// <param name="handlerAssembly"></param>
        /// <param name="handlerClass"></param>
        /// <param name="eventType"></param>
        /// <param name="data"></param>
        /// <param name="deleteExisting"></param>
        public EventHandler(string handlerAssembly, string handlerClass, SPEventReceiverType eventType, string data, bool deleteExisting)
        {
            _eventType = eventType;
            _data = data;
            _assemblyFullName = handlerAssembly;
            _className = handlerClass;
            _deleteExistingEvents = deleteExisting;
        }

        /// <summary>
        /// Registers the event.
        /// </summary>
        /// <param name="web">The web.</param>
        /// <param name="list">The list.</param>
        /// <returns></returns>       
        public string RegisterEvent(SPWeb web, SPList list)
        {
            StringBuilder outputLog = new StringBuilder("");
            // This line runs outside the try, so a null list or web throws to the caller instead
            // of being logged.
            outputLog.AppendLine("Trying to register event to list '" + list.Title + "' in site '" + web.Url + "'");

            try
            {
                // The count check only keeps the deletion header out of the log when there is
                // nothing to delete.
                if ((DeleteExistingEvents) && (list.EventReceivers.Count > 0))
                {
                    
                    outputLog.AppendLine("Deleting existing event handlers in list '" + list.Title + "' in site '" + web.Url + "'");

                    // Always reads index 0 because each Delete removes that entry and shrinks the
                    // collection; the loop ends once the list has no receivers left.
                    while (list.EventReceivers.Count > 0)
                    {

                        SPEventReceiverDefinition existing = list.EventReceivers[0];
                        outputLog.AppendLine("deleting event " + existing.Name + " of type '" + existing.Type + "' using assembly '" + existing.Assembly + "' and class '" + existing.Class + "' with data '" + existing.Data + "'");

                        existing.Delete();

                    }

                }



                outputLog.AppendLine("Adding event");
                SPEventReceiverDefinition eventDef = list.EventReceivers.Add();
                // For a list titled "Tasks" and type ItemAdded, the name becomes "Tasks ItemAdded
                // event receiver".
                eventDef.Name = list.Title + " " + EventType + " event receiver";
                eventDef.Type = EventType;
                eventDef.Assembly = AssemblyFullName;
                eventDef.Class = ClassName;
                eventDef.Data = Data;

                // The definition is saved with its own Update; the list is then updated as well.
                eventDef.Update();
                list.Update();

                outputLog.AppendLine("Event Added");

            }
            catch (System.ArgumentException)
            {
                outputLog.AppendLine("Could not register the event on the list in this site: The list '" + list.Title + "' does not exist.");
            }
            catch (Exception e)
            {
                outputLog.AppendLine("Could not register the event on the list in this site:" + System.Environment.NewLine + e.Message);
            }

            return outputLog.ToString();
        }
    }
}
