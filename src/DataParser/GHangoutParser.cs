using System;
using ParserInterfaces;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;

namespace DataParser
{
    /// <summary>
    /// A parser for Google Hangouts Audit log records.
    /// Uses a default GSuite parser for the shared fields and maps each chat event of a record to an audit event.
    /// </summary>
    public class GHangoutParser : IGSuiteParser
    {

        /// <summary> 
        ///    Default parser used for the fields shared by all GSuite audit log records.
        /// </summary>
        ///
        /// <param name="parser"> 
        ///    A default parser for use with the Google Hangouts audit log fields.
        /// </param>
        private GSuiteParser defaultParser;
        /// <summary>
        /// The shared parser supplies who, when, where, from and the component, so these fields are
        /// filled the same way as in the other GSuite parsers.
        /// </summary>
        public GHangoutParser(GSuiteParser parser){
            defaultParser = parser;
        }

         /// <summary> 
        ///    Gets the what value based on type of activity.
        /// </summary>
        ///
        /// <param name="evt"> 
        ///    JSON object containing number of parameters.
        /// </param>
        ///
        /// <param name="who"> 
        ///    Email address of user.
        /// </param>
        ///
        /// <returns>
        ///     JToken: value of WHAT depending on event.
        /// </returns>
        private JToken GetFieldWhatMulti(JToken evt, string who)
        {
            string what = "";
            // Concatenation turns a missing name into an empty string instead of throwing.
            string eventName = evt["name"]+"";

            switch(eventName)
            {
                case "direct_message_started":
                    what = (eventName) + " on chat by " + who+".";
                    break;
                case "room_created":
                    what = (eventName) + " on chat by " + who+".";
                    break;
                default:
                    what = eventName + " on chat by "+who+".";
                    break;
            }

            return what;
        }

         /// <summary> 
        ///    Gets the events items.
        /// </summary>
        ///
        /// <param name="evt"> 
        ///    JSON object containing number of parameters.
        /// </param>
        ///
        /// <returns>
        ///     IEnumerable: array of events based on JSON object passed in.
        /// </returns>
        private IEnumerable<JToken> GetPrimaryEvents(JToken evt){
            // A record without an events array returns null, and the foreach in
            // SelectMappedMultiple then throws.
            return evt["events"];
        }

        /// <summary>
        /// Maps every event of a record to an audit event.
        /// </summary>
        /// <param name="evt">A particular record</param>
        /// <returns>The audit events of the record</returns>
        public IEnumerable<AuditEvent> SelectMappedMultiple(JToken evt){

            List<AuditEvent> multipleEvents = new List<AuditEvent>();
            // Record-level fields are read once and shared by every event of the record. Only
            // operation and What vary per event.
            string who = (string)defaultParser.GetFieldWho(evt);
            string objectType = "chat";
            string operation;
            string objectName = "N/A";
            // GetFieldWhen has already converted the time to local time.
            DateTime when = (DateTime)defaultParser.GetFieldWhen(evt);
            // GetFieldWhere substitutes "N/A" for a null or empty value, so this is never an empty
            // string.
            string where = defaultParser.GetFieldWhere(evt)+"";
            string platform = "GSuite";
            string severity = "";
            string component = defaultParser.GetFieldComponentName(evt);
            string from = defaultParser.GetFieldFrom(evt)+"";
            
            foreach(JToken primaryEvent in GetPrimaryEvents(evt))
            {
                // Get operation based on activity
                operation = (primaryEvent["name"])+"";
                string what = GetFieldWhatMulti(primaryEvent, who)+"";

                AuditEvent ae = new AuditEvent(platform, objectName, objectType, who, when, operation,
                        what, where, severity, component, from);

                multipleEvents.Add(ae);
            }

            
            return multipleEvents;
        }

    }
}
