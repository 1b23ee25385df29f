/*
 * Maps a SAML sign-in activity record to AuditEvent objects, one per entry of "events", with
 * object name "N/A" and object type "Login" fixed for every entry. Record-level fields come from
 * the shared GSuiteParser once per record. Each entry gives the operation name and a description
 * that includes the application_name parameter for login_success and login_failure and is empty
 * for any other operation.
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

    public class GSAMLParser : IGSuiteParser
    {
        private GSuiteParser defaultParser;

        public GSAMLParser(GSuiteParser parser)
        {
            defaultParser = parser;
        }

        /// <summary>
        /// Example: a login_failure entry with failure_type &lt;reason&gt; and application_name
        /// &lt;app&gt; gives "Login Failed. Reason : &lt;reason&gt;. Application Name :
        /// &lt;app&gt;.", while login_success starts with the passed-in who.
        /// </summary>
        private JToken GetFieldWhatMulti(JToken evt, string who)
        {
            string what = "";

            string operation = evt["name"].ToString();
            switch (operation)
            {
                case "login_success":
                    JObject lst_anProp = new JObject();
                    lst_anProp.Add("name", "application_name");

                    what = who + " Logged in. Application Name : " + defaultParser.GetEventParameterFieldValue(evt, "value", lst_anProp);
                    break;
                case "login_failure":
                    JObject lf_ftProp = new JObject();
                    lf_ftProp.Add("name", "failure_type");

                    JObject lf_anProp = new JObject();
                    lf_anProp.Add("name", "application_name");

                    what = "Login Failed. Reason : " + defaultParser.GetEventParameterFieldValue(evt, "value", lf_ftProp) + ". Application Name : " + defaultParser.GetEventParameterFieldValue(evt, "value", lf_anProp) + ".";
                    break;
                default:
                    what = "";
                    break;
            }

            return what;
        }

        private IEnumerable<JToken> GetPrimaryEvents(JToken evt)
        {
            // Every entry is mapped, with no primary_event filter as in the Drive parser; a
            // missing "events" key makes the foreach in SelectMappedMultiple throw.
            return evt["events"];
        }

        public IEnumerable<AuditEvent> SelectMappedMultiple(JToken evt)
        {
            List<AuditEvent> listAuditEvent = new List<AuditEvent>();

            // Object name and type are constants because a SAML entry describes a sign-in, not an
            // item.
            string objectName = "N/A";
            string objectType = "Login";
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
                string operation = pEvt["name"].ToString();
                string what = GetFieldWhatMulti(pEvt, who).ToString();

                AuditEvent mappedEvent = new AuditEvent(applicationName, objectName, objectType, who, when, operation, what, where, severity, component, from);
                listAuditEvent.Add(mappedEvent);
            }

            return listAuditEvent;
        }
    }
}
