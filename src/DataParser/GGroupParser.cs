/*
 * Turns one group-audit record into a list of AuditEvent objects, one for each entry in its events
 * array. SelectMappedMultiple reads the record-level fields once through the shared GSuiteParser
 * and copies them into every event it builds. Each entry supplies the group_email parameter as the
 * object name and its name as the operation. GetFieldWhatMulti supplies a readable sentence built
 * from the entry's named parameters, which it looks up through GetEventParameterFieldValue. Entry
 * names that the switch does not list get a generic sentence instead.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using ParserInterfaces;

namespace DataParser
{
    /// <summary>
    /// Maps group events and hands every record or parameter lookup to the GSuiteParser given at
    /// construction.
    /// </summary>
    public class GGroupParser : IGSuiteParser
    {
        /// <summary>
        /// Shared helper that does the JSON field and parameter extraction. The constructor assigns
        /// it once, and every method below uses it.
        /// </summary>
        private GSuiteParser defaultParser;

        /// <summary>
        /// Stores the given parser as it is, with no check. A null parser therefore fails only
        /// later, at the first lookup that dereferences it.
        /// </summary>
        public GGroupParser(GSuiteParser parser)
        {
            this.defaultParser = parser;
        }

        /// <summary>
        /// Returns the group_email value token of one entry. Both the object name and the group
        /// text in GetFieldWhatMulti come from here.
        /// </summary>
        private JToken GetFieldObjectNameMulti(JToken evt)
        {
            // The lookup key is a JObject whose name property selects the parameter to read. The
            // second argument to GetEventParameterFieldValue names the field of that parameter,
            // here value.
            JObject param = new JObject();
            param.Add("name", "group_email");
            return defaultParser.GetEventParameterFieldValue(evt, "value", param);
        }

        /// <summary>
        /// Builds the description for one entry by switching on its name. Each case fetches the
        /// parameters it needs and joins them into a fixed sentence. Concatenating a JToken into a
        /// string uses its ToString text.
        /// </summary>
        private JToken GetFieldWhatMulti(JToken evt)
        {
            string msg = "";
            // Read once before the switch because delete_group, create_group and the default case
            // all quote the group.
            string group = GetFieldObjectNameMulti(evt).ToString();
            string action = evt["name"].ToString();
            switch (action) {
                // This is the only group case that reads multiValue rather than value, for both
                // the old and the new list. For example, old list L1 and new list L2 give "ACL
                // Permission changed from L1 to L2."
                case "change_acl_permission":
                    JObject param11 = new JObject();
                    param11.Add("name", "old_value_repeated");
                    JObject param12 = new JObject();
                    param12.Add("name", "new_value_repeated");
                    msg = "ACL Permission changed from " + defaultParser.GetEventParameterFieldValue(evt, "multiValue", param11) + " to "+ defaultParser.GetEventParameterFieldValue(evt, "multiValue", param12) + ".";
                    break;
                // Example: user_email U and member_role R produce "User U added to the group with
                // roles R."
                case "add_user":
                    JObject param21 = new JObject();
                    param21.Add("name", "user_email");
                    JObject param22 = new JObject();
                    param22.Add("name", "member_role");
                    msg = "User " + defaultParser.GetEventParameterFieldValue(evt, "value", param21) + " added to the group with roles " + defaultParser.GetEventParameterFieldValue(evt, "value", param22) + ".";
                    break;
                case "invite_user":
                    JObject param31 = new JObject();
                    param31.Add("name", "user_email");
                    msg = "User " + defaultParser.GetEventParameterFieldValue(evt, "value", param31) + " invited to the group.";
                    break;
                case "reinvite_user":
                    JObject param32 = new JObject();
                    param32.Add("name", "user_email");
                    msg = "User " + defaultParser.GetEventParameterFieldValue(evt, "value", param32) + " reinvited to the group.";
                    break;
                case "approve_join_request":
                    JObject param33 = new JObject();
                    param33.Add("name", "user_email");
                    msg = "The join request of " + defaultParser.GetEventParameterFieldValue(evt, "value", param33) + " has been approved.";
                    break;
                // These three cases read no parameters, so every entry with one of these names
                // gets the same fixed text.
                case "request_to_join":
                    msg = "A user requested to join the group.";
                    break;
                case "join":
                    msg = "A user joined the group.";
                    break;
                case "accept_invitation":
                    msg = "A user accepted an invitation to join the group.";
                    break;
                case "remove_user":
                    JObject param41 = new JObject();
                    param41.Add("name", "user_email");
                    msg = "The user " + defaultParser.GetEventParameterFieldValue(evt, "value", param41) + " was removed from the group.";
                    break;
                case "revoke_invitation":
                    JObject param42 = new JObject();
                    param42.Add("name", "user_email");
                    msg = "The user " + defaultParser.GetEventParameterFieldValue(evt, "value", param42) + " invitation to join a group was revoked.";
                    break;
                case "reject_join_request":
                    JObject param43 = new JObject();
                    param43.Add("name", "user_email");
                    msg = "A moderator rejected the user " + defaultParser.GetEventParameterFieldValue(evt, "value", param43) + " request to join a group.";
                    break;
                // The status parameter supplies the outcome word at the end of the sentence.
                // always_post_from_user below follows the same user-plus-status pattern.
                case "ban_user_with_moderation":
                    JObject param51 = new JObject();
                    param51.Add("name", "user_email");
                    JObject param52 = new JObject();
                    param52.Add("name", "status");
                    msg = "A moderator's attempt to ban the user " + defaultParser.GetEventParameterFieldValue(evt, "value", param51) + " from a group during message moderation is "+defaultParser.GetEventParameterFieldValue(evt, "value", param52) + ".";
                    break;
                case "always_post_from_user":
                    JObject param61 = new JObject();
                    param61.Add("name", "user_email");
                    JObject param62 = new JObject();
                    param62.Add("name", "status");
                    msg = "A moderator's attempt to allow all messages from a user " + defaultParser.GetEventParameterFieldValue(evt, "value", param61) + " to always be posted to the group is " + defaultParser.GetEventParameterFieldValue(evt, "value", param62) + ".";
                    break;
                // Three-parameter pattern: the setting's name, then old_value, then new_value. The
                // change_*_setting cases further down repeat it with a different first parameter
                // name.
                case "change_basic_setting":
                    JObject param71 = new JObject();
                    param71.Add("name", "basic_setting");
                    JObject param72 = new JObject();
                    param72.Add("name", "old_value");
                    JObject param73 = new JObject();
                    param73.Add("name", "new_value");
                    msg ="Basic setting "+ defaultParser.GetEventParameterFieldValue(evt, "value", param71) + " changed from " + defaultParser.GetEventParameterFieldValue(evt, "value", param72) + " to " + defaultParser.GetEventParameterFieldValue(evt, "value", param73) + ".";
                    break;
                // Joins message_id, message_moderation_action and status. For example, id 7,
                // action X and status S give "A message with id 7 for action X is S."
                case "moderate_message":
                    JObject param81 = new JObject();
                    param81.Add("name", "message_id");
                    JObject param82 = new JObject();
                    param82.Add("name", "message_moderation_action");
                    JObject param83 = new JObject();
                    param83.Add("name", "status");
                    msg ="A message with id "+ defaultParser.GetEventParameterFieldValue(evt, "value", param81) + " for action " + defaultParser.GetEventParameterFieldValue(evt, "value", param82) + " is " + defaultParser.GetEventParameterFieldValue(evt, "value", param83) + ".";
                    break;
                // Creation and deletion are described only through group_email, which was read
                // before the switch.
                case "delete_group":
                    msg = "The group "+ group+" is deleted.";
                    break;
                case "create_group":
                    msg = "The group " + group + " is created.";
                    break;
                // Unlike change_basic_setting, these sentences start with "The" followed by the
                // setting's value. For example, info_setting N, old_value O and new_value P give
                // "The N is changed from O to P."
                case "change_info_setting":
                    JObject param91 = new JObject();
                    param91.Add("name", "info_setting");
                    JObject param92 = new JObject();
                    param92.Add("name", "old_value");
                    JObject param93 = new JObject();
                    param93.Add("name", "new_value");
                    msg ="The " + defaultParser.GetEventParameterFieldValue(evt, "value", param91) + " is changed from " + defaultParser.GetEventParameterFieldValue(evt, "value", param92) + " to " + defaultParser.GetEventParameterFieldValue(evt, "value", param93) + ".";
                    break;
                // add_info_setting and remove_info_setting pair the info_setting value with a
                // parameter literally named value, read from its value field.
                case "add_info_setting":
                    JObject param101 = new JObject();
                    param101.Add("name", "info_setting");
                    JObject param102 = new JObject();
                    param102.Add("name", "value");
                    msg ="The " + defaultParser.GetEventParameterFieldValue(evt, "value", param101) + " : " + defaultParser.GetEventParameterFieldValue(evt, "value", param102) + " is added.";
                    break;
                case "remove_info_setting":
                    JObject param111 = new JObject();
                    param111.Add("name", "info_setting");
                    JObject param112 = new JObject();
                    param112.Add("name", "value");
                    msg = "The " + defaultParser.GetEventParameterFieldValue(evt, "value", param111) + " : " + defaultParser.GetEventParameterFieldValue(evt, "value", param112) + " is removed.";
                    break;
                case "change_topic_setting":
                    JObject param121 = new JObject();
                    param121.Add("name", "topic_setting");
                    JObject param122 = new JObject();
                    param122.Add("name", "old_value");
                    JObject param123 = new JObject();
                    param123.Add("name", "new_value");
                    msg = "The " + defaultParser.GetEventParameterFieldValue(evt, "value", param121) + " is changed from " + defaultParser.GetEventParameterFieldValue(evt, "value", param122) + " to " + defaultParser.GetEventParameterFieldValue(evt, "value", param123) + ".";
                    break;
                case "change_spam_moderation_setting":
                    JObject param131 = new JObject();
                    param131.Add("name", "spam_moderation_setting");
                    JObject param132 = new JObject();
                    param132.Add("name", "old_value");
                    JObject param133 = new JObject();
                    param133.Add("name", "new_value");
                    msg = "The " + defaultParser.GetEventParameterFieldValue(evt, "value", param131) + " is changed from " + defaultParser.GetEventParameterFieldValue(evt, "value", param132) + " to " + defaultParser.GetEventParameterFieldValue(evt, "value", param133) + ".";
                    break;
                case "change_identity_setting":
                    JObject param141 = new JObject();
                    param141.Add("name", "identity_setting");
                    JObject param142 = new JObject();
                    param142.Add("name", "old_value");
                    JObject param143 = new JObject();
                    param143.Add("name", "new_value");
                    msg = "The " + defaultParser.GetEventParameterFieldValue(evt, "value", param141) + " is changed from " + defaultParser.GetEventParameterFieldValue(evt, "value", param142) + " to " + defaultParser.GetEventParameterFieldValue(evt, "value", param143) + ".";
                    break;
                case "change_post_replies_setting":
                    JObject param151 = new JObject();
                    param151.Add("name", "post_replies_setting");
                    JObject param152 = new JObject();
                    param152.Add("name", "old_value");
                    JObject param153 = new JObject();
                    param153.Add("name", "new_value");
                    msg = "The " + defaultParser.GetEventParameterFieldValue(evt, "value", param151) + " is changed from " + defaultParser.GetEventParameterFieldValue(evt, "value", param152) + " to " + defaultParser.GetEventParameterFieldValue(evt, "value", param153) + ".";
                    break;
                case "change_new_members_restrictions_setting":
                    JObject param161 = new JObject();
                    param161.Add("name", "new_members_restrictions_setting");
                    JObject param162 = new JObject();
                    param162.Add("name", "old_value");
                    JObject param163 = new JObject();
                    param163.Add("name", "new_value");
                    msg = "The " + defaultParser.GetEventParameterFieldValue(evt, "value", param161) + " is changed from " + defaultParser.GetEventParameterFieldValue(evt, "value", param162) + " to " + defaultParser.GetEventParameterFieldValue(evt, "value", param163) + ".";
                    break;
                // Fallback for any other entry name. For example, name X on group G gives
                // "Operation : X performed on group : G.", so unlisted actions still get a
                // non-empty description.
                default:
                    msg = "Operation : " + action + " performed on group : " + group + ".";
                    break;
            }
            return msg;
        }

        /// <summary>
        /// Returns the record's events token, whose children are the entries. On a JObject with no
        /// events property the indexer yields null, and the foreach below then throws.
        /// </summary>
        private IEnumerable<JToken> GetPrimaryEvents(JToken evt)
        {
            return evt["events"];//Don't use SelectTokens
        }

        /// <summary>
        /// Entry point of the mapper. It produces one AuditEvent per entry in the order the entries
        /// appear, and returns an empty list when the events array is empty.
        /// </summary>
        public IEnumerable<AuditEvent> SelectMappedMultiple(JToken evt)
        {
            List<AuditEvent> mappedEvents = new List<AuditEvent>();
            // Every event from this mapper gets the fixed object type groups.
            string objectType = "groups";
            // The record-level fields are read once, before the loop, so all entries of one record
            // share the same who, when, where, component and from.
            string who = (string)defaultParser.GetFieldWho(evt);
            // The explicit DateTime conversion can throw. When it does, the whole record fails
            // before any entry is mapped.
            DateTime when = (DateTime)defaultParser.GetFieldWhen(evt);
            string where = defaultParser.GetFieldWhere(evt).ToString();
            string origin = "GSuite";
            // Severity is left empty for every event built here.
            string severity = "";
            string component = defaultParser.GetFieldComponentName(evt);
            string from = defaultParser.GetFieldFrom(evt).ToString();

            IEnumerable<JToken> primaryEvents = GetPrimaryEvents(evt);
            foreach (var primaryEvent in primaryEvents)
            {
                // Per-entry values come from three places: the group from group_email, the
                // operation from the entry's name, and the description from GetFieldWhatMulti,
                // which reads group_email again itself.
                var objectName = GetFieldObjectNameMulti(primaryEvent).ToString();
                var operation = primaryEvent["name"].ToString();
                var what = GetFieldWhatMulti(primaryEvent).ToString();
                // AuditEvent takes its arguments by position. The order origin, objectName,
                // objectType, who, when, operation, what, where, severity, component, from has to
                // be kept.
                AuditEvent mappedEvent = new AuditEvent(origin, objectName, objectType, who, when, operation, what, where, severity, component, from);
                mappedEvents.Add(mappedEvent);
            }
            return mappedEvents;
        }
    }
}
