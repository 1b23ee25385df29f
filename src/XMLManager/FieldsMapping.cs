namespace XMLManager
{
    // Mapping.xml: where each field of an audit event is read from.
    public class FieldsMapping
    {
        /// <summary>
        /// One Field per event field; a rewritten Mapping.xml is expected to keep a single element
        /// for each.
        /// </summary>
        public Field ObjectName { get; set; }
        public Field ObjectType { get; set; }
        public Field Operation { get; set; }
        public Field What { get; set; }
        public Field When { get; set; }
        public Field Where { get; set; }
        public Field Who { get; set; }
        public Field From { get; set; }
        public Field Component { get; set; }
    }
}
