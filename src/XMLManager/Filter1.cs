using System.Xml.Serialization;

namespace XMLManager
{
    // A filter on a text field.
    public class Filter1
    {
        [XmlAttribute]
        public string ComparisonLogic { get; set; }

        [XmlAttribute]
        public string Value { get; set; }
    }
}
