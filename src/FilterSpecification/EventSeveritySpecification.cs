/*
 * Filters audit events by their Severity text field, using the given comparison.
 */
using ParserInterfaces;

namespace FilterSpecification
{
    public class EventSeveritySpecification : EventFieldSpecification<string>
    {
        public EventSeveritySpecification(IComparison<string> comparison) : base(comparison, evt => evt.Severity)
        {
        }
    }
}
