using System;
using System.Collections.Generic;
using System.Linq;
using Errors;
using Microsoft.Win32;
using ParserInterfaces;
using Xunit;

namespace DataParser.Tests
{
    public class DropBoxParserTests : IDisposable
    {
        /// <summary>
        /// The parser keeps run state under this key, one subkey per component.
        /// </summary>
        private const string ActLogs = "Software\\Wow6432Node\\SysazoAuditor Suite\\SysazoAuditor Suite\\ActLogs\\";

        // A component name of this test's own, whose registry keys are deleted afterwards.
        private readonly string component = "DataParserTests-" + Guid.NewGuid().ToString("N");

        public void Dispose()
        {
            // false keeps cleanup from throwing when a test wrote no keys.
            Registry.LocalMachine.DeleteSubKeyTree(ActLogs + component, false);
        }

        private string Registered(string valueName)
        {
            // Each value sits in a subkey of its own name under Universal.
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(ActLogs + component + "\\Universal\\" + valueName))
            {
                // null when the parser never wrote this value.
                return key == null ? null : (string)key.GetValue(valueName);
            }
        }

        /// <summary>
        /// One team event: the IP becomes From, the last part of the contextual path ObjectName,
        /// the asset tag ObjectType and the description What.
        /// </summary>
        private static string Record(string time, string user, string path, string tag, string eventType)
        {
            return "{'timestamp':'" + time + "','actor':{'.tag':'user','user':{'.tag':'team_member','email':'" + user + "'}},"
                 + "'origin':{'geo_location':{'ip_address':'10.2.2.1'}},'assets':[{'.tag':'" + tag + "','path':{'contextual':'" + path + "'}}],"
                 + "'event_type':{'.tag':'" + eventType + "','description':'Changed files and/or folders'}}";
        }

        [Fact]
        public void FirstRunKeepsTheNewestTimeAndLaterRunsStoreOnlyNewerRecords()
        {
            using (ComponentFolder folder = new ComponentFolder("DropBox"))
            {
                // The server name ends in a NUL, and ServerName and Where read it without it.
                folder.Write("Cloud.dat", "DropboxTeam\0");
                string first = folder.RawData("run1.json", "{'events':[" + Record("2020-01-01T10:00:00Z", "alice@example.com", "/Docs/a.txt", "file", "file_add")
                                                       + "," + Record("2020-01-02T10:00:00Z", "alice@example.com", "/Docs/b.txt", "file", "file_add") + "],'has_more':false}");
                DropBoxParser parser = new DropBoxParser(component, "OAuth");
                // A first run returns its events but flags nothing for insertion; it only records
                // the newest time as the mark.
                Assert.Equal(2, parser.ParseEvents(first).Count());
                Assert.False(parser.FlagForDataInsertion());
                // The mark holds the record's clock time unconverted, Jan 2 10:00, not a local
                // conversion.
                Assert.Equal(new DateTime(2020, 1, 2, 10, 0, 0), Convert.ToDateTime(Registered("Record")));

                string second = folder.RawData("run2.json", "{'events':[" + Record("2020-01-01T09:00:00Z", "bob@example.com", "/Docs/old.txt", "file", "file_delete")
                                                        + "," + Record("2020-01-02T09:00:00Z", "bob@example.com", "/Docs/b.txt", "file", "file_add")
                                                        + "," + Record("2020-02-01T10:00:00Z", "bob@example.com", "/Docs/c.txt", "file", "file_add")
                                                        + "," + Record("2020-01-03T11:00:00Z", "alice@example.com", "/Docs/New", "folder", "file_rename") + "]}");
                // A new parser reads the mark left by the first run in the registry.
                parser = new DropBoxParser(component, "OAuth");
                List<AuditEvent> events = parser.ParseEvents(second).ToList();

                Assert.True(parser.FlagForDataInsertion());
                Assert.Equal(4, events.Count);
                // Records at or before the mark come back with a null Who: Jan 1 09:00 and Jan 2
                // 09:00 are both older than Jan 2 10:00.
                Assert.All(events.Take(2), e => Assert.Null(e.Who));
                // 02/01/2020 10:00:00 has the digits of the mark 01/02/2020 10:00:00.
                Assert.Equal("c.txt", events[2].ObjectName);
                AuditEvent rename = events[3];
                // file_rename becomes File_Rename, with the first letter of each part upper-cased
                // and the underscore kept.
                Assert.Equal(new[] { "DropboxTeam", "New", "folder", "alice@example.com", "File_Rename", "Changed files and/or folders", "DropboxTeam", component, "10.2.2.1", "Low" },
                             new[] { rename.ServerName, rename.ObjectName, rename.ObjectType, rename.Who, rename.Operation, rename.What, rename.Where, rename.Component, rename.From, rename.Severity });
                Assert.Equal(new DateTime(2020, 1, 3, 11, 0, 0), rename.When);
                // The mark moves to the newest record, Feb 1, even though the Jan 3 record comes
                // later in the file.
                Assert.Equal(new DateTime(2020, 2, 1, 10, 0, 0), Convert.ToDateTime(Registered("Record")));

                // A record without a time fails the later run itself.
                string third = folder.RawData("run3.json", "{'events':[{'actor':{'.tag':'app'}}]}");
                // The throw comes from the ParseEvents call itself, since nothing enumerates its
                // result.
                Assert.Throws<SysazoCustomException>(() => new DropBoxParser(component, "OAuth").ParseEvents(third));
            }
        }

