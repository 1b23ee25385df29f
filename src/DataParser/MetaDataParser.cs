/*
 * Loads per-source XML metadata and turns it into the rules used on JSON audit events: a field
 * mapping that says where each audit field sits in the JSON, a filter specification, severity
 * rules and string rewrite rules. ParseMetaDataXML reads Mapping.xml, which is required, plus the
 * optional Filter.xml, Manipulation.xml and Severity.xml, and keeps the results in instance
 * fields. It re-reads a file only when the file's write time differs from the one cached in this
 * instance. ParseJson, the virtual GetField* readers and SelectManipulated are the per-event
 * steps, and the readers and SelectManipulated read the state that ParseMetaDataXML last loaded. A
 * developer-tool pair, CustomMappingFile followed by UpdateMappingXMLFile, reads comma-separated
 * JSON paths from a text file and writes them into Mapping.xml.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ParserInterfaces;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using XMLManager;
using FilterSpecification;

namespace DataParser
{
    /// <summary>
    /// Class to parse the XML file containing metadata for a given event log event.
    /// </summary>
    public abstract class MetaDataParser
    {
        /* ***************************************************************** */
        /* FIELDS */

        // A cache of XML files for this type of event log,
        // containing their last modified date.
        private Dictionary<string, DateTime> timeStampXMLFiles = new Dictionary<string, DateTime>();

        // An object containing all field's mapping of the event logs events, 
        // independently of the input type (i.e. logfile_...._parser, eventlog_...._parser).
        private FieldsMapping fieldsMapping = new FieldsMapping();

        // An object containing all data manipulation details for the event log.
        private DataManipulation dataManipulation = new DataManipulation();

        // An object containing all filtering details for the event log.
        private ISpecification<AuditEvent> specificationFilters = new EventDefaultSpecification(false);

        // An object containing all severity High details for the event log.
        private ISpecification<AuditEvent> specificationSeverityHigh = new EventDefaultSpecification(false);

        // An object containing all severity Medium details for the event log.
        private ISpecification<AuditEvent> specificationSeverityMedium = new EventDefaultSpecification(false);

        // An object containing all severity Low details for the event log.
        private ISpecification<AuditEvent> specificationSeverityLow = new EventDefaultSpecification(false);


        /* ***************************************************************** */

        /* ***************************************************************** */
        /* ACCESSORS */

        protected ISpecification<AuditEvent> SpecificationFilters
        {
            // PrepareFilterSpecification replaces this value each time Filter.xml is read again.
            // Until then, or when Filter.xml is absent, it stays the
            // EventDefaultSpecification(false) it was initialised with.
            get { return this.specificationFilters; }
        }

        /// <summary>
        /// Each re-read of Mapping.xml replaces the whole object. The GetField* readers use
        /// whichever object is current, so a reload changes their results for every later event.
        /// </summary>
        protected FieldsMapping Mapping
        {
            get { return this.fieldsMapping; }
        }

        /* ***************************************************************** */

        /* ***************************************************************** */

        /// <summary>
        /// Parses the XML file containing metadata of the log events.
        /// </summary>
        /// <param name="filePath">The file path to the XML file.</param>
        protected void ParseMetaDataXML(string filePath)
        {
            // All four metadata files live in this subfolder of the given directory. The path is
            // built by plain concatenation with backslashes, so filePath is expected without a
            // trailing separator.
            filePath = filePath + "\\ParserMetaData\\";

            // XML Mapping object
            XMLParser xmlMapping = new XMLParser();

            // Fields Mapping XML
            string myFileMapping = filePath + "Mapping.xml";
            FileInfo myFileInformation = new FileInfo(myFileMapping);

            if (myFileInformation.Exists)
            {
                // The write time is the only signal of change. An edit that leaves the timestamp
                // the same is not picked up.
                DateTime myLastModified = myFileInformation.LastWriteTime;

                // Test if the file must be read
                DateTime myFileModified = DateTime.Now.AddDays(1);
                // On a cache miss, TryGetValue sets myFileModified to default(DateTime), which is
                // MinValue, and the AddDays value above is overwritten. The path is then
                // registered with MinValue, so the indexer assignment below always finds the key,
                // and a real write time compares unequal, which forces the first read.
                if (!this.timeStampXMLFiles.TryGetValue(myFileMapping, out myFileModified))
                {
                    this.timeStampXMLFiles.Add(myFileMapping, DateTime.MinValue);
                }

                // Any difference, earlier or later, triggers a re-read, so putting back an older
                // copy of a file is also picked up. Example: the cache holds 10:00 and the file
                // now shows 10:05, so it is parsed and 10:05 is cached. The next call compares
                // 10:05 with 10:05 and skips it.
                if (myFileModified.CompareTo(myLastModified) != 0)
                {
                    // The timestamp is stored only after ParseXML returns. If parsing throws, the
                    // old mapping stays in use and the file is tried again on the next call.
                    this.fieldsMapping = (FieldsMapping)xmlMapping.ParseXML(myFileInformation.FullName, typeof(FieldsMapping));
                    this.timeStampXMLFiles[myFileMapping] = myLastModified;
                }
            }
            else
            {
                // Mapping.xml is the only file whose absence is an error, and the throw comes
                // before the other three files are examined. For the optional files, absence keeps
                // whatever an earlier read (or the field initialiser) left in place.
                throw new Exception("Mapping.xml does not exists.");
            }


            // Filtering XML
            string myFileFilter = filePath + "Filter.xml";
            FileInfo myFileFilterInformation = new FileInfo(myFileFilter);

            // Filter.xml uses the same timestamp test, but its stamp is stored before the
            // specification is built. If PrepareFilterSpecification throws, for example on a badly
            // formatted When date, the file is not read again until its write time changes.
            if (myFileFilterInformation.Exists)
            {
                DateTime myLastModified = myFileFilterInformation.LastWriteTime;

                // Test if the file must be read
                DateTime myFileModified = DateTime.Now.AddDays(1);
                if (!this.timeStampXMLFiles.TryGetValue(myFileFilter, out myFileModified))
                {
                    this.timeStampXMLFiles.Add(myFileFilter, DateTime.MinValue);
                }

                if (myFileModified.CompareTo(myLastModified) != 0)
                {
                    EventFilters eventFilters = (EventFilters)xmlMapping.ParseXML(myFileFilterInformation.FullName, typeof(EventFilters));
                    this.timeStampXMLFiles[myFileFilter] = myLastModified;

                    //Prepare the filtering specification
                    PrepareFilterSpecification(eventFilters);
                }
            }


            // Data Manipulation XML
            string myFileData = filePath + "Manipulation.xml";
            FileInfo myFileDataInformation = new FileInfo(myFileData);

            // A new read replaces the whole DataManipulation object used by SelectManipulated.
            // Rewrite rules from the previous read are dropped, not merged.
            if (myFileDataInformation.Exists)
            {
                DateTime myLastModified = myFileDataInformation.LastWriteTime;

                // Test if the file must be read
                DateTime myFileModified = DateTime.Now.AddDays(1);
                if (!this.timeStampXMLFiles.TryGetValue(myFileData, out myFileModified))
                {
                    this.timeStampXMLFiles.Add(myFileData, DateTime.MinValue);
                }

                if (myFileModified.CompareTo(myLastModified) != 0)
                {
                    this.dataManipulation = (DataManipulation)xmlMapping.ParseXML(myFileDataInformation.FullName, typeof(DataManipulation));
                    this.timeStampXMLFiles[myFileData] = myLastModified;
                }
            }


            // Severity XML
            string myFileSeverity = filePath + "Severity.xml";
            FileInfo myFileSeverityInformation = new FileInfo(myFileSeverity);

            // One read of Severity.xml rebuilds all three level specifications together. As with
            // Filter.xml, the stamp is stored before they are built.
            if (myFileSeverityInformation.Exists)
            {
                DateTime myLastModified = myFileSeverityInformation.LastWriteTime;

                // Test if the file must be read
                DateTime myFileModified = DateTime.Now.AddDays(1);
                if (!this.timeStampXMLFiles.TryGetValue(myFileSeverity, out myFileModified))
                {
                    this.timeStampXMLFiles.Add(myFileSeverity, DateTime.MinValue);
                }

                if (myFileModified.CompareTo(myLastModified) != 0)
                {
                    // The High, Medium and Low lists are passed straight to
                    // PrepareSeveritySpecification, which loops over them. Each list must
                    // therefore be present in the parsed object, even if it is empty.
                    SeverityValues severity = (SeverityValues)xmlMapping.ParseXML(myFileSeverityInformation.FullName, typeof(SeverityValues));
                    this.timeStampXMLFiles[myFileSeverity] = myLastModified;

                    // Prepare the options for High severity
                    this.specificationSeverityHigh = PrepareSeveritySpecification(severity.High);

                    // Prepare the options for Medium severity
                    this.specificationSeverityMedium = PrepareSeveritySpecification(severity.Medium);

                    // Prepare the options for Low severity
                    this.specificationSeverityLow = PrepareSeveritySpecification(severity.Low);
                }
            }
        }

        /// <summary>
        /// Builds a two-level predicate. Each FieldFilters entry becomes a sub-specification that
        /// combines its field criteria with that entry's own logic, and the sub-specifications are
        /// then combined with the top-level logic. Example: top-level OR, entry A with AND (Who
        /// Equal "x", Operation Contains "del") and entry B with OR (Where StartWith "db") give
        /// Default(false).Or(Default(true).And(Who).And(Operation)).Or(Default(false).Or(Where)).
        /// </summary>
        private void PrepareFilterSpecification(EventFilters eventFilters)
        {
            bool firstAnd = false;

            // First of all variable: if OR, the first specification is default false.
            //                        if AND, the first specification is default true.
            this.specificationFilters = new EventDefaultSpecification(false);
            // The test is a case-sensitive match against the enum name. Only that exact text
            // selects AND; "and", null or any other value falls through to OR.
            if (eventFilters.AssociationLogic == AssociationLogic.AND.ToString())
            {
                this.specificationFilters = new EventDefaultSpecification(true);
                firstAnd = true;
            }

            // Start the loop for each event filter
            foreach (FieldFilters oFilter in eventFilters.Filters)
            {
                // SubFirst of all variable
                bool subFirstAnd = false;
                // Each entry gets its own seed, so its criteria are combined among themselves
                // before the result is merged into the outer specification.
                ISpecification<AuditEvent> subSpecificationFilters = new EventDefaultSpecification(false);
                if (oFilter.AssociationLogic == AssociationLogic.AND.ToString())
                {
                    subSpecificationFilters = new EventDefaultSpecification(true);
                    subFirstAnd = true;
                }

                // SubStart the loop for each field of a filter
                if (oFilter.Component != null)
                {
                    // A Filter1 holds a ComparisonLogic name and a single Value.
                    // GetStringComparator turns them into a comparator, and a name it does not
                    // recognise yields DefaultNoComparison.
                    Filter1 subFilter = oFilter.Component;
                    if (subFirstAnd)
                    {
                        subSpecificationFilters = subSpecificationFilters.And(new EventComponentSpecification(GetStringComparator(subFilter.ComparisonLogic, subFilter.Value)));
                    }
                    else
                    {
                        subSpecificationFilters = subSpecificationFilters.Or(new EventComponentSpecification(GetStringComparator(subFilter.ComparisonLogic, subFilter.Value)));
                    }
                }

                // A null element means the entry does not test that field. An entry with no fields
                // set contributes only its seed to the outer combination.
                if (oFilter.ObjectName != null)
                {
                    Filter1 subFilter = oFilter.ObjectName;
                    if (subFirstAnd)
                    {
                        subSpecificationFilters = subSpecificationFilters.And(new EventObjectNameSpecification(GetStringComparator(subFilter.ComparisonLogic, subFilter.Value)));
                    }
                    else
                    {
                        subSpecificationFilters = subSpecificationFilters.Or(new EventObjectNameSpecification(GetStringComparator(subFilter.ComparisonLogic, subFilter.Value)));
                    }
                }

                if (oFilter.ObjectType != null)
                {
                    Filter1 subFilter = oFilter.ObjectType;
                    if (subFirstAnd)
                    {
                        subSpecificationFilters = subSpecificationFilters.And(new EventObjectTypeSpecification(GetStringComparator(subFilter.ComparisonLogic, subFilter.Value)));
                    }
                    else
                    {
                        subSpecificationFilters = subSpecificationFilters.Or(new EventObjectTypeSpecification(GetStringComparator(subFilter.ComparisonLogic, subFilter.Value)));
                    }
                }

                if (oFilter.Who != null)
                {
                    Filter1 subFilter = oFilter.Who;
                    if (subFirstAnd)
                    {
                        subSpecificationFilters = subSpecificationFilters.And(new EventWhoSpecification(GetStringComparator(subFilter.ComparisonLogic, subFilter.Value)));
                    }
                    else
                    {
                        subSpecificationFilters = subSpecificationFilters.Or(new EventWhoSpecification(GetStringComparator(subFilter.ComparisonLogic, subFilter.Value)));
                    }
                }

                if (oFilter.When != null)
                {
                    // When is the one date criterion. Filter2 carries start and end values, which
                    // GetDateComparator parses only for Between, and it throws when either value
                    // breaks its exact format.
                    Filter2 subFilter = oFilter.When;
                    if (subFirstAnd)
                    {
                        subSpecificationFilters = subSpecificationFilters.And(new EventWhenSpecification(GetDateComparator(subFilter.ComparisonLogic, subFilter.StartValue, subFilter.EndValue)));
                    }
                    else
                    {
                        subSpecificationFilters = subSpecificationFilters.Or(new EventWhenSpecification(GetDateComparator(subFilter.ComparisonLogic, subFilter.StartValue, subFilter.EndValue)));
                    }
                }

                if (oFilter.Operation != null)
                {
                    Filter1 subFilter = oFilter.Operation;
                    if (subFirstAnd)
                    {
                        subSpecificationFilters = subSpecificationFilters.And(new EventOperationSpecification(GetStringComparator(subFilter.ComparisonLogic, subFilter.Value)));
                    }
                    else
                    {
                        subSpecificationFilters = subSpecificationFilters.Or(new EventOperationSpecification(GetStringComparator(subFilter.ComparisonLogic, subFilter.Value)));
                    }
                }

                if (oFilter.What != null)
                {
                    Filter1 subFilter = oFilter.What;
                    if (subFirstAnd)
                    {
                        subSpecificationFilters = subSpecificationFilters.And(new EventWhatSpecification(GetStringComparator(subFilter.ComparisonLogic, subFilter.Value)));
                    }
                    else
                    {
                        subSpecificationFilters = subSpecificationFilters.Or(new EventWhatSpecification(GetStringComparator(subFilter.ComparisonLogic, subFilter.Value)));
                    }
                }

                if (oFilter.Where != null)
                {
                    Filter1 subFilter = oFilter.Where;
                    if (subFirstAnd)
                    {
                        subSpecificationFilters = subSpecificationFilters.And(new EventWhereSpecification(GetStringComparator(subFilter.ComparisonLogic, subFilter.Value)));
                    }
                    else
                    {
                        subSpecificationFilters = subSpecificationFilters.Or(new EventWhereSpecification(GetStringComparator(subFilter.ComparisonLogic, subFilter.Value)));
                    }
                }

                // This criterion is tested against the event's Severity string, which
                // SelectManipulated sets to a level name and may then rewrite with the Severity
                // rules.
                if (oFilter.Severity != null)
                {
                    Filter1 subFilter = oFilter.Severity;
                    if (subFirstAnd)
                    {
                        subSpecificationFilters = subSpecificationFilters.And(new EventSeveritySpecification(GetStringComparator(subFilter.ComparisonLogic, subFilter.Value)));
                    }
                    else
                    {
                        subSpecificationFilters = subSpecificationFilters.Or(new EventSeveritySpecification(GetStringComparator(subFilter.ComparisonLogic, subFilter.Value)));
                    }
                }

                if (oFilter.ServerName != null)
                {
                    Filter1 subFilter = oFilter.ServerName;
                    if (subFirstAnd)
                    {
                        subSpecificationFilters = subSpecificationFilters.And(new EventServerNameSpecification(GetStringComparator(subFilter.ComparisonLogic, subFilter.Value)));
                    }
                    else
                    {
                        subSpecificationFilters = subSpecificationFilters.Or(new EventServerNameSpecification(GetStringComparator(subFilter.ComparisonLogic, subFilter.Value)));
                    }
                }

                if (oFilter.From != null)
                {
                    Filter1 subFilter = oFilter.From;
                    if (subFirstAnd)
                    {
                        subSpecificationFilters = subSpecificationFilters.And(new EventFromSpecification(GetStringComparator(subFilter.ComparisonLogic, subFilter.Value)));
                    }
                    else
                    {
                        subSpecificationFilters = subSpecificationFilters.Or(new EventFromSpecification(GetStringComparator(subFilter.ComparisonLogic, subFilter.Value)));
                    }
                }


                // SubEnd for each field of a filter

                if (firstAnd)
                {
                    // Under top-level AND every entry must be satisfied; under OR one satisfied
                    // entry is enough.
                    this.specificationFilters = this.specificationFilters.And(subSpecificationFilters);
                }
                else
                {
                    this.specificationFilters = this.specificationFilters.Or(subSpecificationFilters);
                }
            }
        }

        /// <summary>
        /// Turns one severity level's list into an "any entry matches" predicate, where each entry
        /// requires equality on every field it sets. Example: entries {Operation "Delete"} and {Who
        /// "root", ObjectType "Table"} give
        /// Default(false).Or(Default(true).And(Operation)).Or(Default(true).And(Who).And(ObjectType)).
        /// Only EqualComparison is used, and When is not among the tested fields.
        /// </summary>
        private ISpecification<AuditEvent> PrepareSeveritySpecification(List<FieldValue> fieldValues)
        {
            ISpecification<AuditEvent> specificationSeverity = new EventDefaultSpecification(false);

            // Start the loop for each severity level
            foreach (FieldValue severity in fieldValues)
            {
                // Default audit event on which apply the filters
                ISpecification<AuditEvent> subSpecificationSeverity = new EventDefaultSpecification(true);

                // SubStart for
                if (severity.Component != null)
                {
                    // Unlike filter entries, a severity entry always ANDs its fields. Fields left
                    // null are not tested, so an entry with none set is just its Default(true)
                    // seed.
                    subSpecificationSeverity = subSpecificationSeverity.And(new EventComponentSpecification(new EqualComparison(severity.Component)));
                }

                if (severity.ObjectName != null)
                {
                    subSpecificationSeverity = subSpecificationSeverity.And(new EventObjectNameSpecification(new EqualComparison(severity.ObjectName)));
                }

                if (severity.ObjectType != null)
                {
                    subSpecificationSeverity = subSpecificationSeverity.And(new EventObjectTypeSpecification(new EqualComparison(severity.ObjectType)));
                }

                if (severity.Who != null)
                {
                    subSpecificationSeverity = subSpecificationSeverity.And(new EventWhoSpecification(new EqualComparison(severity.Who)));
                }

                if (severity.Operation != null)
                {
                    subSpecificationSeverity = subSpecificationSeverity.And(new EventOperationSpecification(new EqualComparison(severity.Operation)));
                }

                if (severity.What != null)
                {
                    subSpecificationSeverity = subSpecificationSeverity.And(new EventWhatSpecification(new EqualComparison(severity.What)));
                }

                if (severity.Where != null)
                {
                    subSpecificationSeverity = subSpecificationSeverity.And(new EventWhereSpecification(new EqualComparison(severity.Where)));
                }

                if (severity.ServerName != null)
                {
                    subSpecificationSeverity = subSpecificationSeverity.And(new EventServerNameSpecification(new EqualComparison(severity.ServerName)));
                }

                if (severity.From != null)
                {
                    subSpecificationSeverity = subSpecificationSeverity.And(new EventFromSpecification(new EqualComparison(severity.From)));
                }
                // SubEnd for

                specificationSeverity = specificationSeverity.Or(subSpecificationSeverity);
            }

            // An empty list returns the Default(false) seed unchanged.
            return specificationSeverity;
        }

        /// <summary>
        /// Resolves one audit field from a JSON event by walking the paths in the Field's mapping
        /// and joining what it finds into a string. There are three levels: each FieldSource is a
        /// path of DynamicName steps, each FieldsSource group either joins its paths or takes the
        /// first non-empty one, and the Field either joins its groups or takes the first non-empty
        /// one. Example: for event {"a":{"b":"x"}}, one group with one path a then b gives "x". An
        /// exception outside the inner handlers returns whatever had been built so far.
        /// </summary>
        private JToken GetField(Field fieldDest, JToken evt)
        {
            // The resulting value
            string result = null;

            try
            {
                // ANDing or ORing between all sources values for a given dest value.
                bool firstOrAnd = true;
                // Only the exact string "AND" switches the group level to joining. Anything else,
                // including null, takes the first non-empty group.
                if (fieldDest.AssociationLogic == "AND")
                {
                    firstOrAnd = false;
                }

                // Start of for every FieldsSource.FieldSource
                foreach (FieldsSource oFieldsSource in fieldDest.FieldsSource)
                {
                    // ANDing or ORing between all sources values for a given field source.
                    bool subFirstOrAnd = true;
                    // The same rule applies within a group: "AND" joins all of its paths, and any
                    // other value keeps the first non-empty one.
                    if (oFieldsSource.AssociationLogic == "AND")
                    {
                        subFirstOrAnd = false;
                    }

                    // SubStart of for every FieldsSource.FieldSource for every FieldSources.FieldSources.Name    
                    string subResult = null;

                    // SubStart for every sources values
                    foreach (FieldSource oFieldSource in oFieldsSource.FieldSource)
                    {
                        // ANDing or ORing between all hierarchical names for this field source.
                        bool firstAndHierarchical = true;
                        // sep and firstAndHierarchical belong to one path. Once a step changes
                        // them, the later steps of that same path keep the new values.
                        string sep = "\r\n";

                        // SubStart for each hierarchical name  
                        JToken subEvt = evt;
                        // Each path starts again at the event root, and each step moves one level
                        // down. Once a step yields null, the remaining steps are skipped and the
                        // path counts as unresolved.
                        foreach (DynamicName oDynamicName in oFieldSource.Name)
                        {
                            if (subEvt == null)
                            {
                                break;
                            }

                            // SubStart of try...catch
                            try
                            {
                                if (oDynamicName.Name != null)
                                {
                                    // N/A
                                    if (oDynamicName.Name == "N/A")
                                    {
                                        // "N/A" returns null from the whole call at once and
                                        // discards anything already gathered from earlier groups
                                        // or paths. In a nested NameValue lookup this makes the
                                        // dynamic key null.
                                        return null;
                                    }

                                    // With JArray
                                    if (subEvt is JArray)
                                    {
                                        // On an array, a numeric step is an index: "1" on
                                        // ["p","q"] gives "q", while "5" gives null. A negative
                                        // number throws and the catch below turns it into null. A
                                        // non-numeric step looks the name up in every element
                                        // instead.
                                        int index = -1;
                                        if (Int32.TryParse(oDynamicName.Name, out index))
                                        {
                                            if (index < subEvt.Count())
                                            {
                                                subEvt = subEvt[index];
                                            }
                                            else
                                            {
                                                subEvt = null;
                                            }
                                        }
                                        else
                                        {
                                            // AND on the step collects the property from all
                                            // elements. Without it, only the first element that
                                            // has the property is used.
                                            if (oDynamicName.AssociationLogic != null && oDynamicName.AssociationLogic == "AND")
                                            {
                                                firstAndHierarchical = false;
                                            }

                                            // In case the separator is specified, replace the default one.
                                            if (oDynamicName.Seperator != null)
                                            {
                                                sep = oDynamicName.Seperator;
                                            }

                                            // Scalar matches are folded into one string using sep.
                                            // Object or array matches are gathered into a new
                                            // JArray so that later steps can index into them.
                                            // Example: [{"n":"1"},{"n":"2"}] with step n gives
                                            // "1\r\n2" under AND and "1" otherwise.
                                            JToken firstMatch = null;
                                            JArray moreMatches = null;
                                            // Elements are probed with the string indexer. A
                                            // scalar element throws at that lookup, and the catch
                                            // below makes the whole step null.
                                            foreach (JToken oJToken in subEvt)
                                            {
                                                // If the element does not exist, discard it.
                                                if (oJToken[oDynamicName.Name] == null)
                                                {
                                                    continue;
                                                }

                                                // If ORing then
                                                if (firstAndHierarchical)
                                                {
                                                    // In first-match mode, the first element that has
                                                    // the property is taken whatever its type, even an
                                                    // object or array.
                                                    firstMatch = oJToken[oDynamicName.Name];
                                                    break;
                                                }

                                                if (oJToken[oDynamicName.Name] is JValue)
                                                {
                                                    if (firstMatch == null)
                                                    {
                                                        firstMatch = oJToken[oDynamicName.Name];
                                                    }
                                                    else
                                                    {
                                                        // Concatenating a JToken with a string goes through
                                                        // the token's ToString(). The resulting string
                                                        // converts back to a JToken, so the running value
                                                        // stays a string JValue.
                                                        firstMatch = firstMatch + sep + (string)oJToken[oDynamicName.Name];
                                                    }
                                                }
                                                else
                                                {
                                                    if (moreMatches == null)
                                                    {
                                                        moreMatches = new JArray();
                                                    }
                                                    moreMatches.Add(oJToken[oDynamicName.Name]);
                                                }
                                            }

                                            // If any element supplied an object or array, the
                                            // collected array is used and scalar matches are
                                            // discarded. If no element had the property,
                                            // firstMatch is null and the path ends unresolved.
                                            if (moreMatches != null)
                                            {
                                                subEvt = moreMatches;
                                            }
                                            else
                                            {
                                                subEvt = firstMatch;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // On an object, a missing property gives null. On a scalar
                                        // value the indexer throws and the catch sets null.
                                        subEvt = subEvt[oDynamicName.Name];
                                    }
                                }
                                else if (oDynamicName.NameValue != null)
                                {
                                    // NameValue makes the key dynamic. A nested Field is resolved
                                    // by this same method against the root event, not the current
                                    // position, and its text becomes the property name. Example:
                                    // with {"type":"k","k":{"v":1}}, a NameValue step resolving
                                    // "type" moves to "k", and a following Name step v gives 1. A
                                    // null key skips the step and leaves subEvt where it was.
                                    string s = (string)GetField(oDynamicName.NameValue, evt);
                                    if (s != null)
                                    {
                                        subEvt = subEvt[s];
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                // A failing step marks only this path as unresolved; the other
                                // paths in the group are still tried.
                                subEvt = null;
                            }
                        }
                        // SubEnd for each hierarchical name  

                        // SubStart of try...catch, with condition of concatenation
                        try
                        {
                            // A condition path tests only for presence. If the path resolved,
                            // ConditionValueSeperator plus the fixed ConditionValue is appended;
                            // otherwise nothing is added. The loop then moves on in both modes.
                            // Concatenating onto a null subResult treats null as empty, so the
                            // first append is just the separator and the value.
                            if (oFieldSource.Condition == "TRUE")
                            {
                                if (subEvt != null)
                                {
                                    subResult = subResult + oFieldSource.ConditionValueSeperator + oFieldSource.ConditionValue;
                                }

                                continue;
                            }
                            else
                            {
                                // Instead of concatenate subsequent events, return just the first.
                                // Mainly used for description of the event in EventsViewer.
                                if (subFirstOrAnd)
                                {
                                    // First-wins mode: unresolved paths and paths with empty text
                                    // are skipped, and the first non-empty text ends the group.
                                    // JToken.ToString gives the raw text of a string value but
                                    // JSON text for objects and arrays. A value assigned here
                                    // replaces text appended earlier by condition paths.
                                    if (subEvt == null)
                                    {
                                        continue;
                                    }

                                    subResult = subEvt.ToString();
                                    if (String.IsNullOrEmpty(subResult))
                                    {
                                        continue;
                                    }

                                    // Exit the loop
                                    break;
                                }
                                else
                                {
                                    // Join mode is all-or-nothing. Example: paths resolving to "a"
                                    // and "b" with Seperator "-" give "a-b", but if the second
                                    // were unresolved the whole group would yield null.
                                    if (subEvt == null)
                                    {
                                        subResult = null;
                                        break;
                                    }

                                    if (subResult == null)
                                    {
                                        subResult = subEvt.ToString();
                                    }
                                    else
                                    {
                                        subResult = subResult + oFieldsSource.Seperator + subEvt.ToString();
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // An error while building the text drops this group's text so far, and
                            // the next path is still processed.
                            subResult = null;
                        }
                        // SubEnd of try...catch, with condition of concatenation
                    }
                    // SubEnd for every sources values

                    // SubStart concatenation logic for subsequent results
                    if (firstOrAnd)
                    {
                        // First-wins across groups: a null group is skipped. An empty string is
                        // kept as the result but does not end the search, so a later non-empty
                        // group can still replace it.
                        if (subResult == null)
                        {
                            continue;
                        }

                        result = subResult;
                        if (String.IsNullOrEmpty(result))
                        {
                            continue;
                        }

                        // Exit the loop
                        break;
                    }
                    else
                    {
                        // Join mode across groups stops at the first unresolved group but keeps
                        // what was joined before it, unlike the group level. Example: groups "a",
                        // null and "c" with Seperator "|" return "a".
                        if (subResult == null)
                        {
                            break;
                        }

                        if (result == null)
                        {
                            result = subResult;
                        }
                        else
                        {
                            result = result + fieldDest.Seperator + subResult;
                        }
                    }
                    // SubEnd concatenation logic for subsequent results
                }
                // End of for every FieldsSource.FieldSource
            }
            catch (Exception)
            {
            }

            // The string result converts implicitly to a JToken here. The NameValue step converts
            // it back with an explicit string cast.
            return result;
        }

        // Default implementation of the GetField base on its type.
        public virtual JToken GetFieldObjectName(JToken evt)
        {
            // Each reader is virtual so a source-specific parser can replace the lookup for that
            // field. The default resolves the same-named Field of the current mapping. There are
            // readers for ObjectName, ObjectType, Operation, What, When, Where, Who, Component and
            // From, but none for ServerName or Severity.
            return GetField(this.fieldsMapping.ObjectName, evt);
        }
        public virtual JToken GetFieldObjectType(JToken evt)
        {
            return GetField(this.fieldsMapping.ObjectType, evt);
        }
        public virtual JToken GetFieldOperation(JToken evt)
        {
            return GetField(this.fieldsMapping.Operation, evt);
        }
        public virtual JToken GetFieldWhat(JToken evt)
        {
            return GetField(this.fieldsMapping.What, evt);
        }
        public virtual JToken GetFieldWhen(JToken evt)
        {
            // When comes back as text like every other field; turning it into a date is left to
            // the caller.
            return GetField(this.fieldsMapping.When, evt);
        }
        public virtual JToken GetFieldWhere(JToken evt)
        {
            return GetField(this.fieldsMapping.Where, evt);
        }
        public virtual JToken GetFieldWho(JToken evt)
        {
            return GetField(this.fieldsMapping.Who, evt);
        }
        public virtual JToken GetFieldComponent(JToken evt)
        {
            return GetField(this.fieldsMapping.Component, evt);
        }
        public virtual JToken GetFieldFrom(JToken evt)
        {
            return GetField(this.fieldsMapping.From, evt);
        }

        // Default implementation of the data manipulation based on different log events sources
        protected virtual AuditEvent SelectManipulated(AuditEvent auditEvent)
        {
            // Component
            if (dataManipulation.Component != null)
            {
                // Each field's rules run in list order with ordinal String.Replace, so later rules
                // see the output of earlier ones. Example: rules "a"→"b" then "b"→"c" turn "xa"
                // into "xc". An event field that is null is left alone, and a rule whose Value is
                // null or empty makes String.Replace throw.
                if (auditEvent.Component != null)
                {
                    foreach (Manipulations manip in dataManipulation.Component)
                        auditEvent.Component = auditEvent.Component.Replace(manip.Value, manip.ReplaceWith);
                }
            }

            // ObjectName
            if (dataManipulation.ObjectName != null)
            {
                if (auditEvent.ObjectName != null)
                {
                    foreach (Manipulations manip in dataManipulation.ObjectName)
                        auditEvent.ObjectName = auditEvent.ObjectName.Replace(manip.Value, manip.ReplaceWith);
                }
            }

            // ObjectType
            if (dataManipulation.ObjectType != null)
            {
                if (auditEvent.ObjectType != null)
                {
                    foreach (Manipulations manip in dataManipulation.ObjectType)
                        auditEvent.ObjectType = auditEvent.ObjectType.Replace(manip.Value, manip.ReplaceWith);
                }
            }

            // Who
            if (dataManipulation.Who != null)
            {
                if (auditEvent.Who != null)
                {
                    foreach (Manipulations manip in dataManipulation.Who)
                        auditEvent.Who = auditEvent.Who.Replace(manip.Value, manip.ReplaceWith);
                }
            }

            // When
            if (dataManipulation.When != null)
            {
                // When is edited through its ToString() text in the current culture and parsed
                // back with DateTime.TryParse. A rule whose result does not parse leaves the date
                // unchanged. The default format shows no fractions of a second, so any rule that
                // parses also drops them.
                foreach (Manipulations manip in dataManipulation.When)
                {
                    string tmpConverstionToString = auditEvent.When.ToString();
                    tmpConverstionToString = tmpConverstionToString.Replace(manip.Value, manip.ReplaceWith);

                    DateTime tmpValue;
                    if (DateTime.TryParse(tmpConverstionToString, out tmpValue))
                    {
                        auditEvent.When = tmpValue;
                    }
                }
            }

            // Operation
            if (dataManipulation.Operation != null)
            {
                if (auditEvent.Operation != null)
                {
                    foreach (Manipulations manip in dataManipulation.Operation)
                        auditEvent.Operation = auditEvent.Operation.Replace(manip.Value, manip.ReplaceWith);
                }
            }

            // What
            if (dataManipulation.What != null)
            {
                if (auditEvent.What != null)
                {
                    foreach (Manipulations manip in dataManipulation.What)
                        auditEvent.What = auditEvent.What.Replace(manip.Value, manip.ReplaceWith);
                }
            }

            // Where
            if (dataManipulation.Where != null)
            {
                if (auditEvent.Where != null)
                {
                    foreach (Manipulations manip in dataManipulation.Where)
                        auditEvent.Where = auditEvent.Where.Replace(manip.Value, manip.ReplaceWith);
                }
            }

            // From
            if (dataManipulation.From != null)
            {
                if (auditEvent.From != null)
                {
                    foreach (Manipulations manip in dataManipulation.From)
                        auditEvent.From = auditEvent.From.Replace(manip.Value, manip.ReplaceWith);
                }
            }

            // ServerName
            if (dataManipulation.ServerName != null)
            {
                if (auditEvent.ServerName != null)
                {
                    foreach (Manipulations manip in dataManipulation.ServerName)
                        auditEvent.ServerName = auditEvent.ServerName.Replace(manip.Value, manip.ReplaceWith);
                }
            }

            // Severity is decided only after all field rewrites, so the Severity.xml equality
            // rules are matched against the rewritten values. High is checked first and wins when
            // both High and Medium match. An event matching neither stays Low, and the Low rules
            // are not consulted in this method.
            auditEvent.Severity = EventSeverity.Low.ToString();
            if (this.specificationSeverityHigh.Satisfied(auditEvent))
            {
                auditEvent.Severity = EventSeverity.High.ToString();
            }
            else if (this.specificationSeverityMedium.Satisfied(auditEvent))
            {
                auditEvent.Severity = EventSeverity.Medium.ToString();
            }

            // Severity
            if (dataManipulation.Severity != null)
            {
                // The Severity rewrites run last, on the level name just assigned, so they can
                // rename a level, for example from "High" to a source-specific label.
                if (auditEvent.Severity != null)
                {
                    foreach (Manipulations manip in dataManipulation.Severity)
                        auditEvent.Severity = auditEvent.Severity.Replace(manip.Value, manip.ReplaceWith);
                }
            }

            return auditEvent;
        }

        /// <summary>
        /// Parses one JSON event, trying a repair pass when strict parsing fails. It returns null
        /// if both attempts fail, so callers have to handle null.
        /// </summary>
        protected JObject ParseJson(string jsonText)
        {
            JObject eventLog = null;

            try
            {
                eventLog = JObject.Parse(jsonText);
            }
            catch (Exception ex)
            {
                // Repair pass: WriteToken copies the first JSON value token by token until the
                // reader fails, and the empty catch keeps whatever was copied. JsonTextWriter
                // closes any still-open objects and arrays when disposed. So truncated input such
                // as {"a":1,"b":[1,2 becomes {"a":1,"b":[1,2]}, and {"a":1} followed by stray text
                // keeps only {"a":1}.
                using (StringWriter stringWriter = new StringWriter())
                {
                    using (JsonTextWriter jsonTextWriter = new JsonTextWriter(stringWriter) { Formatting = Newtonsoft.Json.Formatting.Indented })
                    using (JsonTextReader jsonReader = new JsonTextReader(new StringReader(jsonText)) { CloseInput = true })
                    {
                        try
                        {
                            jsonTextWriter.WriteToken(jsonReader);
                        }
                        catch
                        {
                        }
                    }

                    // The text is read only after the inner using has disposed the writer, so the
                    // automatically added closing brackets are already in it.
                    jsonText = stringWriter.ToString();

                    try
                    {
                        // The repaired text gets one more strict parse. If that also fails,
                        // eventLog stays null.
                        eventLog = JObject.Parse(jsonText);
                    }
                    catch (Exception exx)
                    {

                    }
                }
            }

            return eventLog;
        }

        /// <summary>
        /// Maps a ComparisonLogic name from Filter.xml to a string comparator holding filterValue.
        /// Names are matched case-sensitively against the enum names, and null or unknown names
        /// give DefaultNoComparison.
        /// </summary>
        private IComparison<string> GetStringComparator(string comparisonLogic, string filterValue)
        {
            IComparison<string> value = new DefaultNoComparison();

            if (comparisonLogic == ComparisonLogic.Equal.ToString())
            {
                value = new EqualComparison(filterValue);
            }
            else if (comparisonLogic == ComparisonLogic.NotEqual.ToString())
            {
                value = new NotEqualComparison(filterValue);
            }
            else if (comparisonLogic == ComparisonLogic.StartWith.ToString())
            {
                value = new StartWithComparison(filterValue);
            }
            else if (comparisonLogic == ComparisonLogic.EndWith.ToString())
            {
                value = new EndWithComparison(filterValue);
            }
            else if (comparisonLogic == ComparisonLogic.Contains.ToString())
            {
                value = new ContainsComparison(filterValue);
            }
            else if (comparisonLogic == ComparisonLogic.NotContains.ToString())
            {
                value = new NotContainsComparison(filterValue);
            }

            return value;
        }
        
        /// <summary>
        /// Only Between is recognised for dates. Both bounds must match "yyyyMMdd HH:mm:ss" exactly
        /// under the invariant culture: a four-digit year, two-digit month and day, a space, then
        /// 24-hour time. Otherwise ParseExact throws FormatException, which reaches
        /// ParseMetaDataXML. Any other name gives DefaultNoComparison.
        /// </summary>
        private IComparison<DateTime> GetDateComparator(string comparisonLogic, string startDate, string endDate)
        {
            IComparison<DateTime> value = new DefaultNoComparison();

            if (comparisonLogic == ComparisonLogic.Between.ToString())
            {
                value = new BetweenComparison(DateTime.ParseExact(startDate, "yyyyMMdd HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture),
                                              DateTime.ParseExact(endDate, "yyyyMMdd HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture));
            }

            return value;
        }
        
        /* ***************************************************************** */
        /* Developer Tools
        /* ***************************************************************** */
        private List<string> Who = new List<string>();
        /// <summary>
        /// Together with Who above, these path lists are filled by CustomMappingFile and read by
        /// UpdateMappingXMLFile. Nothing in this class clears them, so each CustomMappingFile call
        /// appends to what earlier calls left.
        /// </summary>
        private List<string> When = new List<string>();
        private List<string> What = new List<string>();
        private List<string> Where = new List<string>();
        private List<string> From = new List<string>();
        private List<string> Operation = new List<string>();

        /// <summary>
        /// Reads CustomMapping.txt directly from filePath, not from the ParserMetaData subfolder,
        /// and appends the comma-separated entries of each tagged line to the matching list.
        /// Example: " &lt;Who&gt; user/name , actor &lt;/Who&gt;" adds "user/name" and "actor" to
        /// Who. No tags exist for Component, ObjectName, ObjectType, ServerName or Severity.
        /// StreamReader throws if the file is absent.
        /// </summary>
        protected void CustomMappingFile(string filePath)
        {
            string myReadFile = filePath + "\\CustomMapping.txt";
            using (StreamReader reader = new StreamReader(myReadFile))
            {
                // Peek returns -1 at the end of the stream, so the loop reads one line at a time
                // until the file is exhausted.
                while (reader.Peek() >= 0)
                {
                    string line = reader.ReadLine();

                    line = line.Trim();
                    // NUL characters become spaces, and then every space is removed, so no entry
                    // can contain a space.
                    line = line.Replace('\0', ' ');
                    line = line.Replace(" ", "");

                    // Tags are found by substring and removed by plain replacement, not parsed as
                    // XML, so each line is expected to carry a single tag.
                    if (line.Contains("<Who>"))
                    {
                        line = line.Replace("<Who>", "");
                        line = line.Replace("</Who>", "");

                        // RemoveEmptyEntries drops the blanks left by doubled or trailing commas;
                        // "a,,b," gives a and b.
                        string[] separateStrings = line.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                        for (int i = 0; i < separateStrings.Length; i++)
                        {
                            Who.Add(separateStrings[i]);
                        }
                    }

                    if (line.Contains("<When>"))
                    {
                        line = line.Replace("<When>", "");
                        line = line.Replace("</When>", "");

                        string[] separateStrings = line.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                        for (int i = 0; i < separateStrings.Length; i++)
                        {
                            When.Add(separateStrings[i]);
                        }
                    }

                    if (line.Contains("<What>"))
                    {
                        line = line.Replace("<What>", "");
                        line = line.Replace("</What>", "");

                        string[] separateStrings = line.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                        for (int i = 0; i < separateStrings.Length; i++)
                        {
                            What.Add(separateStrings[i]);
                        }
                    }

                    if (line.Contains("<Where>"))
                    {
                        line = line.Replace("<Where>", "");
                        line = line.Replace("</Where>", "");

                        string[] separateStrings = line.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                        for (int i = 0; i < separateStrings.Length; i++)
                        {
                            Where.Add(separateStrings[i]);
                        }
                    }

                    if (line.Contains("<From>"))
                    {
                        line = line.Replace("<From>", "");
                        line = line.Replace("</From>", "");

                        string[] separateStrings = line.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                        for (int i = 0; i < separateStrings.Length; i++)
                        {
                            From.Add(separateStrings[i]);
                        }
                    }

                    if (line.Contains("<Operation>"))
                    {
                        line = line.Replace("<Operation>", "");
                        line = line.Replace("</Operation>", "");

                        string[] separateStrings = line.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                        for (int i = 0; i < separateStrings.Length; i++)
                        {
                            Operation.Add(separateStrings[i]);
                        }
                    }

                }
            }
        }

        /// <summary>
        /// Rewrites Mapping.xml in the ParserMetaData folder from the lists filled by
        /// CustomMappingFile, so that method has to run first. With empty lists, each section just
        /// gets an empty FieldsSource wrapper. The file is overwritten in place, and its new write
        /// time makes the next ParseMetaDataXML call read it again.
        /// </summary>
        protected void UpdateMappingXMLFile(string filePath)
        {
            filePath = filePath + "\\ParserMetaData\\";

            //Mapping XML object
            XMLParser xmlMapping = new XMLParser();

            //Fields Mapping xml
            string myReadfile = filePath + "Mapping.xml";
            XmlDocument doc = new XmlDocument();
            // With XmlResolver set to null, XmlDocument does not resolve external resources
            // referenced by the file while loading it.
            doc.XmlResolver = null;
            doc.Load(myReadfile);

            // GetElementsByTagName matches at any depth, so every element with these six names is
            // emptied, not only the top-level sections.
            XmlNodeList WhoNodes = doc.GetElementsByTagName("Who");
            XmlNodeList WhenNodes = doc.GetElementsByTagName("When");
            XmlNodeList WhatNodes = doc.GetElementsByTagName("What");
            XmlNodeList WhereNodes = doc.GetElementsByTagName("Where");
            XmlNodeList OperationNodes = doc.GetElementsByTagName("Operation");
            XmlNodeList FromNodes = doc.GetElementsByTagName("From");

            foreach (XmlNode node in WhoNodes)
            {
                // RemoveAll drops the element's children and attributes but keeps the element
                // itself, so the SelectSingleNode paths below still find each section.
                node.RemoveAll();
            }

            foreach (XmlNode node in WhenNodes)
            {
                node.RemoveAll();
            }

            foreach (XmlNode node in WhatNodes)
            {
                node.RemoveAll();
            }

            foreach (XmlNode node in WhereNodes)
            {
                node.RemoveAll();
            }

            foreach (XmlNode node in OperationNodes)
            {
                node.RemoveAll();
            }

            foreach (XmlNode node in FromNodes)
            {
                node.RemoveAll();
            }


            // Each section gets one new FieldsSource wrapper. Because the section was just
            // emptied, the next SelectSingleNode finds this wrapper as the section's first
            // FieldsSource.
            XmlElement root = (XmlElement)doc.SelectSingleNode("FieldsMapping/Who");
            if (root != null)
            {
                XmlElement CreatedNode = doc.CreateElement("FieldsSource");
                CreatedNode.InnerText = "";
                root.AppendChild(CreatedNode);
            }

            // root now points at the wrapper, and each list entry below becomes a child
            // FieldsSource inside it.
            root = (XmlElement)doc.SelectSingleNode("FieldsMapping/Who/FieldsSource");
            if (root != null)
            {
                XmlElement CreatedChildNode = doc.CreateElement("FieldsSource");
                CreatedChildNode.InnerText = "";
            }

            // Each entry becomes one child with one Name element per path segment: "user/name"
            // gives Name user then Name name, and "actor" gives a single Name. Empty segments from
            // leading or doubled slashes are dropped.
            for (int i = 0; i < Who.Count; i++)
            {
                XmlElement CreatedChildChildNode = doc.CreateElement("FieldsSource");
                CreatedChildChildNode.InnerText = "";
                root.AppendChild(CreatedChildChildNode);

                string parentValue = Who[i].ToString();
                if (parentValue.Contains("/"))
                {
                    string[] filters;
                    filters = parentValue.Split(new string[] { "/" }, StringSplitOptions.RemoveEmptyEntries);

                    for (int j = 0; j < filters.Length; j++)
                    {
                        XmlElement CreatedChild = doc.CreateElement("Name");
                        CreatedChild.InnerText = filters[j];
                        CreatedChildChildNode.AppendChild(CreatedChild);
                    }
                }
                else
                {
                    XmlElement CreatedChild = doc.CreateElement("Name");
                    CreatedChild.InnerText = parentValue;
                    CreatedChildChildNode.AppendChild(CreatedChild);
                }
            }


            // When, What, Where and Operation repeat the Who steps, each with its own list.
            root = (XmlElement)doc.SelectSingleNode("FieldsMapping/When");
            if (root != null)
            {
                XmlElement CreatedNode = doc.CreateElement("FieldsSource");
                CreatedNode.InnerText = "";
                root.AppendChild(CreatedNode);
            }

            root = (XmlElement)doc.SelectSingleNode("FieldsMapping/When/FieldsSource");
            if (root != null)
            {
                XmlElement CreatedChildNode = doc.CreateElement("FieldsSource");
                CreatedChildNode.InnerText = "";
            }

            for (int i = 0; i < When.Count; i++)
            {
                XmlElement CreatedChildChildNode = doc.CreateElement("FieldsSource");
                CreatedChildChildNode.InnerText = "";
                root.AppendChild(CreatedChildChildNode);

                string parentValue = When[i].ToString();
                if (parentValue.Contains("/"))
                {
                    string[] filters;
                    filters = parentValue.Split(new string[] { "/" }, StringSplitOptions.RemoveEmptyEntries);

                    for (int j = 0; j < filters.Length; j++)
                    {
                        XmlElement CreatedChild = doc.CreateElement("Name");
                        CreatedChild.InnerText = filters[j];
                        CreatedChildChildNode.AppendChild(CreatedChild);
                    }
                }
                else
                {
                    XmlElement CreatedChild = doc.CreateElement("Name");
                    CreatedChild.InnerText = parentValue;
                    CreatedChildChildNode.AppendChild(CreatedChild);
                }
            }


            root = (XmlElement)doc.SelectSingleNode("FieldsMapping/What");
            if (root != null)
            {
                XmlElement CreatedNode = doc.CreateElement("FieldsSource");
                CreatedNode.InnerText = "";
                root.AppendChild(CreatedNode);
            }

            root = (XmlElement)doc.SelectSingleNode("FieldsMapping/What/FieldsSource");
            if (root != null)
            {
                XmlElement CreatedChildNode = doc.CreateElement("FieldsSource");
                CreatedChildNode.InnerText = "";
            }

            for (int i = 0; i < What.Count; i++)
            {
                XmlElement CreatedChildChildNode = doc.CreateElement("FieldsSource");
                CreatedChildChildNode.InnerText = "";
                root.AppendChild(CreatedChildChildNode);

                string parentValue = What[i].ToString();
                if (parentValue.Contains("/"))
                {
                    string[] filters;
                    filters = parentValue.Split(new string[] { "/" }, StringSplitOptions.RemoveEmptyEntries);

                    for (int j = 0; j < filters.Length; j++)
                    {
                        XmlElement CreatedChild = doc.CreateElement("Name");
                        CreatedChild.InnerText = filters[j];
                        CreatedChildChildNode.AppendChild(CreatedChild);
                    }
                }
                else
                {
                    XmlElement CreatedChild = doc.CreateElement("Name");
                    CreatedChild.InnerText = parentValue;
                    CreatedChildChildNode.AppendChild(CreatedChild);
                }
            }


            root = (XmlElement)doc.SelectSingleNode("FieldsMapping/Where");
            if (root != null)
            {
                XmlElement CreatedNode = doc.CreateElement("FieldsSource");
                CreatedNode.InnerText = "";
                root.AppendChild(CreatedNode);
            }

            root = (XmlElement)doc.SelectSingleNode("FieldsMapping/Where/FieldsSource");
            if (root != null)
            {
                XmlElement CreatedChildNode = doc.CreateElement("FieldsSource");
                CreatedChildNode.InnerText = "";
            }

            for (int i = 0; i < Where.Count; i++)
            {
                XmlElement CreatedChildChildNode = doc.CreateElement("FieldsSource");
                CreatedChildChildNode.InnerText = "";
                root.AppendChild(CreatedChildChildNode);

                string parentValue = Where[i].ToString();
                if (parentValue.Contains("/"))
                {
                    string[] filters;
                    filters = parentValue.Split(new string[] { "/" }, StringSplitOptions.RemoveEmptyEntries);

                    for (int j = 0; j < filters.Length; j++)
                    {
                        XmlElement CreatedChild = doc.CreateElement("Name");
                        CreatedChild.InnerText = filters[j];
                        CreatedChildChildNode.AppendChild(CreatedChild);
                    }
                }
                else
                {
                    XmlElement CreatedChild = doc.CreateElement("Name");
                    CreatedChild.InnerText = parentValue;
                    CreatedChildChildNode.AppendChild(CreatedChild);
                }
            }


            root = (XmlElement)doc.SelectSingleNode("FieldsMapping/Operation");
            if (root != null)
            {
                XmlElement CreatedNode = doc.CreateElement("FieldsSource");
                CreatedNode.InnerText = "";
                root.AppendChild(CreatedNode);
            }

            root = (XmlElement)doc.SelectSingleNode("FieldsMapping/Operation/FieldsSource");
            if (root != null)
            {
                XmlElement CreatedChildNode = doc.CreateElement("FieldsSource");
                CreatedChildNode.InnerText = "";
            }

            for (int i = 0; i < Operation.Count; i++)
            {
                XmlElement CreatedChildChildNode = doc.CreateElement("FieldsSource");
                CreatedChildChildNode.InnerText = "";
                root.AppendChild(CreatedChildChildNode);

                string parentValue = Operation[i].ToString();
                if (parentValue.Contains("/"))
                {
                    string[] filters;
                    filters = parentValue.Split(new string[] { "/" }, StringSplitOptions.RemoveEmptyEntries);

                    for (int j = 0; j < filters.Length; j++)
                    {
                        XmlElement CreatedChild = doc.CreateElement("Name");
                        CreatedChild.InnerText = filters[j];
                        CreatedChildChildNode.AppendChild(CreatedChild);
                    }
                }
                else
                {
                    XmlElement CreatedChild = doc.CreateElement("Name");
                    CreatedChild.InnerText = parentValue;
                    CreatedChildChildNode.AppendChild(CreatedChild);
                }
            }


            // FromNodes still counts From elements after they were emptied, so a From section is
            // created under FieldsMapping only when the document had none. It is then filled the
            // same way as the others.
            root = (XmlElement)doc.SelectSingleNode("FieldsMapping");
            if (root != null && FromNodes.Count == 0)
            {
                XmlElement CreatedNode = doc.CreateElement("From");
                CreatedNode.InnerText = "";
                root.AppendChild(CreatedNode);
            }

            // The first From element receives the same FieldsSource wrapper the other sections
            // got, and the From entries go inside it.
            root = (XmlElement)doc.SelectSingleNode("FieldsMapping/From");
            if (root != null)
            {
                XmlElement CreatedChildNode = doc.CreateElement("FieldsSource");
                CreatedChildNode.InnerText = "";
                root.AppendChild(CreatedChildNode);
            }

            root = (XmlElement)doc.SelectSingleNode("FieldsMapping/From/FieldsSource");
            if (root != null)
            {
                XmlElement CreatedChildNode = doc.CreateElement("FieldsSource");
                CreatedChildNode.InnerText = "";
            }

            for (int i = 0; i < From.Count; i++)
            {
                XmlElement CreatedChildChildNode = doc.CreateElement("FieldsSource");
                CreatedChildChildNode.InnerText = "";
                root.AppendChild(CreatedChildChildNode);

                string parentValue = From[i].ToString();
                if (parentValue.Contains("/"))
                {
                    string[] filters;
                    filters = parentValue.Split(new string[] { "/" }, StringSplitOptions.RemoveEmptyEntries);

                    for (int j = 0; j < filters.Length; j++)
                    {
                        XmlElement CreatedChild = doc.CreateElement("Name");
                        CreatedChild.InnerText = filters[j];
                        CreatedChildChildNode.AppendChild(CreatedChild);
                    }
                }
                else
                {
                    XmlElement CreatedChild = doc.CreateElement("Name");
                    CreatedChild.InnerText = parentValue;
                    CreatedChildChildNode.AppendChild(CreatedChild);
                }
            }
            // Save writes the modified document back over Mapping.xml, replacing the previous
            // contents of these six sections.
            doc.Save(myReadfile);
        }
        /* ***************************************************************** */
    }
}
