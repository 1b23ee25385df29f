using FilterSpecification;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ParserInterfaces;
using Newtonsoft.Json.Linq;
using Errors;
using Newtonsoft.Json;
namespace DataParser
{
    /// <summary>
    /// Parses one GSuite audit JSON file and hands each record to a per-application parser, which
    /// reads the shared fields back through this class.
    /// </summary>
    public class GSuiteParser : MetaDataParser, IParser
    {
        string componentName = null;

        public GSuiteParser(string compName)
        {
            componentName = compName;
        }

        public IEnumerable<AuditEvent> ParseEvents(string filePath)
        {
            IEnumerable<AuditEvent> eventsReturned = null;
            try
            {
                FileInfo fi = new FileInfo(filePath);
                // Metadata is read two directories above the file's folder, so /d/a/b/log.json
                // reads from /d. A shallower path throws, and the error is wrapped below.
                ParseMetaDataXML(fi.Directory.Parent.Parent.FullName);
                string jsonReturned = File.ReadAllText(filePath);
                JObject jsonResponse = ParseJson(jsonReturned);
                // Without a parsed object holding items, the method returns null rather than an
                // empty list.
                if (jsonResponse != null && jsonResponse["items"] != null)
                {
                    // The order is: drop records by application, expand each record to events,
                    // manipulate them, then drop events that satisfy a specification filter.
                    // ToList runs the whole chain here, so errors surface inside the try and get
                    // wrapped.
                    eventsReturned = jsonResponse["items"]
                        .Where(item => ConditionsSatisfied(item))
                        .SelectMany(evt => SelectMappedMultiple(evt))
                        .Select(evt => SelectManipulated(evt))
                        .Where(evt => !SpecificationFilters.Satisfied(evt)).ToList();
                }
            }
            catch (Exception e)
            {
                // Every failure leaves as this one exception type, carrying only the innermost
                // cause.
                throw new SysazoCustomException("Error in parsing events for GSuite", SysazoCustomException.GetInnermostException(e));
            }
            return eventsReturned;

        }

        public bool FlagForDataInsertion()
        {
            return true;
        }


        /// <summary>
        /// Records without an id, or of an unlisted application, pass. gplus records never pass.
        /// </summary>
        bool ConditionsSatisfied(JToken item)
        {
            bool returnVal = true;
            string applicationName = null;
            if (item["id"] != null)
            {
                applicationName = (string)item["id"]["applicationName"];
            }
            switch (applicationName)
            {
                case "drive":
                    JObject primary = new JObject();
                    primary.Add("name", "primary_event");
                    primary.Add("boolValue", true);
                    // A drive record passes only if some event has a parameter equal to name
                    // primary_event with boolValue true. A drive record without events throws.
                    returnVal = item["events"].Where(e => e["parameters"]
                                               .Contains(primary, new EqualityComparerTwoValue("name", "boolValue")))
                                               .Any();
                    break;
                case "gplus":
                    returnVal = false;
                    break;
            }
            return returnVal;

        }


        AuditEvent SelectMapped(JToken evt)
        {
            string eventType = null;
            if (evt["id"] != null)
            {
                eventType = (string)evt["id"]["applicationName"];
            }
            IGSuiteParser internalParser = null;
            switch (eventType)
            {
                case "drive":
                    internalParser = new GDriveParser(this);
                    break;
                case "login":
                    internalParser = new GLoginsParser(this);
                    break;
                case "saml":
                    internalParser = new GSAMLParser(this);
                    break;
                case "token":
                    internalParser = new GTokenParser(this);
                    break;
            }
            AuditEvent internalEvt = null;
            if (internalParser == null)
            {
                string objectName = (string)GetFieldObjectName(evt);
                string objectType = (string)GetFieldObjectType(evt);
                string who = (string)GetFieldWho(evt);
                DateTime when = (DateTime)GetFieldWhen(evt);
                string operation = (string)GetFieldOperation(evt);
                string what = (string)GetFieldWhat(evt);
                string where = (string)GetFieldWhere(evt);
                string source = "GSuite";
                string severity = "";
                string component = "";
                string from = (string)GetFieldFrom(evt);
                internalEvt = new AuditEvent(source, objectName, objectType, who, when, operation, what, where, severity, component, from);
            }
            return internalEvt;
        }

