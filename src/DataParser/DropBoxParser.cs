/*
 * Parses cloud audit exports in JSON and single syslog tag files into AuditEvents. A timestamp
 * kept in the registry marks the newest record already processed. On a first run, when no usable
 * stored time exists, records are only scanned to find the newest time, and that time is saved.
 * Later runs build events only for records newer than the stored time and advance it as they go.
 * bDataInsertion records whether any real event was built, and FlagForDataInsertion reports it
 * after ParseEvents. The authentication types "With Column" and "Without Column" skip the JSON
 * path and read one nine-line tag file instead.
 */
using ParserInterfaces;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json.Linq;
using Errors;
using System.Globalization;
using Microsoft.Win32;
using System.Text;

namespace DataParser
{
    public class DropBoxParser : MetaDataParser, IParser
    {
        private string componentName;
        /// <summary>
        /// Stored marker read from the registry. It is either a bare date string or four
        /// comma-separated parts whose fourth part is the date.
        /// </summary>
        private string RegValue = "";
        /// <summary>
        /// Cutoff time re-read from RegValue for each record. Only records strictly later than it
        /// become events.
        /// </summary>
        private DateTime FirstRecordTime = DateTime.MinValue;
        private DateTime SecondRecordTime = DateTime.MinValue;
        private string AuthType;
        int iNumRecords;
        string strCloudName = "";
        /// <summary>
        /// Set in ParseEvents. When true, SelectMapped only tracks the newest time and returns
        /// empty events.
        /// </summary>
        private bool m_bFirstTime;
        /// <summary>
        /// Reset at the start of each JSON parse and set true whenever a populated event is built.
        /// </summary>
        private bool bDataInsertion;
        /// <summary>
        /// Newest record time seen by this instance. It is never reset between calls, so it only
        /// moves forward.
        /// </summary>
        private DateTime m_dtTempTopRecord = DateTime.MinValue;
        private string compPath = "";

        public DropBoxParser(string compName, string AuthenticationType) 
        {
            this.componentName = compName;
            this.AuthType = AuthenticationType;
            m_bFirstTime = false;
        }

        public IEnumerable<AuditEvent> ParseEvents(string filePath)
        {
           
            IEnumerable<AuditEvent> newEvts = null;

            try
            {
                FileInfo fInfo = new FileInfo(filePath);
                ParseMetaDataXML(fInfo.Directory.Parent.Parent.FullName);
                
                // Syslog sources produce exactly one event per file, and no registry bookkeeping
                // is done for them.
                if (AuthType == "With Column" || AuthType == "Without Column")
                {
                    newEvts = new AuditEvent[] { SelectMappedForSysLog(filePath) };
                    return newEvts;
                }
                RegValue = ReadDataFromRegistry();

                // An empty registry value means nothing has been processed yet, so this is a first
                // run.
                if (RegValue == "")
                {
                    m_bFirstTime = true;
                }

                //method to decide if First time
                if (RegValue != "")
                {
                    DateTime prev_dtime = DateTime.MinValue;
                    string[] sep = { "," };
                    string[] regParts = RegValue.Split(sep, StringSplitOptions.RemoveEmptyEntries);
                    // "a,b,c,<time>" uses its fourth part. Any other shape is parsed whole, and a
                    // value Convert.ToDateTime cannot read throws and is wrapped below.
                    if (regParts.Length == 4)
                        prev_dtime = Convert.ToDateTime(regParts[3]);
                    else
                        prev_dtime = Convert.ToDateTime(RegValue);

                    if (prev_dtime != DateTime.MinValue)
                    {
                        m_bFirstTime = false;
                    }
                    else
                    {
                        m_bFirstTime = true;
                    }
                }

                bDataInsertion = false;
                // The cloud name becomes both ServerName and the default Where for every event in
                // this file.
                strCloudName = CloudName(filePath);
                string json = File.ReadAllText(filePath);
                // Renames every ".tag" in the raw text, including inside values, so no property
                // name holds a dot that JSON path lookups such as SelectToken would read as a
                // separator.
                json = json.Replace(".tag","dotTag");
                JObject jOb = ParseJson(json);

                string key = "";
                // A file whose top level is an array is rewrapped, so "[{...},{...}]" becomes
                // {"Data":[{...},{...}]} and the array search below can find it.
                if (jOb == null)
                {
                    object trialOb = Newtonsoft.Json.JsonConvert.DeserializeObject(json);
                    JArray trialOb2 = JArray.Parse(json);
                    string newJString = Newtonsoft.Json.JsonConvert.SerializeObject(new { Data = trialOb2 });
                    jOb = ParseJson(newJString);
                }
                // Picks the last top-level property holding an array. If there is none, key stays
                // "" and the lookup below yields null, which fails and is wrapped.
                foreach (var kv in jOb)
                {
                    if((jOb.SelectToken(kv.Key) is JArray))
                        key = kv.Key;
                }
                JArray records = (JArray)jOb[key];
                if (jOb != null)
                {
                    iNumRecords = records.Count;
                    // ToList forces SelectMapped to run now. On a first run, that is what fills
                    // m_dtTempTopRecord before it is written below.
                    newEvts = jOb[key].Select(evt => SelectMapped(evt))
                                                               .Select(evt => SelectManipulated(evt))
                                                               .Where(evt => !SpecificationFilters.Satisfied(evt)).ToList();
                    // Saves the newest scanned time and puts it into RegValue, so the next call
                    // takes the normal path with this as its cutoff.
                    if (m_bFirstTime)
                    {
                        string temp = m_dtTempTopRecord.ToString();
                        WriteDataInRegistry(temp);
                        RegValue = temp;
                    }
                }
            }
            catch (Exception err)
            {
                throw new SysazoCustomException("Error in parsing Json String", SysazoCustomException.GetInnermostException(err));
            }

            return newEvts;
        }

