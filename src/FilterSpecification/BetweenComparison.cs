/*
 * Matches a date that lies within an inclusive range.
 */
using System;

namespace FilterSpecification
{
    // The date is within both bounds.
    public class BetweenComparison : IComparison<DateTime>
    {
        private DateTime start;
        private DateTime end;

        public BetweenComparison(DateTime start, DateTime end)
        {
            this.start = start;
            this.end = end;
        }

        public bool Matches(DateTime value)
        {
            // Both ends count: when start equals end, only that exact instant matches, and when
            // start is after end, nothing does.
            return value >= start && value <= end;
        }
    }
}
