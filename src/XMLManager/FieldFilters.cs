/*
 * One group of filters, with one optional entry for each audit event field, joined by its
 * AssociationLogic attribute.
 */
using System.Xml.Serialization;

namespace XMLManager
{
    public class FieldFilters
    {
        [XmlAttribute]
        public string AssociationLogic { get; set; }

        public Filter1 Component { get; set; }
        public Filter1 ObjectName { get; set; }
        public Filter1 ObjectType { get; set; }
        public Filter1 Who { get; set; }
        /// <summary>
        /// When alone uses Filter2, which has start and end bounds instead of one Value. Any field
        /// with no element stays null.
        /// </summary>
        public Filter2 When { get; set; }
        public Filter1 Operation { get; set; }
        public Filter1 What { get; set; }
        public Filter1 Where { get; set; }
        public Filter1 Severity { get; set; }
        public Filter1 ServerName { get; set; }
        public Filter1 From { get; set; }
    }
}