        private AuditEvent SelectMapped(JToken evt)
        {


            AuditEvent evnt = new AuditEvent();

            // On a first run each record only updates the newest-time tracker, and an empty
            // placeholder event comes back.
            if (m_bFirstTime)
            {
                GetLatestDateTimeValue(evt);
                return evnt;
            }

            string objectName = (string)GetFieldObjectName(evt);

            // Only the last path segment is kept, so "/docs/report.pdf" becomes "report.pdf".
            if (objectName != null  && objectName.Contains("/"))
            {
                string[] sep = { "/" };
                string[] ob_spl = objectName.Split(sep, StringSplitOptions.RemoveEmptyEntries);
                int arr_length = ob_spl.Length;
                objectName = ob_spl[arr_length - 1];

            }
            


            string objectType = (string)GetFieldObjectType(evt);
            string who = (string)GetFieldWho(evt);
            string when = (string)GetFieldWhen(evt);
            
            DateTime t;

            // A text date is parsed directly. A purely numeric value is read as epoch time by its
            // digit count: up to 10 digits means seconds, 11–13 milliseconds, 14–16 microseconds
            // and more than 16 nanoseconds. So a 13-digit value goes through AddMilliseconds.
            if (when.Contains('/') || when.Contains(',') || when.Contains('-'))
            {
                DateTime dt = DateTime.Parse(when);
                int d = dt.Day;
                int m = dt.Month;
                int y = dt.Year;
                int h = dt.Hour;
                int mn = dt.Minute;
                int s = dt.Second;

                // Rebuilding the time from its parts and reparsing it drops fractions of a second,
                // so h:m:s.750 becomes h:m:s, and comparisons with the stored time happen at
                // whole-second precision.
                string dt_str = y + "-" + m + "-" + d + " " + h + ":" + mn + ":" + s;

                t = Convert.ToDateTime(dt_str);
            }
            else
            {
                if (when.Length > 10 && when.Length <= 13)
                {
                    double milliseconds = Convert.ToDouble(when);
                    // The epoch is built with unspecified kind and no local conversion is applied,
                    // so numeric times stay as the raw UTC offset from 1970.
                    DateTime Time1970 = new DateTime(1970, 1, 1, 0, 0, 0, 0);
                    t = Time1970.AddMilliseconds(milliseconds);
                }
                else if (when.Length > 13 && when.Length <= 16)
                {
                    double microsecond = Convert.ToDouble(when);
                    DateTime Time1970 = new DateTime(1970, 1, 1, 0, 0, 0, 0);
                    t = Time1970.AddMilliseconds(microsecond/1000);
                }
                else if (when.Length > 16)
                {
                    double nanosecond = Convert.ToDouble(when);
                    DateTime Time1970 = new DateTime(1970, 1, 1, 0, 0, 0, 0);
                    t = Time1970.AddMilliseconds(nanosecond / 1000000);
                }
                else
                {
                    double seconds = Convert.ToDouble(when);
                    DateTime Time1970 = new DateTime(1970, 1, 1, 0, 0, 0, 0);
                    t = Time1970.AddSeconds(seconds);
                }

                int d = t.Day;
                int m = t.Month;
                int y = t.Year;
                int h = t.Hour;
                int mn = t.Minute;
                int s = t.Second;

                string dt_str = y + "-" + m + "-" + d + " " + h + ":" + mn + ":" + s;

                t = Convert.ToDateTime(dt_str);
            }

            string operation = (string)GetFieldOperation(evt);
            string what = (string)GetFieldWhat(evt);

            if (what == "" || what == null)
            {
                // A missing What is composed from the other fields: operation "delete" on "a.txt"
                // gives "Operation:delete,ObjectName:a.txt".
                what = "Operation:" + operation + ",ObjectName:" + objectName;
            }
            string where = (string)GetFieldWhere(evt);
            if(where == "" || where == null)
            {
                where = strCloudName;
            }
            string server = strCloudName;
            string comp = this.componentName;
            string severity = "";
            string srcIP_port = (string)GetFieldFrom(evt);

            // Blanks here become the literal "NULL", while the AWS parser and the syslog path use
            // "N/A".
            if (objectName == "" || objectName == null)
            {
                objectName = "NULL";
            }
            if (objectType == "" || objectType == null)
            {
                objectType = "NULL";
            }
            if (who == "" || who == null)
            {
                who = "NULL";
            }

            string timeForReg = t.ToString();

            // RegValue changes during a call only on a first run, so the cutoff stays the value
            // read at the start even though the registry is rewritten within the loop.
            if (RegValue != "")
            {
                string[] sep = { "," };
                string[] regParts = RegValue.Split(sep, StringSplitOptions.RemoveEmptyEntries);
                if (regParts.Length == 4)
                    FirstRecordTime = Convert.ToDateTime(regParts[3]);
                else
                    FirstRecordTime = Convert.ToDateTime(RegValue);
            }
            else
            {
                FirstRecordTime = DateTime.MinValue;
            }
            if (FirstRecordTime != DateTime.MinValue)
            {

                // Records equal to or earlier than the cutoff, or any record when no cutoff
                // exists, return the empty placeholder instead of a populated event.
                int compare = DateTime.Compare(t, FirstRecordTime);

                if (compare > 0)
                {
                    evnt = new AuditEvent(server, objectName, objectType, who, t, operation, what, where, severity, comp, srcIP_port);
                    bDataInsertion = true;

                    // The registry is rewritten each time a new maximum appears, using
                    // t.ToString() in the current culture. ParseEvents later reads it back with
                    // Convert.ToDateTime.
                    if (m_dtTempTopRecord < t)
                    {
                        m_dtTempTopRecord = t;
                        WriteDataInRegistry(timeForReg);
                    }
                }
            }
            
            return evnt;
        }

