/*
 * One replacement pair, Value and ReplaceWith, both read as XML attributes.
 */
using System.Xml.Serialization;

namespace XMLManager
{
    public class Manipulations
    {
        [XmlAttribute]
        public string Value { get; set; }

        [XmlAttribute]
        public string ReplaceWith { get; set; }
    }
}
