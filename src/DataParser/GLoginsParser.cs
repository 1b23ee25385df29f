/*
 * Maps a login activity record to AuditEvent objects, one per entry of its "events" array, with no
 * primary-event filtering. Who, when, where, from and component are read once from the whole
 * record through the shared GSuiteParser. Each entry supplies the operation, the login_type used
 * as object type and a description. A login_success entry flagged is_suspicious is reported with
 * operation "login_suspicious".
 */
namespace DataParser
{
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;
    using ParserInterfaces;
    using System;
    using System.Collections.Generic;
    using System.Dynamic;
    using System.Linq;

    public class GLoginsParser : IGSuiteParser
    {
        private GSuiteParser defaultParser;

        public GLoginsParser(GSuiteParser parser)
        {
            defaultParser = parser;
        }

        /// <summary>
        /// The object type is the entry's "login_type" parameter value, as returned by the shared
        /// parser.
        /// </summary>
        private JToken GetFieldObjectTypeMulti(JToken evt)
        {
            JObject p1Prop = new JObject();
            p1Prop.Add("name", "login_type");

            return defaultParser.GetEventParameterFieldValue(evt, "value", p1Prop);
        }

        /// <summary>
        /// who is passed in so that the message can name the user. For login_success, the
        /// is_suspicious test is made both here (for the text) and in SelectMappedMultiple (for the
        /// operation name), so the two tests must stay identical.
        /// </summary>
        private JToken GetFieldWhatMulti(JToken evt, string who)
        {
            string what = "";

            string operation = evt["name"].ToString();
            switch (operation)
            {
                case "login_success":
                    what = who + " Logged in.";
                    JObject p2Prop = new JObject();
                    p2Prop.Add("name", "is_suspicious");
                    if (defaultParser.EventParameterFieldValueExists(evt, "true", p2Prop)) { what = who + " Suspiciously Logged in."; }
                    break;
                case "login_challenge":
                    what = "Login Challenge encountered.";
                    break;
                case "login_failure":
                    JObject lgf_ptProp = new JObject();
                    lgf_ptProp.Add("name", "login_failure_type");

                    // The failure reason is the login_failure_type parameter value, e.g. "Login
                    // Failed. Reason : <type>.".
                    what = "Login Failed. Reason : " + defaultParser.GetEventParameterFieldValue(evt, "value", lgf_ptProp) + ".";
                    break;
                case "logout":
                    what = who + " Logged out.";
                    break;
                case "government_based_attack":
                    what = "Government backed attack encountered.";
                    break;
                default:
                    what = "";
                    break;
            }

            return what;
        }

        private IEnumerable<JToken> GetPrimaryEvents(JToken evt)
        {
            // Every entry is mapped; a missing "events" key makes the foreach in
            // SelectMappedMultiple throw.
            return evt["events"];
        }

        public IEnumerable<AuditEvent> SelectMappedMultiple(JToken evt)
        {
            List<AuditEvent> listAuditEvent = new List<AuditEvent>();

            // Login entries have no object, so the name is the fixed placeholder "N/A".
            string objectName = "N/A";
            string who = (string)defaultParser.GetFieldWho(evt);
            DateTime when = (DateTime)defaultParser.GetFieldWhen(evt);
            string where = (string)defaultParser.GetFieldWhere(evt);
            string applicationName = "GSuite";
            string severity = "";
            string component = defaultParser.GetFieldComponentName(evt);
            string from = (string)defaultParser.GetFieldFrom(evt);

            IEnumerable<JToken> primaryEvents = GetPrimaryEvents(evt);
            foreach (JToken pEvt in primaryEvents)
            {
                string objectType = GetFieldObjectTypeMulti(pEvt).ToString();
                string operation = pEvt["name"].ToString();
                string what = GetFieldWhatMulti(pEvt, who).ToString();

                // Only the operation name changes here; GetFieldWhatMulti has already chosen the
                // description using the same is_suspicious test.
                if (operation == "login_success")
                {
                    JObject pIsSuspiciousProp = new JObject();
                    pIsSuspiciousProp.Add("name", "is_suspicious");

                    if (defaultParser.EventParameterFieldValueExists(pEvt, "true", pIsSuspiciousProp))
                    {
                        operation = "login_suspicious";
                    }
                }

                AuditEvent mappedEvent = new AuditEvent(applicationName, objectName, objectType, who, when, operation, what, where, severity, component, from);
                listAuditEvent.Add(mappedEvent);
            }

            return listAuditEvent;
        }
    }
}
