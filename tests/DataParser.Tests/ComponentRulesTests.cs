/*
 * Writes Filter.xml, Severity.xml and Manipulation.xml into a G Suite component folder and checks
 * how they change the events parsed from four 'meet' activity items. xUnit builds a new instance
 * of the class for each test, so each test gets its own folder, and Dispose deletes it. Each test
 * writes only the rule files it needs before calling Parse.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ParserInterfaces;
using Xunit;

namespace DataParser.Tests
{
    // Filter.xml, Manipulation.xml and Severity.xml of a component, applied by a G Suite parser.
    public class ComponentRulesTests : IDisposable
    {
        private readonly ComponentFolder folder = new ComponentFolder("GSuite");
        private readonly GSuiteParser parser = new GSuiteParser("GComp");

        public void Dispose()
        {
            folder.Dispose();
        }

        private static string Item(string time, string who, string eventName)
        {
            return "{'id':{'time':'" + time + "','applicationName':'meet'},'actor':{'email':'" + who + "'},'ipAddress':'10.0.0.1','events':[{'type':'call','name':'" + eventName + "'}]}";
        }

        private List<AuditEvent> Parse()
        {
            // Two items come from the same bot actor and two from other actors. Each item has one
            // event, so each gives one audit event, in this order.
            string file = folder.RawData("activities.json", "{'items':["
                + Item("2020-01-01T10:00:00Z", "bot@example.com", "call_ended") + ","
                + Item("2020-01-02T10:00:00Z", "bot@example.com", "presentation_started") + ","
                + Item("2020-01-03T10:00:00Z", "alice@example.com", "call_ended") + ","
                + Item("2020-01-04T10:00:00Z", "bob@example.com", "secret_shared") + "]}");
            return parser.ParseEvents(file).ToList();
        }

        private void Rules(string name, string xml)
        {
            File.WriteAllText(folder.MetaData(name), xml);
        }

        /// <summary>
        /// Wraps the field filters in an OR of filters: an event is dropped if any one FieldFilters
        /// group matches it.
        /// </summary>
        private static string Filters(string fieldFilters)
        {
            return "<EventFilters AssociationLogic=\"OR\"><Filters>" + fieldFilters + "</Filters></EventFilters>";
        }

        [Fact]
        public void AndFilterDropsOnlyEventsThatMatchAllItsFields()
        {
            // Only the first item matches both the Who and the StartWith condition, so only it is
            // dropped.
            Rules("Filter.xml", Filters("<FieldFilters AssociationLogic=\"AND\"><Who ComparisonLogic=\"Equal\" Value=\"bot@example.com\" />"
                                      + "<Operation ComparisonLogic=\"StartWith\" Value=\"call_\" /></FieldFilters>"));

            Assert.Equal(new[] { "bot@example.com presentation_started", "alice@example.com call_ended", "bob@example.com secret_shared" },
                         Parse().Select(e => e.Who + " " + e.Operation));
        }

        [Fact]
        public void OrOfFiltersDropsEachMatchingEventAndUnknownComparisonsMatchNothing()
        {
            // EndWith drops both bot items, and Contains drops the item whose What holds
            // secret_shared. Like, an unknown comparison, matches nothing.
            Rules("Filter.xml", Filters("<FieldFilters><Who ComparisonLogic=\"EndWith\" Value=\"t@example.com\" /></FieldFilters>"
                                      + "<FieldFilters><What ComparisonLogic=\"Contains\" Value=\"secret\" /></FieldFilters>"
                                      + "<FieldFilters><Who ComparisonLogic=\"Like\" Value=\"alice@example.com\" /></FieldFilters>"));

            Assert.Equal(new[] { "alice@example.com" }, Parse().Select(e => e.Who));
        }

        [Fact]
        public void WhenBetweenFilterDropsTheEventsWithinItsBounds()
        {
            // The bounds are written in local time and in the filter's date format, because When
            // holds local time.
            string start = new DateTime(2020, 1, 2, 0, 0, 0, DateTimeKind.Utc).ToLocalTime().ToString("yyyyMMdd HH:mm:ss");
            string end = new DateTime(2020, 1, 3, 10, 0, 0, DateTimeKind.Utc).ToLocalTime().ToString("yyyyMMdd HH:mm:ss");
            // The second item lies inside the bounds and the third lies exactly on the end, so
            // both are dropped and the end bound is inclusive.
            Rules("Filter.xml", Filters("<FieldFilters AssociationLogic=\"AND\"><When ComparisonLogic=\"Between\" StartValue=\"" + start + "\" EndValue=\"" + end + "\" /></FieldFilters>"));

            Assert.Equal(new[] { "call_ended", "secret_shared" }, Parse().Select(e => e.Operation));
        }

        [Fact]
        public void SeverityRulesMakeHighOrMediumAndAllElseLow()
        {
            // Every attribute of a FieldValue must match. The fourth item matches both a High and
            // a Medium rule and comes out High, while the second matches no rule and is Low.
            Rules("Severity.xml", "<SeverityValues><High><FieldValue Operation=\"secret_shared\" /><FieldValue Who=\"alice@example.com\" Operation=\"call_ended\" /></High>"
                                + "<Medium><FieldValue Who=\"bot@example.com\" Operation=\"call_ended\" /><FieldValue Who=\"bob@example.com\" /></Medium><Low /></SeverityValues>");

            Assert.Equal(new[] { "Medium", "Low", "High", "High" }, Parse().Select(e => e.Severity));
        }

        [Fact]
        public void ManipulationReplacesTextAndTheSeverityThatTheRulesGive()
        {
            // Who and Operation are changed before the severity rules run, so the High rule on the
            // bare Who value matches the stripped name. After that, every other event's Low
            // severity becomes Info.
            Rules("Manipulation.xml", "<DataManipulation><Who><Manipulations Value=\"@example.com\" ReplaceWith=\"\" /></Who>"
                                    + "<Operation><Manipulations Value=\"_\" ReplaceWith=\" \" /></Operation>"
                                    + "<Severity><Manipulations Value=\"Low\" ReplaceWith=\"Info\" /></Severity></DataManipulation>");
            Rules("Severity.xml", "<SeverityValues><High><FieldValue Who=\"bob\" /></High></SeverityValues>");

            Assert.Equal(new[] { "bot call ended Info", "bot presentation started Info", "alice call ended Info", "bob secret shared High" },
                         Parse().Select(e => e.Who + " " + e.Operation + " " + e.Severity));
        }

        [Fact]
        public void FilterChangedBetweenTwoParsesIsReadAgain()
        {
            // Equal drops the two bot items, leaving two events.
            Rules("Filter.xml", Filters("<FieldFilters><Who ComparisonLogic=\"Equal\" Value=\"bot@example.com\" /></FieldFilters>"));
            Assert.Equal(2, Parse().Count);

            Rules("Filter.xml", Filters("<FieldFilters><Who ComparisonLogic=\"NotEqual\" Value=\"bot@example.com\" /></FieldFilters>"));
            // The write time is moved ahead so that it differs from the one the first parse saw,
            // and the changed filter is read again.
            File.SetLastWriteTime(folder.MetaData("Filter.xml"), DateTime.Now.AddMinutes(1));
            // NotEqual now keeps only the bot items.
            Assert.Equal(new[] { "bot@example.com", "bot@example.com" }, Parse().Select(e => e.Who));
        }
    }
}
