/*
 * Turns one activity record, a JSON token holding shared header fields and an "events" array, into
 * one AuditEvent per entry of that array. SelectMappedMultiple reads who, when, where, component
 * and from once through the injected GSuiteParser, then walks the entries in order. For each entry
 * it asks GetFieldObjectNameMulti for an object name and GetFieldWhatMulti for a readable
 * sentence. GetFieldObjectNameMulti picks a parameter selector from the entry's type, and for two
 * types also from its name, then falls back to the first parameter's value and then to "N/A".
 * GetFieldWhatMulti switches on the entry's name alone and builds its sentence from further
 * lookups through the same parser.
 */
using DataParser;
using Newtonsoft.Json.Linq;
using ParserInterfaces;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DataParser
{
    /// <summary>
    /// Multi-event mapper that does none of the header parsing itself: every shared field read and
    /// every parameter lookup goes through the GSuiteParser held in its only field. That field is
    /// assigned once in the constructor and never reassigned in this class, so mapping one record
    /// leaves no state behind that could change how the next record is mapped.
    /// </summary>
    public class GAdminParser : IGSuiteParser

    {
        /// <summary>
        /// Shared parser that supplies header fields (who, when, where, component, from) and every
        /// parameter lookup made by the two private field builders; all of the class's output
        /// depends on it.
        /// </summary>
        GSuiteParser defaultParser;
        /// <summary>
        /// Stores the given parser without checking it. If null is passed, the first header read in
        /// SelectMappedMultiple dereferences it outside any try block and throws a
        /// NullReferenceException before any event is mapped.
        /// </summary>
        public GAdminParser(GSuiteParser parser)
        {
            defaultParser = parser;
        }

        /// <summary>
        /// Chooses the object an event acts on. It first builds a selector, a JObject with a single
        /// "name" property, from the event's type (and for DOMAIN_SETTINGS and MOBILE_SETTINGS also
        /// from its name), then passes it with the key "value" to the default parser. If that call
        /// throws, the first entry of the event's parameters array supplies the value instead; if
        /// that also fails, or the result is null, the text "N/A" is returned. The result is never
        /// null. GetFieldWhatMulti and SelectMappedMultiple both call this method for the same
        /// entry.
        /// </summary>
        private JToken GetFieldObjectNameMulti(JToken evt)
        {
            // A fresh selector per call, so no selector is shared between events or reused across
            // calls to the default parser.
            JObject objname = new JObject();
            // The type is read before the try block: an entry with no "type" property makes the
            // indexer return null and ToString throws, and nothing in this method catches it, so
            // the whole mapping call fails.
            string type = evt["type"].ToString();
            // Every path through this switch, nested defaults included, adds exactly one "name"
            // property, so JObject.Add never meets a duplicate key and the selector always names
            // one parameter. Types not listed below land in the default branch.
            switch (type)
            {
                // Example: an entry of type APPLICATION_SETTINGS gives the selector {"name":
                // "APPLICATION_NAME"}, whatever the entry's own name is.
                case "APPLICATION_SETTINGS":
                    objname.Add("name", "APPLICATION_NAME");
                    break;
                // CALENDAR_SETTINGS, CHROME_OS_SETTINGS and SITES_SETTINGS all select DOMAIN_NAME,
                // the same selector the outer default uses, so they would behave the same if their
                // cases were removed.
                case "CALENDAR_SETTINGS":
                    objname.Add("name", "DOMAIN_NAME");
                    break;
                // CHAT_SETTINGS, CONTACTS_SETTINGS, DOCS_SETTINGS, ORG_SETTINGS and
                // SECURITY_SETTINGS all select ORG_UNIT_NAME, so their object name is an
                // organization unit rather than a domain.
                case "CHAT_SETTINGS":
                    objname.Add("name", "ORG_UNIT_NAME");
                    break;
                case "CHROME_OS_SETTINGS":
                    objname.Add("name", "DOMAIN_NAME");
                    break;
                case "CONTACTS_SETTINGS":
                    objname.Add("name", "ORG_UNIT_NAME");
                    break;
                // ROLE_NAME is the value the role sentences in GetFieldWhatMulti (ADD_PRIVILEGE,
                // CREATE_ROLE, RENAME_ROLE and others) embed through objName, so changing this
                // selector changes those sentences too.
                case "DELEGATED_ADMIN_SETTINGS":
                    objname.Add("name", "ROLE_NAME");
                    break;
                case "DOCS_SETTINGS":
                    objname.Add("name", "ORG_UNIT_NAME");
                    break;
                // Only this branch and MOBILE_SETTINGS read the entry's name here. A missing
                // "name" therefore throws at this point only for these two types, while other
                // types get past this method and fail later in GetFieldWhatMulti.
                case "DOMAIN_SETTINGS":
                    string name = evt["name"].ToString();
                    switch (name)
                    {
                        // Alert events are identified by the alert's name. Example: name
                        // CREATE_ALERT selects ALERT_NAME, and if that parameter resolves to "A1",
                        // "A1" becomes the event's object name.
                        case "ALERT_RECEIVERS_CHANGED":
                        case "ALERT_STATUS_CHANGED":
                        case "CHANGE_ALERT_CRITERIA":
                        case "CREATE_ALERT DELETE_ALERT":
                        case "CREATE_ALERT":
                        case "DELETE_ALERT":
                            objname.Add("name", "ALERT_NAME");
                            break;

                        // A renamed alert is identified by its old name, because the OLD_VALUE
                        // selector is used here. Example: renaming "A1" to "A2" gives object name
                        // "A1", and GetFieldWhatMulti's sentence then reports both names.
                        case "RENAME_ALERT":
                            objname.Add("name", "OLD_VALUE");
                            break;
                        // Both API client events are keyed by the client's name, which
                        // GetFieldWhatMulti also prints for these two names.
                        case "AUTHORIZE_API_CLIENT_ACCESS":
                        case "REMOVE_API_CLIENT_ACCESS":
                            objname.Add("name", "API_CLIENT_NAME");
                            break;
                        // Only the _MX variant is listed. VERIFY_SECONDARY_DOMAIN without the
                        // suffix is not a case here, so under DOMAIN_SETTINGS it falls to the
                        // inner default and selects DOMAIN_NAME, the primary domain.
                        case "VERIFY_SECONDARY_DOMAIN_MX":
                            objname.Add("name", "SECONDARY_DOMAIN");
                            break;
                        // All six rule events select RULE_NAME, including RENAME_RULE, whose
                        // sentence in GetFieldWhatMulti reads OLD_VALUE and NEW_VALUE instead, so
                        // its object name and sentence come from different parameters.
                        case "CREATE_RULE":
                        case "DELETE_RULE":
                        case "RENAME_RULE":
                        case "RULE_ACTIONS_CHANGED":
                        case "CHANGE_RULE_CRITERIA":
                        case "RULE_STATUS_CHANGED":
                            objname.Add("name", "RULE_NAME");
                            break;
                        // The object of an EU representative change is the kind of contact info
                        // changed, the INFO_TYPE parameter, not a domain.
                        case "CHANGE_EU_REPRESENTATIVE_CONTACT_INFO":
                            objname.Add("name", "INFO_TYPE");
                            break;
                        // The data-localization event is scoped to an organization unit, so it
                        // selects ORG_UNIT_NAME even though it arrives under DOMAIN_SETTINGS.
                        case "CHANGE_DATA_LOCALIZATION_FOR_RUSSIA":
                            objname.Add("name", "ORG_UNIT_NAME");
                            break;
                        // Enrol and unenrol are both identified by the MDM vendor name, while
                        // token creation below uses the token id.
                        case "PLAY_FOR_WORK_ENROLL":
                        case "PLAY_FOR_WORK_UNENROLL":
                            objname.Add("name", "PLAY_FOR_WORK_MDM_VENDOR_NAME");
                            break;
                        case "CREATE_PLAY_FOR_WORK_TOKEN":
                            objname.Add("name", "PLAY_FOR_WORK_TOKEN_ID");
                            break;

                        // Every DOMAIN_SETTINGS name not listed above, such as CHANGE_DOMAIN_NAME
                        // or TOGGLE_SSL, selects DOMAIN_NAME, matching the outer default.
                        default:
                            objname.Add("name", "DOMAIN_NAME");
                            break;
                    }
                    break;
                // Every EMAIL_SETTINGS event, including the Gmail create, change and delete
                // events, takes its object name from SETTING_NAME; the name is not consulted.
                case "EMAIL_SETTINGS":
                    objname.Add("name", "SETTING_NAME");
                    break;
                // Group events are identified by the group's email address, the same GROUP_EMAIL
                // parameter the group sentences print.
                case "GROUP_SETTINGS":
                    objname.Add("name", "GROUP_EMAIL");
                    break;
                // License events are keyed by product, so two events for different SKUs of one
                // product share an object name.
                case "LICENSES_SETTINGS":
                    objname.Add("name", "PRODUCT_NAME");
                    break;
                // Mobile events are split by name so device actions, networks, apps and PIN
                // changes each get a matching object.
                case "MOBILE_SETTINGS":
                    string type1 = evt["name"].ToString();
                    switch (type1)
                    {
                        // A mobile setting change is identified by the setting's name, not by a
                        // device.
                        case "CHANGE_MOBILE_SETTING":
                            objname.Add("name", "SETTING_NAME");
                            break;
                        // These seven device actions select DEVICE_ID; MOBILE_ACCOUNT_WIPE is
                        // included, so its object is the id its sentence calls the account ID.
                        case "MOBILE_DEVICE_APPROVE":
                        case "MOBILE_DEVICE_BLOCK":
                        case "MOBILE_DEVICE_CANCEL_WIPE_THEN_APPROVE":
                        case "MOBILE_DEVICE_CANCEL_WIPE_THEN_BLOCK":
                        case "MOBILE_DEVICE_DELETE":
                        case "MOBILE_DEVICE_WIPE":
                        case "MOBILE_ACCOUNT_WIPE":
                            objname.Add("name", "DEVICE_ID");
                            break;
                        // Network add and remove are keyed by the wireless network's name.
                        case "ADD_MOBILE_WIRELESS_NETWORK":
                        case "REMOVE_MOBILE_WIRELESS_NETWORK":
                            objname.Add("name", "MOBILE_WIRELESS_NETWORK_NAME");
                            break;
                        // The admin restrictions PIN is scoped to an organization unit; its
                        // sentence in GetFieldWhatMulti does not use this value.
                        case "CHANGE_ADMIN_RESTRICTIONS_PIN":
                            objname.Add("name", "ORG_UNIT_NAME");
                            break;
                        // The four application events are all keyed by the app's package id, which
                        // each of their sentences also prints.
                        case "REMOVE_MOBILE_APPLICATION_FROM_WHITELIST":
                        case "CHANGE_MOBILE_APPLICATION_SETTINGS":
                        case "ADD_MOBILE_APPLICATION_TO_WHITELIST":
                        case "CHANGE_MOBILE_APPLICATION_PERMISSION_GRANT":
                            objname.Add("name", "MOBILE_APP_PACKAGE_ID");
                            break;
                        // The requested action is identified by its type; the sentence also prints
                        // ACTION_ID, which is not used for the object name.
                        case "ACTION_REQUESTED":
                            objname.Add("name", "ACTION_TYPE");
                            break;

                        // Unlisted mobile names also select DEVICE_ID, so the device group above
                        // yields the same selector as this default.
                        default:
                            objname.Add("name", "DEVICE_ID");
                            break;
                    }
                    break;
                // ORG_SETTINGS and SECURITY_SETTINGS share ORG_UNIT_NAME, so security changes are
                // attributed to the unit they apply to.
                case "ORG_SETTINGS":
                    objname.Add("name", "ORG_UNIT_NAME");
                    break;
                case "SECURITY_SETTINGS":
                    objname.Add("name", "ORG_UNIT_NAME");
                    break;
                case "SITES_SETTINGS":
                    objname.Add("name", "DOMAIN_NAME");
                    break;
                // User events are identified by the affected user's email address, the USER_EMAIL
                // parameter their sentences also print.
                case "USER_SETTINGS":
                    objname.Add("name", "USER_EMAIL");
                    break;
                // Custom schema events are identified by the schema name rather than by a user.
                case "CUSTOM_USER_SCHEMA_SETTINGS":
                    objname.Add("name", "CUSTOM_USER_SCHEMA_NAME");
                    break;

                // Any type not matched above, for example a new type "X", selects DOMAIN_NAME, so
                // unknown types still produce a selector and a lookup.
                default:
                    objname.Add("name", "DOMAIN_NAME");
                    break;
            }

            // Starts as a C# null; the two steps below may each leave it unset, and the null check
            // after them turns that case into "N/A".
            var field = default(JToken);
            // Any exception thrown inside the default parser's lookup is caught here and switches
            // to the fallback, so lookup failures never escape this method.
            try
            {
                field = defaultParser.GetEventParameterFieldValue(evt, "value", objname);
            }
            catch (Exception) 
            {
                // Fallback: the "value" of the first parameter in the event's parameters array,
                // whatever that parameter is called. It runs only when the lookup above threw, not
                // when the lookup merely returned null.
                try
                {
                    field = evt["parameters"][0]["value"];
                }
                catch (Exception)
                {
                }
            }

            // Only a C# null is replaced. A "value" present with JSON null is a JValue token, not
            // a C# null, so it passes this check and is returned as is. The string converts
            // implicitly to a JToken here.
            if (field == null)
                field = "N/A";

            // The caller calls ToString on the result; for a string JValue that gives the plain
            // text without quotes, for example N/A.
            return field;
        }

        /// <summary>
        /// Builds the readable "what" sentence for one event, keyed only on its name. Most branches
        /// build one or more selectors, each with a single name property, pass each to the default
        /// parser with the key "value", and concatenate the results into a fixed template. C#
        /// evaluates the concatenation left to right, so lookups run in text order, and the first
        /// lookup that throws stops the rest. Nothing here catches such an exception, so it reaches
        /// the caller of SelectMappedMultiple. A null lookup result adds empty text to the
        /// sentence.
        /// </summary>
        private JToken GetFieldWhatMulti(JToken evt)
        {
            // Every case below, default included, assigns this variable, so the empty initial
            // value is never what the method returns.
            String what = "";
            // Computed before the switch for every event, although only the role cases and the
            // default branch use it. Its own lookup failures are absorbed inside
            // GetFieldObjectNameMulti, but an entry without a type still throws here.
            string objName = GetFieldObjectNameMulti(evt).ToString();
            // An entry without a "name" property makes the indexer return null, and ToString
            // throws before any case is chosen.
            String name = evt["name"].ToString();
            // The type is not consulted, so one name gives the same template under any type. Only
            // objName, used by a few cases, depends on the type.
            switch (name)
            {
                // Three lookups in text order: setting name, then OLD_VALUE, then NEW_VALUE.
                // Example: S, off, on gives "Application Setting :  S" then a CRLF line break,
                // then "changed from off to on.", so the sentence spans two lines.
                case "CHANGE_APPLICATION_SETTING":
                    JObject settingName = new JObject();
                    settingName.Add("name", "SETTING_NAME");

                    JObject oldValue = new JObject();
                    oldValue.Add("name", "OLD_VALUE");

                    JObject newValue = new JObject();
                    newValue.Add("name", "NEW_VALUE");

                    what = "Application Setting :  " + defaultParser.GetEventParameterFieldValue(evt, "value", settingName) + " \r\nchanged from " + defaultParser.GetEventParameterFieldValue(evt, "value", oldValue) + " to " + defaultParser.GetEventParameterFieldValue(evt, "value", newValue) + ".";
                    break;

                // No old value exists for a creation, so only SETTING_NAME and NEW_VALUE are
                // looked up, and the text keeps the CRLF break before "with value".
                case "CREATE_APPLICATION_SETTING":
                    JObject settingName1 = new JObject();
                    settingName1.Add("name", "SETTING_NAME");

                    JObject newValue1 = new JObject();
                    newValue1.Add("name", "NEW_VALUE");

                    what = "Application Setting :  " + defaultParser.GetEventParameterFieldValue(evt, "value", settingName1) + " \r\nwith value " + defaultParser.GetEventParameterFieldValue(evt, "value", newValue1) + " is created.";
                    break;

                // The deleted setting is named from OLD_VALUE, not SETTING_NAME, so the sentence
                // shows whatever the old value parameter holds.
                case "DELETE_APPLICATION_SETTING":
                    JObject oldValue1 = new JObject();
                    oldValue1.Add("name", "OLD_VALUE");
                    what = "Application Setting :  " + defaultParser.GetEventParameterFieldValue(evt, "value", oldValue1) + " is deleted.";
                    break;

                // Same three-lookup, two-line shape as the application setting change; only the
                // label differs, so a change to that template should be made in both places.
                case "CHANGE_CALENDAR_SETTING":
                    JObject settingName2 = new JObject();
                    settingName2.Add("name", "SETTING_NAME");

                    JObject oldValue2 = new JObject();
                    oldValue2.Add("name", "OLD_VALUE");

                    JObject newValue2 = new JObject();
                    newValue2.Add("name", "NEW_VALUE");

                    what = "Calendar Setting :  " + defaultParser.GetEventParameterFieldValue(evt, "value", settingName2) + " \r\nchanged from " + defaultParser.GetEventParameterFieldValue(evt, "value", oldValue2) + " to " + defaultParser.GetEventParameterFieldValue(evt, "value", newValue2) + ".";
                    break;

                // The new resource's name comes from NEW_VALUE; with NEW_VALUE "Room 1" the text
                // is "Calendar Resource :  Room 1 is created.".
                case "CREATE_CALENDAR_RESOURCE":
                    JObject name3 = new JObject();
                    name3.Add("name", "NEW_VALUE");
                    what = "Calendar Resource :  " + defaultParser.GetEventParameterFieldValue(evt, "value", name3) + " is created.";
                    break;

                // Mirror of resource creation: the removed resource's name is read from OLD_VALUE.
                case "DELETE_CALENDAR_RESOURCE":
                    JObject name4 = new JObject();
                    name4.Add("name", "OLD_VALUE");
                    what = "Calendar Resource :  " + defaultParser.GetEventParameterFieldValue(evt, "value", name4) + " is deleted.";
                    break;

                // Two lookups; the text speaks of the calendar even though the event concerns a
                // calendar resource. Example: old R1, new R2 gives "Calendar is renamed from R1 to
                // R2.".
                case "RENAME_CALENDAR_RESOURCE":
                    JObject oldValue3 = new JObject();
                    oldValue3.Add("name", "OLD_VALUE");

                    JObject newValue3 = new JObject();
                    newValue3.Add("name", "NEW_VALUE");

                    what = "Calendar is renamed from " + defaultParser.GetEventParameterFieldValue(evt, "value", oldValue3) + " to " + defaultParser.GetEventParameterFieldValue(evt, "value", newValue3) + ".";

                    break;

                // Chat settings use the same setting-name, old, new shape with a CRLF line break
                // after the setting name.
                case "CHANGE_CHAT_SETTING":
                    JObject settingName3 = new JObject();
                    settingName3.Add("name", "SETTING_NAME");

                    JObject oldValue4 = new JObject();
                    oldValue4.Add("name", "OLD_VALUE");

                    JObject newValue4 = new JObject();
                    newValue4.Add("name", "NEW_VALUE");

                    what = "Chat Setting :  " + defaultParser.GetEventParameterFieldValue(evt, "value", settingName3) + " \r\nchanged from " + defaultParser.GetEventParameterFieldValue(evt, "value", oldValue4) + " to " + defaultParser.GetEventParameterFieldValue(evt, "value", newValue4) + ".";
                    break;
                // Same two-line setting template as the other product settings, labelled for
                // Chrome OS.
                case "CHANGE_CHROME_OS_SETTING":
                    JObject settingName4 = new JObject();
                    settingName4.Add("name", "SETTING_NAME");

                    JObject oldValue5 = new JObject();
                    oldValue5.Add("name", "OLD_VALUE");

                    JObject newValue5 = new JObject();
                    newValue5.Add("name", "NEW_VALUE");

                    what = "Chrome OS Setting :  " + defaultParser.GetEventParameterFieldValue(evt, "value", settingName4) + " \r\nchanged from " + defaultParser.GetEventParameterFieldValue(evt, "value", oldValue5) + " to " + defaultParser.GetEventParameterFieldValue(evt, "value", newValue5) + ".";
                    break;

                // Same two-line setting template, labelled for contacts.
                case "CHANGE_CONTACTS_SETTING":
                    JObject settingName5 = new JObject();
                    settingName5.Add("name", "SETTING_NAME");

                    JObject oldValue6 = new JObject();
                    oldValue6.Add("name", "OLD_VALUE");

                    JObject newValue6 = new JObject();
                    newValue6.Add("name", "NEW_VALUE");

                    what = "Contacts Setting :  " + defaultParser.GetEventParameterFieldValue(evt, "value", settingName5) + " \r\nchanged from " + defaultParser.GetEventParameterFieldValue(evt, "value", oldValue6) + " to " + defaultParser.GetEventParameterFieldValue(evt, "value", newValue6) + ".";
                    break;

                // The role comes from objName, not from a lookup in this case. Example: under
                // DELEGATED_ADMIN_SETTINGS objName uses ROLE_NAME; with role R and privilege P the
                // text is "Privilege-P is added to role-R.". If the role cannot be resolved it
                // reads "role-N/A".
                case "ADD_PRIVILEGE":
                    JObject privilegeName = new JObject();
                    privilegeName.Add("name", "PRIVILEGE_NAME");
                    what = "Privilege-" + defaultParser.GetEventParameterFieldValue(evt, "value", privilegeName) + " is added to role-" + objName + ".";
                    break;

                // Role again from objName, user from the USER_EMAIL lookup; the role appears
                // before the user in the text.
                case "ASSIGN_ROLE":
                    JObject userEmail = new JObject();
                    userEmail.Add("name", "USER_EMAIL");
                    what = "Role-" + objName + " is assigned to user-" + defaultParser.GetEventParameterFieldValue(evt, "value", userEmail) + ".";
                    break;

                // No lookups of its own: the sentence depends only on objName, whose failures
                // become "N/A", so this case cannot throw from a parameter lookup.
                case "CREATE_ROLE":
                    what = "Role-" + objName + " is created.";
                    break;

                // Same as CREATE_ROLE apart from the verb; a name whose role does not resolve
                // gives "Role-N/A is deleted.".
                case "DELETE_ROLE":
                    what = "Role-" + objName + " is deleted.";
                    break;

                // The privilege comes from a lookup and the role from objName, in the same order
                // as ADD_PRIVILEGE.
                case "REMOVE_PRIVILEGE":
                    JObject privilegeName1 = new JObject();
                    privilegeName1.Add("name", "PRIVILEGE_NAME");
                    what = "Privilege-" + defaultParser.GetEventParameterFieldValue(evt, "value", privilegeName1) + " is removed from role-" + objName + ".";

                    break;

                // objName holds the role's name as resolved by ROLE_NAME, and NEW_VALUE the name
                // it was renamed to. Example: R and R2 give "Role-R is renamed to R2.".
                case "RENAME_ROLE":
                    JObject newRoleName = new JObject();
                    newRoleName.Add("name", "NEW_VALUE");
                    what = "Role-" + objName + " is renamed to " + defaultParser.GetEventParameterFieldValue(evt, "value", newRoleName) + ".";

                    break;

                // Unlike the other role sentences, this template puts spaces around the hyphens,
                // so text matching on "Role-" does not match this case.
                case "UNASSIGN_ROLE":
                    JObject userEmail1 = new JObject();
                    userEmail1.Add("name", "USER_EMAIL");
                    what = "Role - " + objName + " is unassigned from user - " + defaultParser.GetEventParameterFieldValue(evt, "value", userEmail1) + ".";

                    break;

                // Document settings use the setting-name, old, new shape on one line without the
                // CRLF break the other product settings use.
                case "CHANGE_DOCS_SETTING":
                    JObject settingName6 = new JObject();
                    settingName6.Add("name", "SETTING_NAME");

                    JObject oldValue8 = new JObject();
                    oldValue8.Add("name", "OLD_VALUE");

                    JObject newValue8 = new JObject();
                    newValue8.Add("name", "NEW_VALUE");
                    what = "The documents setting - " + defaultParser.GetEventParameterFieldValue(evt, "value", settingName6) + " is changed from " + defaultParser.GetEventParameterFieldValue(evt, "value", oldValue8) + " to " + defaultParser.GetEventParameterFieldValue(evt, "value", newValue8) + ".";

                    break;

                // Two lookups: the user whose documents moved (USER_EMAIL) and the new owner read
                // from NEW_VALUE.
                case "TRANSFER_DOCUMENT_OWNERSHIP":
                    JObject userEmail2 = new JObject();
                    userEmail2.Add("name", "USER_EMAIL");

                    JObject newValue9 = new JObject();
                    newValue9.Add("name", "NEW_VALUE");
                    what = "Ownership of the documents of the user -  " + defaultParser.GetEventParameterFieldValue(evt, "value", userEmail2) + " is changed to " + defaultParser.GetEventParameterFieldValue(evt, "value", newValue9) + ".";

                    break;

                // Selectors are built in a different order than the text, but the lookups run in
                // text order: the alias first, then the domain. Example: alias A and domain D give
                // "A created as an alias of: D.".
                case "ADD_DOMAIN_ALIAS":
                    JObject name10 = new JObject();
                    name10.Add("name", "DOMAIN_NAME");

                    JObject domainAlias = new JObject();
                    domainAlias.Add("name", "DOMAIN_ALIAS");
                    what = defaultParser.GetEventParameterFieldValue(evt, "value", domainAlias) + " created as an alias of: " + defaultParser.GetEventParameterFieldValue(evt, "value", name10) + ".";


                    break;

                // The secondary domain's name comes first in the text, the primary domain second.
                case "ADD_SECONDARY_DOMAIN":
                    JObject secondaryDomainName = new JObject();
                    secondaryDomainName.Add("name", "SECONDARY_DOMAIN_NAME");

                    JObject domainName11 = new JObject();
                    domainName11.Add("name", "DOMAIN_NAME");
                    what = defaultParser.GetEventParameterFieldValue(evt, "value", secondaryDomainName) + " created as a secondary domain of: " + defaultParser.GetEventParameterFieldValue(evt, "value", domainName11) + ".";

                    break;

                // Alert name, then old and new receivers; the receiver values are inserted as the
                // parser returns them.
                case "ALERT_RECEIVERS_CHANGED":
                    JObject name12 = new JObject();
                    name12.Add("name", "ALERT_NAME");

                    JObject oldValue10 = new JObject();
                    oldValue10.Add("name", "OLD_VALUE");

                    JObject newValue10 = new JObject();
                    newValue10.Add("name", "NEW_VALUE");
                    what = "Alert receivers for: " + defaultParser.GetEventParameterFieldValue(evt, "value", name12) + " changed from " + defaultParser.GetEventParameterFieldValue(evt, "value", oldValue10) + " to " + defaultParser.GetEventParameterFieldValue(evt, "value", newValue10) + ".";

                    break;

                // Same shape as the receivers change, for the alert's status.
                case "ALERT_STATUS_CHANGED":
                    JObject name13 = new JObject();
                    name13.Add("name", "ALERT_NAME");

                    JObject oldValue11 = new JObject();
                    oldValue11.Add("name", "OLD_VALUE");

                    JObject newValue11 = new JObject();
                    newValue11.Add("name", "NEW_VALUE");
                    what = "Alert status for: " + defaultParser.GetEventParameterFieldValue(evt, "value", name13) + " changed from " + defaultParser.GetEventParameterFieldValue(evt, "value", oldValue11) + " to " + defaultParser.GetEventParameterFieldValue(evt, "value", newValue11) + ".";

                    break;

                // Three lookups in order: domain, client name, then scopes. Example: D, C, S gives
                // "API Client Access to D from client C authorized for scopes S.".
                case "AUTHORIZE_API_CLIENT_ACCESS":
                    JObject domainName14 = new JObject();
                    domainName14.Add("name", "DOMAIN_NAME");

                    JObject apiClientName = new JObject();
                    apiClientName.Add("name", "API_CLIENT_NAME");

                    JObject apiScopes = new JObject();
                    apiScopes.Add("name", "API_SCOPES");

                    what = "API Client Access to " + defaultParser.GetEventParameterFieldValue(evt, "value", domainName14) + " from client " + defaultParser.GetEventParameterFieldValue(evt, "value", apiClientName) + " authorized for scopes " + defaultParser.GetEventParameterFieldValue(evt, "value", apiScopes) + ".";


                    break;

                // Only the new renewal value is shown; no OLD_VALUE lookup is made.
                case "CHANGE_ACCOUNT_AUTO_RENEWAL":
                    JObject domainName15 = new JObject();
                    domainName15.Add("name", "DOMAIN_NAME");

                    JObject newValue12 = new JObject();
                    newValue12.Add("name", "NEW_VALUE");
                    what = "Account Auto renewal property for domain " + defaultParser.GetEventParameterFieldValue(evt, "value", domainName15) + " changed to: " + defaultParser.GetEventParameterFieldValue(evt, "value", newValue12) + ".";

                    break;

                // Only the alert's name is shown; the changed criteria are not looked up.
                case "CHANGE_ALERT_CRITERIA":
                    JObject alertName = new JObject();
                    alertName.Add("name", "ALERT_NAME");
                    what = "Alert criteria changed for " + defaultParser.GetEventParameterFieldValue(evt, "value", alertName) + ".";

                    break;

                // Domain, then old and new action, all three through the default parser.
                case "CHANGE_CONFLICT_ACCOUNT_ACTION":
                    JObject domain = new JObject();
                    domain.Add("name", "DOMAIN_NAME");

                    JObject oldValue13 = new JObject();
                    oldValue13.Add("name", "OLD_VALUE");

                    JObject newValue13 = new JObject();
                    newValue13.Add("name", "NEW_VALUE");

                    what = "Conflict account action for domain " + defaultParser.GetEventParameterFieldValue(evt, "value", domain) + " changed from " + defaultParser.GetEventParameterFieldValue(evt, "value", oldValue13) + " to " + defaultParser.GetEventParameterFieldValue(evt, "value", newValue13) + ".";

                    break;

                // Same domain, old, new shape as the conflict account action.
                case "CHANGE_ADVERTISEMENT_OPTION":
                    JObject domain1 = new JObject();
                    domain1.Add("name", "DOMAIN_NAME");

                    JObject oldValue14 = new JObject();
                    oldValue14.Add("name", "OLD_VALUE");

                    JObject newValue14 = new JObject();
                    newValue14.Add("name", "NEW_VALUE");

                    what = "Advertisement option for domain " + defaultParser.GetEventParameterFieldValue(evt, "value", domain1) + " changed from " + defaultParser.GetEventParameterFieldValue(evt, "value", oldValue14) + " to " + defaultParser.GetEventParameterFieldValue(evt, "value", newValue14) + ".";

                    break;

                // A single lookup for the domain; the logo itself is not part of the sentence.
                case "CHANGE_CUSTOM_LOGO":
                    JObject domain2 = new JObject();
                    domain2.Add("name", "DOMAIN_NAME");

                    what = "Custom logo changed for domain " + defaultParser.GetEventParameterFieldValue(evt, "value", domain2) + ".";

                    break;

                // Domain, old locale, new locale, looked up in that order.
                case "CHANGE_DOMAIN_DEFAULT_LOCALE":
                    JObject domainName16 = new JObject();
                    domainName16.Add("name", "DOMAIN_NAME");

                    JObject oldValue15 = new JObject();
                    oldValue15.Add("name", "OLD_VALUE");

                    JObject newValue15 = new JObject();
                    newValue15.Add("name", "NEW_VALUE");

                    what = "Default Locale for domain " + defaultParser.GetEventParameterFieldValue(evt, "value", domainName16) + " changed from " + defaultParser.GetEventParameterFieldValue(evt, "value", oldValue15) + " to " + defaultParser.GetEventParameterFieldValue(evt, "value", newValue15) + ".";

                    break;

                // Same shape for the time zone. Example: domain D, old UTC, new CET gives "Default
                // Timezone for domain D changed from UTC to CET.".
                case "CHANGE_DOMAIN_DEFAULT_TIMEZONE":
                    JObject domainName17 = new JObject();
                    domainName17.Add("name", "DOMAIN_NAME");

                    JObject oldValue16 = new JObject();
                    oldValue16.Add("name", "OLD_VALUE");

                    JObject newValue16 = new JObject();
                    newValue16.Add("name", "NEW_VALUE");

                    what = "Default Timezone for domain " + defaultParser.GetEventParameterFieldValue(evt, "value", domainName17) + " changed from " + defaultParser.GetEventParameterFieldValue(evt, "value", oldValue16) + " to " + defaultParser.GetEventParameterFieldValue(evt, "value", newValue16) + ".";

                    break;

                // Only DOMAIN_NAME and NEW_VALUE are read, so the sentence names the domain by the
                // DOMAIN_NAME value and then gives the new name.
                case "CHANGE_DOMAIN_NAME":
                    JObject domainName18 = new JObject();
                    domainName18.Add("name", "DOMAIN_NAME");

                    JObject newValue17 = new JObject();
                    newValue17.Add("name", "NEW_VALUE");

                    what = "Domain name for domain " + defaultParser.GetEventParameterFieldValue(evt, "value", domainName18) + " changed to " + defaultParser.GetEventParameterFieldValue(evt, "value", newValue17) + ".";

                    break;

                // Three lookups for the support message; long messages are inserted in full, since
                // the method does not shorten them.
                case "CHANGE_DOMAIN_SUPPORT_MESSAGE":
                    JObject domainName19 = new JObject();
                    domainName19.Add("name", "DOMAIN_NAME");

                    JObject oldValue18 = new JObject();
                    oldValue18.Add("name", "OLD_VALUE");

                    JObject newSupportMessage = new JObject();
                    newSupportMessage.Add("name", "NEW_VALUE");

                    what = "Support message for domain " + defaultParser.GetEventParameterFieldValue(evt, "value", domainName19) + " changed from " + defaultParser.GetEventParameterFieldValue(evt, "value", oldValue18) + " to " + defaultParser.GetEventParameterFieldValue(evt, "value", newSupportMessage) + ".";
                    break;

                // Domain, old, new shape, for the login activity trace value.
                case "CHANGE_LOGIN_ACTIVITY_TRACE":
                    JObject domainName20 = new JObject();
                    domainName20.Add("name", "DOMAIN_NAME");

                    JObject oldValue20 = new JObject();
                    oldValue20.Add("name", "OLD_VALUE");

                    JObject newValue20 = new JObject();
                    newValue20.Add("name", "NEW_VALUE");

                    what = "Login activity trace value for domain " + defaultParser.GetEventParameterFieldValue(evt, "value", domainName20) + " changed from " + defaultParser.GetEventParameterFieldValue(evt, "value", oldValue20) + " to " + defaultParser.GetEventParameterFieldValue(evt, "value", newValue20) + ".";
                    break;

                // Same shape, for the login background colour.
                case "CHANGE_LOGIN_BACKGROUND_COLOR":
                    JObject domainName21 = new JObject();
                    domainName21.Add("name", "DOMAIN_NAME");

                    JObject oldValue21 = new JObject();
                    oldValue21.Add("name", "OLD_VALUE");

                    JObject newValue21 = new JObject();
                    newValue21.Add("name", "NEW_VALUE");

                    what = "Login background color value for domain " + defaultParser.GetEventParameterFieldValue(evt, "value", domainName21) + " changed from " + defaultParser.GetEventParameterFieldValue(evt, "value", oldValue21) + " to " + defaultParser.GetEventParameterFieldValue(evt, "value", newValue21) + ".";

                    break;

                // Same shape, for the login border colour.
                case "CHANGE_LOGIN_BORDER_COLOR":
                    JObject domainName22 = new JObject();
                    domainName22.Add("name", "DOMAIN_NAME");

                    JObject oldValue22 = new JObject();
                    oldValue22.Add("name", "OLD_VALUE");

                    JObject newValue22 = new JObject();
                    newValue22.Add("name", "NEW_VALUE");

                    what = "Login border color value for domain " + defaultParser.GetEventParameterFieldValue(evt, "value", domainName22) + " changed from " + defaultParser.GetEventParameterFieldValue(evt, "value", oldValue22) + " to " + defaultParser.GetEventParameterFieldValue(evt, "value", newValue22) + ".";

                    break;

                // Same shape, for the organization name.
                case "CHANGE_ORGANIZATION_NAME":
                    JObject domainName23 = new JObject();
                    domainName23.Add("name", "DOMAIN_NAME");

                    JObject oldValue23 = new JObject();
                    oldValue23.Add("name", "OLD_VALUE");

                    JObject newValue23 = new JObject();
                    newValue23.Add("name", "NEW_VALUE");

                    what = "Organization name for domain " + defaultParser.GetEventParameterFieldValue(evt, "value", domainName23) + " changed from " + defaultParser.GetEventParameterFieldValue(evt, "value", oldValue23) + " to " + defaultParser.GetEventParameterFieldValue(evt, "value", newValue23) + ".";

                    break;

                // Example: domain D, OLD_VALUE 100, NEW_VALUE 64 gives "Password max length value
                // for domain D changed from 100 to 64.".
                case "CHANGE_PASSWORD_MAX_LENGTH":
                    JObject domainName24 = new JObject();
                    domainName24.Add("name", "DOMAIN_NAME");

                    JObject oldValue24 = new JObject();
                    oldValue24.Add("name", "OLD_VALUE");

                    JObject newValue24 = new JObject();
                    newValue24.Add("name", "NEW_VALUE");

                    what = "Password max length value for domain " + defaultParser.GetEventParameterFieldValue(evt, "value", domainName24) + " changed from " + defaultParser.GetEventParameterFieldValue(evt, "value", oldValue24) + " to " + defaultParser.GetEventParameterFieldValue(evt, "value", newValue24) + ".";

                    break;

                // Example: domain D, OLD_VALUE 8, NEW_VALUE 12 gives "Password min length value
                // for domain D changed from 8 to 12.".
                case "CHANGE_PASSWORD_MIN_LENGTH":
                    JObject domainName25 = new JObject();
                    domainName25.Add("name", "DOMAIN_NAME");

                    JObject oldValue25 = new JObject();
                    oldValue25.Add("name", "OLD_VALUE");

                    JObject newValue25 = new JObject();
                    newValue25.Add("name", "NEW_VALUE");

                    what = "Password min length value for domain " + defaultParser.GetEventParameterFieldValue(evt, "value", domainName25) + " changed from " + defaultParser.GetEventParameterFieldValue(evt, "value", oldValue25) + " to " + defaultParser.GetEventParameterFieldValue(evt, "value", newValue25) + ".";

                    break;

                // Domain, old, new shape for the renew-registration setting.
                case "CHANGE_RENEW_DOMAIN_REGISTRATION":
                    JObject domainName26 = new JObject();
                    domainName26.Add("name", "DOMAIN_NAME");

                    JObject oldValue26 = new JObject();
                    oldValue26.Add("name", "OLD_VALUE");

                    JObject newValue26 = new JObject();
                    newValue26.Add("name", "NEW_VALUE");

                    what = "Renew domain registration setting for domain " + defaultParser.GetEventParameterFieldValue(evt, "value", domainName26) + " changed from " + defaultParser.GetEventParameterFieldValue(evt, "value", oldValue26) + " to " + defaultParser.GetEventParameterFieldValue(evt, "value", newValue26) + ".";

                    break;

                // Only the domain is looked up; the changed SSO values are not shown.
                case "CHANGE_SSO_SETTINGS":
                    JObject domainName27 = new JObject();
                    domainName27.Add("name", "DOMAIN_NAME");

                    what = "SSO settings changed for domain  " + defaultParser.GetEventParameterFieldValue(evt, "value", domainName27) + ".";
                    break;

                // A single ALERT_NAME lookup; objName for this name also resolves ALERT_NAME under
                // DOMAIN_SETTINGS, so both carry the same text.
                case "CREATE_ALERT":
                    JObject alertName1 = new JObject();
                    alertName1.Add("name", "ALERT_NAME");

                    what = "Alert " + defaultParser.GetEventParameterFieldValue(evt, "value", alertName1) + " has been created.";

                    break;

                // Mirror of CREATE_ALERT with the verb changed.
                case "DELETE_ALERT":
                    JObject alertName2 = new JObject();
                    alertName2.Add("name", "ALERT_NAME");

                    what = "Alert " + defaultParser.GetEventParameterFieldValue(evt, "value", alertName2) + " has been deleted.";

                    break;

                // Despite the name, old and new values are both shown, so the sentence reports a
                // change rather than just enabling.
                case "ENABLE_API_ACCESS":
                    JObject domainName28 = new JObject();
                    domainName28.Add("name", "DOMAIN_NAME");

                    JObject oldValue27 = new JObject();
                    oldValue27.Add("name", "OLD_VALUE");

                    JObject newValue27 = new JObject();
                    newValue27.Add("name", "NEW_VALUE");

                    what = "API Access value for domain " + defaultParser.GetEventParameterFieldValue(evt, "value", domainName28) + " changed from " + defaultParser.GetEventParameterFieldValue(evt, "value", oldValue27) + " to " + defaultParser.GetEventParameterFieldValue(evt, "value", newValue27) + ".";

                    break;

                // Domain, old, new shape for feedback solicitation.
                case "ENABLE_FEEDBACK_SOLICITATION":
                    JObject domainName29 = new JObject();
                    domainName29.Add("name", "DOMAIN_NAME");

                    JObject oldValue28 = new JObject();
                    oldValue28.Add("name", "OLD_VALUE");

                    JObject newValue28 = new JObject();
                    newValue28.Add("name", "NEW_VALUE");

                    what = "Feedback solicitation value for domain " + defaultParser.GetEventParameterFieldValue(evt, "value", domainName29) + " changed from " + defaultParser.GetEventParameterFieldValue(evt, "value", oldValue28) + " to " + defaultParser.GetEventParameterFieldValue(evt, "value", newValue28) + ".";

                    break;

                // Domain, old, new shape for service or feature notifications.
                case "ENABLE_SERVICE_OR_FEATURE_NOTIFICATION":
                    JObject domainName30 = new JObject();
                    domainName30.Add("name", "DOMAIN_NAME");

                    JObject oldValue29 = new JObject();
                    oldValue29.Add("name", "OLD_VALUE");

                    JObject newValue29 = new JObject();
                    newValue29.Add("name", "NEW_VALUE");

                    what = "Service or Feature Notification value for domain " + defaultParser.GetEventParameterFieldValue(evt, "value", domainName30) + " changed from " + defaultParser.GetEventParameterFieldValue(evt, "value", oldValue29) + " to " + defaultParser.GetEventParameterFieldValue(evt, "value", newValue29) + ".";

                    break;

                // Fixed text with no lookups, so this case cannot fail on missing parameters.
                case "GENERATE_PIN":
                    what = "Support PIN was generated.";
                    break;

                // The user comes first and the domain second in the text, although the domain
                // selector is built first.
                case "MX_RECORD_VERIFICATION_CLAIM":
                    JObject domainName31 = new JObject();
                    domainName31.Add("name", "DOMAIN_NAME");

                    JObject userEmail3 = new JObject();
                    userEmail3.Add("name", "USER_EMAIL");

                    what = defaultParser.GetEventParameterFieldValue(evt, "value", userEmail3) + " claimed to verify the MX records for the domain " + defaultParser.GetEventParameterFieldValue(evt, "value", domainName31) + ".";
                    break;

                // A single domain lookup; the text begins with a leading space.
                case "REGENERATE_OAUTH_CONSUMER_SECRET":
                    JObject domainName32 = new JObject();
                    domainName32.Add("name", "DOMAIN_NAME");

                    what = " OAUTH Consumer secret regenerated for domain " + defaultParser.GetEventParameterFieldValue(evt, "value", domainName32) + ".";
                    break;

                // The client selector is built first, but the domain is looked up first because it
                // comes first in the text. The sentence ends with a trailing space after the
                // period.
                case "REMOVE_API_CLIENT_ACCESS":
                    JObject clientName = new JObject();
                    clientName.Add("name", "API_CLIENT_NAME");

                    JObject domainName33 = new JObject();
                    domainName33.Add("name", "DOMAIN_NAME");

                    what = "API Client Access to " + defaultParser.GetEventParameterFieldValue(evt, "value", domainName33) + " from client " + defaultParser.GetEventParameterFieldValue(evt, "value", clientName) + " removed. ";

                    break;

                // The alias is looked up and printed before the domain.
                case "REMOVE_DOMAIN_ALIAS":
                    JObject domain34 = new JObject();
                    domain34.Add("name", "DOMAIN_NAME");

                    JObject domainAlias1 = new JObject();
                    domainAlias1.Add("name", "DOMAIN_ALIAS");

                    what = defaultParser.GetEventParameterFieldValue(evt, "value", domainAlias1) + " removed as an alias of domain " + defaultParser.GetEventParameterFieldValue(evt, "value", domain34) + ".";

                    break;

                // The secondary domain is looked up and printed before the primary one.
                case "REMOVE_SECONDARY_DOMAIN":
                    JObject domainName35 = new JObject();
                    domainName35.Add("name", "DOMAIN_NAME");

                    JObject secondaryDomainName1 = new JObject();
                    secondaryDomainName1.Add("name", "SECONDARY_DOMAIN_NAME");

                    what = defaultParser.GetEventParameterFieldValue(evt, "value", secondaryDomainName1) + " deleted as a secondary domain of " + defaultParser.GetEventParameterFieldValue(evt, "value", domainName35) + ".";
                    break;

                // Old and new names both come from lookups here; for this name, objName under
                // DOMAIN_SETTINGS is the same OLD_VALUE, so the object name equals the first name
                // in the sentence.
                case "RENAME_ALERT":
                    JObject oldValue30 = new JObject();
                    oldValue30.Add("name", "OLD_VALUE");

                    JObject newValue30 = new JObject();
                    newValue30.Add("name", "NEW_VALUE");

                    what = "Alert renamed from " + defaultParser.GetEventParameterFieldValue(evt, "value", oldValue30) + " to " + defaultParser.GetEventParameterFieldValue(evt, "value", newValue30) + ".";

                    break;

                // The TOGGLE_ cases share one shape: domain, then NEW_VALUE after "set to", with
                // no old value. Example: D and true gives "Allow admin password reset property of
                // domain D set to true.".
                case "TOGGLE_ALLOW_ADMIN_PASSWORD_RESET":
                    JObject domainName36 = new JObject();
                    domainName36.Add("name", "DOMAIN_NAME");

                    JObject newValue31 = new JObject();
                    newValue31.Add("name", "NEW_VALUE");

                    what = "Allow admin password reset property of domain " + defaultParser.GetEventParameterFieldValue(evt, "value", domainName36) + " set to " + defaultParser.GetEventParameterFieldValue(evt, "value", newValue31) + ".";

                    break;

                // Toggle shape: domain then new value.
                case "TOGGLE_AUTO_ADD_NEW_SERVICE":
                    JObject domainName37 = new JObject();
                    domainName37.Add("name", "DOMAIN_NAME");

                    JObject newValue32 = new JObject();
                    newValue32.Add("name", "NEW_VALUE");

                    what = "Auto add new service feature on domain " + defaultParser.GetEventParameterFieldValue(evt, "value", domainName37) + " set to " + defaultParser.GetEventParameterFieldValue(evt, "value", newValue32) + ".";

                    break;

                // Toggle shape for contact sharing.
                case "TOGGLE_CONTACT_SHARING":
                    JObject domainName38 = new JObject();
                    domainName38.Add("name", "DOMAIN_NAME");

                    JObject newValue33 = new JObject();
                    newValue33.Add("name", "NEW_VALUE");

                    what = "Contact sharing on domain " + defaultParser.GetEventParameterFieldValue(evt, "value", domainName38) + " set to " + defaultParser.GetEventParameterFieldValue(evt, "value", newValue33) + ".";

                    break;

                // Toggle shape for the OAuth consumer key feature.
                case "TOGGLE_ENABLE_OAUTH_CONSUMER_KEY":
                    JObject domainName39 = new JObject();
                    domainName39.Add("name", "DOMAIN_NAME");

                    JObject newValue34 = new JObject();
                    newValue34.Add("name", "NEW_VALUE");

                    what = "Enable OAUTH consumer key feature on domain " + defaultParser.GetEventParameterFieldValue(evt, "value", domainName39) + " set to " + defaultParser.GetEventParameterFieldValue(evt, "value", newValue34) + ".";

                    break;

                // Toggle shape for pre-release features.
                case "TOGGLE_ENABLE_PRE_RELEASE_FEATURES":
                    JObject domainName40 = new JObject();
                    domainName40.Add("name", "DOMAIN_NAME");

                    JObject newValue35 = new JObject();
                    newValue35.Add("name", "NEW_VALUE");

                    what = "Enable pre release features property on domain " + defaultParser.GetEventParameterFieldValue(evt, "value", domainName40) + " set to " + defaultParser.GetEventParameterFieldValue(evt, "value", newValue35) + ".";

                    break;

                // Toggle shape for OAuth access to all APIs.
                case "TOGGLE_OAUTH_ACCESS_TO_ALL_APIS":
                    JObject domainName41 = new JObject();
                    domainName41.Add("name", "DOMAIN_NAME");

                    JObject newValue36 = new JObject();
                    newValue36.Add("name", "NEW_VALUE");

                    what = "OAuth Access to all APIs property on domain " + defaultParser.GetEventParameterFieldValue(evt, "value", domainName41) + " set to " + defaultParser.GetEventParameterFieldValue(evt, "value", newValue36) + ".";

                    break;

                // Toggle shape for Open ID.
                case "TOGGLE_OPEN_ID_ENABLED":
                    JObject domainName42 = new JObject();
                    domainName42.Add("name", "DOMAIN_NAME");

                    JObject newValue37 = new JObject();
                    newValue37.Add("name", "NEW_VALUE");

                    what = "Open ID Enabled property on domain " + defaultParser.GetEventParameterFieldValue(evt, "value", domainName42) + " set to " + defaultParser.GetEventParameterFieldValue(evt, "value", newValue37) + ".";

                    break;

                // Unlike the other toggles this reads old and new values plus ORG_UNIT_NAME, four
                // lookups in all, and puts the unit on a second line after a CRLF break.
                case "TOGGLE_OUTBOUND_RELAY":
                    JObject domainName43 = new JObject();
                    domainName43.Add("name", "DOMAIN_NAME");

                    JObject oldValue38 = new JObject();
                    oldValue38.Add("name", "OLD_VALUE");

                    JObject newValue38 = new JObject();
                    newValue38.Add("name", "NEW_VALUE");

                    JObject orgUnit = new JObject();
                    orgUnit.Add("name", "ORG_UNIT_NAME");

                    what = "Outbound relay property on domain " + defaultParser.GetEventParameterFieldValue(evt, "value", domainName43) + " changed from " + defaultParser.GetEventParameterFieldValue(evt, "value", oldValue38) + " to " + defaultParser.GetEventParameterFieldValue(evt, "value", newValue38)
                   + "\r\n Organization Unit Name: " + defaultParser.GetEventParameterFieldValue(evt, "value", orgUnit) + ".";

                    break;

                // Toggle shape for SSL: domain then new value.
                case "TOGGLE_SSL":
                    JObject domainName44 = new JObject();
                    domainName44.Add("name", "DOMAIN_NAME");

                    JObject newValue39 = new JObject();
                    newValue39.Add("name", "NEW_VALUE");

                    what = "SSL property on domain " + defaultParser.GetEventParameterFieldValue(evt, "value", domainName44) + " set to " + defaultParser.GetEventParameterFieldValue(evt, "value", newValue39) + ".";
                    break;

                // Toggle shape for SSO enabled.
                case "TOGGLE_SSO_ENABLED":
                    JObject domainName45 = new JObject();
                    domainName45.Add("name", "DOMAIN_NAME");

                    JObject newValue40 = new JObject();
                    newValue40.Add("name", "NEW_VALUE");

                    what = "SSO Enabled property on domain " + defaultParser.GetEventParameterFieldValue(evt, "value", domainName45) + " set to " + defaultParser.GetEventParameterFieldValue(evt, "value", newValue40) + ".";

                    break;

                // Toggle shape for the custom logo flag, separate from CHANGE_CUSTOM_LOGO above.
                case "TOGGLE_USE_CUSTOM_LOGO":
                    JObject domainName46 = new JObject();
                    domainName46.Add("name", "DOMAIN_NAME");

                    JObject newValue41 = new JObject();
                    newValue41.Add("name", "NEW_VALUE");

                    what = "Use custom logo property on domain " + defaultParser.GetEventParameterFieldValue(evt, "value", domainName46) + " set to " + defaultParser.GetEventParameterFieldValue(evt, "value", newValue41) + ".";

                    break;

                // Toggle shape for the control panel flag.
                case "TOGGLE_USE_NEXT_GEN_CONTROL_PANEL":
                    JObject domainName47 = new JObject();
                    domainName47.Add("name", "DOMAIN_NAME");

                    JObject newValue42 = new JObject();
                    newValue42.Add("name", "NEW_VALUE");

                    what = "Use next gen control panel property on domain " + defaultParser.GetEventParameterFieldValue(evt, "value", domainName47) + " set to " + defaultParser.GetEventParameterFieldValue(evt, "value", newValue42) + ".";

                    break;

                // Domain, old and new primary admin email, in that order.
                case "UPDATE_DOMAIN_PRIMARY_ADMIN_EMAIL":
                    JObject domainName48 = new JObject();
                    domainName48.Add("name", "DOMAIN_NAME");

                    JObject oldValue43 = new JObject();
                    oldValue43.Add("name", "OLD_VALUE");

                    JObject newValue43 = new JObject();
                    newValue43.Add("name", "NEW_VALUE");

                    what = "The primary admin email of the domain - " + defaultParser.GetEventParameterFieldValue(evt, "value", domainName48) + " has been changed from " + defaultParser.GetEventParameterFieldValue(evt, "value", oldValue43) + " to " + defaultParser.GetEventParameterFieldValue(evt, "value", newValue43) + ".";

                    break;

                // This name and UPDATE_DOMAIN_SECONDARY_EMAIL further down read the same three
                // parameters but use different wording, so they are separate cases.
                case "UPDATE_SECONDARY_EMAIL":
                    JObject domainName49 = new JObject();
                    domainName49.Add("name", "DOMAIN_NAME");

                    JObject oldValue44 = new JObject();
                    oldValue44.Add("name", "OLD_VALUE");

                    JObject newValue44 = new JObject();
                    newValue44.Add("name", "NEW_VALUE");

                    what = "The secondary email of the domain - " + defaultParser.GetEventParameterFieldValue(evt, "value", domainName49) + " has been changed from " + defaultParser.GetEventParameterFieldValue(evt, "value", oldValue44) + " to " + defaultParser.GetEventParameterFieldValue(evt, "value", newValue44) + ".";

                    break;

                // Only the domain is looked up; the certificate itself is not part of the
                // sentence.
                case "UPLOAD_OAUTH_CERTIFICATE":
                    JObject domainName50 = new JObject();
                    domainName50.Add("name", "DOMAIN_NAME");

                    JObject certId = new JObject();
                    what = "OAuth certificate for the domain - " + defaultParser.GetEventParameterFieldValue(evt, "value", domainName50) + " has been uploaded.";
                    break;

                // Three lookups: alias, domain, verification method.
                case "VERIFY_DOMAIN_ALIAS":
                    JObject domainAlias2 = new JObject();
                    domainAlias2.Add("name", "DOMAIN_ALIAS");

                    JObject domainName51 = new JObject();
                    domainName51.Add("name", "DOMAIN_NAME");

                    JObject verificationMethod = new JObject();
                    verificationMethod.Add("name", "VERIFICATION_METHOD");

                    what = "The domain alias - " + defaultParser.GetEventParameterFieldValue(evt, "value", domainAlias2) + " for the domain - " + defaultParser.GetEventParameterFieldValue(evt, "value", domainName51) + " has been verified using the method -  " + defaultParser.GetEventParameterFieldValue(evt, "value", verificationMethod) + ".";

                    break;

                // Alias and domain only; no verification method is read for the MX variant.
                case "VERIFY_DOMAIN_ALIAS_MX":
                    JObject domainAlias3 = new JObject();
                    domainAlias3.Add("name", "DOMAIN_ALIAS");

                    JObject domainName52 = new JObject();
                    domainName52.Add("name", "DOMAIN_NAME");

                    what = "The domain alias - " + defaultParser.GetEventParameterFieldValue(evt, "value", domainAlias3) + " for the domain - " + defaultParser.GetEventParameterFieldValue(evt, "value", domainName52) + " has been verified.";
                    break;

                // Reads SECONDARY_DOMAIN and DOMAIN_NAME. Under DOMAIN_SETTINGS this name is not
                // listed in GetFieldObjectNameMulti, so its object name is the primary domain
                // while the sentence leads with the secondary one.
                case "VERIFY_SECONDARY_DOMAIN":
                    JObject domainName53 = new JObject();
                    domainName53.Add("name", "SECONDARY_DOMAIN");

                    JObject domainName54 = new JObject();
                    domainName54.Add("name", "DOMAIN_NAME");

                    what = "The secondary domain - " + defaultParser.GetEventParameterFieldValue(evt, "value", domainName53) + " for the primary domain - " + defaultParser.GetEventParameterFieldValue(evt, "value", domainName54) + " has been verified.";

                    break;

                // A single SECONDARY_DOMAIN lookup, the same parameter this name's object name
                // uses.
                case "VERIFY_SECONDARY_DOMAIN_MX":
                    JObject domainName55 = new JObject();
                    domainName55.Add("name", "SECONDARY_DOMAIN");

                    what = "The secondary domain - " + defaultParser.GetEventParameterFieldValue(evt, "value", domainName55) + " has been verified.";
                    break;

                // The rule's name is the only value shown.
                case "CREATE_RULE":
                    JObject ruleName = new JObject();
                    ruleName.Add("name", "RULE_NAME");
                    what = "Rule - " + defaultParser.GetEventParameterFieldValue(evt, "value", ruleName) + " is created.";
                    break;

                // Mirror of CREATE_RULE.
                case "DELETE_RULE":
                    JObject ruleName1 = new JObject();
                    ruleName1.Add("name", "RULE_NAME");
                    what = "Rule - " + defaultParser.GetEventParameterFieldValue(evt, "value", ruleName1) + " is deleted.";
                    break;

                // Old and new rule names come from OLD_VALUE and NEW_VALUE, while this event's
                // object name uses RULE_NAME.
                case "RENAME_RULE":
                    JObject oldValue45 = new JObject();
                    oldValue45.Add("name", "OLD_VALUE");

                    JObject newValue45 = new JObject();
                    newValue45.Add("name", "NEW_VALUE");

                    what = "Rule - " + defaultParser.GetEventParameterFieldValue(evt, "value", oldValue45) + " is renamed to " + defaultParser.GetEventParameterFieldValue(evt, "value", newValue45) + ".";

                    break;

                // Only the rule's name is shown; the changed actions are not looked up.
                case "RULE_ACTIONS_CHANGED":
                    JObject ruleName2 = new JObject();
                    ruleName2.Add("name", "RULE_NAME");
                    what = "Actions for the rule - " + defaultParser.GetEventParameterFieldValue(evt, "value", ruleName2) + " has been changed.";
                    break;

                // Only the rule's name is shown; the criteria are not looked up.
                case "CHANGE_RULE_CRITERIA":
                    JObject ruleName3 = new JObject();
                    ruleName3.Add("name", "RULE_NAME");
                    what = "Criteria for the rule - " + defaultParser.GetEventParameterFieldValue(evt, "value", ruleName3) + " has been changed.";
                    break;

                // Rule name, then old and new status, three lookups.
                case "RULE_STATUS_CHANGED":
                    JObject ruleName4 = new JObject();
                    ruleName4.Add("name", "RULE_NAME");

                    JObject oldValue46 = new JObject();
                    oldValue46.Add("name", "OLD_VALUE");

                    JObject newValue46 = new JObject();
                    newValue46.Add("name", "NEW_VALUE");

                    what = "Status of the rule - " + defaultParser.GetEventParameterFieldValue(evt, "value", ruleName4) + " has been changed from " + defaultParser.GetEventParameterFieldValue(evt, "value", oldValue46) + " to " + defaultParser.GetEventParameterFieldValue(evt, "value", newValue46) + ".";

                    break;

                // A single domain lookup.
                case "VIEW_DNS_LOGIN_DETAILS":
                    JObject domainName56 = new JObject();
                    domainName56.Add("name", "DOMAIN_NAME");

                    what = "DNS login details for domain " + defaultParser.GetEventParameterFieldValue(evt, "value", domainName56) + " is viewed.";
                    break;

                // The single DOMAIN_NAME value names the removed trusted domain.
                case "REMOVE_TRUSTED_DOMAINS":
                    JObject domainName57 = new JObject();
                    domainName57.Add("name", "DOMAIN_NAME");

                    what = "Trusted domain " + defaultParser.GetEventParameterFieldValue(evt, "value", domainName57) + " has been removed.";

                    break;

                // Mirror of the removal case with "is added.".
                case "ADD_TRUSTED_DOMAINS":
                    JObject domainName58 = new JObject();
                    domainName58.Add("name", "DOMAIN_NAME");

                    what = "Trusted domain " + defaultParser.GetEventParameterFieldValue(evt, "value", domainName58) + " is added.";

                    break;

                // Same three parameters as UPDATE_SECONDARY_EMAIL, different sentence.
                case "UPDATE_DOMAIN_SECONDARY_EMAIL":
                    JObject domainName59 = new JObject();
                    domainName59.Add("name", "DOMAIN_NAME");

                    JObject oldValue47 = new JObject();
                    oldValue47.Add("name", "OLD_VALUE");

                    JObject newValue47 = new JObject();
                    newValue47.Add("name", "NEW_VALUE");

                    what = "Secondary email for the domain " + defaultParser.GetEventParameterFieldValue(evt, "value", domainName59) + " has been changed from " + defaultParser.GetEventParameterFieldValue(evt, "value", oldValue47) + " to " + defaultParser.GetEventParameterFieldValue(evt, "value", newValue47) + ".";

                    break;

                // The info type is printed first, matching the INFO_TYPE object name this name
                // gets under DOMAIN_SETTINGS.
                case "CHANGE_EU_REPRESENTATIVE_CONTACT_INFO":
                    JObject infoType = new JObject();
                    infoType.Add("name", "INFO_TYPE");

                    JObject oldValue48 = new JObject();
                    oldValue48.Add("name", "OLD_VALUE");

                    JObject newValue48 = new JObject();
                    newValue48.Add("name", "NEW_VALUE");

                    what = "EU representative contact info of type " + defaultParser.GetEventParameterFieldValue(evt, "value", infoType) + " has been changed from " + defaultParser.GetEventParameterFieldValue(evt, "value", oldValue48) + " to " + defaultParser.GetEventParameterFieldValue(evt, "value", newValue48) + ".";
                    break;

                // Organization unit, then old and new values; the unit matches this name's object
                // name.
                case "CHANGE_DATA_LOCALIZATION_FOR_RUSSIA":
                    JObject orgUnit1 = new JObject();
                    orgUnit1.Add("name", "ORG_UNIT_NAME");

                    JObject oldValue49 = new JObject();
                    oldValue49.Add("name", "OLD_VALUE");

                    JObject newValue49 = new JObject();
                    newValue49.Add("name", "NEW_VALUE");

                    what = "Data localization for russia for the OU " + defaultParser.GetEventParameterFieldValue(evt, "value", orgUnit1) + " has been changed from " + defaultParser.GetEventParameterFieldValue(evt, "value", oldValue49) + " to " + defaultParser.GetEventParameterFieldValue(evt, "value", newValue49) + ".";
                    break;

                // Setting name, old and new values for communication preferences.
                case "COMMUNICATION_PREFERENCES_SETTING_CHANGE":
                    JObject settingName7 = new JObject();
                    settingName7.Add("name", "SETTING_NAME");

                    JObject oldValue50 = new JObject();
                    oldValue50.Add("name", "OLD_VALUE");

                    JObject newValue50 = new JObject();
                    newValue50.Add("name", "NEW_VALUE");

                    what = "Communication preferences setting " + defaultParser.GetEventParameterFieldValue(evt, "value", settingName7) + " has been changed from " + defaultParser.GetEventParameterFieldValue(evt, "value", oldValue50) + " to " + defaultParser.GetEventParameterFieldValue(evt, "value", newValue50) + ".";
                    break;

                // Token id first, then vendor name.
                case "PLAY_FOR_WORK_ENROLL":
                    JObject tokenID = new JObject();
                    tokenID.Add("name", "PLAY_FOR_WORK_TOKEN_ID");

                    JObject vendorName = new JObject();
                    vendorName.Add("name", "PLAY_FOR_WORK_MDM_VENDOR_NAME");

                    what = "Play for work with token id " + defaultParser.GetEventParameterFieldValue(evt, "value", tokenID) + " has been enrolled for vendor " + defaultParser.GetEventParameterFieldValue(evt, "value", vendorName) + ".";

                    break;

                // Only the token id is shown, the same parameter this name's object name uses.
                case "CREATE_PLAY_FOR_WORK_TOKEN":
                    JObject tokenID1 = new JObject();
                    tokenID1.Add("name", "PLAY_FOR_WORK_TOKEN_ID");

                    what = "Play for work with token id " + defaultParser.GetEventParameterFieldValue(evt, "value", tokenID1) + " has been created.";

                    break;

                // Only the vendor name is shown.
                case "PLAY_FOR_WORK_UNENROLL":
                    JObject vendorName1 = new JObject();
                    vendorName1.Add("name", "PLAY_FOR_WORK_MDM_VENDOR_NAME");

                    what = "Play for work has been unenrolled for vendor " + defaultParser.GetEventParameterFieldValue(evt, "value", vendorName1) + ".";
                    break;

                // The two stacked labels share one body, so both spellings of the event produce
                // the same sentence.
                case "CHANGE_EMAIL_SETTINGS":
                case "CHANGE_EMAIL_SETTING":
                    JObject settingName8 = new JObject();
                    settingName8.Add("name", "SETTING_NAME");

                    JObject oldValue51 = new JObject();
                    oldValue51.Add("name", "OLD_VALUE");

                    JObject newValue51 = new JObject();
                    newValue51.Add("name", "NEW_VALUE");
                    what = "The email setting - " + defaultParser.GetEventParameterFieldValue(evt, "value", settingName8) + " is changed from " + defaultParser.GetEventParameterFieldValue(evt, "value", oldValue51) + " to " + defaultParser.GetEventParameterFieldValue(evt, "value", newValue51) + ".";
                    break;

                // Three lookups: setting name, then description and user-defined name inside
                // parentheses separated by a space. Example: S, Desc, Mine gives "An email setting
                // - S ( Desc Mine) is created.".
                case "CREATE_GMAIL_SETTING":
                    JObject name11 = new JObject();
                    name11.Add("name", "SETTING_NAME");

                    JObject name20 = new JObject();
                    name20.Add("name", "SETTING_DESCRIPTION");

                    JObject name30 = new JObject();
                    name30.Add("name", "USER_DEFINED_SETTING_NAME");

                    what = "An email setting - " + defaultParser.GetEventParameterFieldValue(evt, "value", name11) + " ( " + defaultParser.GetEventParameterFieldValue(evt, "value", name20) + " " + defaultParser.GetEventParameterFieldValue(evt, "value", name30) + ") is created.";

                    break;

                // Same three lookups and parentheses as creation, with "has been changed." at the
                // end.
                case "CHANGE_GMAIL_SETTING":
                    JObject settingName9 = new JObject();
                    settingName9.Add("name", "SETTING_NAME");

                    JObject settingDescription = new JObject();
                    settingDescription.Add("name", "SETTING_DESCRIPTION");

                    JObject definedSettingName = new JObject();
                    definedSettingName.Add("name", "USER_DEFINED_SETTING_NAME");

                    what = "The email setting - " + defaultParser.GetEventParameterFieldValue(evt, "value", settingName9) + " ( " + defaultParser.GetEventParameterFieldValue(evt, "value", settingDescription) + " " + defaultParser.GetEventParameterFieldValue(evt, "value", definedSettingName) + ") has been changed.";

                    break;

                // Same three lookups, ending "is deleted.".
                case "DELETE_GMAIL_SETTING":
                    JObject name14 = new JObject();
                    name14.Add("name", "SETTING_NAME");

                    JObject name21 = new JObject();
                    name21.Add("name", "SETTING_DESCRIPTION");

                    JObject name31 = new JObject();
                    name31.Add("name", "USER_DEFINED_SETTING_NAME");

                    what = "The email setting - " + defaultParser.GetEventParameterFieldValue(evt, "value", name14) + " ( " + defaultParser.GetEventParameterFieldValue(evt, "value", name21) + " " + defaultParser.GetEventParameterFieldValue(evt, "value", name31) + ") is deleted.";

                    break;

                // User first, group second, matching the text's order.
                case "ADD_GROUP_MEMBER":
                    JObject userEmail4 = new JObject();
                    userEmail4.Add("name", "USER_EMAIL");

                    JObject groupEmail = new JObject();
                    groupEmail.Add("name", "GROUP_EMAIL");
                    what = "User - " + defaultParser.GetEventParameterFieldValue(evt, "value", userEmail4) + " is added to the group - " + defaultParser.GetEventParameterFieldValue(evt, "value", groupEmail) + ".";
                    break;

                // Only the group email is shown; the new description is not looked up.
                case "CHANGE_GROUP_DESCRIPTION":
                    JObject name15 = new JObject();
                    name15.Add("name", "GROUP_EMAIL");
                    what = "Description of the group - " + defaultParser.GetEventParameterFieldValue(evt, "value", name15) + " is changed.";
                    break;

                // Group email and the new name from NEW_VALUE.
                case "CHANGE_GROUP_NAME":
                    JObject name16 = new JObject();
                    name16.Add("name", "GROUP_EMAIL");

                    JObject value16 = new JObject();
                    value16.Add("name", "NEW_VALUE");

                    what = "Name of the group - " + defaultParser.GetEventParameterFieldValue(evt, "value", name16) + " is changed to " + defaultParser.GetEventParameterFieldValue(evt, "value", value16) + ".";
                    break;

                // Group email, old and new; the name of the changed setting is not part of the
                // text.
                case "CHANGE_GROUP_SETTING":
                    JObject group = new JObject();
                    group.Add("name", "GROUP_EMAIL");

                    JObject oldValue17 = new JObject();
                    oldValue17.Add("name", "OLD_VALUE");

                    JObject newValue52 = new JObject();
                    newValue52.Add("name", "NEW_VALUE");

                    what = "setting of the group - " + defaultParser.GetEventParameterFieldValue(evt, "value", group) + " is changed from " + defaultParser.GetEventParameterFieldValue(evt, "value", oldValue17) + " to " + defaultParser.GetEventParameterFieldValue(evt, "value", newValue52) + ".";

                    break;

                // A single GROUP_EMAIL lookup.
                case "CREATE_GROUP":
                    JObject group1 = new JObject();
                    group1.Add("name", "GROUP_EMAIL");

                    what = "A group with email " + defaultParser.GetEventParameterFieldValue(evt, "value", group1) + " is created..";
                    break;

                // Mirror of CREATE_GROUP.
                case "DELETE_GROUP":
                    JObject group2 = new JObject();
                    group2.Add("name", "GROUP_EMAIL");

                    what = "The group with email " + defaultParser.GetEventParameterFieldValue(evt, "value", group2) + " is deleted..";

                    break;

                // Member email first, group email second.
                case "REMOVE_GROUP_MEMBER":
                    JObject userEmail5 = new JObject();
                    userEmail5.Add("name", "USER_EMAIL");

                    JObject groupEmail1 = new JObject();
                    groupEmail1.Add("name", "GROUP_EMAIL");
                    what = "The member - " + defaultParser.GetEventParameterFieldValue(evt, "value", userEmail5) + " is removed from the group - " + defaultParser.GetEventParameterFieldValue(evt, "value", groupEmail1) + ".";

                    break;

                // New value first, then product and SKU. Example: true, P, K gives "License Auto
                // Assign option has been set to true for product - P and SKU - K.".
                case "CHANGE_LICENSE_AUTO_ASSIGN":
                    JObject newValue18 = new JObject();
                    newValue18.Add("name", "NEW_VALUE");

                    JObject productName = new JObject();
                    productName.Add("name", "PRODUCT_NAME");

                    JObject skuName = new JObject();
                    skuName.Add("name", "SKU_NAME");

                    what = "License Auto Assign option has been set to " + defaultParser.GetEventParameterFieldValue(evt, "value", newValue18) + " for product - " + defaultParser.GetEventParameterFieldValue(evt, "value", productName) + " and SKU - " + defaultParser.GetEventParameterFieldValue(evt, "value", skuName) + ".";

                    break;

                // Unit, product, then new license, looked up in that order.
                case "ORG_ALL_USERS_LICENSE_ASSIGNMENT":
                    JObject orgUnit2 = new JObject();
                    orgUnit2.Add("name", "ORG_UNIT_NAME");

                    JObject productName1 = new JObject();
                    productName1.Add("name", "PRODUCT_NAME");

                    JObject newValue19 = new JObject();
                    newValue19.Add("name", "NEW_VALUE");

                    what = "All users in the organizational unit - " + defaultParser.GetEventParameterFieldValue(evt, "value", orgUnit2) + " for product - " + defaultParser.GetEventParameterFieldValue(evt, "value", productName1) + " have been assigned the new license - " + defaultParser.GetEventParameterFieldValue(evt, "value", newValue19) + ".";

                    break;

                // OLD_VALUE names the revoked license, followed by unit and product.
                case "ORG_LICENSE_REVOKE":
                    JObject oldValue56 = new JObject();
                    oldValue56.Add("name", "OLD_VALUE");

                    JObject orgUnit3 = new JObject();
                    orgUnit3.Add("name", "ORG_UNIT_NAME");

                    JObject productName2 = new JObject();
                    productName2.Add("name", "PRODUCT_NAME");

                    what = "License - " + defaultParser.GetEventParameterFieldValue(evt, "value", oldValue56) + " removed for all users in the organizational unit - " + defaultParser.GetEventParameterFieldValue(evt, "value", orgUnit3) + " who had been assigned the license for " + defaultParser.GetEventParameterFieldValue(evt, "value", productName2) + ".";
                    break;

                // The "new license" slot is filled from PRODUCT_NAME and the "SKU" slot from
                // NEW_VALUE.
                case "ORG_USERS_LICENSE_ASSIGNMENT":
                    JObject orgUnit4 = new JObject();
                    orgUnit4.Add("name", "ORG_UNIT_NAME");

                    JObject productName3 = new JObject();
                    productName3.Add("name", "PRODUCT_NAME");

                    JObject newValue53 = new JObject();
                    newValue53.Add("name", "NEW_VALUE");

                    what = "All previously unassigned users in the organizational unit - " + defaultParser.GetEventParameterFieldValue(evt, "value", orgUnit4) + " have been assigned the new license - " + defaultParser.GetEventParameterFieldValue(evt, "value", productName3) + " with SKU - " + defaultParser.GetEventParameterFieldValue(evt, "value", newValue53) + ".";

                    break;

                // Same slot layout as the unit assignment: PRODUCT_NAME as the license, NEW_VALUE
                // as the SKU.
                case "USER_LICENSE_ASSIGNMENT":
                    JObject userEmail6 = new JObject();
                    userEmail6.Add("name", "USER_EMAIL");

                    JObject productName4 = new JObject();
                    productName4.Add("name", "PRODUCT_NAME");

                    JObject newValue54 = new JObject();
                    newValue54.Add("name", "NEW_VALUE");

                    what = "The user - " + defaultParser.GetEventParameterFieldValue(evt, "value", userEmail6) + " has been assigned the new license - " + defaultParser.GetEventParameterFieldValue(evt, "value", productName4) + " with SKU - " + defaultParser.GetEventParameterFieldValue(evt, "value", newValue54) + ".";
                    break;

                // Four lookups: user, product, old SKU from OLD_VALUE and new SKU from NEW_VALUE.
                case "USER_LICENSE_REASSIGNMENT":

                    JObject userEmail7 = new JObject();
                    userEmail7.Add("name", "USER_EMAIL");

                    JObject productName5 = new JObject();
                    productName5.Add("name", "PRODUCT_NAME");

                    JObject oldValue57 = new JObject();
                    oldValue57.Add("name", "OLD_VALUE");

                    JObject newValue55 = new JObject();
                    newValue55.Add("name", "NEW_VALUE");

                    what = "The user - " + defaultParser.GetEventParameterFieldValue(evt, "value", userEmail7) + " has been reassigned the new license - " + defaultParser.GetEventParameterFieldValue(evt, "value", productName5) + " from SKU - " + defaultParser.GetEventParameterFieldValue(evt, "value", oldValue57) + " to SKU - " + defaultParser.GetEventParameterFieldValue(evt, "value", newValue55) + ".";

                    break;

                // Product, old SKU and user, in text order.
                case "USER_LICENSE_REVOKE":
                    JObject productName6 = new JObject();
                    productName6.Add("name", "PRODUCT_NAME");

                    JObject oldValue58 = new JObject();
                    oldValue58.Add("name", "OLD_VALUE");

                    JObject userEmail8 = new JObject();
                    userEmail8.Add("name", "USER_EMAIL");

                    what = "The license - " + defaultParser.GetEventParameterFieldValue(evt, "value", productName6) + " with SKU - " + defaultParser.GetEventParameterFieldValue(evt, "value", oldValue58) + " of the user - " + defaultParser.GetEventParameterFieldValue(evt, "value", userEmail8) + " has been revoked.";

                    break;

                // Setting name, old and new values for a mobile device setting.
                case "CHANGE_MOBILE_SETTING":
                    JObject name17 = new JObject();
                    name17.Add("name", "SETTING_NAME");

                    JObject oldValue59 = new JObject();
                    oldValue59.Add("name", "OLD_VALUE");

                    JObject newValue56 = new JObject();
                    newValue56.Add("name", "NEW_VALUE");

                    what = "Mobile Device setting - " + defaultParser.GetEventParameterFieldValue(evt, "value", name17) + " is changed from " + defaultParser.GetEventParameterFieldValue(evt, "value", oldValue59) + " to " + defaultParser.GetEventParameterFieldValue(evt, "value", newValue56) + ".";

                    break;

                // Device id then user email; the device id matches this name's object name under
                // MOBILE_SETTINGS.
                case "MOBILE_DEVICE_APPROVE":
                    JObject deviceId = new JObject();
                    deviceId.Add("name", "DEVICE_ID");

                    JObject userEmail9 = new JObject();
                    userEmail9.Add("name", "USER_EMAIL");

                    what = "The mobile device - " + defaultParser.GetEventParameterFieldValue(evt, "value", deviceId) + " has been approved for the user - " + defaultParser.GetEventParameterFieldValue(evt, "value", userEmail9) + ".";

                    break;

                // Same device and user shape, with "blocked".
                case "MOBILE_DEVICE_BLOCK":
                    JObject deviceId1 = new JObject();
                    deviceId1.Add("name", "DEVICE_ID");

                    JObject userEmail10 = new JObject();
                    userEmail10.Add("name", "USER_EMAIL");
                    what = "The mobile device - " + defaultParser.GetEventParameterFieldValue(evt, "value", deviceId1) + " has been blocked for the user - " + defaultParser.GetEventParameterFieldValue(evt, "value", userEmail10) + ".";

                    break;

                // Device and user only; the text reports the cancelled wipe and does not mention
                // the approval.
                case "MOBILE_DEVICE_CANCEL_WIPE_THEN_APPROVE":
                    JObject deviceId2 = new JObject();
                    deviceId2.Add("name", "DEVICE_ID");

                    JObject userEmail11 = new JObject();
                    userEmail11.Add("name", "USER_EMAIL");

                    what = "Wipe of the mobile device - " + defaultParser.GetEventParameterFieldValue(evt, "value", deviceId2) + " has been cancelled for the user - " + defaultParser.GetEventParameterFieldValue(evt, "value", userEmail11) + ".";

                    break;

                // Device and user, "deleted".
                case "MOBILE_DEVICE_DELETE":
                    JObject deviceId3 = new JObject();
                    deviceId3.Add("name", "DEVICE_ID");

                    JObject userEmail12 = new JObject();
                    userEmail12.Add("name", "USER_EMAIL");

                    what = "The mobile device - " + defaultParser.GetEventParameterFieldValue(evt, "value", deviceId3) + " has been deleted for the user - " + defaultParser.GetEventParameterFieldValue(evt, "value", userEmail12) + ".";
                    break;

                // Device and user, "wiped".
                case "MOBILE_DEVICE_WIPE":
                    JObject deviceId4 = new JObject();
                    deviceId4.Add("name", "DEVICE_ID");

                    JObject userEmail13 = new JObject();
                    userEmail13.Add("name", "USER_EMAIL");

                    what = "The mobile device - " + defaultParser.GetEventParameterFieldValue(evt, "value", deviceId4) + " has been wiped for the user - " + defaultParser.GetEventParameterFieldValue(evt, "value", userEmail13) + ".";

                    break;

                // A single network-name lookup, matching this name's object name.
                case "ADD_MOBILE_WIRELESS_NETWORK":
                    JObject name18 = new JObject();
                    name18.Add("name", "MOBILE_WIRELESS_NETWORK_NAME");
                    what = "The mobile wireless network " + defaultParser.GetEventParameterFieldValue(evt, "value", name18) + " is added.";

                    break;

                // Mirror of network addition.
                case "REMOVE_MOBILE_WIRELESS_NETWORK":
                    JObject name19 = new JObject();
                    name19.Add("name", "MOBILE_WIRELESS_NETWORK_NAME");
                    what = "The mobile wireless network " + defaultParser.GetEventParameterFieldValue(evt, "value", name19) + " is removed.";

                    break;

                // Fixed text with no lookups; the organization unit chosen as this name's object
                // name is not shown here.
                case "CHANGE_ADMIN_RESTRICTIONS_PIN":
                    what = "Admin restrictions pin has been changed.";
                    break;

                // A single package-id lookup.
                case "REMOVE_MOBILE_APPLICATION_FROM_WHITELIST":
                    JObject packageId = new JObject();
                    packageId.Add("name", "MOBILE_APP_PACKAGE_ID");
                    what = "The mobile application " + defaultParser.GetEventParameterFieldValue(evt, "value", packageId) + " has been removed from the whitelist.";
                    break;

                // Four lookups: setting name, package id, old value, new value.
                case "CHANGE_MOBILE_APPLICATION_SETTINGS":
                    JObject settingName10 = new JObject();
                    settingName10.Add("name", "SETTING_NAME");

                    JObject packageId1 = new JObject();
                    packageId1.Add("name", "MOBILE_APP_PACKAGE_ID");

                    JObject oldValue68 = new JObject();
                    oldValue68.Add("name", "OLD_VALUE");

                    JObject newValue85 = new JObject();
                    newValue85.Add("name", "NEW_VALUE");

                    what = "The setting " + defaultParser.GetEventParameterFieldValue(evt, "value", settingName10) + " of the mobile application " + defaultParser.GetEventParameterFieldValue(evt, "value", packageId1) + " has been changed from " + defaultParser.GetEventParameterFieldValue(evt, "value", oldValue68) + " to " + defaultParser.GetEventParameterFieldValue(evt, "value", newValue85) + ".";
                    break;

                // A single package-id lookup, "added".
                case "ADD_MOBILE_APPLICATION_TO_WHITELIST":
                    JObject packageId3 = new JObject();
                    packageId3.Add("name", "MOBILE_APP_PACKAGE_ID");

                    what = "The mobile application " + defaultParser.GetEventParameterFieldValue(evt, "value", packageId3) + " has been added to the whitelist.";

                    break;

                // Package id, then OLD_PERMISSION_GRANT_STATE and NEW_PERMISSION_GRANT_STATE
                // instead of the generic old and new values.
                case "CHANGE_MOBILE_APPLICATION_PERMISSION_GRANT":
                    JObject packageId4 = new JObject();
                    packageId4.Add("name", "MOBILE_APP_PACKAGE_ID");

                    JObject permissionGrantState = new JObject();
                    permissionGrantState.Add("name", "OLD_PERMISSION_GRANT_STATE");

                    JObject permissionGrantState1 = new JObject();
                    permissionGrantState1.Add("name", "NEW_PERMISSION_GRANT_STATE");

                    what = "The permission for the mobile application " + defaultParser.GetEventParameterFieldValue(evt, "value", packageId4) + " has been changed from " + defaultParser.GetEventParameterFieldValue(evt, "value", permissionGrantState) + " to " + defaultParser.GetEventParameterFieldValue(evt, "value", permissionGrantState1) + ".";

                    break;

                // The DEVICE_ID value is shown as the account's ID.
                case "MOBILE_ACCOUNT_WIPE":
                    JObject deviceId5 = new JObject();
                    deviceId5.Add("name", "DEVICE_ID");

                    what = "The mobile account with ID " + defaultParser.GetEventParameterFieldValue(evt, "value", deviceId5) + " has been wiped.";
                    break;

                // ACTION_ID and ACTION_TYPE, two lookups; the object name for this name uses
                // ACTION_TYPE.
                case "ACTION_REQUESTED":
                    JObject actionId = new JObject();
                    actionId.Add("name", "ACTION_ID");

                    JObject actionType = new JObject();
                    actionType.Add("name", "ACTION_TYPE");

                    what = "Action with ID " + defaultParser.GetEventParameterFieldValue(evt, "value", actionId) + " of type " + defaultParser.GetEventParameterFieldValue(evt, "value", actionType) + " has been requested.";

                    break;

                // Device id and the MOBILE_DEVICE_TYPE_ANDROID parameter, shown as the type.
                case "MOBILE_DEVICE_CANCEL_WIPE_THEN_BLOCK":
                    JObject deviceId6 = new JObject();
                    deviceId6.Add("name", "DEVICE_ID");

                    JObject mobileDeviceTypeAndroid = new JObject();
                    mobileDeviceTypeAndroid.Add("name", "MOBILE_DEVICE_TYPE_ANDROID");

                    what = "Mobile device with ID " + defaultParser.GetEventParameterFieldValue(evt, "value", deviceId6) + " of type " + defaultParser.GetEventParameterFieldValue(evt, "value", mobileDeviceTypeAndroid) + " cancelled wipe and then blocked.";

                    break;

                // Fixed text with no lookups.
                case "REGISTER_GOOGLE_AS_MDM_VENDOR":
                    what = "Google has been register as MDM vendor.";
                    break;

                // A single organization-unit lookup.
                case "CREATE_ORG_UNIT":
                    JObject orgUnit5 = new JObject();
                    orgUnit5.Add("name", "ORG_UNIT_NAME");

                    what = "The organization unit - " + defaultParser.GetEventParameterFieldValue(evt, "value", orgUnit5) + " has been created.";
                    break;

                // Only the unit name is shown; the new description is not looked up.
                case "EDIT_ORG_UNIT_DESCRIPTION":
                    JObject orgUnit6 = new JObject();
                    orgUnit6.Add("name", "ORG_UNIT_NAME");

                    what = "Description of the organization unit - " + defaultParser.GetEventParameterFieldValue(evt, "value", orgUnit6) + " has been changed.";
                    break;

                // Unit name and new name from NEW_VALUE.
                case "EDIT_ORG_UNIT_NAME":
                    JObject orgUnit7 = new JObject();
                    orgUnit7.Add("name", "ORG_UNIT_NAME");

                    JObject newValue57 = new JObject();
                    newValue57.Add("name", "NEW_VALUE");

                    what = "Name of the organization unit - " + defaultParser.GetEventParameterFieldValue(evt, "value", orgUnit7) + " has been changed to " + defaultParser.GetEventParameterFieldValue(evt, "value", newValue57) + ".";
                    break;

                // The unit and its new location from NEW_VALUE; the old location is not read.
                case "MOVE_ORG_UNIT":
                    JObject orgUnit8 = new JObject();
                    orgUnit8.Add("name", "ORG_UNIT_NAME");

                    JObject newValue58 = new JObject();
                    newValue58.Add("name", "NEW_VALUE");

                    what = "The organization unit - " + defaultParser.GetEventParameterFieldValue(evt, "value", orgUnit8) + " has been Moved to " + defaultParser.GetEventParameterFieldValue(evt, "value", newValue58) + ".";
                    break;

                // A single unit lookup.
                case "REMOVE_ORG_UNIT":
                    JObject orgUnit9 = new JObject();
                    orgUnit9.Add("name", "ORG_UNIT_NAME");
                    what = "The organization unit - " + defaultParser.GetEventParameterFieldValue(evt, "value", orgUnit9) + " has been removed.";
                    break;

                // The service is looked up first, then the unit and the new state, although the
                // unit selector is built first.
                case "TOGGLE_SERVICE_ENABLED":
                    JObject orgUnit10 = new JObject();
                    orgUnit10.Add("name", "ORG_UNIT_NAME");

                    JObject serviceName = new JObject();
                    serviceName.Add("name", "SERVICE_NAME");

                    JObject newValue59 = new JObject();
                    newValue59.Add("name", "NEW_VALUE");

                    what = "The 'Enable status' of the service - " + defaultParser.GetEventParameterFieldValue(evt, "value", serviceName) + " of the organization unit - " + defaultParser.GetEventParameterFieldValue(evt, "value", orgUnit10) + " is " + defaultParser.GetEventParameterFieldValue(evt, "value", newValue59) + ".";
                    break;

                // Old and new values only; no domain or unit is shown.
                case "ALLOW_ASP_WITHOUT_2SV":
                    JObject oldValue60 = new JObject();
                    oldValue60.Add("name", "OLD_VALUE");

                    JObject newValue60 = new JObject();
                    newValue60.Add("name", "NEW_VALUE");

                    what = "The 'application specific password without the 2-step verification' setting has been changed from " + defaultParser.GetEventParameterFieldValue(evt, "value", oldValue60) + " to " + defaultParser.GetEventParameterFieldValue(evt, "value", newValue60) + ".";
                    break;

                // A single lookup of the allowed method.
                case "CHANGE_ALLOWED_TWO_STEP_VERIFICATION_METHODS":
                    JObject allowedTwoStepVerificationMethod = new JObject();
                    allowedTwoStepVerificationMethod.Add("name", "ALLOWED_TWO_STEP_VERIFICATION_METHOD");

                    what = "Allowed two step verification method changed to " + defaultParser.GetEventParameterFieldValue(evt, "value", allowedTwoStepVerificationMethod) + ".";
                    break;

                // Old and new start values, passed through as returned.
                case "CHANGE_TWO_STEP_VERIFICATION_START_DATE":
                    JObject oldValue61 = new JObject();
                    oldValue61.Add("name", "OLD_VALUE");

                    JObject newValue61 = new JObject();
                    newValue61.Add("name", "NEW_VALUE");
                    what = "Two step verification start date is changed from " + defaultParser.GetEventParameterFieldValue(evt, "value", oldValue61) + " to " + defaultParser.GetEventParameterFieldValue(evt, "value", newValue61) + ".";
                    break;

                // Old and new duration, two lookups.
                case "CHANGE_TWO_STEP_VERIFICATION_ENROLLMENT_PERIOD_DURATION":
                    JObject oldValue62 = new JObject();
                    oldValue62.Add("name", "OLD_VALUE");

                    JObject newValue62 = new JObject();
                    newValue62.Add("name", "NEW_VALUE");

                    what = "Two step verification enrollment period duration is changed from " + defaultParser.GetEventParameterFieldValue(evt, "value", oldValue62) + " to " + defaultParser.GetEventParameterFieldValue(evt, "value", newValue62) + ".";
                    break;

                // Old and new frequency, two lookups.
                case "CHANGE_TWO_STEP_VERIFICATION_FREQUENCY":
                    JObject oldValue63 = new JObject();
                    oldValue63.Add("name", "OLD_VALUE");

                    JObject newValue63 = new JObject();
                    newValue63.Add("name", "NEW_VALUE");

                    what = "Two step verification frequency is changed from " + defaultParser.GetEventParameterFieldValue(evt, "value", oldValue63) + " to " + defaultParser.GetEventParameterFieldValue(evt, "value", newValue63) + ".";

                    break;

                // Old and new values for the recovery setting.
                case "ENABLE_NON_ADMIN_USER_PASSWORD_RECOVERY":
                    JObject oldValue31 = new JObject();
                    oldValue31.Add("name", "OLD_VALUE");

                    JObject newValue64 = new JObject();
                    newValue64.Add("name", "NEW_VALUE");

                    what = "Setting of enable non admin user password recovery is changed from " + defaultParser.GetEventParameterFieldValue(evt, "value", oldValue31) + " to " + defaultParser.GetEventParameterFieldValue(evt, "value", newValue64) + ".";
                    break;

                // Setting name, old and new values.
                case "ENFORCE_STRONG_AUTHENTICATION":
                    JObject settingName12 = new JObject();
                    settingName12.Add("name", "SETTING_NAME");

                    JObject oldValue32 = new JObject();
                    oldValue32.Add("name", "OLD_VALUE");

                    JObject newValue65 = new JObject();
                    newValue65.Add("name", "NEW_VALUE");

                    what = "Enforce strong authentication for " + defaultParser.GetEventParameterFieldValue(evt, "value", settingName12) + " has been changed from " + defaultParser.GetEventParameterFieldValue(evt, "value", oldValue32) + " to " + defaultParser.GetEventParameterFieldValue(evt, "value", newValue65) + ".";
                    break;

                // Old and new values only.
                case "ALLOW_STRONG_AUTHENTICATION":
                    JObject oldValue33 = new JObject();
                    oldValue33.Add("name", "OLD_VALUE");

                    JObject newValue66 = new JObject();
                    newValue66.Add("name", "NEW_VALUE");

                    what = "Allow strong authenticatin setting has been changed from " + defaultParser.GetEventParameterFieldValue(evt, "value", oldValue33) + " to " + defaultParser.GetEventParameterFieldValue(evt, "value", newValue66) + ".";

                    break;

                // A single app-name lookup.
                case "ADD_TO_TRUSTED_OAUTH2_APPS":
                    JObject oauth2AppName = new JObject();
                    oauth2AppName.Add("name", "OAUTH2_APP_NAME");

                    what = "OAUTH2 application " + defaultParser.GetEventParameterFieldValue(evt, "value", oauth2AppName) + " has been added to the trusted applications.";

                    break;

                // Mirror of the addition.
                case "REMOVE_FROM_TRUSTED_OAUTH2_APPS":
                    JObject oauth2AppName1 = new JObject();
                    oauth2AppName1.Add("name", "OAUTH2_APP_NAME");

                    what = "OAUTH2 application " + defaultParser.GetEventParameterFieldValue(evt, "value", oauth2AppName1) + " has been removed from the trusted applications.";

                    break;

                // A single unit lookup.
                case "TRUST_DOMAIN_OWNED_OAUTH2_APPS":
                    JObject orgUnit11 = new JObject();
                    orgUnit11.Add("name", "ORG_UNIT_NAME");

                    what = "Domain Owned Apps added to trusted list for OU " + defaultParser.GetEventParameterFieldValue(evt, "value", orgUnit11) + ".";

                    break;

                // Same unit lookup as the trust case; the text says "added to untrusted list".
                case "UNTRUST_DOMAIN_OWNED_OAUTH2_APPS":
                    JObject orgUnit12 = new JObject();
                    orgUnit12.Add("name", "ORG_UNIT_NAME");

                    what = "Domain Owned Apps added to untrusted list for OU " + defaultParser.GetEventParameterFieldValue(evt, "value", orgUnit12) + ".";

                    break;

                // A single service-name lookup.
                case "ALLOW_SERVICE_FOR_OAUTH2_ACCESS":
                    JObject oauth2ServiceName = new JObject();
                    oauth2ServiceName.Add("name", "OAUTH2_SERVICE_NAME");

                    what = "OAUTH2 access has been allowed for service " + defaultParser.GetEventParameterFieldValue(evt, "value", oauth2ServiceName) + ".";

                    break;

                // Mirror of the allow case.
                case "DISALLOW_SERVICE_FOR_OAUTH2_ACCESS":
                    JObject oauth2ServiceName1 = new JObject();
                    oauth2ServiceName1.Add("name", "OAUTH2_SERVICE_NAME");

                    what = "OAUTH2 access has been disallowed for service " + defaultParser.GetEventParameterFieldValue(evt, "value", oauth2ServiceName1) + ".";

                    break;

                // Old and new values, two lookups.
                case "WEAK_PROGRAMMATIC_LOGIN_SETTINGS_CHANGED":
                    JObject oldValue34 = new JObject();
                    oldValue34.Add("name", "OLD_VALUE");

                    JObject newValue67 = new JObject();
                    newValue67.Add("name", "NEW_VALUE");

                    what = "Weak programmatic login settings changed from " + defaultParser.GetEventParameterFieldValue(evt, "value", oldValue34) + " to " + defaultParser.GetEventParameterFieldValue(evt, "value", newValue67) + ".";
                    break;

                // Setting name, old and new values.
                case "CHANGE_SITES_SETTING":
                    JObject settingName13 = new JObject();
                    settingName13.Add("name", "SETTING_NAME");

                    JObject oldValue35 = new JObject();
                    oldValue35.Add("name", "OLD_VALUE");

                    JObject newValue68 = new JObject();
                    newValue68.Add("name", "NEW_VALUE");

                    what = "Google Sites setting - " + defaultParser.GetEventParameterFieldValue(evt, "value", settingName13) + " has been changed from " + defaultParser.GetEventParameterFieldValue(evt, "value", oldValue35) + " to " + defaultParser.GetEventParameterFieldValue(evt, "value", newValue68) + ".";

                    break;

                // The nickname comes first in the text, the user second.
                case "ADD_NICKNAME":
                    JObject userEmail14 = new JObject();
                    userEmail14.Add("name", "USER_EMAIL");

                    JObject userNickName = new JObject();
                    userNickName.Add("name", "USER_NICKNAME");

                    what = defaultParser.GetEventParameterFieldValue(evt, "value", userNickName) + " created as a nickname of: " + defaultParser.GetEventParameterFieldValue(evt, "value", userEmail14) + ".";
                    break;

                // Three lookups: total, failed, domain. Example: 10 and 2 in domain D gives "Total
                // number of users uploaded: 10 and number of users who did not successfully
                // upload: 2 in Domain: D.".
                case "BULK_UPLOAD":
                    JObject bulkUploadTotalUsersNumber = new JObject();
                    bulkUploadTotalUsersNumber.Add("name", "BULK_UPLOAD_TOTAL_USERS_NUMBER");

                    JObject bulkUploadFailUsersNumber = new JObject();
                    bulkUploadFailUsersNumber.Add("name", "BULK_UPLOAD_FAIL_USERS_NUMBER");

                    JObject domainName60 = new JObject();
                    domainName60.Add("name", "DOMAIN_NAME");

                    what = "Total number of users uploaded: " + defaultParser.GetEventParameterFieldValue(evt, "value", bulkUploadTotalUsersNumber) + " and number of users who did not successfully upload: " + defaultParser.GetEventParameterFieldValue(evt, "value", bulkUploadFailUsersNumber) + " in Domain: " + defaultParser.GetEventParameterFieldValue(evt, "value", domainName60) + ".";

                    break;

                // The user is printed first, then the domain.
                case "BULK_UPLOAD_NOTIFICATION_SENT":
                    JObject domainName61 = new JObject();
                    domainName61.Add("name", "DOMAIN_NAME");

                    JObject userEmail15 = new JObject();
                    userEmail15.Add("name", "USER_EMAIL");

                    what = defaultParser.GetEventParameterFieldValue(evt, "value", userEmail15) + " was sent notification of bulk upload in Domain: " + defaultParser.GetEventParameterFieldValue(evt, "value", domainName61) + ".";
                    break;

                // The user is printed first, then the domain.
                case "CANCEL_USER_INVITE":
                    JObject domainName62 = new JObject();
                    domainName62.Add("name", "DOMAIN_NAME");

                    JObject userEmail16 = new JObject();
                    userEmail16.Add("name", "USER_EMAIL");

                    what = "User: " + defaultParser.GetEventParameterFieldValue(evt, "value", userEmail16) + " invitation is being cancelled in Domain: " + defaultParser.GetEventParameterFieldValue(evt, "value", domainName62) + ".";

                    break;

                // User, then old and new first name, although the selectors are built in reverse.
                case "CHANGE_FIRST_NAME":
                    JObject newValue69 = new JObject();
                    newValue69.Add("name", "NEW_VALUE");

                    JObject oldValue36 = new JObject();
                    oldValue36.Add("name", "OLD_VALUE");

                    JObject userEmail17 = new JObject();
                    userEmail17.Add("name", "USER_EMAIL");

                    what = "User: " + defaultParser.GetEventParameterFieldValue(evt, "value", userEmail17) + " first Name was changed from: " + defaultParser.GetEventParameterFieldValue(evt, "value", oldValue36) + " to: " + defaultParser.GetEventParameterFieldValue(evt, "value", newValue69) + ".";

                    break;

                // Same order as the first-name case, for the last name.
                case "CHANGE_LAST_NAME":
                    JObject newValue70 = new JObject();
                    newValue70.Add("name", "NEW_VALUE");

                    JObject oldValue37 = new JObject();
                    oldValue37.Add("name", "OLD_VALUE");

                    JObject userEmail18 = new JObject();
                    userEmail18.Add("name", "USER_EMAIL");

                    what = "User: " + defaultParser.GetEventParameterFieldValue(evt, "value", userEmail18) + " last name was changed from: " + defaultParser.GetEventParameterFieldValue(evt, "value", oldValue37) + " to: " + defaultParser.GetEventParameterFieldValue(evt, "value", newValue70) + ".";
                    break;

                // A single user lookup.
                case "CHANGE_PASSWORD":
                    JObject userEmail19 = new JObject();
                    userEmail19.Add("name", "USER_EMAIL");
                    what = "Password of user: " + defaultParser.GetEventParameterFieldValue(evt, "value", userEmail19) + " was changed.";
                    break;

                // User, old and new requirement value.
                case "CHANGE_PASSWORD_ON_NEXT_LOGIN":
                    JObject newValue71 = new JObject();
                    newValue71.Add("name", "NEW_VALUE");

                    JObject oldValue39 = new JObject();
                    oldValue39.Add("name", "OLD_VALUE");

                    JObject userEmail20 = new JObject();
                    userEmail20.Add("name", "USER_EMAIL");

                    what = "Password change requirement for: " + defaultParser.GetEventParameterFieldValue(evt, "value", userEmail20) + " on next login changed from: " + defaultParser.GetEventParameterFieldValue(evt, "value", oldValue39) + " to: " + defaultParser.GetEventParameterFieldValue(evt, "value", newValue71) + ".";

                    break;

                // Source user, destination user, then application name.
                case "CREATE_DATA_TRANSFER_REQUEST":
                    JObject userEmail21 = new JObject();
                    userEmail21.Add("name", "USER_EMAIL");

                    JObject destinationUserEmail = new JObject();
                    destinationUserEmail.Add("name", "DESTINATION_USER_EMAIL");

                    JObject applicationName = new JObject();
                    applicationName.Add("name", "APPLICATION_NAME");

                    what = "Data transfer request created from: " + defaultParser.GetEventParameterFieldValue(evt, "value", userEmail21) + " to: " + defaultParser.GetEventParameterFieldValue(evt, "value", destinationUserEmail) + " for apps: " + defaultParser.GetEventParameterFieldValue(evt, "value", applicationName) + ".";

                    break;

                // A single user lookup; the text starts with the user value.
                case "CREATE_USER":
                    JObject userEmail22 = new JObject();
                    userEmail22.Add("name", "USER_EMAIL");
                    what = defaultParser.GetEventParameterFieldValue(evt, "value", userEmail22) + " created.";
                    break;

                // A single user lookup; the text ends with a trailing space.
                case "DELETE_USER":
                    JObject userEmail23 = new JObject();
                    userEmail23.Add("name", "USER_EMAIL");
                    what = defaultParser.GetEventParameterFieldValue(evt, "value", userEmail23) + " deleted. ";
                    break;

                // Fixed text with no lookups.
                case "DOWNLOAD_USERLIST_CSV":
                    what = " User list was downloaded as a CSV file.";
                    break;

                // A single user lookup.
                case "GMAIL_RESET_USER":
                    JObject userEmail24 = new JObject();
                    userEmail24.Add("name", "USER_EMAIL");
                    what = defaultParser.GetEventParameterFieldValue(evt, "value", userEmail24) + " account has been reset.";
                    break;

                // A single user lookup.
                case "GRANT_ADMIN_PRIVILEGE":
                    JObject userEmail25 = new JObject();
                    userEmail25.Add("name", "USER_EMAIL");
                    what = " Admin privileges granted to: " + defaultParser.GetEventParameterFieldValue(evt, "value", userEmail25) + ".";
                    break;

                // The new privilege first, then the user.
                case "GRANT_DELEGATED_ADMIN_PRIVILEGES":
                    JObject newValue72 = new JObject();
                    newValue72.Add("name", "NEW_VALUE");

                    JObject userEmail26 = new JObject();
                    userEmail26.Add("name", "USER_EMAIL");

                    what = "New delegated admin privilege: " + defaultParser.GetEventParameterFieldValue(evt, "value", newValue72) + " has been granted to: " + defaultParser.GetEventParameterFieldValue(evt, "value", userEmail26) + ".";

                    break;

                // User, then the new destination from NEW_VALUE.
                case "MAIL_ROUTING_DESTINATION_ADDED":
                    JObject newValue73 = new JObject();
                    newValue73.Add("name", "NEW_VALUE");

                    JObject userEmail27 = new JObject();
                    userEmail27.Add("name", "USER_EMAIL");

                    what = "User: " + defaultParser.GetEventParameterFieldValue(evt, "value", userEmail27) + " has received the following individual mail routing destination: " + defaultParser.GetEventParameterFieldValue(evt, "value", newValue73) + ".";
                    break;

                // User, then the removed destination from OLD_VALUE.
                case "MAIL_ROUTING_DESTINATION_REMOVED":
                    JObject oldValue40 = new JObject();
                    oldValue40.Add("name", "OLD_VALUE");

                    JObject userEmail28 = new JObject();
                    userEmail28.Add("name", "USER_EMAIL");

                    what = "User: " + defaultParser.GetEventParameterFieldValue(evt, "value", userEmail28) + " has had the following individual mail routing destination removed: " + defaultParser.GetEventParameterFieldValue(evt, "value", oldValue40) + ".";
                    break;

                // The "from" slot is filled by ORG_UNIT_NAME and the "to" slot by NEW_VALUE.
                // Example: U, Sales, Ops gives "User: U moved from: Sales to: Ops.".
                case "MOVE_USER_TO_ORG_UNIT":
                    JObject newValue74 = new JObject();
                    newValue74.Add("name", "NEW_VALUE");

                    JObject orgUnit13 = new JObject();
                    orgUnit13.Add("name", "ORG_UNIT_NAME");

                    JObject userEmail29 = new JObject();
                    userEmail29.Add("name", "USER_EMAIL");

                    what = "User: " + defaultParser.GetEventParameterFieldValue(evt, "value", userEmail29) + " moved from: " + defaultParser.GetEventParameterFieldValue(evt, "value", orgUnit13) + " to: " + defaultParser.GetEventParameterFieldValue(evt, "value", newValue74) + ".";
                    break;

                // User first, then the nickname.
                case "REMOVE_NICKNAME":
                    JObject userNick = new JObject();
                    userNick.Add("name", "USER_NICKNAME");

                    JObject userEmail30 = new JObject();
                    userEmail30.Add("name", "USER_EMAIL");

                    what = "User: " + defaultParser.GetEventParameterFieldValue(evt, "value", userEmail30) + " nickname: " + defaultParser.GetEventParameterFieldValue(evt, "value", userNick) + " removed.";

                    break;

                // User and new name from NEW_VALUE; the old name is not read.
                case "RENAME_USER":
                    JObject name22 = new JObject();
                    name22.Add("name", "NEW_VALUE");

                    JObject userEmail31 = new JObject();
                    userEmail31.Add("name", "USER_EMAIL");

                    what = "User: " + defaultParser.GetEventParameterFieldValue(evt, "value", userEmail31) + " renamed to: " + defaultParser.GetEventParameterFieldValue(evt, "value", name22) + ".";
                    break;

                // User, then the DOMAIN_NAME value, which the text calls the account.
                case "RESEND_USER_INVITE":
                    JObject domainName63 = new JObject();
                    domainName63.Add("name", "DOMAIN_NAME");

                    JObject userEmail32 = new JObject();
                    userEmail32.Add("name", "USER_EMAIL");

                    what = "User: " + defaultParser.GetEventParameterFieldValue(evt, "value", userEmail32) + " has being sent invitation to sign up for account: " + defaultParser.GetEventParameterFieldValue(evt, "value", domainName63) + ".";

                    break;

                // A single user lookup.
                case "RESET_SIGNIN_COOKIES":
                    JObject userEmail33 = new JObject();
                    userEmail33.Add("name", "USER_EMAIL");
                    what = " Cookies reset for: " + defaultParser.GetEventParameterFieldValue(evt, "value", userEmail33) + " and forced re-login.";
                    break;

                // A single user lookup.
                case "REVOKE_ADMIN_PRIVILEGE":
                    JObject userEmail34 = new JObject();
                    userEmail34.Add("name", "USER_EMAIL");
                    what = " Admin privilege of: " + defaultParser.GetEventParameterFieldValue(evt, "value", userEmail34) + " revoked.";
                    break;

                // ASP_ID and user email.
                case "REVOKE_ASP":
                    JObject aspId = new JObject();
                    aspId.Add("name", "ASP_ID");

                    JObject userEmail35 = new JObject();
                    userEmail35.Add("name", "USER_EMAIL");

                    what = "Application specific password with ID " + defaultParser.GetEventParameterFieldValue(evt, "value", aspId) + " issued by user " + defaultParser.GetEventParameterFieldValue(evt, "value", userEmail35) + " revoked.";

                    break;

                // Both labels share this body, so device-token and single-token revocations
                // produce the same sentence, using DEVICE_ID as the OAuth ID.
                case "REVOKE_3LO_TOKEN":
                case "REVOKE_3LO_DEVICE_TOKENS":
                    JObject deviceId7 = new JObject();
                    deviceId7.Add("name", "DEVICE_ID");

                    JObject userEmail36 = new JObject();
                    userEmail36.Add("name", "USER_EMAIL");

                    what = "3-legged OAuth with ID " + defaultParser.GetEventParameterFieldValue(evt, "value", deviceId7) + " issued by user " + defaultParser.GetEventParameterFieldValue(evt, "value", userEmail36) + " revoked.";

                    break;

                // A single user lookup.
                case "REVOKE_SECURITY_KEY":
                    JObject userEmail37 = new JObject();
                    userEmail37.Add("name", "USER_EMAIL");
                    what = "Security key for 2-step verification of user: " + defaultParser.GetEventParameterFieldValue(evt, "value", userEmail37) + " has been revoked. ";
                    break;

                // A single user lookup.
                case "SUSPEND_USER":
                    JObject userEmail38 = new JObject();
                    userEmail38.Add("name", "USER_EMAIL");
                    what = "User: " + defaultParser.GetEventParameterFieldValue(evt, "value", userEmail38) + " has been suspended. ";
                    break;

                // User, then new value.
                case "TOGGLE_AUTOMATIC_CONTACT_SHARING":
                    JObject newValue75 = new JObject();
                    newValue75.Add("name", "NEW_VALUE");

                    JObject userEmail39 = new JObject();
                    userEmail39.Add("name", "USER_EMAIL");
                    what = "Automatic contact sharing for: " + defaultParser.GetEventParameterFieldValue(evt, "value", userEmail39) + " changed to: " + defaultParser.GetEventParameterFieldValue(evt, "value", newValue75) + ".";
                    break;

                // A single user lookup.
                case "UNDELETE_USER":
                    JObject userEmail40 = new JObject();
                    userEmail40.Add("name", "USER_EMAIL");
                    what = "User: " + defaultParser.GetEventParameterFieldValue(evt, "value", userEmail40) + " has been undeleted. ";
                    break;

                // A single user lookup.
                case "UNSUSPEND_USER":
                    JObject userEmail41 = new JObject();
                    userEmail41.Add("name", "USER_EMAIL");
                    what = "User: " + defaultParser.GetEventParameterFieldValue(evt, "value", userEmail41) + " has been unsuspended. ";
                    break;

                // The user is looked up before the birthdate, matching the text's order.
                case "UPDATE_BIRTHDATE":
                    JObject birthDate = new JObject();
                    birthDate.Add("name", "BIRTHDATE");

                    JObject userEmail42 = new JObject();
                    userEmail42.Add("name", "USER_EMAIL");

                    what = "Birthdate of User: " + defaultParser.GetEventParameterFieldValue(evt, "value", userEmail42) + " has been updated to: " + defaultParser.GetEventParameterFieldValue(evt, "value", birthDate) + ".";
                    break;

                // User, then domain.
                case "USER_INVITE":
                    JObject domainName64 = new JObject();
                    domainName64.Add("name", "DOMAIN_NAME");

                    JObject userEmail43 = new JObject();
                    userEmail43.Add("name", "USER_EMAIL");
                    what = "User: " + defaultParser.GetEventParameterFieldValue(evt, "value", userEmail43) + " has received the invitation to sign up with the account: " + defaultParser.GetEventParameterFieldValue(evt, "value", domainName64) + ".";
                    break;

                // User, then domain.
                case "VIEW_TEMP_PASSWORD":
                    JObject domainName65 = new JObject();
                    domainName65.Add("name", "DOMAIN_NAME");

                    JObject userEmail44 = new JObject();
                    userEmail44.Add("name", "USER_EMAIL");
                    what = "User: " + defaultParser.GetEventParameterFieldValue(evt, "value", userEmail44) + " has viewed the temporary password for the account: " + defaultParser.GetEventParameterFieldValue(evt, "value", domainName65) + ".";

                    break;

                // The user-attribute changes below share one shape: user email, old value, new
                // value, three lookups.
                case "CHANGE_USER_PHONE_NUMBER":
                    JObject userEmail45 = new JObject();
                    userEmail45.Add("name", "USER_EMAIL");

                    JObject oldValue41 = new JObject();
                    oldValue41.Add("name", "OLD_VALUE");
                    JObject newValue76 = new JObject();
                    newValue76.Add("name", "NEW_VALUE");
                    what = "Phone no of the user : " + defaultParser.GetEventParameterFieldValue(evt, "value", userEmail45) + " has been changed from " + defaultParser.GetEventParameterFieldValue(evt, "value", oldValue41) + " to " + defaultParser.GetEventParameterFieldValue(evt, "value", newValue76) + ".";
                    break;

                // Four lookups: custom field name, user, old and new values.
                case "CHANGE_USER_CUSTOM_FIELD":
                    JObject customFeild = new JObject();
                    customFeild.Add("name", "USER_CUSTOM_FIELD");

                    JObject userEmail46 = new JObject();
                    userEmail46.Add("name", "USER_EMAIL");

                    JObject oldValue42 = new JObject();
                    oldValue42.Add("name", "OLD_VALUE");

                    JObject newValue77 = new JObject();
                    newValue77.Add("name", "NEW_VALUE");

                    what = "Custom field : " + defaultParser.GetEventParameterFieldValue(evt, "value", customFeild) + " of the user : " + defaultParser.GetEventParameterFieldValue(evt, "value", userEmail46) + " has been changed from " + defaultParser.GetEventParameterFieldValue(evt, "value", oldValue42) + " to " + defaultParser.GetEventParameterFieldValue(evt, "value", newValue77) + ".";
                    break;

                // User, old and new external id.
                case "CHANGE_USER_EXTERNAL_ID":
                    JObject userEmail47 = new JObject();
                    userEmail47.Add("name", "USER_EMAIL");

                    JObject oldValue64 = new JObject();
                    oldValue64.Add("name", "OLD_VALUE");

                    JObject newValue78 = new JObject();
                    newValue78.Add("name", "NEW_VALUE");

                    what = "External ID of the user : " + defaultParser.GetEventParameterFieldValue(evt, "value", userEmail47) + " has been changed from " + defaultParser.GetEventParameterFieldValue(evt, "value", oldValue64) + " to " + defaultParser.GetEventParameterFieldValue(evt, "value", newValue78) + ".";
                    break;

                // User, old and new organization.
                case "CHANGE_USER_ORGANIZATION":
                    JObject userEmail48 = new JObject();
                    userEmail48.Add("name", "USER_EMAIL");

                    JObject oldValue65 = new JObject();
                    oldValue65.Add("name", "OLD_VALUE");
                    JObject newValue79 = new JObject();
                    newValue79.Add("name", "NEW_VALUE");

                    what = "Organization of the user : " + defaultParser.GetEventParameterFieldValue(evt, "value", userEmail48) + " has been changed from " + defaultParser.GetEventParameterFieldValue(evt, "value", oldValue65) + " to " + defaultParser.GetEventParameterFieldValue(evt, "value", newValue79) + ".";

                    break;

                // User, old and new relation.
                case "CHANGE_USER_RELATION":
                    JObject userEmail49 = new JObject();
                    userEmail49.Add("name", "USER_EMAIL");

                    JObject oldValue66 = new JObject();
                    oldValue66.Add("name", "OLD_VALUE");
                    JObject newValue80 = new JObject();
                    newValue80.Add("name", "NEW_VALUE");

                    what = "Relation of the user : " + defaultParser.GetEventParameterFieldValue(evt, "value", userEmail49) + " has been changed from " + defaultParser.GetEventParameterFieldValue(evt, "value", oldValue66) + " to " + defaultParser.GetEventParameterFieldValue(evt, "value", newValue80) + ".";

                    break;

                // User, old and new address.
                case "CHANGE_USER_ADDRESS":

                    JObject userEmail50 = new JObject();
                    userEmail50.Add("name", "USER_EMAIL");

                    JObject oldValue67 = new JObject();
                    oldValue67.Add("name", "OLD_VALUE");
                    JObject newValue81 = new JObject();
                    newValue81.Add("name", "NEW_VALUE");

                    what = "Address of the user : " + defaultParser.GetEventParameterFieldValue(evt, "value", userEmail50) + " has been changed from " + defaultParser.GetEventParameterFieldValue(evt, "value", oldValue67) + " to " + defaultParser.GetEventParameterFieldValue(evt, "value", newValue81) + ".";

                    break;

                // A single user lookup.
                case "UNBLOCK_USER_SESSION":
                    JObject userEmail51 = new JObject();
                    userEmail51.Add("name", "USER_EMAIL");

                    what = "Session of the user : " + defaultParser.GetEventParameterFieldValue(evt, "value", userEmail51) + " has been unblocked.";
                    break;

                // Field, schema, old and new values, four lookups.
                case "UPDATE_CUSTOM_USER_FIELD":
                    JObject customFeild52 = new JObject();
                    customFeild52.Add("name", "USER_CUSTOM_FIELD");

                    JObject schema = new JObject();
                    schema.Add("name", "CUSTOM_USER_SCHEMA_NAME");
                    JObject oldValue53 = new JObject();
                    oldValue53.Add("name", "OLD_VALUE");

                    JObject newValue82 = new JObject();
                    newValue82.Add("name", "NEW_VALUE");

                    what = "Custom field : " + defaultParser.GetEventParameterFieldValue(evt, "value", customFeild52) + " of the schema : " + defaultParser.GetEventParameterFieldValue(evt, "value", schema) + " has been changed from " + defaultParser.GetEventParameterFieldValue(evt, "value", oldValue53) + " to " + defaultParser.GetEventParameterFieldValue(evt, "value", newValue82) + ".";

                    break;

                // Schema name, then user.
                case "DELETE_CUSTOM_USER_SCHEMA":
                    JObject customUserSchema = new JObject();
                    customUserSchema.Add("name", "CUSTOM_USER_SCHEMA_NAME");

                    JObject userEmail52 = new JObject();
                    userEmail52.Add("name", "USER_EMAIL");

                    what = "Custom user schema : " + defaultParser.GetEventParameterFieldValue(evt, "value", customUserSchema) + " of the user : " + defaultParser.GetEventParameterFieldValue(evt, "value", userEmail52) + " has been deleted.";
                    break;

                // A single user lookup.
                case "GENERATE_2SV_SCRATCH_CODES":
                    JObject userEmail53 = new JObject();
                    userEmail53.Add("name", "USER_EMAIL");
                    what = "Two step verification scratch codes for the user : " + defaultParser.GetEventParameterFieldValue(evt, "value", userEmail53) + " is generated.";
                    break;

                // A single user lookup.
                case "USERS_BULK_UPLOAD_NOTIFICATION_SENT":
                    JObject userEmail54 = new JObject();
                    userEmail54.Add("name", "USER_EMAIL");
                    what = "Notification of bulk users upload sent to " + defaultParser.GetEventParameterFieldValue(evt, "value", userEmail54) + ".";
                    break;

                // The total is looked up twice, once per mention in the text. Example: total 10,
                // failed 2 gives "A total 10 users selected for upload. 2 out of 10 users failed
                // to be uploaded.".
                case "USERS_BULK_UPLOAD":
                    JObject bulkUploadTotalUsersNumber1 = new JObject();
                    bulkUploadTotalUsersNumber1.Add("name", "BULK_UPLOAD_TOTAL_USERS_NUMBER");

                    JObject bulkUploadFailUsersNumber1 = new JObject();
                    bulkUploadFailUsersNumber1.Add("name", "BULK_UPLOAD_FAIL_USERS_NUMBER");

                    what = "A total " + defaultParser.GetEventParameterFieldValue(evt, "value", bulkUploadTotalUsersNumber1) + " users selected for upload. " + defaultParser.GetEventParameterFieldValue(evt, "value", bulkUploadFailUsersNumber1) + " out of " + defaultParser.GetEventParameterFieldValue(evt, "value", bulkUploadTotalUsersNumber1) + " users failed to be uploaded.";

                    break;

                // A single schema lookup.
                case "CREATE_CUSTOM_USER_SCHEMA":
                    JObject customUserSchema1 = new JObject();
                    customUserSchema1.Add("name", "CUSTOM_USER_SCHEMA_NAME");
                    what = "A custom user schema : " + defaultParser.GetEventParameterFieldValue(evt, "value", customUserSchema1) + " is created.";
                    break;

                // Schema, old and new display names.
                case "CHANGE_CUSTOM_USER_SCHEMA_DISPLAY_NAME":
                    JObject customeUserSchema2 = new JObject();
                    customeUserSchema2.Add("name", "CUSTOM_USER_SCHEMA_NAME");

                    JObject oldValue54 = new JObject();
                    oldValue54.Add("name", "OLD_VALUE");
                    JObject newValue83 = new JObject();
                    newValue83.Add("name", "NEW_VALUE");

                    what = "Custom user schema display name for the schema : " + defaultParser.GetEventParameterFieldValue(evt, "value", customeUserSchema2) + " has been changed from " + defaultParser.GetEventParameterFieldValue(evt, "value", oldValue54) + " to " + defaultParser.GetEventParameterFieldValue(evt, "value", newValue83) + ".";

                    break;

                // Field name, then schema name.
                case "CREATE_CUSTOM_USER_FIELD":
                    JObject customUserField = new JObject();
                    customUserField.Add("name", "CUSTOM_USER_FIELD_NAME");

                    JObject customUserSchema4 = new JObject();
                    customUserSchema4.Add("name", "CUSTOM_USER_SCHEMA_NAME");
                    what = "Custom user field : " + defaultParser.GetEventParameterFieldValue(evt, "value", customUserField) + " for the schema : " + defaultParser.GetEventParameterFieldValue(evt, "value", customUserSchema4) + " is created.";

                    break;

                // Schema, old and new description.
                case "CHANGE_CUSTOM_USER_SCHEMA_DESCRIPTION":
                    JObject customUserSchema5 = new JObject();
                    customUserSchema5.Add("name", "CUSTOM_USER_SCHEMA_NAME");

                    JObject oldValue55 = new JObject();
                    oldValue55.Add("name", "OLD_VALUE");

                    JObject newValue84 = new JObject();
                    newValue84.Add("name", "NEW_VALUE");

                    what = "Description of the custom user schema : " + defaultParser.GetEventParameterFieldValue(evt, "value", customUserSchema5) + " has been changed from : " + defaultParser.GetEventParameterFieldValue(evt, "value", oldValue55) + " to " + defaultParser.GetEventParameterFieldValue(evt, "value", newValue84) + ".";

                    break;

                // A single user lookup.
                case "UNENROLL_USER_FROM_STRONG_AUTH":
                    JObject userEmail55 = new JObject();
                    userEmail55.Add("name", "USER_EMAIL");
                    what = "User " + defaultParser.GetEventParameterFieldValue(evt, "value", userEmail55) + " has been unenrolled from strong auth.";
                    break;

                // Field name, then schema name, mirroring creation.
                case "DELETE_CUSTOM_USER_FIELD":
                    JObject customUserField53 = new JObject();
                    customUserField53.Add("name", "CUSTOM_USER_FIELD_NAME");

                    JObject customUserSchema6 = new JObject();
                    customUserSchema6.Add("name", "CUSTOM_USER_SCHEMA_NAME");

                    what = "Custom user field : " + defaultParser.GetEventParameterFieldValue(evt, "value", customUserField53) + " for the schema : " + defaultParser.GetEventParameterFieldValue(evt, "value", customUserSchema6) + " is deleted.";
                    break;

                // Unlisted names get a generic sentence from the raw name and objName. Example:
                // name FOO with objName D gives "Operation : FOO performed on D.", or "performed
                // on N/A." if nothing resolved.
                default:
                    what = "Operation : " + name + " performed on " + objName + ".";
                    break;
            }
            // The string converts implicitly to a JToken here; the caller turns it back into text
            // with ToString.
            return what;
        }

        /// <summary>
        /// Returns the record's "events" token as an enumerable of entries. A record without that
        /// property yields null, and the caller's foreach then throws.
        /// </summary>
        IEnumerable<JToken> GetPrimaryEvents(JToken evt)
        {
            // A JToken enumerates its children, so an "events" array yields its entries in order
            // and an empty array yields none.
            return evt["events"];
        }

        /// <summary>
        /// Maps one record to one AuditEvent per entry of its "events" array, in array order.
        /// Header fields are read once and shared by every event produced. An empty array gives an
        /// empty list. If any entry throws, the exception propagates and the events built so far
        /// are discarded with the local list.
        /// </summary>
        public IEnumerable<AuditEvent> SelectMappedMultiple(JToken evt)
        {
            // Collected locally and returned only after the loop finishes, so callers never see a
            // partially filled result.
            List<AuditEvent> mappedEvents = new List<AuditEvent>();
            // The header fields are read before the loop: a failure here stops the call before any
            // entry is examined.
            String who = (String)defaultParser.GetFieldWho(evt);
            // The timestamp from the shared parser is cast to DateTime and shared by every event
            // from this record.
            DateTime when = (DateTime)defaultParser.GetFieldWhen(evt);
            // The location value is converted to text once and copied into each AuditEvent.
            String where = defaultParser.GetFieldWhere(evt).ToString();
            // A fixed vendor literal: every event built here carries the same vendor text.
            String vendor = "GSuite";
            // Severity is left empty for every event; nothing in this class derives it.
            String severity = "";
            // The component name is read once from the whole record, not per entry.
            String component = defaultParser.GetFieldComponentName(evt);
            // The from field is also record-level and turned into text once.
            String from = defaultParser.GetFieldFrom(evt).ToString();

            // The entries of the record's "events" array, enumerated in document order.
            IEnumerable<JToken> events = GetPrimaryEvents(evt);
            // Each entry becomes exactly one AuditEvent; none are skipped or merged.
            foreach (var eventItr in events)
            {
                // Computed here and again inside GetFieldWhatMulti for the same entry, so each
                // entry's parameters are resolved twice for the object name.
                string objName = GetFieldObjectNameMulti(eventItr).ToString();
                // An entry without "type" throws here as well, though GetFieldObjectNameMulti
                // above would already have thrown for it.
                string type = eventItr["type"].ToString();
                // The raw event name becomes the action; GetFieldWhatMulti switches on this same
                // value.
                string action = eventItr["name"].ToString();
                // The sentence for this entry, which may contain CRLF line breaks for some names.
                string what = GetFieldWhatMulti(eventItr).ToString();

                // Argument order is vendor, object name, type, who, when, action, what, where,
                // severity, component, from; swapping any of the string arguments still compiles,
                // so the order must match AuditEvent's constructor.
                AuditEvent aEvent = new AuditEvent(vendor, objName, type, who, when, action, what, where, severity, component, from);
                mappedEvents.Add(aEvent);
            }

            // The list holds one event per entry in array order, or none for an empty array.
            return mappedEvents;
        }
    }
}
