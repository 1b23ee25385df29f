/*
 * Filters audit events by their ObjectType field, using the given comparison.
 */
using ParserInterfaces;

namespace FilterSpecification
{
    public class EventObjectTypeSpecification : EventFieldSpecification<string>
    {
        public EventObjectTypeSpecification(IComparison<string> comparison) : base(comparison, evt => evt.ObjectType)
        {
        }
    }
}
