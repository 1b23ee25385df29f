/*
 * Maps a token-audit record to one AuditEvent per entry of its events array, with every event
 * typed as Token and named after the entry's app_name parameter. Unlike the other mappers, the
 * description step also takes the record's actor. This lets authorize and revoke sentences begin
 * with who performed them.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using ParserInterfaces;
namespace DataParser
{
    public class GTokenParser : IGSuiteParser
    {
        private GSuiteParser defaultParser;

        public GTokenParser(GSuiteParser parser)
        {
            this.defaultParser = parser;
        }

        private JToken GetFieldObjectNameMulti(JToken evt)
        {
            JObject param = new JObject();
            param.Add("name", "app_name");
            return defaultParser.GetEventParameterFieldValue(evt, "value", param);
        }

        /// <summary>
        /// who comes from the record, not the entry. For example, actor W authorizing app P for
        /// scopes S gives "W Authorized access to : P for scopes : S." Scopes are read from
        /// multiValue.
        /// </summary>
        private JToken GetFieldWhatMulti(JToken evt, string who)
        {
            string msg = "";
            string appName = GetFieldObjectNameMulti(evt).ToString();
            string action = evt["name"].ToString();
            switch (action)
            {
                case "authorize":
                    JObject param1 = new JObject();
                    param1.Add("name", "scope");
                    msg = who + " Authorized access to : " + appName + " for scopes : " + defaultParser.GetEventParameterFieldValue(evt, "multiValue", param1) + ".";
                    break;
                case "revoke":
                    JObject param21 = new JObject();
                    param21.Add("name", "scope");
                    msg = who + " Revoked access from : " + appName + " for scopes : " + defaultParser.GetEventParameterFieldValue(evt, "multiValue", param21) + ".";
                    break;
                // Entry names other than authorize and revoke get an empty description.
                default:
                    msg = "";
                    break;
            }            
            return msg;
        }

        private IEnumerable<JToken> GetPrimaryEvents(JToken evt)
        {
            return evt["events"];//Don't use SelectTokens
        }

        public IEnumerable<AuditEvent> SelectMappedMultiple(JToken evt)
        {
            List<AuditEvent> mappedEvents = new List<AuditEvent>();
            string who = (string)defaultParser.GetFieldWho(evt);
            DateTime when = (DateTime)defaultParser.GetFieldWhen(evt);
            // where and from are obtained by cast here, while the other mappers call ToString on
            // them.
            string where = (string)defaultParser.GetFieldWhere(evt);
            string origin = "GSuite";
            string objectType = "Token";
            string severity = "";
            string component = defaultParser.GetFieldComponentName(evt);
            string from = (string)defaultParser.GetFieldFrom(evt);

            IEnumerable<JToken> primaryEvents = GetPrimaryEvents(evt);
            foreach (var primaryEvent in primaryEvents)
            {
                var objectName = GetFieldObjectNameMulti(primaryEvent).ToString();
                var operation = primaryEvent["name"].ToString();
                // The record-level who is passed in so that the description can name the actor.
                var what = GetFieldWhatMulti(primaryEvent,who).ToString();
                AuditEvent mappedEvent = new AuditEvent(origin, objectName, objectType, who, when, operation, what, where, severity, component, from);
                mappedEvents.Add(mappedEvent);
            }
            return mappedEvents;
        }
    }
}
