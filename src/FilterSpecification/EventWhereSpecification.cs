/*
 * Filters audit events by their Where field, using the given comparison.
 */
using ParserInterfaces;

namespace FilterSpecification
{
    public class EventWhereSpecification : EventFieldSpecification<string>
    {
        public EventWhereSpecification(IComparison<string> comparison) : base(comparison, evt => evt.Where)
        {
        }
    }
}
