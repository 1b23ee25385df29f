/*
 * Root of a filter set: a joining rule read as an attribute, plus a list of per-field filter
 * groups.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace XMLManager
{
    // Filter.xml: the events that are dropped.
    public class EventFilters
    {
        [XmlAttribute]
        public string AssociationLogic { get; set; }

        public List<FieldFilters> Filters { get; set; } = new List<FieldFilters>();
    }
}
