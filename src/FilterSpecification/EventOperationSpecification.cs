/*
 * Filters audit events by their Operation field, using the given comparison.
 */
using ParserInterfaces;

namespace FilterSpecification
{
    public class EventOperationSpecification : EventFieldSpecification<string>
    {
        public EventOperationSpecification(IComparison<string> comparison) : base(comparison, evt => evt.Operation)
        {
        }
    }
}
