/*
 * Turns one GSuite calendar audit record into a list of AuditEvent objects, one per entry in its
 * events array. SelectMappedMultiple reads the fields shared by the whole record (who, when, from,
 * where, component name) once through the injected GSuiteParser, then walks each inner event. For
 * each inner event, GetFieldObjectNameMulti fetches the calendar_id parameter, and
 * GetFieldWhatMulti picks a readable sentence by the event's name and fills it from parameters
 * looked up through the same parser. The parser given to the constructor is the only state, shared
 * by every method and never replaced.
 */
using Newtonsoft.Json.Linq;
using ParserInterfaces;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DataParser
{
    /**
     * Class for parsing the Gsuite calendar events
     */
    public class GCalendarParser : IGSuiteParser
    {

        /**
         * Constructor
         * Needs the generic GSuiteParser (Event->List<AuditEvent>) datatype
         */
        private GSuiteParser defaultParser;

        /// <summary>
        /// Keeps the given parser for every later lookup; nothing here checks it for null, so a
        /// null parser only fails at the first lookup.
        /// </summary>
        public GCalendarParser(GSuiteParser parser)
        {
            defaultParser = parser;
        }

        /**
         * returns Jtoken with calendar name of the event
         * will return example: "cal_id_1"
         */
        JToken GetFieldObjectNameMulti(JToken evt)
        {
            // The match object carries only a name, calendar_id; it is handed to
            // GetEventParameterFieldValue together with the field name "value", the same pairing
            // every lookup in this class uses.
            var search = new JObject();
            search.Add("name", "calendar_id");

            return defaultParser.GetEventParameterFieldValue(evt, "value", search);
        }

        /**
         * returns Jtoken with the event description
         * for example : 'Access Level: writer changed for: <grantee email>.'
         */
        JToken GetFieldWhatMulti(JToken evt)
        {
            // Starts empty, but every branch of the switch below assigns it, so the empty string
            // is never returned.
            string what = "";
            // Computed before the switch yet read only by the default branch; it still runs for
            // every event, so the calendar_id lookup happens even for names that have their own
            // case.
            string objName = GetFieldObjectNameMulti(evt).ToString();
            // The name property picks the branch and must be present: a missing one gives null,
            // and ToString then throws.
            string evtName = evt["name"].ToString();
            // Each case builds fresh single-key match objects and splices the looked-up values
            // into a fixed sentence; string concatenation turns the returned tokens into text and
            // a null result into nothing, so an absent parameter leaves a gap rather than an
            // error.
            switch (evtName)
            {
                case ("change_calendar_acls"):
                    var accessLevel = new JObject();
                    accessLevel.Add("name", "access_level");

                    var granteeEmail = new JObject();
                    granteeEmail.Add("name", "grantee_email");

                    what = "Access Level: " + defaultParser.GetEventParameterFieldValue(evt, "value", accessLevel)
                    + " changed for: " + defaultParser.GetEventParameterFieldValue(evt, "value", granteeEmail) + ".";
                    break;
                case ("change_calendar_country"):
                    var calCountry = new JObject();
                    calCountry.Add("name", "calendar_country");
                    // A calendar_country value of FR, for example, gives "Calendar country changed
                    // to: FR.".
                    what = "Calendar country changed to: " + defaultParser.GetEventParameterFieldValue(evt, "value", calCountry) + ".";
                    break;
                case ("create_calendar"):
                    var calId = new JObject();
                    calId.Add("name", "calendar_id");
                    what = "Calendar created: " + defaultParser.GetEventParameterFieldValue(evt, "value", calId) + ".";
                    break;
                case ("delete_calendar"):
                    var calId1 = new JObject();
                    calId1.Add("name", "calendar_id");
                    what = "Calendar deleted: " + defaultParser.GetEventParameterFieldValue(evt, "value", calId1) + ".";
                    break;
                case ("change_calendar_description"):

                    var calId2 = new JObject();
                    calId2.Add("name", "calendar_id");

                    var description = new JObject();
                    description.Add("name", "calendar_description");

                    // Two lookups per sentence: calendar_id first names the calendar, then the
                    // changed property; the same shape repeats for location, timezone and title
                    // below.
                    what = "Description of calendar - " + defaultParser.GetEventParameterFieldValue(evt, "value", calId2)
                    + " changed to: " + defaultParser.GetEventParameterFieldValue(evt, "value", description) + ".";
                    break;
                case ("change_calendar_location"):
                    var calId3 = new JObject();
                    calId3.Add("name", "calendar_id");
                    var location = new JObject();
                    location.Add("name", "calendar_location");

                    what = "Location of calendar - " + defaultParser.GetEventParameterFieldValue(evt, "value", calId3)
                    + " changed to: " + defaultParser.GetEventParameterFieldValue(evt, "value", location) + ".";
                    break;
                case ("change_calendar_timezone"):
                    var calIdTimeZone = new JObject();
                    calIdTimeZone.Add("name", "calendar_id");
                    var timezone = new JObject();
                    timezone.Add("name", "calendar_timezone");

                    what = "Timezone of calendar - " + defaultParser.GetEventParameterFieldValue(evt, "value", calIdTimeZone)
                    + " changed to: " + defaultParser.GetEventParameterFieldValue(evt, "value", timezone) + ".";
                    break;
                case ("change_calendar_title"):
                    var calIdTitle = new JObject();
                    calIdTitle.Add("name", "calendar_id");
                    var title = new JObject();
                    title.Add("name", "calendar_title");

                    what = "Title of calendar - " + defaultParser.GetEventParameterFieldValue(evt, "value", calIdTitle)
                    + " changed to: " + defaultParser.GetEventParameterFieldValue(evt, "value", title) + ".";
                    break;
                case ("create_event"):
                    var eventTitle = new JObject();
                    eventTitle.Add("name", "event_title");
                    // Event cases key on event_title rather than calendar_id; a title of Standup
                    // gives "Event created: Standup.".
                    what = "Event created: " + defaultParser.GetEventParameterFieldValue(evt, "value", eventTitle) + ".";
                    break;
                case ("delete_event"):
                    var eventTitle1 = new JObject();
                    eventTitle1.Add("name", "event_title");
                    what = "Event deleted: " + defaultParser.GetEventParameterFieldValue(evt, "value", eventTitle1) + ".";
                    break;
                case ("add_event_guest"):
                    var guest = new JObject();
                    guest.Add("name", "event_guest");
                    var eventTitle2 = new JObject();
                    eventTitle2.Add("name", "event_title");

                    what = "Event guest - " + defaultParser.GetEventParameterFieldValue(evt, "value", guest)
                    + " added to event: " + defaultParser.GetEventParameterFieldValue(evt, "value", eventTitle2) + ".";
                    break;
                case ("change_event_guest_response_auto"):
                    var eventTitle3 = new JObject();
                    eventTitle3.Add("name", "event_title");
                    var guest4 = new JObject();
                    guest4.Add("name", "event_guest");

                    var guestResponse4 = new JObject();
                    guestResponse4.Add("name", "event_response_status");

                    // The \r\n pairs split this text into three lines (title, guest and status),
                    // unlike the single-line text of most other cases.
                    what = "Guest response changed for event: " + defaultParser.GetEventParameterFieldValue(evt, "value", eventTitle3)
                    + ".\r\n Guest Email: " + defaultParser.GetEventParameterFieldValue(evt, "value", guest4)
                    + ".\r\n Response status: " + defaultParser.GetEventParameterFieldValue(evt, "value", guestResponse4) + ".";
                    break;
                case ("remove_event_guest"):
                    var guest2 = new JObject();
                    guest2.Add("name", "event_guest");
                    var eventTitle4 = new JObject();
                    eventTitle4.Add("name", "event_title");

                    what = "Event guest- " + defaultParser.GetEventParameterFieldValue(evt, "value", guest2)
                    + " removed from event: " + defaultParser.GetEventParameterFieldValue(evt, "value", eventTitle4) + ".";
                    break;
                case ("change_event_guest_response"):
                    var guest5 = new JObject();
                    guest5.Add("name", "event_guest");
                    var eventTitle5 = new JObject();
                    eventTitle5.Add("name", "event_title");

                    var guestResponse5 = new JObject();
                    guestResponse5.Add("name", "event_response_status");

                    // Reads three parameters; for guest g, title Standup and status accepted, the
                    // result is "Event response of guest g for event Standup changed to:
                    // accepted.".
                    what = "Event response of guest " + defaultParser.GetEventParameterFieldValue(evt, "value", guest5)
                    + " for event " + defaultParser.GetEventParameterFieldValue(evt, "value", eventTitle5)
                    + " changed to: " + defaultParser.GetEventParameterFieldValue(evt, "value", guestResponse5) + ".";
                    break;
                case ("change_event"):
                    var eventTitle6 = new JObject();
                    eventTitle6.Add("name", "event_title");
                    what = "Event modified: " + defaultParser.GetEventParameterFieldValue(evt, "value", eventTitle6) + ".";
                    break;
                case ("remove_event_from_trash"):
                    var eventTitle7 = new JObject();
                    eventTitle7.Add("name", "event_title");
                    // Here the title sits mid-sentence, so the text ends with "removed from
                    // trash." instead of with the looked-up value.
                    what = "Event " + defaultParser.GetEventParameterFieldValue(evt, "value", eventTitle7) + " removed from trash.";
                    break;
                case ("restore_event"):
                    var eventTitle8 = new JObject();
                    eventTitle8.Add("name", "event_title");
                    what = "Event restored: " + defaultParser.GetEventParameterFieldValue(evt, "value", eventTitle8) + ".";
                    break;

                case ("change_event_start_time"):

                    var eventTitle9 = new JObject();
                    eventTitle9.Add("name", "event_title");
                    // Only the title is reported; no time values are read for a start-time change.
                    what = "Start time of event " + defaultParser.GetEventParameterFieldValue(evt, "value", eventTitle9) + " changed.";
                    break;

                case ("change_event_title"):
                    var oldEventTitle = new JObject();
                    oldEventTitle.Add("name", "old_event_title");

                    var newEventTitle = new JObject();
                    newEventTitle.Add("name", "event_title");

                    // old_event_title supplies the earlier title and event_title the new one, so
                    // Draft renamed to Final gives "Title of event: Draft changed to: Final.".
                    what = "Title of event: " + defaultParser.GetEventParameterFieldValue(evt, "value", oldEventTitle)
                    + " changed to: " + defaultParser.GetEventParameterFieldValue(evt, "value", newEventTitle) + ".";
                    break;
                case ("notification_triggered"):
                    var typeNotification = new JObject();
                    typeNotification.Add("name", "notification_type");

                    var recipientEmail = new JObject();
                    recipientEmail.Add("name", "recipient_email");

                    what = "Notification of type " + defaultParser.GetEventParameterFieldValue(evt, "value", typeNotification)
                    + " sent to " + defaultParser.GetEventParameterFieldValue(evt, "value", recipientEmail) + ".";
                    break;
                case ("add_subscription"):

                    var calId6 = new JObject();
                    calId6.Add("name", "calendar_id");

                    var calendarId7 = new JObject();
                    calendarId7.Add("name", "subscriber_calendar_id");

                    var typeNotification6 = new JObject();
                    typeNotification6.Add("name", "notification_type");

                    var notification6 = new JObject();
                    notification6.Add("name", "notification_method");

                    // Values appear out of declaration order: subscriber_calendar_id, then
                    // notification_type, notification_method and calendar_id last; with sub1,
                    // event_change, email and cal1 the text is "Calendar sub1 subscribed to
                    // event_change notification via email. for cal1.".
                    what = "Calendar " + defaultParser.GetEventParameterFieldValue(evt, "value", calendarId7) 
                    + " subscribed to " + defaultParser.GetEventParameterFieldValue(evt, "value", typeNotification6)
                    + " notification via " + defaultParser.GetEventParameterFieldValue(evt, "value", notification6)
                    + ". for " + defaultParser.GetEventParameterFieldValue(evt, "value", calId6) +".";
                        break;
                case ("delete_subscription"):
                    var calIdDel = new JObject();
                    calIdDel.Add("name", "calendar_id");

                    var calendarId = new JObject();
                    calendarId.Add("name", "subscriber_calendar_id");

                    var typeNotification1 = new JObject();
                    typeNotification1.Add("name", "notification_type");

                    var notification = new JObject();
                    notification.Add("name", "notification_method");


                    // Mirrors add_subscription, with "unsubscribed from" in place of "subscribed
                    // to" and the same order of lookups.
                    what = "Calendar " + defaultParser.GetEventParameterFieldValue(evt, "value", calendarId)
                    + " unsubscribed from " + defaultParser.GetEventParameterFieldValue(evt, "value", typeNotification1)
                    + " notification via " + defaultParser.GetEventParameterFieldValue(evt, "value", notification)
                    + ". for " + defaultParser.GetEventParameterFieldValue(evt, "value", calIdDel) + ".";
                    break;
                case ("interop_exchange_resource_list_lookup_successful"):
                    var remoteEwserver = new JObject();
                    remoteEwserver.Add("name", "remote_ews_url");
                    // The interop lookups read only remote_ews_url; the two inbound cases further
                    // down read no parameters and produce fixed text.
                    what = "Successful Exchange resource list lookup performed. \r\n URL of remote exchange server contacted: "
                        + defaultParser.GetEventParameterFieldValue(evt, "value", remoteEwserver) + ".";
                    break;
                case ("interop_freebusy_lookup_outbound_successful"):
                    var remoteEwserver1 = new JObject();
                    remoteEwserver1.Add("name", "remote_ews_url");
                    what = "Calendar client successfully looked up availability information of an Exchange user." 
                        + "\r\n URL of remote exchange server contacted:" + defaultParser.GetEventParameterFieldValue(evt, "value", remoteEwserver1) + ".";
                    break;
                case ("interop_freebusy_lookup_inbound_successful"):
                    what = "Exchange client successfully looked up availability information of a Calendar user.";
                    break;
                case ("interop_exchange_resource_list_lookup_unsuccessful"):
                    var remoteEwserver3 = new JObject();
                    remoteEwserver3.Add("name", "remote_ews_url");
                    what = "Exchange resource list lookup unsuccessful. \r\n URL of remote exchange server contacted: "
                        + defaultParser.GetEventParameterFieldValue(evt, "value", remoteEwserver3) + ".";
                    break;
                case ("interop_freebusy_lookup_outbound_unsuccessful"):
                    var remoteEwserver4 = new JObject();
                    remoteEwserver4.Add("name", "remote_ews_url");
                    what = "Calendar client unsuccessful in looking up availability information of an Exchange user." 
                        + "\r\n URL of remote exchange server contacted:" + defaultParser.GetEventParameterFieldValue(evt, "value", remoteEwserver4) + ".";
                    break;
                case ("interop_freebusy_lookup_inbound_unsuccessful"):
                    what = "Exchange client unsuccessful in looking up availability information of a Calendar user.";
                    break;

                default:
                    // Any event name without its own case lands here and uses the calendar_id
                    // fetched before the switch: name foo on cal1 gives "Operation : foo performed
                    // on calendar : cal1.".
                    what = "Operation : " + evtName + " performed on calendar : " + objName + ".";
                    break;

            }
            // The string is converted implicitly to a JToken value, which SelectMappedMultiple
            // turns back into text with ToString.
            return what;
        }

        IEnumerable<JToken> GetPrimaryEvents(JToken evt)
        {
          // The events property is returned as is; a JArray enumerates its inner events, while a
          // missing property yields null and the caller's foreach then throws.
          return evt["events"];
        }

        /**
         * Complies all individual calendar events within a primary event to AuditEvents and returns a list.
         */
        public IEnumerable<AuditEvent> SelectMappedMultiple(JToken evt)
        {

            // Filled eagerly and returned whole, so every inner event is parsed before the caller
            // sees any result.
            List<AuditEvent> ret = new List<AuditEvent>();

            // Same service label for every event this class produces; the label "Google Calendar"
            // is passed literally in the constructor call below.
            string service = "GSuite";

            // First select the fields which will remain the same for all events
            string who = (string) defaultParser.GetFieldWho(evt);
            DateTime when = (DateTime) defaultParser.GetFieldWhen(evt);
            // ToString here needs both the from and where results to be non-null, or the whole
            // record fails before any inner event is read.
            string from = defaultParser.GetFieldFrom(evt).ToString();
            string where = defaultParser.GetFieldWhere(evt).ToString();
            string severity = ""; //not available for Gsuite
            string compName = defaultParser.GetFieldComponentName(evt);
            IEnumerable<JToken> primaryEvents = GetPrimaryEvents(evt);

            // One AuditEvent per inner event, each repeating the who, when, from, where and
            // component values read above; an empty events array gives an empty list.
            foreach (JToken primaryEvent in primaryEvents)
            {
                
                // Take the name and value and feed them into AuditEvent
                string objName = GetFieldObjectNameMulti(primaryEvent).ToString();
                string operation = primaryEvent["name"].ToString();
                // GetFieldWhatMulti runs the calendar_id lookup again itself, so that parameter is
                // fetched twice per event.
                string what = GetFieldWhatMulti(primaryEvent).ToString();

                // Arguments are positional, so keep this order when editing: service, object name,
                // product label, who, when, operation, text, where, severity, component name,
                // from.
                AuditEvent eventObj = new AuditEvent(
                   service, objName, "Google Calendar", who, when, operation, what, where, severity, compName, from);
                ret.Add(eventObj);
            }

            return ret;
        }

    }
}