        /// <summary>
        /// True only if a populated event was built since the last reset. Call it after
        /// ParseEvents.
        /// </summary>
        public bool FlagForDataInsertion()
        {
            return bDataInsertion;
        }

        //method to get latest date and time
        private DateTime GetLatestDateTimeValue(JToken evt)
        {
             
            // Uses the same time conversion as SelectMapped, so first-run maxima compare
            // consistently with later records.
            string when = (string)GetFieldWhen(evt);
            DateTime t;
            if (when.Contains('/') || when.Contains(',') || when.Contains('-'))
            {
                DateTime dt = DateTime.Parse(when);
                int d = dt.Day;
                int m = dt.Month;
                int y = dt.Year;
                int h = dt.Hour;
                int mn = dt.Minute;
                int s = dt.Second;

                string dt_str = y + "-" + m + "-" + d + " " + h + ":" + mn + ":" + s;

                t = Convert.ToDateTime(dt_str);
            }
            else
            {
                if (when.Length > 10 && when.Length <= 13)
                {
                    double milliseconds = Convert.ToDouble(when);
                    DateTime Time1970 = new DateTime(1970, 1, 1, 0, 0, 0, 0);
                    t = Time1970.AddMilliseconds(milliseconds);
                }
                else if (when.Length > 13 && when.Length <= 16)
                {
                    double microsecond = Convert.ToDouble(when);
                    DateTime Time1970 = new DateTime(1970, 1, 1, 0, 0, 0, 0);
                    t = Time1970.AddMilliseconds(microsecond / 1000);
                }
                else if (when.Length > 16)
                {
                    double nanosecond = Convert.ToDouble(when);
                    DateTime Time1970 = new DateTime(1970, 1, 1, 0, 0, 0, 0);
                    t = Time1970.AddMilliseconds(nanosecond / 1000000);
                }
                else
                {
                    double seconds = Convert.ToDouble(when);
                    DateTime Time1970 = new DateTime(1970, 1, 1, 0, 0, 0, 0);
                    t = Time1970.AddSeconds(seconds);
                }

                int d = t.Day;
                int m = t.Month;
                int y = t.Year;
                int h = t.Hour;
                int mn = t.Minute;
                int s = t.Second;

                string dt_str = y + "-" + m + "-" + d + " " + h + ":" + mn + ":" + s;

                t = Convert.ToDateTime(dt_str);
            }

            if (m_dtTempTopRecord < t )
            {
                m_dtTempTopRecord = t;
            }

            return m_dtTempTopRecord;
        }
        