        /// <summary>
        /// Picks a parser by id.applicationName, creating a new one per record. Each is given this
        /// instance, so shared fields go through the overrides below.
        /// </summary>
        IEnumerable<AuditEvent> SelectMappedMultiple(JToken evt)
        {
            string eventType = null;
            if (evt["id"] != null)
            {
                eventType = (string)evt["id"]["applicationName"];
            }
            IGSuiteParser internalParser = null;
            switch (eventType)
            {
                case "drive":
                    internalParser = new GDriveParser(this);
                    break;
                case "login":
                    internalParser = new GLoginsParser(this);
                    break;
                case "saml":
                    internalParser = new GSAMLParser(this);
                    break;
                case "mobile":
                    internalParser = new GMobileParser(this);
                    break;
                case "token":
                    internalParser = new GTokenParser(this);
                    break;
                case "groups":
                    internalParser = new GGroupParser(this);
                    break;
                case "rules":
                    internalParser = new GRulesParser(this);
                    break;
                case "chat":
                    internalParser = new GHangoutParser(this);
                    break;
                case "calendar":
                    internalParser = new GCalendarParser(this);
                    break;
                case "admin":
                    internalParser = new GAdminParser(this);
                    break;
            }
            List<AuditEvent> internalEvts = null;
            if (internalParser != null)
            {
                internalEvts = internalParser.SelectMappedMultiple(evt).ToList();
            }
            else
            {
                // Unlisted applications map the whole record to one event with an empty severity
                // and this parser's component name.
                string objectName = (string)GetFieldObjectName(evt);
                string objectType = (string)GetFieldObjectType(evt);
                string who = (string)GetFieldWho(evt);
                DateTime when = (DateTime)GetFieldWhen(evt);
                string operation = (string)GetFieldOperation(evt);
                string what = (string)GetFieldWhat(evt);
                string where = (string)GetFieldWhere(evt);
                string source = "GSuite";
                string auditType = "";
                string component = componentName;
                string from = (string)GetFieldFrom(evt);
                when = when.ToLocalTime();
                AuditEvent internalEvt = new AuditEvent(source, objectName, objectType, who, when, operation, what, where, auditType, component, from);
                internalEvts = new List<AuditEvent>();
                internalEvts.Add(internalEvt);
            }
            return internalEvts;
        }

        public override JToken GetFieldWhere(JToken evt)
        {
            JToken fieldValue = base.GetFieldWhere(evt);
            // Null or empty becomes "N/A", so sub-parsers can call ToString on the result without
            // a null check.
            if(fieldValue==null || fieldValue.ToString()==string.Empty )
            {
                fieldValue = "N/A";
            }
            return fieldValue;
        }

        public override JToken GetFieldFrom(JToken evt)
        {
            JToken fieldValue = base.GetFieldFrom(evt);
            if (fieldValue == null || fieldValue.ToString() == string.Empty)
            {
                fieldValue = "N/A";
            }
            return fieldValue;
        }

        public string GetFieldComponentName(JToken evt)
        {
            // Returns the same value for every record; evt is not read.
            return componentName;
        }

        public override JToken GetFieldWhen(JToken evt)
        {
            // Converts to local time once here, and callers cast the token back to DateTime. The
            // cast throws when the base returns null.
            DateTime when = (DateTime)base.GetFieldWhen(evt);
            when = when.ToLocalTime();
            return when;
        }


        public JToken GetEventParameterFieldValue(JToken evt, string fieldName, JObject parameter)
        {
            JToken returnVal = null;
            try
            {
                // The first parameter that the "name" comparer equates with parameter wins; later
                // duplicates are ignored.
                JToken matchedParameter = evt["parameters"].Where(p => new EqualityComparerOneValue("name").Equals(p, parameter)).FirstOrDefault();
                if (matchedParameter != null)
                {
                    returnVal = matchedParameter[fieldName];
                }
                // An absent parameter or field yields "N/A".
                if (returnVal == null)
                {
                    returnVal = "N/A";
                }
                else if (returnVal is JArray)
                {
                    string value = returnVal.ToString();
                    // Array values lose only the outer brackets of their indented JSON text. ["a"]
                    // keeps the line breaks and the quotes around a, and [] becomes an empty
                    // string.
                    returnVal = value.Substring(1, value.Length - 2);
                }
            }
            catch (Exception ex)
            {

            }
            // An error, such as an event with no parameters array, returns null, not "N/A".
            return returnVal;
        }

        public bool EventParameterFieldValueExists(JToken evt, string fieldName, JObject parameter)
        {
            bool returnVal = false;
            try
            {

                // An event with no parameters array gives false.
                returnVal = evt["parameters"]
                            .Where(p => new EqualityComparerOneValue("name").Equals(p, parameter))
                            .Any();
            }
            catch (Exception ex)
            {

            }
            return returnVal;
        }
    }



}
