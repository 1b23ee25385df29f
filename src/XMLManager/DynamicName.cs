using System.Xml.Serialization;

namespace XMLManager
{
    // One step of a field's path: a name, or a name read from another field (NameValue).
    public class DynamicName
    {
        [XmlText]
        public string Name { get; set; }

        [XmlAttribute]
        public string AssociationLogic { get; set; }

        [XmlAttribute]
        public string Seperator { get; set; }

        public Field NameValue { get; set; }
    }
}
