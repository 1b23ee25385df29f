/*
 * Covers how parsing fails and how a hand-written Mapping.xml is followed. A missing or broken
 * Mapping.xml, or a record that cannot be mapped, surfaces from ParseEvents as a
 * SysazoCustomException that names the source. A failed Mapping.xml read is not kept. Mapping
 * paths can index arrays, depend on a condition, or take a step's name from another field.
 */
using System;
using System.IO;
using System.Linq;
using Errors;
using Newtonsoft.Json.Linq;
using ParserInterfaces;
using Xunit;

namespace DataParser.Tests
{
    public class MetaDataParserTests
    {
        [Fact]
        public void ParseEventsFailsWithTheInnermostErrorWhenMappingXmlIsMissing()
        {
            using (ComponentFolder folder = new ComponentFolder("AwsS3"))
            {
                // Mapping.xml is removed before the parser is built or called.
                File.Delete(folder.MetaData("Mapping.xml"));
                string file = folder.RawData("cloudtrail.json", "{'Records':[]}");

                // ParseEvents throws at the call itself, not on enumeration, so it cannot be a
                // deferred iterator over the records.
                SysazoCustomException error = Assert.Throws<SysazoCustomException>(() => new AwsS3Parser("S3Comp").ParseEvents(file));
                Assert.Equal("Error in parsing events for AWS S3", error.Message);
                // The wrapper names the source, and its InnerException carries the missing-file
                // message.
                Assert.Equal("Mapping.xml does not exists.", error.InnerException.Message);
            }
        }

        [Fact]
        public void ARecordThatCannotBeMappedFailsParseEventsItself()
        {
            using (ComponentFolder folder = new ComponentFolder("GSuite"))
            {
                // This is a login item with no events and no actor.
                string file = folder.RawData("activities.json", "{'items':[{'id':{'time':'2020-01-01T10:00:00Z','applicationName':'login'}}]}");
                Assert.Equal("Error in parsing events for GSuite", Assert.Throws<SysazoCustomException>(() => new GSuiteParser("GComp").ParseEvents(file)).Message);
            }
            using (ComponentFolder folder = new ComponentFolder("AwsS3"))
            {
                // This is an S3 record with no user identity, time or resources.
                string file = folder.RawData("cloudtrail.json", "{'Records':[{'eventSource':'s3.amazonaws.com','eventName':'GetObject'}]}");
                Assert.Equal("Error in parsing events for AWS S3", Assert.Throws<SysazoCustomException>(() => new AwsS3Parser("S3Comp").ParseEvents(file)).Message);
            }
        }

        [Fact]
        public void AMappingXmlThatFailedToParseIsReadAgainEvenIfUnchanged()
        {
            using (ComponentFolder folder = new ComponentFolder("GSuite"))
            {
                // The original text and write time are kept so that both can be restored.
                string mapping = File.ReadAllText(folder.MetaData("Mapping.xml"));
                DateTime written = File.GetLastWriteTime(folder.MetaData("Mapping.xml"));
                File.WriteAllText(folder.MetaData("Mapping.xml"), "<FieldsMapping>");
                // The write time is set back so the broken file looks unchanged by time.
                File.SetLastWriteTime(folder.MetaData("Mapping.xml"), written);
                string file = folder.RawData("activities.json", "{'items':[{'id':{'time':'2020-01-01T10:00:00Z','applicationName':'meet'},'events':[{'type':'call','name':'call_ended'}]}]}");
                GSuiteParser parser = new GSuiteParser("GComp");
                Assert.Throws<SysazoCustomException>(() => parser.ParseEvents(file));

                // The restored file has the same write time as the broken one. So only the fact
                // that a failed read is not kept lets the second parse succeed with the same
                // parser.
                File.WriteAllText(folder.MetaData("Mapping.xml"), mapping);
                File.SetLastWriteTime(folder.MetaData("Mapping.xml"), written);
                Assert.Equal("call_ended", parser.ParseEvents(file).Single().Operation);
            }
        }

        [Fact]
        public void MappingFollowsIndexesConditionsAndNamesReadFromOtherFields()
        {
            using (ComponentFolder folder = new ComponentFolder("GSuite"))
            {
                // ObjectName indexes the second event, and Operation's step name is read from the
                // operationKey field. What ANDs the first event's name with a conditional source,
                // and Who starts with a path that does not exist.
                File.WriteAllText(folder.MetaData("Mapping.xml"), "<FieldsMapping>"
                    + "<ObjectName><FieldsSource><FieldsSource><Name>events</Name><Name>1</Name><Name>type</Name></FieldsSource></FieldsSource></ObjectName>"
                    + "<Operation><FieldsSource><FieldsSource><Name><NameValue><FieldsSource><FieldsSource><Name>operationKey</Name></FieldsSource></FieldsSource></NameValue></Name></FieldsSource></FieldsSource></Operation>"
                    + "<What><FieldsSource AssociationLogic=\"AND\"><FieldsSource><Name>events</Name><Name>0</Name><Name>name</Name></FieldsSource>"
                    + "<FieldsSource Condition=\"TRUE\" ConditionValue=\"(suspicious)\" ConditionValueSeperator=\" \"><Name>suspicious</Name></FieldsSource></FieldsSource></What>"
                    + "<When><FieldsSource><FieldsSource><Name>id</Name><Name>time</Name></FieldsSource></FieldsSource></When>"
                    + "<Who><FieldsSource><FieldsSource><Name>N/A</Name></FieldsSource><FieldsSource><Name>actor</Name><Name>email</Name></FieldsSource></FieldsSource></Who>"
                    + "<Component><FieldsSource><FieldsSource><Name>id</Name><Name>applicationName</Name></FieldsSource></FieldsSource></Component>"
                    + "</FieldsMapping>");
                string item = "{'id':{'time':'2020-01-01T10:00:00Z','applicationName':'meet'},'actor':{'email':'alice@example.com'},'operationKey':'action','action':'join',"
                            + "'events':[{'type':'call','name':'call_ended'},{'type':'room','name':'x'}]";
                // The first item adds suspicious true, and the second is the same item without it.
                string file = folder.RawData("activities.json", "{'items':[" + item + ",'suspicious':true}," + item + "}]}");

                GSuiteParser parser = new GSuiteParser("GComp");
                AuditEvent[] events = parser.ParseEvents(file).ToArray();

                // The conditional source appends its ConditionValue after the separator only for
                // the item whose suspicious is true. Who comes out null even though its second
                // source would find an email.
                Assert.Equal(new[] { "room", "join", "call_ended (suspicious)", null }, new[] { events[0].ObjectName, events[0].Operation, events[0].What, events[0].Who });
                Assert.Equal("call_ended", events[1].What);
                // GetFieldComponent reads one raw item through the same mapping.
                Assert.Equal("meet", (string)parser.GetFieldComponent(JObject.Parse(item + "}")));
            }
        }
    }
}
