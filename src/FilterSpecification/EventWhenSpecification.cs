/*
 * Filters audit events by their When date, so it needs a date comparison such as
 * BetweenComparison.
 */
using System;
using ParserInterfaces;

namespace FilterSpecification
{
    public class EventWhenSpecification : EventFieldSpecification<DateTime>
    {
        public EventWhenSpecification(IComparison<DateTime> comparison) : base(comparison, evt => evt.When)
        {
        }
    }
}
