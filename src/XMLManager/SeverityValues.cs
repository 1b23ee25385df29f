using System.Collections.Generic;

namespace XMLManager
{
    // Severity.xml: the field values that make an event High, Medium or Low.
    public class SeverityValues
    {
        public List<FieldValue> High { get; set; } = new List<FieldValue>();
        public List<FieldValue> Medium { get; set; } = new List<FieldValue>();
        public List<FieldValue> Low { get; set; } = new List<FieldValue>();
    }
}
