/*
 * Groups FieldSource entries together with their own AssociationLogic and Seperator attributes.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace XMLManager
{
    public class FieldsSource
    {
        [XmlAttribute]
        public string AssociationLogic { get; set; }

        [XmlAttribute]
        public string Seperator { get; set; }

        /// <summary>
        /// The child elements are also named FieldsSource in XML, even though their type is
        /// FieldSource.
        /// </summary>
        [XmlElement("FieldsSource")]
        public List<FieldSource> FieldSource { get; set; } = new List<FieldSource>();
    }
}
