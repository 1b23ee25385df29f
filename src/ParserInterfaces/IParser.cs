using System.Collections.Generic;

namespace ParserInterfaces
{
    /// <summary>
    /// A parser of raw audit data, as the host calls it.
    /// </summary>
    public interface IParser
    {
        IEnumerable<AuditEvent> ParseEvents(string filePath);

        bool FlagForDataInsertion();
    }
}
