/*
 * Holds a list of Value/ReplaceWith pairs for each of the eleven event fields. Each list starts
 * empty rather than null, so a field that is absent from the XML can be iterated without a null
 * check.
 */
using System.Collections.Generic;

namespace XMLManager
{
    // Manipulation.xml: text replaced in each field of an audit event.
    public class DataManipulation
    {
        public List<Manipulations> Component { get; set; } = new List<Manipulations>();
        public List<Manipulations> ObjectName { get; set; } = new List<Manipulations>();
        public List<Manipulations> ObjectType { get; set; } = new List<Manipulations>();
        public List<Manipulations> Who { get; set; } = new List<Manipulations>();
        /// <summary>
        /// When holds text replacements too, even though AuditEvent.When is a DateTime.
        /// </summary>
        public List<Manipulations> When { get; set; } = new List<Manipulations>();
        public List<Manipulations> Operation { get; set; } = new List<Manipulations>();
        public List<Manipulations> What { get; set; } = new List<Manipulations>();
        public List<Manipulations> Where { get; set; } = new List<Manipulations>();
        public List<Manipulations> From { get; set; } = new List<Manipulations>();
        public List<Manipulations> Severity { get; set; } = new List<Manipulations>();
        public List<Manipulations> ServerName { get; set; } = new List<Manipulations>();
    }
}
