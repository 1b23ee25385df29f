/*
 * Describes a field's sources: FieldsSource entries plus AssociationLogic and Seperator
 * attributes, kept as text.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace XMLManager
{
    public class Field
    {
        [XmlAttribute]
        public string AssociationLogic { get; set; }

        [XmlAttribute]
        public string Seperator { get; set; }

        /// <summary>
        /// The FieldsSource elements repeat directly inside, with no wrapper element.
        /// </summary>
        [XmlElement("FieldsSource")]
        public List<FieldsSource> FieldsSource { get; set; } = new List<FieldsSource>();
    }
}
