/*
 * Reads one JSON log file and turns every record whose eventSource is s3.amazonaws.com into an
 * AuditEvent. Metadata is loaded first, from the folder two levels above the file's directory, and
 * only then is the JSON read. Each kept record passes through SelectMapped, which builds the event
 * from the inherited field getters, then through SelectManipulated, which classifies the object
 * and normalises names and blanks. Events that satisfy SpecificationFilters are dropped, and any
 * failure is rethrown as a SysazoCustomException.
 */
using ParserInterfaces;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json.Linq;
using Errors;

namespace DataParser
{
    public class AwsS3Parser : MetaDataParser, IParser
    {
        /// <summary>
        /// Copied unchanged into the Component field of every event this instance builds.
        /// </summary>
        private string componentName;

        public AwsS3Parser(string compName)
        {
            this.componentName = compName;
        }

        public IEnumerable<AuditEvent> ParseEvents(string filePath)
        {
            IEnumerable<AuditEvent> newEvts = null;

			try
            {
                FileInfo fInfo = new FileInfo(filePath);      
                // For a file at ...\A\B\C\log.json, Directory is C and its Parent.Parent is A, so
                // the metadata is read from ...\A.
                ParseMetaDataXML(fInfo.Directory.Parent.Parent.FullName);
                string json = File.ReadAllText(filePath);
                JObject jOb = ParseJson(json);
                // When ParseJson yields null or the object has no Records array, newEvts stays
                // null, so callers get null rather than an empty list.
                if (jOb != null)
                {
                    if (jOb["Records"] != null)
                    {
                        // ToList runs the whole query here, so any exception from mapping is
                        // raised inside this try and gets wrapped instead of surfacing later
                        // during enumeration.
                        newEvts = jOb["Records"].Where(record => (string)record["eventSource"] == "s3.amazonaws.com")
                                                 .Select(evt => SelectMapped(evt))
                                                 .Select(evt => SelectManipulated(evt))
                                                 .Where(evt => !SpecificationFilters.Satisfied(evt)).ToList();
                    }
                }
            }
            catch (Exception err)
            {
                throw new SysazoCustomException("Error in parsing events for AWS S3", SysazoCustomException.GetInnermostException(err));
            }
            return newEvts;
        }

        /// <summary>
        /// S3 results are always offered for insertion, whatever was parsed.
        /// </summary>
        public bool FlagForDataInsertion()
        {
            return true;
        }

        private AuditEvent SelectMapped(JToken evt)
        {
            string objectName = (string)GetFieldObjectName(evt);
            string objectType = (string)GetFieldObjectType(evt);
            string who = (string)GetFieldWho(evt);
            DateTime when = (DateTime)GetFieldWhen(evt);
            string operation = (string)GetFieldOperation(evt);
            string what = (string)GetFieldWhat(evt);
            string where = (string)GetFieldWhere(evt);
            string server = "AWS S3";
            string comp = this.componentName;
            string severity = "";
            string srcIP_port = (string)GetFieldFrom(evt);
            // The event time is converted to local time before it is stored.
            when = when.ToLocalTime();
            AuditEvent au = new AuditEvent(server, objectName, objectType, who, when, operation, what, where, severity, comp, srcIP_port);
            return au;
        }

        protected override AuditEvent SelectManipulated(AuditEvent auditEvent)
        {
            // The base normalisation runs first, and the ObjectType rules below then overwrite
            // whatever type it set.
            base.SelectManipulated(auditEvent);
            string[] separator = { "/" };
            // Splitting on "/" with empty entries removed turns "bucket/" into one part, which
            // gives Bucket. "bucket/dir/" has two parts and a trailing slash, which gives Folder.
            // "bucket/dir/a.txt" gives File.
            string[] obSplitted = auditEvent.ObjectName.Split(separator, StringSplitOptions.RemoveEmptyEntries);
            // The Bucket test comes first, so a single-segment name is a Bucket even when the
            // operation is ListObjects.
            if (string.IsNullOrEmpty(auditEvent.ObjectType) || auditEvent.Operation == "HeadBucket" || auditEvent.Operation.StartsWith("REST.") || obSplitted.Length == 1)
            {
                auditEvent.ObjectType = "Bucket";
            }
            else if (auditEvent.ObjectName.EndsWith("/") || auditEvent.Operation == "ListObjects" || auditEvent.Operation == "ListObjects - Failed" || auditEvent.Operation == "ListObjects - failed")
            {
                auditEvent.ObjectType = "Folder";
            }
            else
            {
                auditEvent.ObjectType = "File";
            }

            // "arn:...:root" becomes "Root". Any other ARN is cut to its last colon-separated
            // part, so "arn:aws:iam::123:user/example" becomes "user/example".
            if (!string.IsNullOrEmpty(auditEvent.Who) && auditEvent.Who.StartsWith("arn:") && auditEvent.Who.EndsWith(":root"))
            {
                auditEvent.Who = "Root";
            }
            if (auditEvent.Who.StartsWith("arn:"))
            {
                string[] sep = { ":" };
                string[] spl = auditEvent.Who.Split(sep, StringSplitOptions.RemoveEmptyEntries);
                auditEvent.Who = spl.Last();
            }

            // After these checks every string field holds a non-empty value, "N/A" where nothing
            // was mapped.
            string n_a = "N/A";
            if (string.IsNullOrEmpty(auditEvent.Component))
            {
                auditEvent.Component = n_a;
            }
            if (string.IsNullOrEmpty(auditEvent.ObjectName))
            {
                auditEvent.ObjectName = n_a;
            }
            if (string.IsNullOrEmpty(auditEvent.ObjectType))
            {
                auditEvent.ObjectType = n_a;
            }
            if (string.IsNullOrEmpty(auditEvent.Operation))
            {
                auditEvent.Operation = n_a;
            }
            if (string.IsNullOrEmpty(auditEvent.ServerName))
            {
                auditEvent.ServerName = n_a;
            }
            if (string.IsNullOrEmpty(auditEvent.Severity))
            {
                auditEvent.Severity = n_a;
            }
            if (string.IsNullOrEmpty(auditEvent.What))
            {
                auditEvent.What = n_a;
            }
            if (string.IsNullOrEmpty(auditEvent.Where))
            {
                auditEvent.Where = n_a;
            }
            if (string.IsNullOrEmpty(auditEvent.Who))
            {
                auditEvent.Who = n_a;
            }
            if (string.IsNullOrEmpty(auditEvent.From))
            {
                auditEvent.From = n_a;
            }
            // This runs after ObjectType was chosen, so the type is decided on the full ARN form
            // of the name.
            if (auditEvent.ObjectName.StartsWith("arn:"))
            {
                string[] sep = { ":" };
                string[] spl = auditEvent.ObjectName.Split(sep, StringSplitOptions.RemoveEmptyEntries);
                auditEvent.ObjectName = spl.Last();
            }
            return auditEvent;
        }
    }//AwsS3Parser

}//namespace
