/*
 * One source entry: a list of Name steps plus Condition, ConditionValue and
 * ConditionValueSeperator attributes.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace XMLManager
{
    public class FieldSource
    {
        /// <summary>
        /// The Name elements repeat directly, with no wrapper, and the list stays empty when there
        /// are none.
        /// </summary>
        [XmlElement("Name")]
        public List<DynamicName> Name { get; set; } = new List<DynamicName>();

        [XmlAttribute]
        public string Condition { get; set; }

        [XmlAttribute]
        public string ConditionValue { get; set; }

        [XmlAttribute]
        public string ConditionValueSeperator { get; set; }
    }
}