        [Fact]
        public void AFirstRunOnNoRecordsLeavesTheNextRunAFirstRun()
        {
            using (ComponentFolder folder = new ComponentFolder("DropBox"))
            {
                // A first run with no records stores no mark, so the next run is still a first
                // run.
                Assert.Empty(new DropBoxParser(component, "OAuth").ParseEvents(folder.RawData("run1.json", "{'events':[]}")));

                DropBoxParser parser = new DropBoxParser(component, "OAuth");
                parser.ParseEvents(folder.RawData("run2.json", "{'events':[" + Record("2020-01-05T10:00:00Z", "alice@example.com", "/a.txt", "file", "file_add") + "]}")).ToList();
                Assert.False(parser.FlagForDataInsertion());
                Assert.Equal(new DateTime(2020, 1, 5, 10, 0, 0), Convert.ToDateTime(Registered("Record")));
            }
        }

        [Fact]
        public void SyslogTagLinesBecomeOneEvent()
        {
            using (ComponentFolder folder = new ComponentFolder("DropBox"))
            {
                // For tag input the server name comes from DeviceName.dat.
                folder.Write("DeviceName.dat", "fw01");
                string file = folder.RawData("tags.txt", "<Who>alice</Who>\n<When>2020-01-01 10:00:00</When>\n<What>Rule changed</What>\n<Where>dc1</Where>\n"
                                                       + "<From>10.3.3.3</From>\n<Operation>modify</Operation>\n<ObjectName>rule7</ObjectName>\n<ObjectType>firewall rule</ObjectType>\n<Severity>High</Severity>\n");
                // The second argument selects the input form: OAuth reads JSON records, With
                // Column and Without Column read one tag per line.
                DropBoxParser parser = new DropBoxParser(component, "With Column");
                AuditEvent evt = parser.ParseEvents(file).Single();

                Assert.True(parser.FlagForDataInsertion());
                Assert.Equal(new[] { "fw01", "rule7", "firewall rule", "alice", "modify", "Rule changed", "dc1", "High", component, "10.3.3.3" },
                             new[] { evt.ServerName, evt.ObjectName, evt.ObjectType, evt.Who, evt.Operation, evt.What, evt.Where, evt.Severity, evt.Component, evt.From });
                // Tag times are read as given, without UTC conversion.
                Assert.Equal(new DateTime(2020, 1, 1, 10, 0, 0), evt.When);
            }
        }

