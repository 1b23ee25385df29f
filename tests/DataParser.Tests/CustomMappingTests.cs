/*
 * For each of three sources, checks that a CustomMapping.txt in the component folder rewrites that
 * source's Mapping.xml. It also checks that the rewritten mapping then takes every field from the
 * given paths.
 */
using System.IO;
using System.Xml.Linq;
using Newtonsoft.Json.Linq;
using Xunit;

namespace DataParser.Tests
{
    public class CustomMappingTests
    {
        // A parser that takes its mapping from the component's CustomMapping.txt.
        private class CustomMappedParser : MetaDataParser
        {
            /// <summary>
            /// The calls are made in this order so that the field mapping is parsed from
            /// Mapping.xml only after the custom mapping has rewritten it.
            /// </summary>
            public CustomMappedParser(string componentFolder)
            {
                CustomMappingFile(componentFolder);
                UpdateMappingXMLFile(componentFolder);
                ParseMetaDataXML(componentFolder);
            }
        }

        [Theory]
        [InlineData("GSuite")]
        [InlineData("AwsS3")]
        [InlineData("DropBox")]
        public void CustomMappingRewritesMappingXmlWhichThenMapsEvents(string source)
        {
            using (ComponentFolder folder = new ComponentFolder(source))
            {
                // There is one tag per field, each holding a slash path in which a numeric step
                // indexes an array. Operation carries two comma-separated paths.
                folder.Write("CustomMapping.txt", "<Who>actor/profileId</Who>\n<When>id/time</When>\n<What>events/0/type</What>\n"
                    + "<Where>id/customerId</Where>\n<Operation>events/0/name, kind</Operation>\n<From>actor/email</From>\n");
                CustomMappedParser parser = new CustomMappedParser(folder.Path);
                JObject activity = JObject.Parse("{'kind':'activity','id':{'time':'1765360800','customerId':'C01'},'actor':{'email':'alice@example.com','profileId':'42'},"
                    + "'ipAddress':'10.0.0.1','events':[{'type':'call','name':'call_ended'}]}");

                Assert.Equal("42", (string)parser.GetFieldWho(activity));
                Assert.Equal("1765360800", (string)parser.GetFieldWhen(activity));
                Assert.Equal("call", (string)parser.GetFieldWhat(activity));
                Assert.Equal("C01", (string)parser.GetFieldWhere(activity));
                // Of Operation's two paths, the result is the value at events/0/name.
                Assert.Equal("call_ended", (string)parser.GetFieldOperation(activity));
                Assert.Equal("alice@example.com", (string)parser.GetFieldFrom(activity));
                Assert.Contains("<Name>customerId</Name>", File.ReadAllText(folder.MetaData("Mapping.xml")));
                // Rewriting leaves a single From element rather than adding a second one.
                Assert.Single(XDocument.Load(folder.MetaData("Mapping.xml")).Root.Elements("From"));
            }
        }
    }
}
