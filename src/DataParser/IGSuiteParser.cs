using Newtonsoft.Json.Linq;
using ParserInterfaces;
using System.Collections.Generic;

namespace DataParser
{
    // Interface for sub-parsers which are json relevant data specific to a gsuite event using SelectMappedMultiple
    interface IGSuiteParser
    {
        /// <summary>
        /// Maps one event token to any number of audit events.
        /// </summary>
        IEnumerable<AuditEvent> SelectMappedMultiple(JToken evt);
    }
}