        [Fact]
        public void FirstRunOfABareArrayPassesItsEmptyEventsThroughTheRules()
        {
            using (ComponentFolder folder = new ComponentFolder("DropBox"))
            {
                // The second FieldFilters matches any From without "d", so the event is dropped
                // whatever it holds.
                folder.Write("ParserMetaData/Filter.xml", "<EventFilters AssociationLogic=\"OR\"><Filters><FieldFilters AssociationLogic=\"AND\">"
                    + "<Who ComparisonLogic=\"StartWith\" Value=\"a\" /><What ComparisonLogic=\"EndWith\" Value=\"b\" /><Where ComparisonLogic=\"Contains\" Value=\"c\" /></FieldFilters>"
                    + "<FieldFilters><From ComparisonLogic=\"NotContains\" Value=\"d\" /></FieldFilters></Filters></EventFilters>");
                folder.Write("ParserMetaData/Severity.xml", "<SeverityValues><High><FieldValue Who=\"alice@example.com\" /></High></SeverityValues>");
                // A bare top-level array is read too; its record still sets the mark.
                string file = folder.RawData("run1.json", "[" + Record("2020-01-05T10:00:00Z", "alice@example.com", "/a.txt", "file", "file_add") + "]");
                DropBoxParser parser = new DropBoxParser(component, "OAuth");

                Assert.Empty(parser.ParseEvents(file));
                Assert.False(parser.FlagForDataInsertion());
                Assert.Equal(new DateTime(2020, 1, 5, 10, 0, 0), Convert.ToDateTime(Registered("Record")));
            }
        }

        [Fact]
        public void SyslogWithEmptyTagsStoresNothing()
        {
            using (ComponentFolder folder = new ComponentFolder("DropBox"))
            {
                string file = folder.RawData("tags.txt", "<Who></Who>\n<When></When>\n<What></What>\n<Where></Where>\n<From></From>\n"
                                                       + "<Operation></Operation>\n<ObjectName></ObjectName>\n<ObjectType></ObjectType>\n<Severity></Severity>\n");
                DropBoxParser parser = new DropBoxParser(component, "Without Column");

                // Empty tags give one event with a null Who and nothing flagged for insertion.
                Assert.Null(parser.ParseEvents(file).Single().Who);
                Assert.False(parser.FlagForDataInsertion());
            }
        }

        [Fact]
        public void SyslogUnixTimesAreReadAndFarFutureOnesAreReportedInTheRegistry()
        {
            using (ComponentFolder folder = new ComponentFolder("DropBox"))
            {
                string tags = "<Who>alice</Who>\n<When>{0}</When>\n<What>w</What>\n<Where>dc1</Where>\n<From>10.3.3.3</From>\n"
                            + "<Operation>modify</Operation>\n<ObjectName>rule7</ObjectName>\n<ObjectType>rule</ObjectType>\n<Severity>Low</Severity>\n";
                DropBoxParser parser = new DropBoxParser(component, "With Column");
                // A numeric When is Unix seconds in UTC: 1577872800 is Jan 1 2020 10:00 UTC, shown
                // in local time.
                AuditEvent evt = parser.ParseEvents(folder.RawData("unix.txt", string.Format(tags, "1577872800"))).Single();
                Assert.Equal(new DateTime(2020, 1, 1, 10, 0, 0, DateTimeKind.Utc).ToLocalTime(), evt.When);
                // A successful time parse writes no DT_INST value.
                Assert.Null(Registered("DT_INST"));

                parser = new DropBoxParser(component, "With Column");
                // A far-future time gives no exception: the event has a null Who and the reason
                // goes to DT_INST.
                Assert.Null(parser.ParseEvents(folder.RawData("future.txt", string.Format(tags, "99999999999"))).Single().Who);
                Assert.False(parser.FlagForDataInsertion());
                Assert.EndsWith("Reason : Problem in datetime parsing", Registered("DT_INST"));
            }
        }
    }
}
