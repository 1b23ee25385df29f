/*
 * Holds one audit event as eleven settable properties: ten strings and the When timestamp. The
 * empty constructor leaves the strings null and When at DateTime.MinValue. The full constructor
 * sets every property in one call.
 */
using System;

namespace ParserInterfaces
{
    /// <summary>
    /// An audit event, as the parsers hand it to the host that stores it.
    /// </summary>
    public class AuditEvent
    {
        public string ServerName { get; set; }
        public string ObjectName { get; set; }
        public string ObjectType { get; set; }
        public string Who { get; set; }
        public DateTime When { get; set; }
        public string Operation { get; set; }
        public string What { get; set; }
        public string Where { get; set; }
        /// <summary>
        /// Severity is free text here, not the EventSeverity enum.
        /// </summary>
        public string Severity { get; set; }
        public string Component { get; set; }
        public string From { get; set; }

        public AuditEvent()
        {
        }

        /// <summary>
        /// The arguments follow the property order, and most are strings, so swapping two of them
        /// still compiles.
        /// </summary>
        public AuditEvent(string serverName, string objectName, string objectType, string who, DateTime when, string operation,
                          string what, string where, string severity, string component, string from)
        {
            ServerName = serverName;
            ObjectName = objectName;
            ObjectType = objectType;
            Who = who;
            When = when;
            Operation = operation;
            What = what;
            Where = where;
            Severity = severity;
            Component = component;
            From = from;
        }
    }
}
