/*
 * Filters audit events by their Component field, using the comparison it is given.
 */
using ParserInterfaces;

namespace FilterSpecification
{
    public class EventComponentSpecification : EventFieldSpecification<string>
    {
        public EventComponentSpecification(IComparison<string> comparison) : base(comparison, evt => evt.Component)
        {
        }
    }
}
