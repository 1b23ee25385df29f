/*
 * Filters audit events by their What field, using the given comparison.
 */
using ParserInterfaces;

namespace FilterSpecification
{
    public class EventWhatSpecification : EventFieldSpecification<string>
    {
        public EventWhatSpecification(IComparison<string> comparison) : base(comparison, evt => evt.What)
        {
        }
    }
}
