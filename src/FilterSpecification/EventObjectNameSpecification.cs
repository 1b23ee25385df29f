/*
 * Filters audit events by their ObjectName field, using the given comparison.
 */
using ParserInterfaces;

namespace FilterSpecification
{
    public class EventObjectNameSpecification : EventFieldSpecification<string>
    {
        public EventObjectNameSpecification(IComparison<string> comparison) : base(comparison, evt => evt.ObjectName)
        {
        }
    }
}
