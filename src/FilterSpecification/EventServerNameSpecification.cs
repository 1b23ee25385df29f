/*
 * Filters audit events by their ServerName field, using the given comparison.
 */
using ParserInterfaces;

namespace FilterSpecification
{
    public class EventServerNameSpecification : EventFieldSpecification<string>
    {
        public EventServerNameSpecification(IComparison<string> comparison) : base(comparison, evt => evt.ServerName)
        {
        }
    }
}
