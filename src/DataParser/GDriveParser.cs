/*
 * Maps a Google Drive audit activity record (a JSON object holding an "events" array) to
 * AuditEvent objects. Only entries of "events" whose "parameters" contain a parameter named
 * "primary_event" with boolValue true are used. The document title, document type, operation name
 * and a readable description come from those entries, while who, when, where and from come from
 * the whole record through the shared GSuiteParser. SelectMapped returns one AuditEvent built from
 * the first such entry, searching for it again on every field lookup. SelectMappedMultiple returns
 * one AuditEvent per matching entry and reads each entry's parameters through defaultParser
 * directly.
 */
namespace DataParser
{
    using Newtonsoft.Json.Linq;
    using ParserInterfaces;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public class GDriveParser : IGSuiteParser
    {
        /// <summary>
        /// General parser for the fields that Drive records share with other activity types; the
        /// constructor sets it and nothing here replaces it.
        /// </summary>
        private GSuiteParser defaultParser;
        /// <summary>
        /// Reference parameter {name: "primary_event", boolValue: true} that marks the entries to
        /// map; it is built once, and the event filters only read it.
        /// </summary>
        private JObject primary;

        /// <summary>
        /// Nothing is checked here, so a null parser only fails when a delegated field is first
        /// read.
        /// </summary>
        public GDriveParser(GSuiteParser parser)
        {
            defaultParser = parser;
            primary = new JObject();
            primary.Add("name", "primary_event");
            primary.Add("boolValue", true);
        }

        /// <summary>
        /// Reads the "value" of the "doc_title" parameter on the first primary event, e.g. "Budget"
        /// for a parameter {name: "doc_title", value: "Budget"}.
        /// </summary>
        private JToken GetFieldObjectName(JToken evt)
        {
            JObject p1Prop = new JObject();
            p1Prop.Add("name", "doc_title");

            return GetPrimaryEventsParametersFieldValue(evt, "value", p1Prop);
        }

        /// <summary>
        /// Same lookup for "doc_type", returned raw; unlike GetFieldObjectTypeMulti, no folder/file
        /// normalisation is applied.
        /// </summary>
        private JToken GetFieldObjectType(JToken evt)
        {
            JObject p1Prop = new JObject();
            p1Prop.Add("name", "doc_type");

            return GetPrimaryEventsParametersFieldValue(evt, "value", p1Prop);
        }

        /// <summary>
        /// The operation is the "name" of the first primary event itself, such as "edit" or
        /// "rename", not one of its parameters.
        /// </summary>
        private JToken GetFieldOperation(JToken evt)
        {
            return GetPrimaryEventsFieldValue(evt, "name");
        }

        private JToken GetFieldWhat(JToken evt)
        {
            return "";
        }

        /// <summary>
        /// When, where, from, who and component come from the outer record through the shared
        /// parser, so every event produced from one record carries the same values for them.
        /// </summary>
        private JToken GetFieldWhen(JToken evt)
        {
            return defaultParser.GetFieldWhen(evt);
        }

        private JToken GetFieldWhere(JToken evt)
        {
            return defaultParser.GetFieldWhere(evt);
        }

        private JToken GetFieldFrom(JToken evt)
        {
            return defaultParser.GetFieldFrom(evt);
        }

        private JToken GetFieldWho(JToken evt)
        {
            return defaultParser.GetFieldWho(evt);
        }

        private JToken GetFieldComponent(JToken evt)
        {
            return defaultParser.GetFieldComponent(evt);
        }

        /// <summary>
        /// Filters "events" to the entries whose "parameters" contain the primary-event template
        /// under the comparer built over "name" and "boolValue", then reads fieldName from the
        /// first of them. First() throws InvalidOperationException when no entry matches, and a
        /// missing "events" or "parameters" key makes Where or Contains throw, so a record without
        /// a primary event raises an exception rather than giving null.
        /// </summary>
        private JToken GetPrimaryEventsFieldValue(JToken evt, string fieldName)
        {
            return evt["events"].Where(e => { return e["parameters"].Contains(primary, new EqualityComparerTwoValue("name", "boolValue")); }).First()[fieldName];
        }

        /// <summary>
        /// Finds the first primary event as above, then the first entry of its "parameters" whose
        /// "name" matches parameter's "name" under the comparer built over "name", and returns that
        /// entry's fieldName ("value" for single values, "multiValue" for arrays). An absent
        /// parameter name makes the second First() throw. Each call repeats the whole search, so a
        /// description that reads three parameters scans the events three times.
        /// </summary>
        private JToken GetPrimaryEventsParametersFieldValue(JToken evt, string fieldName, JObject parameter)
        {
            return evt["events"].Where(e => { return e["parameters"].Contains(primary, new EqualityComparerTwoValue("name", "boolValue")); }).First()["parameters"].Where(p => { return new EqualityComparerOneValue("name").Equals(p, parameter); }).First()[fieldName];
        }

        /// <summary>
        /// Builds a single AuditEvent from the first primary event of the record; the explicit
        /// JToken-to-string casts turn a null token into a null string.
        /// </summary>
        public AuditEvent SelectMapped(JToken evt)
        {
            string objectName = (string)GetFieldObjectName(evt);
            string objectType = (string)GetFieldObjectType(evt);
            string who = (string)GetFieldWho(evt);
            // The DateTime cast throws if the shared parser returns null or a token that cannot be
            // converted, which aborts the whole mapping.
            DateTime when = (DateTime)GetFieldWhen(evt);
            string operation = (string)GetFieldOperation(evt);
            string what = "";
            string where = (string)GetFieldWhere(evt);
            string applicationName = "GSuite";
            // Component and severity stay empty in this path, whereas SelectMappedMultiple fills
            // component from the shared parser.
            string component = "";
            string severity = "";
            string from = (string)GetFieldFrom(evt);

            // Chooses the description by operation name: simple item actions use the document
            // title, and actions that carry before and after data read named parameters of the
            // primary event instead. An operation not listed gets an empty description but still
            // produces an event.
            switch (operation)
            {
                case "create":
                    what = "Item Created : " + objectName + ".";
                    break;
                case "upload":
                    what = "Item Uploaded : " + objectName + ".";
                    break;
                case "edit":
                    what = "Item Edited : " + objectName + ".";
                    break;
                case "view":
                    what = "Item Viewed : " + objectName + ".";
                    break;
                case "rename":
                    JObject rename_oldValueParams = new JObject();
                    rename_oldValueParams.Add("name", "old_value");
                    JObject rename_newValueParams = new JObject();
                    rename_newValueParams.Add("name", "new_value");

                    // old_value and new_value are read from "multiValue", so the concatenation
                    // renders each JSON array through JToken.ToString as array text rather than a
                    // bare name; a null token concatenates as an empty string.
                    what = "Item Renamed from : " + GetPrimaryEventsParametersFieldValue(evt, "multiValue", rename_oldValueParams) + " to : " + GetPrimaryEventsParametersFieldValue(evt, "multiValue", rename_newValueParams) + ".";
                    break;
                case "move":
                    JObject move_sourceParams = new JObject();
                    move_sourceParams.Add("name", "source_folder_title");
                    JObject move_destParams = new JObject();
                    move_destParams.Add("name", "destination_folder_title");

                    // Source and destination folder titles are both read as arrays, so each
                    // appears in the message as JSON array text.
                    what = "Item Moved from : " + GetPrimaryEventsParametersFieldValue(evt, "multiValue", move_sourceParams) + " to : " + GetPrimaryEventsParametersFieldValue(evt, "multiValue", move_destParams) + ".";
                    break;
                case "add_to_folder":
                    JObject add_to_folder_destParams = new JObject();
                    add_to_folder_destParams.Add("name", "destination_folder_title");

                    // add_to_folder and remove_from_folder both read "destination_folder_title";
                    // only the lead-in text differs.
                    what = "Item Added to Folder : " + GetPrimaryEventsParametersFieldValue(evt, "multiValue", add_to_folder_destParams) + ".";
                    break;
                case "remove_from_folder":
                    JObject remove_from_folder_destParams = new JObject();
                    remove_from_folder_destParams.Add("name", "destination_folder_title");

                    what = "Item Removed from Folder : " + GetPrimaryEventsParametersFieldValue(evt, "multiValue", remove_from_folder_destParams) + ".";
                    break;
                case "trash":
                    what = "Item Trashed : " + objectName + ".";
                    break;
                case "delete":
                    what = "Item Deleted : " + objectName + ".";
                    break;
                case "untrash":
                    what = "Item Untrashed : " + objectName + ".";
                    break;
                case "download":
                    what = "Item Downloaded : " + objectName + ".";
                    break;
                case "preview":
                    what = "Item Previewed : " + objectName + ".";
                    break;
                case "print":
                    what = "Item Printed : " + objectName + ".";
                    break;
                case "change_acl_editors":
                    JObject change_acl_editors_oldValueParams = new JObject();
                    change_acl_editors_oldValueParams.Add("name", "old_value");
                    JObject change_acl_editors_newValueParams = new JObject();
                    change_acl_editors_newValueParams.Add("name", "new_value");

                    what = "Editor Settings Changed from : " + GetPrimaryEventsParametersFieldValue(evt, "multiValue", change_acl_editors_oldValueParams) + " to : " + GetPrimaryEventsParametersFieldValue(evt, "multiValue", change_acl_editors_newValueParams) + ".";
                    break;
                case "change_document_access_scope":
                    JObject change_document_access_scope_oldValueParams = new JObject();
                    change_document_access_scope_oldValueParams.Add("name", "old_value");
                    JObject change_document_access_scope_newValueParams = new JObject();
                    change_document_access_scope_newValueParams.Add("name", "new_value");
                    JObject change_document_access_scope_TDParams = new JObject();
                    change_document_access_scope_TDParams.Add("name", "target_domain");

                    // All three parameters, target_domain included, are read from "multiValue" in
                    // this case.
                    what = "Link Sharing Access Type Changed from : " + GetPrimaryEventsParametersFieldValue(evt, "multiValue", change_document_access_scope_oldValueParams) + " to : " + GetPrimaryEventsParametersFieldValue(evt, "multiValue", change_document_access_scope_newValueParams) + " for : " + GetPrimaryEventsParametersFieldValue(evt, "multiValue", change_document_access_scope_TDParams) + ".";
                    break;
                case "change_document_visibility":
                    JObject change_document_visibility_oldValueParams = new JObject();
                    change_document_visibility_oldValueParams.Add("name", "old_value");
                    JObject change_document_visibility_newValueParams = new JObject();
                    change_document_visibility_newValueParams.Add("name", "new_value");
                    JObject change_document_visibility_TDParams = new JObject();
                    change_document_visibility_TDParams.Add("name", "target_domain");

                    // Same message shape as the access scope case, but target_domain is read from
                    // "value", so it appears as plain text.
                    what = "Link Sharing Visibility Changed from : " + GetPrimaryEventsParametersFieldValue(evt, "multiValue", change_document_visibility_oldValueParams) + " to : " + GetPrimaryEventsParametersFieldValue(evt, "multiValue", change_document_visibility_newValueParams) + " for : " + GetPrimaryEventsParametersFieldValue(evt, "value", change_document_visibility_TDParams) + ".";
                    break;
                case "change_user_access":
                    JObject change_user_access_targetUserParams = new JObject();
                    change_user_access_targetUserParams.Add("name", "target_user");
                    JObject change_user_access_oldValueParams = new JObject();
                    change_user_access_oldValueParams.Add("name", "old_value");
                    JObject change_user_access_newValueParams = new JObject();
                    change_user_access_newValueParams.Add("name", "new_value");

                    // The target user comes from "value" and the roles from "multiValue", so the
                    // user appears as plain text while the old and new roles appear as array text.
                    what = "Access scope for " + GetPrimaryEventsParametersFieldValue(evt, "value", change_user_access_targetUserParams) + " changed from : " + GetPrimaryEventsParametersFieldValue(evt, "multiValue", change_user_access_oldValueParams) + " to : " + GetPrimaryEventsParametersFieldValue(evt, "multiValue", change_user_access_newValueParams) + ".";
                    break;
                case "team_drive_membership_change":
                    JObject tdmc_TParams = new JObject();
                    tdmc_TParams.Add("name", "target");
                    JObject tdmc_MCTParams = new JObject();
                    tdmc_MCTParams.Add("name", "membership_change_type");
                    JObject tdmc_RRParams = new JObject();
                    tdmc_RRParams.Add("name", "removed_role");
                    JObject tdmc_ARParams = new JObject();
                    tdmc_ARParams.Add("name", "added_role");

                    // Each of the four lookups repeats the primary-event search; the target and
                    // change type are single values, and the removed and added roles are arrays.
                    what = "Team Drive Membership Changed for : " + GetPrimaryEventsParametersFieldValue(evt, "value", tdmc_TParams) + ". Membership Change Type : " + GetPrimaryEventsParametersFieldValue(evt, "value", tdmc_MCTParams) + ". Removed Role/s : " + GetPrimaryEventsParametersFieldValue(evt, "multiValue", tdmc_RRParams) + ". Added Role/s : " + GetPrimaryEventsParametersFieldValue(evt, "multiValue", tdmc_ARParams) + ".";
                    break;
                case "team_drive_settings_change":
                    JObject tdsc_changeTypeParams = new JObject();
                    tdsc_changeTypeParams.Add("name", "team_drive_settings_change_type");
                    JObject tdsc_oldValueParams = new JObject();
                    tdsc_oldValueParams.Add("name", "old_settings_state");
                    JObject tdsc_newValueParams = new JObject();
                    tdsc_newValueParams.Add("name", "new_settings_state");

                    // The settings change type leads the sentence, e.g. type "X", old "false" and
                    // new "true" give "X Team Drive Setting Changed from : false to : true.".
                    what = GetPrimaryEventsParametersFieldValue(evt, "value", tdsc_changeTypeParams) + " Team Drive Setting Changed from : " + GetPrimaryEventsParametersFieldValue(evt, "value", tdsc_oldValueParams) + " to : " + GetPrimaryEventsParametersFieldValue(evt, "value", tdsc_newValueParams) + ".";
                    break;
                default:
                    what = "";
                    break;
            }

            // Argument order matches the AuditEvent constructor as used by all three parsers:
            // application, object name, object type, who, when, operation, what, where, severity,
            // component, from.
            AuditEvent mappedEvent = new AuditEvent(applicationName, objectName, objectType, who, when, operation, what, where, severity, component, from);
            return mappedEvent;
        }

        /// <summary>
        /// Reads "doc_title" from one already-selected event through the shared parser, instead of
        /// searching the record for a primary event.
        /// </summary>
        private JToken GetFieldObjectNameMulti(JToken evt)
        {
            JObject UnitaryParam = new JObject();
            UnitaryParam.Add("name", "doc_title");

            return defaultParser.GetEventParameterFieldValue(evt, "value", UnitaryParam);
        }

        /// <summary>
        /// Normalises the document type to two values: "folder" stays "folder", and anything else,
        /// e.g. "document" or "spreadsheet", becomes "file". ToString throws if the shared parser's
        /// lookup yields null.
        /// </summary>
        private JToken GetFieldObjectTypeMulti(JToken evt)
        {
            JObject UnitaryParam = new JObject();
            UnitaryParam.Add("name", "doc_type");

            string type = defaultParser.GetEventParameterFieldValue(evt, "value", UnitaryParam).ToString();
            if (type != "folder") { type = "file"; }

            return type;
        }

        /// <summary>
        /// Builds the description for one event. It uses the same operation names and message texts
        /// as the switch in SelectMapped, but reads parameters from evt itself through the shared
        /// parser, so an operation added to one switch has to be added to the other to keep both
        /// paths consistent.
        /// </summary>
        private JToken GetFieldWhatMulti(JToken evt)
        {
            string what = "";

            // The title is read up front for every operation, including those whose message never
            // mentions it.
            string objName = GetFieldObjectNameMulti(evt).ToString();
            // The operation is the event's own "name", e.g. "trash" with title "Budget" gives
            // "Item Trashed : Budget.".
            string operation = evt["name"].ToString();

            switch (operation)
            {
                case "create":
                    what = "Item Created : " + objName + ".";
                    break;
                case "upload":
                    what = "Item Uploaded : " + objName + ".";
                    break;
                case "edit":
                    what = "Item Edited : " + objName + ".";
                    break;
                case "view":
                    what = "Item Viewed : " + objName + ".";
                    break;
                case "rename":
                    JObject rename_oldValueParams = new JObject();
                    rename_oldValueParams.Add("name", "old_value");
                    JObject rename_newValueParams = new JObject();
                    rename_newValueParams.Add("name", "new_value");

                    // Multi-valued parameters are concatenated as the JToken the shared parser
                    // returns, so arrays appear as JSON text, as in SelectMapped.
                    what = "Item Renamed from : " + defaultParser.GetEventParameterFieldValue(evt, "multiValue", rename_oldValueParams) + " to : " + defaultParser.GetEventParameterFieldValue(evt, "multiValue", rename_newValueParams) + ".";
                    break;
                case "move":
                    JObject move_sourceParams = new JObject();
                    move_sourceParams.Add("name", "source_folder_title");
                    JObject move_destParams = new JObject();
                    move_destParams.Add("name", "destination_folder_title");

                    what = "Item Moved from : " + defaultParser.GetEventParameterFieldValue(evt, "multiValue", move_sourceParams) + " to : " + defaultParser.GetEventParameterFieldValue(evt, "multiValue", move_destParams) + ".";
                    break;
                case "add_to_folder":
                    JObject add_to_folder_destParams = new JObject();
                    add_to_folder_destParams.Add("name", "destination_folder_title");

                    what = "Item Added to Folder : " + defaultParser.GetEventParameterFieldValue(evt, "multiValue", add_to_folder_destParams) + ".";
                    break;
                case "remove_from_folder":
                    JObject remove_from_folder_destParams = new JObject();
                    remove_from_folder_destParams.Add("name", "destination_folder_title");

                    what = "Item Removed from Folder : " + defaultParser.GetEventParameterFieldValue(evt, "multiValue", remove_from_folder_destParams) + ".";
                    break;
                case "trash":
                    what = "Item Trashed : " + objName + ".";
                    break;
                case "delete":
                    what = "Item Deleted : " + objName + ".";
                    break;
                case "untrash":
                    what = "Item Untrashed : " + objName + ".";
                    break;
                case "download":
                    what = "Item Downloaded : " + objName + ".";
                    break;
                case "preview":
                    what = "Item Previewed : " + objName + ".";
                    break;
                case "print":
                    what = "Item Printed : " + objName + ".";
                    break;
                case "change_acl_editors":
                    JObject change_acl_editors_oldValueParams = new JObject();
                    change_acl_editors_oldValueParams.Add("name", "old_value");
                    JObject change_acl_editors_newValueParams = new JObject();
                    change_acl_editors_newValueParams.Add("name", "new_value");

                    what = "Editor Settings Changed from : " + defaultParser.GetEventParameterFieldValue(evt, "multiValue", change_acl_editors_oldValueParams) + " to : " + defaultParser.GetEventParameterFieldValue(evt, "multiValue", change_acl_editors_newValueParams) + ".";
                    break;
                case "change_document_access_scope":
                    JObject change_document_access_scope_oldValueParams = new JObject();
                    change_document_access_scope_oldValueParams.Add("name", "old_value");
                    JObject change_document_access_scope_newValueParams = new JObject();
                    change_document_access_scope_newValueParams.Add("name", "new_value");
                    JObject change_document_access_scope_TDParams = new JObject();
                    change_document_access_scope_TDParams.Add("name", "target_domain");

                    what = "Link Sharing Access Type Changed from : " + defaultParser.GetEventParameterFieldValue(evt, "multiValue", change_document_access_scope_oldValueParams) + " to : " + defaultParser.GetEventParameterFieldValue(evt, "multiValue", change_document_access_scope_newValueParams) + " for : " + defaultParser.GetEventParameterFieldValue(evt, "multiValue", change_document_access_scope_TDParams) + ".";
                    break;
                case "change_document_visibility":
                    JObject change_document_visibility_oldValueParams = new JObject();
                    change_document_visibility_oldValueParams.Add("name", "old_value");
                    JObject change_document_visibility_newValueParams = new JObject();
                    change_document_visibility_newValueParams.Add("name", "new_value");
                    JObject change_document_visibility_TDParams = new JObject();
                    change_document_visibility_TDParams.Add("name", "target_domain");

                    // target_domain is read from "value" in this case and from "multiValue" in the
                    // access scope case above.
                    what = "Link Sharing Visibility Changed from : " + defaultParser.GetEventParameterFieldValue(evt, "multiValue", change_document_visibility_oldValueParams) + " to : " + defaultParser.GetEventParameterFieldValue(evt, "multiValue", change_document_visibility_newValueParams) + " for : " + defaultParser.GetEventParameterFieldValue(evt, "value", change_document_visibility_TDParams) + ".";
                    break;
                case "change_user_access":
                    JObject change_user_access_targetUserParams = new JObject();
                    change_user_access_targetUserParams.Add("name", "target_user");
                    JObject change_user_access_oldValueParams = new JObject();
                    change_user_access_oldValueParams.Add("name", "old_value");
                    JObject change_user_access_newValueParams = new JObject();
                    change_user_access_newValueParams.Add("name", "new_value");

                    what = "Access scope for " + defaultParser.GetEventParameterFieldValue(evt, "value", change_user_access_targetUserParams) + " changed from : " + defaultParser.GetEventParameterFieldValue(evt, "multiValue", change_user_access_oldValueParams) + " to : " + defaultParser.GetEventParameterFieldValue(evt, "multiValue", change_user_access_newValueParams) + ".";
                    break;
                case "team_drive_membership_change":
                    JObject tdmc_TParams = new JObject();
                    tdmc_TParams.Add("name", "target");
                    JObject tdmc_MCTParams = new JObject();
                    tdmc_MCTParams.Add("name", "membership_change_type");
                    JObject tdmc_RRParams = new JObject();
                    tdmc_RRParams.Add("name", "removed_role");
                    JObject tdmc_ARParams = new JObject();
                    tdmc_ARParams.Add("name", "added_role");

                    what = "Team Drive Membership Changed for : " + defaultParser.GetEventParameterFieldValue(evt, "value", tdmc_TParams) + ". Membership Change Type : " + defaultParser.GetEventParameterFieldValue(evt, "value", tdmc_MCTParams) + ". Removed Role/s : " + defaultParser.GetEventParameterFieldValue(evt, "multiValue", tdmc_RRParams) + ". Added Role/s : " + defaultParser.GetEventParameterFieldValue(evt, "multiValue", tdmc_ARParams) + ".";
                    break;
                case "team_drive_settings_change":
                    JObject tdsc_changeTypeParams = new JObject();
                    tdsc_changeTypeParams.Add("name", "team_drive_settings_change_type");
                    JObject tdsc_oldValueParams = new JObject();
                    tdsc_oldValueParams.Add("name", "old_settings_state");
                    JObject tdsc_newValueParams = new JObject();
                    tdsc_newValueParams.Add("name", "new_settings_state");

                    what = defaultParser.GetEventParameterFieldValue(evt, "value", tdsc_changeTypeParams) + " Team Drive Setting Changed from : " + defaultParser.GetEventParameterFieldValue(evt, "value", tdsc_oldValueParams) + " to : " + defaultParser.GetEventParameterFieldValue(evt, "value", tdsc_newValueParams) + ".";
                    break;
                default:
                    what = "";
                    break;
            }
            
            return what;
        }

        /// <summary>
        /// Selects every entry of "events" that carries the primary-event marker. Where is
        /// deferred, so the filter runs while SelectMappedMultiple iterates, and a record with no
        /// matching entry yields no AuditEvents rather than an exception.
        /// </summary>
        private IEnumerable<JToken> GetPrimaryEvents(JToken evt)
        {
            return evt["events"].Where(e => { return e["parameters"].Contains(primary, new EqualityComparerTwoValue("name", "boolValue")); });
        }

        /// <summary>
        /// Produces one AuditEvent per primary event. Who, when, where, component and from are read
        /// once for the record before the loop and shared by all of them, while object name, type,
        /// operation and description vary per event. For example, a record with a primary "move"
        /// entry and a primary "edit" entry yields two events with the same timestamp.
        /// </summary>
        public IEnumerable<AuditEvent> SelectMappedMultiple(JToken evt)
        {
            List<AuditEvent> listAuditEvent = new List<AuditEvent>();

            string who = (string)GetFieldWho(evt);
            DateTime when = (DateTime)GetFieldWhen(evt);
            // where and from use ToString instead of a cast, so a null result from the shared
            // parser throws here, whereas SelectMapped would keep it as null.
            string where = GetFieldWhere(evt).ToString();
            string applicationName = "GSuite";
            string severity = "";
            string component = defaultParser.GetFieldComponentName(evt);
            string from = GetFieldFrom(evt).ToString();

            IEnumerable<JToken> primaryEvents = GetPrimaryEvents(evt);
            foreach (JToken pEvt in primaryEvents)
            {
                string objectName = GetFieldObjectNameMulti(pEvt).ToString();
                string objectType = GetFieldObjectTypeMulti(pEvt).ToString();

                string operation = pEvt["name"].ToString();
                string what = GetFieldWhatMulti(pEvt).ToString();

                AuditEvent mappedEvent = new AuditEvent(applicationName, objectName, objectType, who, when, operation, what, where, severity, component, from);
                listAuditEvent.Add(mappedEvent);
            }

            // The list is fully built before it is returned, so callers can enumerate it more than
            // once without running the filter again.
            return listAuditEvent;
        }
    }
}
