using System.IO;
using Newtonsoft.Json.Linq;
using Xunit;

namespace DataParser.Tests
{
    public class CustomMappingTests
    {
        // A parser that takes its mapping from the component's CustomMapping.txt.
        private class CustomMappedParser : MetaDataParser
        {
            public CustomMappedParser(string componentFolder)
            {
                CustomMappingFile(componentFolder);
                UpdateMappingXMLFile(componentFolder);
                ParseMetaDataXML(componentFolder);
            }
        }

        [Fact]
        public void CustomMappingRewritesMappingXmlWhichThenMapsEvents()
        {
            using (ComponentFolder folder = new ComponentFolder("GSuite"))
            {
                folder.Write("CustomMapping.txt", "<Who>actor/profileId</Who>\n<Operation>events/0/type, kind</Operation>\n<From>actor/email</From>\n");
                CustomMappedParser parser = new CustomMappedParser(folder.Path);
                JObject activity = JObject.Parse("{'kind':'activity','actor':{'email':'alice@example.com','profileId':'42'},'ipAddress':'10.0.0.1','events':[{'type':'call','name':'call_ended'}]}");

                Assert.Equal("42", (string)parser.GetFieldWho(activity));
                Assert.Equal("call", (string)parser.GetFieldOperation(activity));
                Assert.Equal("alice@example.com", (string)parser.GetFieldFrom(activity));
                Assert.Null((string)parser.GetFieldWhen(activity));
                Assert.Contains("<Name>profileId</Name>", File.ReadAllText(folder.MetaData("Mapping.xml")));
            }
        }
    }
}