        protected override AuditEvent SelectManipulated(AuditEvent auditEvent)
        {
            // The base normalisation runs first, and then the operation is title-cased.
            base.SelectManipulated(auditEvent);
            if (auditEvent.Operation != null)
            {
                // ToTitleCase turns "delete file" into "Delete File" but leaves a fully uppercase
                // word such as "DELETE" unchanged.
                auditEvent.Operation = CultureInfo.CurrentCulture.TextInfo.ToTitleCase(auditEvent.Operation);
            }

            return auditEvent;
        }

        private string CalculateChecksum(string dataToCalculate)
        {
            // Sums the ASCII bytes and keeps the low byte as two hex digits: "AB" gives 65 + 66 =
            // 131, which is "83". Characters outside ASCII are encoded as '?'.
            byte[] byteToCalculate = System.Text.Encoding.ASCII.GetBytes(dataToCalculate);

            int checksum = 0;
            foreach (byte chData in byteToCalculate)
            {
                checksum += chData;
            }

            checksum &= 0xff;

            return checksum.ToString("X2");

        }

        private void WriteDataInRegistry(string stringForRegistryEntry)
        {
            // Passes the value to RegErrorHandler.HandleError together with a path ending in
            // Universal\Record under this component.
            new RegErrorHandler("SysazoAuditor Suite\\SysazoAuditor Suite\\ActLogs\\" + componentName + "\\Universal\\Record").HandleError(stringForRegistryEntry);
        }

        /// <summary>
        /// Returns "" when the key or the Record value is missing, and ParseEvents treats "" as a
        /// first run. Registry errors are wrapped.
        /// </summary>
        private string ReadDataFromRegistry()
        {
            string RegValueTemp = "";
            try
            {
                string pathname = "Software\\Wow6432Node\\SysazoAuditor Suite\\SysazoAuditor Suite\\ActLogs\\" + this.componentName + "\\Universal\\Record";

                using (RegistryKey rkey = Registry.LocalMachine.OpenSubKey(pathname))
                if (rkey != null)
                {
                    object myobject = rkey.GetValue("Record");

                    if (myobject != null)
                    {
                        RegValueTemp = myobject.ToString();

                    }
                }
            }
            catch (Exception err)
            {
                throw new SysazoCustomException("Error in reading last entered data in registry  ", SysazoCustomException.GetInnermostException(err));
            }

            return RegValueTemp;
        }

