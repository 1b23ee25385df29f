/*
 * Maps a rules-audit record to one AuditEvent per entry of its events array, with every event
 * typed as rules and named after the entry's rule_name parameter. Record-level fields come once
 * from the shared GSuiteParser. GetFieldWhatMulti writes a full sentence for rule_match entries
 * and a short generic one for any other name.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using ParserInterfaces;
namespace DataParser
{
    public class GRulesParser : IGSuiteParser
    {
        private GSuiteParser defaultParser;

        public GRulesParser(GSuiteParser parser)
        {
            this.defaultParser = parser;
        }

        /// <summary>
        /// rule_name value of an entry, used for both the object name and the description.
        /// </summary>
        private JToken GetFieldObjectNameMulti(JToken evt)
        {
            JObject param = new JObject();
            param.Add("name", "rule_name");
            return defaultParser.GetEventParameterFieldValue(evt, "value", param);
        }

        private JToken GetFieldWhatMulti(JToken evt)
        {
            string msg = "";
            string rulename = GetFieldObjectNameMulti(evt).ToString();
            string action = evt["name"].ToString();
            switch (action)
            {
                // Example: rule R, actions A, application P and has_content_match V give "The
                // matching of rule R for actions A on P is V."
                case "rule_match":
                    JObject param11 = new JObject();
                    param11.Add("name", "actions");
                    JObject param12 = new JObject();
                    param12.Add("name", "application");
                    JObject param13 = new JObject();
                    param13.Add("name", "has_content_match");
                    msg = "The matching of rule " + rulename + " for actions "+defaultParser.GetEventParameterFieldValue(evt, "value", param11) + " on "+ defaultParser.GetEventParameterFieldValue(evt, "value", param12) + " is "+ defaultParser.GetEventParameterFieldValue(evt, "value", param13) + ".";
                    break;
                // Any other entry name N on rule R gives "N on rule R."
                default:
                    msg = action + " on rule " + rulename + ".";
                    break;
            }
            return msg;
        }

        private IEnumerable<JToken> GetPrimaryEvents(JToken evt)
        {
            // The record's events token; its children are the entries mapped below.
            return evt["events"];
        }

        /// <summary>
        /// Produces one AuditEvent per entry, all sharing the record's who, when, where, component
        /// and from. An empty events array gives an empty list.
        /// </summary>
        public IEnumerable<AuditEvent> SelectMappedMultiple(JToken evt)
        {
            List<AuditEvent> mappedEvents = new List<AuditEvent>();
            string objectType = "rules";
            string who = (string)defaultParser.GetFieldWho(evt);
            DateTime when = (DateTime)defaultParser.GetFieldWhen(evt);
            string where = defaultParser.GetFieldWhere(evt).ToString();
            string origin = "GSuite";
            string severity = "";
            string component = defaultParser.GetFieldComponentName(evt);
            string from = defaultParser.GetFieldFrom(evt).ToString();

            IEnumerable<JToken> primaryEvents = GetPrimaryEvents(evt);
            foreach (var primaryEvent in primaryEvents)
            {
                var objectName = GetFieldObjectNameMulti(primaryEvent).ToString();
                var operation = primaryEvent["name"].ToString();
                var what = GetFieldWhatMulti(primaryEvent).ToString();
                AuditEvent mappedEvent = new AuditEvent(origin, objectName, objectType, who, when, operation, what, where, severity, component, from);
                mappedEvents.Add(mappedEvent);
            }
            return mappedEvents;
        }
    }
}
