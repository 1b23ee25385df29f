/*
 * Turns one mobile-device audit record into AuditEvent objects, one for each entry of its events
 * array. The record-level fields come from the shared GSuiteParser once per record. Each entry
 * supplies the DEVICE_MODEL value as the object name and the DEVICE_TYPE value as the object type,
 * so the type can differ between entries of one record. GetFieldWhatMulti switches on the entry
 * name and joins named parameters into a sentence, with generic text for names it does not list.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using ParserInterfaces;

namespace DataParser
{
    public class GMobileParser : IGSuiteParser
    {
        /// <summary>
        /// Shared helper for record fields and parameter lookups, set once by the constructor.
        /// </summary>
        private GSuiteParser defaultParser;

        public GMobileParser(GSuiteParser parser)
        {
            this.defaultParser = parser;
        }

        /// <summary>
        /// DEVICE_MODEL value of an entry. It is used as the object name and as the device wording
        /// in every description.
        /// </summary>
        private JToken GetFieldObjectNameMulti(JToken evt)
        {
            JObject param = new JObject();
            param.Add("name", "DEVICE_MODEL");
            return defaultParser.GetEventParameterFieldValue(evt, "value", param);
        }

        /// <summary>
        /// DEVICE_TYPE value of an entry. This mapper's object type is therefore set per entry
        /// rather than being a fixed string.
        /// </summary>
        private JToken GetFieldObjectTypeMulti(JToken evt)
        {
            JObject param = new JObject();
            param.Add("name", "DEVICE_TYPE");
            return defaultParser.GetEventParameterFieldValue(evt, "value", param);
        }

        /// <summary>
        /// Builds the description for one entry by switching on its name and concatenating the
        /// parameters each case reads.
        /// </summary>
        private JToken GetFieldWhatMulti(JToken evt)
        {
            string msg = "";
            // Read before the switch because every case, and the fallback, names the device.
            string device = GetFieldObjectNameMulti(evt).ToString();
            string action = evt["name"].ToString();
            switch (action) {
                // Example: APPLICATION_ID A, NEW_VALUE 3 and APPLICATION_STATE S on device D give
                // "A version : 3 was S on D."
                case "APPLICATION_EVENT":
                    JObject param11 = new JObject();
                    param11.Add("name", "APPLICATION_ID");
                    JObject param12 = new JObject();
                    param12.Add("name", "NEW_VALUE");
                    JObject param13 = new JObject();
                    param13.Add("name", "APPLICATION_STATE");
                    msg = defaultParser.GetEventParameterFieldValue(evt, "value", param11) + " version : "+ defaultParser.GetEventParameterFieldValue(evt, "value", param12) + " was "+ defaultParser.GetEventParameterFieldValue(evt, "value", param13) + " on "+ device + ".";
                    break;
                case "DEVICE_REGISTER_UNREGISTER_EVENT":
                    JObject param21 = new JObject();
                    param21.Add("name", "USER_EMAIL");
                    JObject param22 = new JObject();
                    param22.Add("name", "ACCOUNT_STATE");
                    JObject param23 = new JObject();
                    param23.Add("name", "REGISTER_PRIVILEGE");
                    msg = defaultParser.GetEventParameterFieldValue(evt, "value", param21) + " account " + defaultParser.GetEventParameterFieldValue(evt, "value", param22) + " on/from "+ device +" with previlege " + defaultParser.GetEventParameterFieldValue(evt, "value", param23) + ".";
                    break;
                case "OS_UPDATED_EVENT":
                    JObject param31 = new JObject();
                    param31.Add("name", "OS_PROPERTY");
                    JObject param32 = new JObject();
                    param32.Add("name", "OLD_VALUE");
                    JObject param33 = new JObject();
                    param33.Add("name", "NEW_VALUE");
                    msg = defaultParser.GetEventParameterFieldValue(evt, "value", param31) + " updated on " + device + " from " + defaultParser.GetEventParameterFieldValue(evt, "value", param32) + " to " + defaultParser.GetEventParameterFieldValue(evt, "value", param33) + ".";
                    break;
                // The sentence takes the new ownership from DEVICE_OWNERSHIP and the new id from
                // NEW_DEVICE_ID.
                case "DEVICE_OWNERSHIP_CHANGE_EVENT":
                    JObject param41 = new JObject();
                    param41.Add("name", "DEVICE_OWNERSHIP");
                    JObject param42 = new JObject();
                    param42.Add("name", "NEW_DEVICE_ID");
                    JObject param43 = new JObject();
                    param43.Add("name", "NEW_VALUE");
                    msg = "Device ownership of the device " + device + " changed to " + defaultParser.GetEventParameterFieldValue(evt, "value", param41) + " with new device id : " + defaultParser.GetEventParameterFieldValue(evt, "value", param42) + ".";
                    break;
                // Old and new values come from OLD_VALUE and NEW_VALUE, the same pair that
                // OS_UPDATED_EVENT and SUSPICIOUS_ACTIVITY_EVENT read.
                case "DEVICE_SETTINGS_UPDATED_EVENT":
                    JObject param51 = new JObject();
                    param51.Add("name", "DEVICE_SETTING");
                    JObject param52 = new JObject();
                    param52.Add("name", "OLD_VALUE");
                    JObject param53 = new JObject();
                    param53.Add("name", "NEW_VALUE");
                    msg = "Device Setting " + defaultParser.GetEventParameterFieldValue(evt, "value", param51) + " updated for device : " + device + " from " + defaultParser.GetEventParameterFieldValue(evt, "value", param52) + " to " + defaultParser.GetEventParameterFieldValue(evt, "value", param53) + ".";
                    break;
                // No parameters are read here, so the sentence depends only on the device.
                case "ANDROID_WORK_PROFILE_SUPPORT_ENABLED_EVENT":
                    msg = "Work Profile is supported on Device : " + device + ".";
                    break;
                case "DEVICE_COMPROMISED_EVENT":
                    JObject param71 = new JObject();
                    param71.Add("name", "DEVICE_COMPROMISED_STATE");
                    msg = "Device " + device + " is " + defaultParser.GetEventParameterFieldValue(evt, "value", param71) + ".";
                    break;
                // The count comes straight from FAILED_PASSWD_ATTEMPTS. For example, 3 on device D
                // gives "3 failed attempts to unlock device : D."
                case "FAILED_PASSWORD_ATTEMPTS_EVENT":
                    JObject param81 = new JObject();
                    param81.Add("name", "FAILED_PASSWD_ATTEMPTS");
                    msg = defaultParser.GetEventParameterFieldValue(evt, "value", param81) + " failed attempts to unlock device : "+ device + ".";
                    break;
                case "SUSPICIOUS_ACTIVITY_EVENT":
                    JObject param91 = new JObject();
                    param91.Add("name", "DEVICE_PROPERTY");
                    JObject param92 = new JObject();
                    param92.Add("name", "OLD_VALUE");
                    JObject param93 = new JObject();
                    param93.Add("name", "NEW_VALUE");
                    msg = defaultParser.GetEventParameterFieldValue(evt, "value", param91) + " changed on : " + device + " from " + defaultParser.GetEventParameterFieldValue(evt, "value", param92) + " to "+ defaultParser.GetEventParameterFieldValue(evt, "value", param93) + ".";
                    break;
                // The deactivation reason is optional. With DEVICE_COMPLIANCE C and an empty
                // reason the text is "Device D is C with set policies."; a reason R appends "
                // Reason : R.".
                case "DEVICE_COMPLIANCE_CHANGED_EVENT":
                    JObject param101 = new JObject();
                    param101.Add("name", "DEVICE_COMPLIANCE");
                    JObject param102 = new JObject();
                    param102.Add("name", "DEVICE_DEACTIVATION_REASON");
                    msg = "Device " + device + " is " + defaultParser.GetEventParameterFieldValue(evt, "value", param101) + " with set policies.";
                    // The reason token is turned into a string first so that the check below can
                    // decide whether to append it.
                    string msg1 = defaultParser.GetEventParameterFieldValue(evt, "value", param102).ToString();
                    if (!String.IsNullOrEmpty(msg1)) {                        
                        msg = msg + " Reason : " + msg1 + ".";
                    }
                    break;
                // Fallback for unlisted names. For example, name X on device D gives "Operation :
                // X performed on device : D."
                default:
                    msg = "Operation : " + action + " performed on device : " + device + ".";
                    break;
            }
            return msg;
        }

        /// <summary>
        /// Returns the record's events token, whose children are the entries iterated below.
        /// </summary>
        private IEnumerable<JToken> GetPrimaryEvents(JToken evt)
        {
            return evt["events"];//Don't use SelectTokens
        }

        /// <summary>
        /// Produces one AuditEvent per entry, in order, with all of them sharing the record-level
        /// fields. An empty events array gives an empty list.
        /// </summary>
        public IEnumerable<AuditEvent> SelectMappedMultiple(JToken evt)
        {
            List<AuditEvent> mappedEvents = new List<AuditEvent>();
            // Read once per record, before the loop, so each entry reuses the same who, when,
            // where, component and from.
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
                // The object type varies per entry here and is taken from DEVICE_TYPE.
                var objectType = GetFieldObjectTypeMulti(primaryEvent).ToString();
                var operation = primaryEvent["name"].ToString();
                var what = GetFieldWhatMulti(primaryEvent).ToString();
                // Arguments are passed by position, in the same order the other mappers use.
                AuditEvent mappedEvent = new AuditEvent(origin, objectName, objectType, who, when, operation, what, where, severity, component, from);
                mappedEvents.Add(mappedEvent);
            }
            return mappedEvents;
        }
    }
}
