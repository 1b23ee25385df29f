using System.Xml.Serialization;

namespace XMLManager
{
    // A filter on a date field, "yyyyMMdd HH:mm:ss" bounds.
    public class Filter2
    {
        [XmlAttribute]
        public string ComparisonLogic { get; set; }

        [XmlAttribute]
        public string StartValue { get; set; }

        [XmlAttribute]
        public string EndValue { get; set; }
    }
}
