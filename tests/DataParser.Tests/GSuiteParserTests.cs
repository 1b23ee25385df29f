/*
 * Parses G Suite activity JSON for one application at a time and checks the audit events each
 * application's rules produce. The tests cover which events become audit events and how
 * ObjectName, ObjectType, Operation and What are filled. Every item has the same time, actor and
 * IP, so those fields are checked only once. With no Severity.xml in the folder, severity is Low.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ParserInterfaces;
using Xunit;

namespace DataParser.Tests
{
    public class GSuiteParserTests
    {
        /// <summary>
        /// This is every item's UTC time, as the parser returns it in local time.
        /// </summary>
        private static readonly DateTime When = new DateTime(2020, 1, 1, 10, 0, 0, DateTimeKind.Utc).ToLocalTime();

        private static string Item(string application, string events)
        {
            return "{'id':{'time':'2020-01-01T10:00:00.000Z','uniqueQualifier':'1','applicationName':'" + application + "'},"
                 + "'actor':{'email':'alice@example.com'},'ipAddress':'10.0.0.1','events':[" + events + "]}";
        }

        /// <summary>
        /// Builds a fresh component folder for each call, parses, and checks that the parser flags
        /// the data for insertion. The events are read before the folder is deleted.
        /// </summary>
        private static List<AuditEvent> Parse(params string[] items)
        {
            using (ComponentFolder folder = new ComponentFolder("GSuite"))
            {
                string file = folder.RawData("activities.json", "{'kind':'admin#reports#activities','items':[" + string.Join(",", items) + "]}");
                GSuiteParser parser = new GSuiteParser("GComp");
                List<AuditEvent> events = parser.ParseEvents(file).ToList();
                Assert.True(parser.FlagForDataInsertion());
                return events;
            }
        }

        [Fact]
        public void DriveGivesOneEventPerPrimaryEventAndDropsItemsWithoutOne()
        {
            // There are three drive items. The first has two primary events and one that is not
            // primary, the second has none, and the third has one primary access change.
            List<AuditEvent> events = Parse(
                Item("drive", "{'name':'edit','parameters':[{'name':'primary_event','boolValue':true},{'name':'doc_title','value':'Plan'},{'name':'doc_type','value':'document'}]},"
                            + "{'name':'view','parameters':[{'name':'primary_event','boolValue':false},{'name':'doc_title','value':'Plan'},{'name':'doc_type','value':'document'}]},"
                            + "{'name':'trash','parameters':[{'name':'primary_event','boolValue':true},{'name':'doc_title','value':'Old'},{'name':'doc_type','value':'folder'}]}"),
                Item("drive", "{'name':'view','parameters':[{'name':'primary_event','boolValue':false},{'name':'doc_title','value':'Hidden'},{'name':'doc_type','value':'document'}]}"),
                Item("drive", "{'name':'change_user_access','parameters':[{'name':'primary_event','boolValue':true},{'name':'doc_title','value':'Plan'},{'name':'doc_type','value':'document'},"
                            + "{'name':'target_user','value':'bob@example.com'},{'name':'old_value','multiValue':'can_view'},{'name':'new_value','multiValue':'can_edit'}]}"));

            // Only events whose primary_event is true give audit events, so the second item gives
            // none.
            Assert.Equal(3, events.Count);
            AuditEvent edit = events[0];
            // A drive document's ObjectType is file, and What is built from the operation and the
            // doc_title.
            Assert.Equal(new[] { "GSuite", "Plan", "file", "alice@example.com", "edit", "Item Edited : Plan.", "N/A", "GComp", "10.0.0.1", "Low" },
                         new[] { edit.ServerName, edit.ObjectName, edit.ObjectType, edit.Who, edit.Operation, edit.What, edit.Where, edit.Component, edit.From, edit.Severity });
            Assert.Equal(When, edit.When);
            // A folder keeps its doc_type as its ObjectType.
            Assert.Equal(new[] { "trash", "folder", "Item Trashed : Old." }, new[] { events[1].Operation, events[1].ObjectType, events[1].What });
            // An access change names the target user and the old and new multiValue parameters.
            Assert.Equal("Access scope for bob@example.com changed from : can_view to : can_edit.", events[2].What);
        }

        [Fact]
        public void LoginSuccessWithIsSuspiciousBecomesLoginSuspicious()
        {
            // There are three login events: a suspicious success, a plain success and a failure
            // with its reason.
            List<AuditEvent> events = Parse(Item("login",
                "{'name':'login_success','parameters':[{'name':'login_type','value':'google_password'},{'name':'is_suspicious','boolValue':true}]},"
              + "{'name':'login_success','parameters':[{'name':'login_type','value':'google_password'}]},"
              + "{'name':'login_failure','parameters':[{'name':'login_type','value':'google_password'},{'name':'login_failure_type','value':'login_failure_invalid_password'}]}"));

            // A login_success that carries is_suspicious true becomes login_suspicious and gets
            // its own What.
            Assert.Equal(new[] { "login_suspicious", "login_success", "login_failure" }, events.Select(e => e.Operation));
            // A failure's What gives the login_failure_type as the reason.
            Assert.Equal(new[] { "alice@example.com Suspiciously Logged in.", "alice@example.com Logged in.", "Login Failed. Reason : login_failure_invalid_password." },
                         events.Select(e => e.What));
            // login_type is the ObjectType of every login event.
            Assert.All(events, e => Assert.Equal("google_password", e.ObjectType));
        }

        [Fact]
        public void SamlGivesTheWhatOfLoginSuccessAndFailure()
        {
            List<AuditEvent> events = Parse(Item("saml",
                "{'name':'login_success','parameters':[{'name':'application_name','value':'Jira'}]},"
              + "{'name':'login_failure','parameters':[{'name':'application_name','value':'Jira'},{'name':'failure_type','value':'failure_app_not_configured_for_user'}]}"));

            // SAML appends the application_name to the What of both a success and a failure.
            Assert.Equal(new[] { "alice@example.com Logged in. Application Name : Jira", "Login Failed. Reason : failure_app_not_configured_for_user. Application Name : Jira." },
                         events.Select(e => e.What));
            // Every SAML event has the fixed ObjectType Login.
            Assert.All(events, e => Assert.Equal("Login", e.ObjectType));
        }

        [Fact]
        public void MobileGivesDeviceModelAsObjectAndDeviceTypeAsType()
        {
            // The second mobile event lacks DEVICE_TYPE and has no OS parameters.
            List<AuditEvent> events = Parse(Item("mobile",
                "{'name':'OS_UPDATED_EVENT','parameters':[{'name':'DEVICE_MODEL','value':'Pixel 4'},{'name':'DEVICE_TYPE','value':'ANDROID'},"
              + "{'name':'OS_PROPERTY','value':'Version'},{'name':'OLD_VALUE','value':'10'},{'name':'NEW_VALUE','value':'11'}]},"
              + "{'name':'DEVICE_SYNC_EVENT','parameters':[{'name':'DEVICE_MODEL','value':'Pixel 4'}]}"));

            // OS_UPDATED_EVENT builds What from OS_PROPERTY, OLD_VALUE and NEW_VALUE, while other
            // events get a generic What that names the operation and the device.
            Assert.Equal(new[] { "Pixel 4", "ANDROID", "OS_UPDATED_EVENT", "Version updated on Pixel 4 from 10 to 11." },
                         new[] { events[0].ObjectName, events[0].ObjectType, events[0].Operation, events[0].What });
            // A parameter that the event lacks is N/A.
            Assert.Equal(new[] { "N/A", "Operation : DEVICE_SYNC_EVENT performed on device : Pixel 4." }, new[] { events[1].ObjectType, events[1].What });
        }

        [Fact]
        public void TokenGivesAppNameAsObjectAndScopesInWhat()
        {
            // The scope parameter is a JSON array rather than a single value.
            AuditEvent evt = Parse(Item("token",
                "{'name':'authorize','parameters':[{'name':'app_name','value':'Slack'},{'name':'scope','multiValue':['email','profile']}]}")).Single();

            Assert.Equal(new[] { "Slack", "Token", "authorize" }, new[] { evt.ObjectName, evt.ObjectType, evt.Operation });
            Assert.StartsWith("alice@example.com Authorized access to : Slack for scopes : ", evt.What);
            // The scopes appear quoted in What. Each is checked on its own, so their exact layout
            // is left open.
            Assert.Contains("\"email\"", evt.What);
            Assert.Contains("\"profile\"", evt.What);
        }

        [Fact]
        public void GroupsGivesGroupEmailAsObject()
        {
            // add_user has user and role parameters, while archive_group has only the group.
            List<AuditEvent> events = Parse(Item("groups",
                "{'name':'add_user','parameters':[{'name':'group_email','value':'team@example.com'},{'name':'user_email','value':'bob@example.com'},{'name':'member_role','value':'MEMBER'}]},"
              + "{'name':'archive_group','parameters':[{'name':'group_email','value':'team@example.com'}]}"));

            // A group event's ObjectType is the fixed text groups, and add_user puts the user and
            // the role in What.
            Assert.Equal(new[] { "team@example.com", "groups", "User bob@example.com added to the group with roles MEMBER." },
                         new[] { events[0].ObjectName, events[0].ObjectType, events[0].What });
            // Other group operations get a generic What that names the group.
            Assert.Equal("Operation : archive_group performed on group : team@example.com.", events[1].What);
        }

        [Fact]
        public void RulesGivesRuleNameAsObject()
        {
            AuditEvent evt = Parse(Item("rules",
                "{'name':'rule_match','parameters':[{'name':'rule_name','value':'DLP'},{'name':'actions','value':'block'},{'name':'application','value':'drive'},{'name':'has_content_match','value':'true'}]}")).Single();

            // rule_match joins rule_name, actions, application and has_content_match into What.
            Assert.Equal(new[] { "DLP", "rules", "The matching of rule DLP for actions block on drive is true." },
                         new[] { evt.ObjectName, evt.ObjectType, evt.What });
        }

        [Fact]
        public void ChatGivesTheHangoutWhat()
        {
            // This event has no parameters.
            AuditEvent evt = Parse(Item("chat", "{'name':'room_created'}")).Single();

            // With no object parameter, ObjectName is N/A and ObjectType is the application name.
            Assert.Equal(new[] { "N/A", "chat", "room_created", "room_created on chat by alice@example.com." },
                         new[] { evt.ObjectName, evt.ObjectType, evt.Operation, evt.What });
        }

        [Fact]
        public void CalendarGivesCalendarIdAsObject()
        {
            // Both calendar events carry calendar_id, which becomes their ObjectName.
            List<AuditEvent> events = Parse(Item("calendar", "{'name':'create_calendar','parameters':[{'name':'calendar_id','value':'cal1'}]},"
                                                           + "{'name':'print_calendar','parameters':[{'name':'calendar_id','value':'cal1'}]}"));

            // create_calendar has its own What, and other calendar operations get the generic one.
            Assert.Equal(new[] { "cal1", "Google Calendar", "Calendar created: cal1." }, new[] { events[0].ObjectName, events[0].ObjectType, events[0].What });
            Assert.Equal("Operation : print_calendar performed on calendar : cal1.", events[1].What);
        }

        [Fact]
        public void AdminTakesObjectAndWhatFromEventTypeAndName()
        {
            // For admin events, each event's type becomes its ObjectType, and its name decides how
            // ObjectName and What are built from its parameters.
            List<AuditEvent> events = Parse(Item("admin",
                "{'type':'DELEGATED_ADMIN_SETTINGS','name':'ASSIGN_ROLE','parameters':[{'name':'ROLE_NAME','value':'Helpdesk'},{'name':'USER_EMAIL','value':'bob@example.com'}]},"
              + "{'type':'USER_SETTINGS','name':'CREATE_USER','parameters':[{'name':'USER_EMAIL','value':'carol@example.com'}]},"
              + "{'type':'USER_SETTINGS','name':'ADD_NICKNAME','parameters':[{'name':'USER_EMAIL','value':'carol@example.com'},{'name':'USER_NICKNAME','value':'caro@example.com'}]}"));

            // ASSIGN_ROLE takes the role as ObjectName and names both the role and the user in
            // What.
            Assert.Equal(new[] { "Helpdesk", "DELEGATED_ADMIN_SETTINGS", "Role-Helpdesk is assigned to user-bob@example.com." },
                         new[] { events[0].ObjectName, events[0].ObjectType, events[0].What });
            // CREATE_USER takes USER_EMAIL as ObjectName.
            Assert.Equal(new[] { "carol@example.com", "USER_SETTINGS", "carol@example.com created." },
                         new[] { events[1].ObjectName, events[1].ObjectType, events[1].What });
            // ADD_NICKNAME names both the nickname and the user.
            Assert.Equal("caro@example.com created as a nickname of: carol@example.com.", events[2].What);
        }

        [Fact]
        public void OtherApplicationsAreMappedByMappingXmlAndGplusIsDropped()
        {
            // This is a meet item with two events plus a gplus item, and the test expects exactly
            // one event in all.
            AuditEvent evt = Parse(
                Item("meet", "{'type':'call','name':'call_ended'},{'type':'call','name':'presentation_started'}"),
                Item("gplus", "{'type':'post','name':'create_post'}")).Single();

            // Through Mapping.xml, ObjectName is the first event's type and ObjectType is the
            // application. Operation is the first event's name, and What is all event names joined
            // with a comma.
            Assert.Equal(new[] { "GSuite", "call", "meet", "alice@example.com", "call_ended", "call_ended, presentation_started", "N/A", "GComp", "10.0.0.1" },
                         new[] { evt.ServerName, evt.ObjectName, evt.ObjectType, evt.Who, evt.Operation, evt.What, evt.Where, evt.Component, evt.From });
            // The UTC time with fractional seconds still comes back as the local When.
            Assert.Equal(When, evt.When);
        }
    }
}