        private string CloudName(string filePath)
        {
            string CloudName = "";

            // The path is cut at the last "RawData", so ...\Comp\RawData\x.json looks for
            // ...\Comp\Cloud.dat. A path without "RawData" makes Substring throw.
            filePath = filePath.Substring(0, filePath.LastIndexOf("RawData"));
            filePath = filePath + @"Cloud.dat";
            if (File.Exists(filePath))
            {
                CloudName = File.ReadAllText(filePath);
                // NUL characters are removed so a padded file still yields a clean name. A missing
                // file gives "".
                CloudName = CloudName.Replace("\0", string.Empty);
            }

            return CloudName;
        }

        private string SysLogDeviceName(string filePath)
        {
            string deviceName = "";

            // Uses the same layout as CloudName but reads DeviceName.dat, whose text becomes the
            // syslog event's ServerName.
            filePath = filePath.Substring(0, filePath.LastIndexOf("RawData"));
            filePath = filePath + @"DeviceName.dat";
            if (File.Exists(filePath))
            {
                deviceName = File.ReadAllText(filePath);
                deviceName = deviceName.Replace("\0", string.Empty);
            }

            return deviceName;
        }

        ////for Syslog : pre-defined tags (with and without column)
        private AuditEvent SelectMappedForSysLog(string filename)
        {
            AuditEvent evnt = new AuditEvent();

            string who = "";
            string when = "";
            string what = "";
            string where = "";
            string from = "";
            string operation = "";
            string objectname = "";
            string objecttype = "";
            string severity = "";


            if (File.Exists(filename))
            {
                string[] arr1 = File.ReadAllLines(filename);

                // Expects exactly nine lines in the order Who, When, What, Where, From, Operation,
                // ObjectName, ObjectType, Severity. Any other count leaves every field "", and
                // since the skip check below looks for "N/A", an event with empty fields is still
                // built.
                if (arr1.Length == 9)
                {
                    if (arr1[0] != "")
                    {
                        string line = arr1[0];
                        line = line.Replace("\0", "");
                        // Each line must begin with its opening tag, because the start offset is
                        // the tag's length: "<Who>x</Who>" gives Substring(5, 6 - 5), which is
                        // "x".
                        who = line.Substring(5, line.IndexOf("</Who>") - 5);
                        who = who.Trim();
                        if (who == "")
                        {
                            who = "N/A";
                        }
                    }

                    if (arr1[1] != "")
                    {
                        string line = arr1[1];
                        line = line.Replace("\0", "");
                        when = line.Substring(6, line.IndexOf("</When>") - 6);
                        when = when.Trim();
                        if (when == "")
                        {
                            when = "N/A";
                        }
                    }

                    if (arr1[2] != "")
                    {
                        string line = arr1[2];
                        line = line.Replace("\0", "");
                        what = line.Substring(6, line.IndexOf("</What>") - 6);
                        what = what.Trim();
                        if (what == "")
                        {
                            what = "N/A";
                        }
                    }

                    if (arr1[3] != "")
                    {
                        string line = arr1[3];
                        line = line.Replace("\0", "");
                        where = line.Substring(7, line.IndexOf("</Where>") - 7);
                        where = where.Trim();
                        if (where == "")
                        {
                            where = "N/A";
                        }
                    }

                    if (arr1[4] != "")
                    {
                        string line = arr1[4];
                        line = line.Replace("\0", "");
                        from = line.Substring(6, line.IndexOf("</From>") - 6);
                        from = from.Trim();
                        if (from == "")
                        {
                            from = "N/A";
                        }
                    }

                    if (arr1[5] != "")
                    {
                        string line = arr1[5];
                        line = line.Replace("\0", "");
                        operation = line.Substring(11, line.IndexOf("</Operation>") - 11);
                        operation = operation.Trim();
                        if (operation == "")
                        {
                            operation = "N/A";
                        }
                    }

                    if (arr1[6] != "")
                    {
                        string line = arr1[6];
                        line = line.Replace("\0", "");
                        objectname = line.Substring(12, line.IndexOf("</ObjectName>") - 12);
                        objectname = objectname.Trim();
                        if (objectname == "")
                        {
                            objectname = "N/A";
                        }
                    }

                    if (arr1[7] != "")
                    {
                        string line = arr1[7];
                        line = line.Replace("\0", "");
                        objecttype = line.Substring(12, line.IndexOf("</ObjectType>") - 12);
                        objecttype = objecttype.Trim();
                        if (objecttype == "")
                        {
                            objecttype = "N/A";
                        }
                    }

                    if (arr1[8] != "")
                    {
                        string line = arr1[8];
                        line = line.Replace("\0", "");
                        severity = line.Substring(10, line.IndexOf("</Severity>") - 10);
                        severity = severity.Trim();
                        if (severity == "")
                        {
                            severity = "N/A";
                        }
                    }
                }
            }



            string servername = SysLogDeviceName(filename);
            string comp = this.componentName;
            // An empty or "N/A" When uses the current time. Text that Convert.ToDateTime rejects
            // is retried as Unix seconds.
            DateTime dt = DateTime.Now;

            DateTime dtValue = dt;
            try
            {
                if (when != "" && when != "N/A")
                {
                    dtValue = Convert.ToDateTime(when);
                }
                else
                {
                    dtValue = dt;
                }
            }
            catch (Exception)
            {
                try
                {
                    DateTime unixValue = UnixTimeStampToDateTime(when);
                    DateTime currDtPlus = DateTime.Now.AddDays(2);
                    // A Unix time more than two days past now is refused: an error message goes
                    // through the DT_INST path and an empty event is returned with bDataInsertion
                    // left unchanged.
                    if (unixValue < currDtPlus)
                    {
                        dtValue = unixValue;
                    }
                    else
                    {
                        string reason = "Problem in datetime parsing";
                        RegErrorHandler regHandler = new RegErrorHandler("SysazoAuditor Suite\\SysazoAuditor Suite\\ActLogs\\" + componentName + "\\Universal\\DT_INST");
                        var mydatetimenow = DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss");
                        var errormsg = "Data Insertion failed on : " + mydatetimenow + ".\n Reason : " + reason;
                        regHandler.HandleError(errormsg);
                        return evnt;
                    }
                }
                catch
                {
                }
            }

            // A record whose object name, object type, who and operation are all "N/A" yields only
            // the empty placeholder and does not set the insertion flag.
            if (objectname == "N/A" && objecttype == "N/A" && who == "N/A" && operation == "N/A")
            {
                //nothing
            }
            else
            {
                evnt = new AuditEvent(servername, objectname, objecttype, who, dtValue, operation, what, where, severity, comp, from);
                this.bDataInsertion = true;
            }

            return evnt;
        }

        /// <summary>
        /// Reads seconds since the UTC epoch and returns local time. Text that is not a number
        /// returns DateTime.Now. A number too large for AddSeconds leaves the 1970 epoch value,
        /// because the assignment before it has already happened.
        /// </summary>
        public static DateTime UnixTimeStampToDateTime(string strunixTimeStamp)
        {
            DateTime dateTime = DateTime.Now;
            try
            {
                // Unix timestamp is seconds past epoch
                double v_unixTimeStamp = Convert.ToDouble(strunixTimeStamp);
                dateTime = new DateTime(1970, 1, 1, 0, 0, 0, 0, System.DateTimeKind.Utc);
                dateTime = dateTime.AddSeconds(v_unixTimeStamp).ToLocalTime();
                
            }
            catch
            {
            }
            return dateTime;
        }

    }//DropBoxParser

}//namespace
