/*
 * Filters audit events by their Who field, using the given comparison.
 */
using ParserInterfaces;

namespace FilterSpecification
{
    public class EventWhoSpecification : EventFieldSpecification<string>
    {
        public EventWhoSpecification(IComparison<string> comparison) : base(comparison, evt => evt.Who)
        {
        }
    }
}
