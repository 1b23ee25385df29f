/*
 * Filters audit events by their From field, using the given comparison.
 */
using ParserInterfaces;

namespace FilterSpecification
{
    public class EventFromSpecification : EventFieldSpecification<string>
    {
        public EventFromSpecification(IComparison<string> comparison) : base(comparison, evt => evt.From)
        {
        }
    }
}
