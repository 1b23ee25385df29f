/*
 * Holds one set of event field values as XML attributes. It covers nine fields and has no When or
 * Severity. Any attribute missing from the element stays null, so a reader must allow for absent
 * fields.
 */
using System.Xml.Serialization;

namespace XMLManager
{
    public class FieldValue
    {
        [XmlAttribute]
        public string Component { get; set; }

        [XmlAttribute]
        public string ObjectName { get; set; }

        [XmlAttribute]
        public string ObjectType { get; set; }

        [XmlAttribute]
        public string Who { get; set; }

        [XmlAttribute]
        public string Operation { get; set; }

        [XmlAttribute]
        public string What { get; set; }

        [XmlAttribute]
        public string Where { get; set; }

        [XmlAttribute]
        public string ServerName { get; set; }

        [XmlAttribute]
        public string From { get; set; }
    }
}
