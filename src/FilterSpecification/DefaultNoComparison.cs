using System;

namespace FilterSpecification
{
    // The comparison of an unknown ComparisonLogic: matches nothing.
    public class DefaultNoComparison : IComparison<string>, IComparison<DateTime>
    {
        public bool Matches(string value)
        {
            return false;
        }

        public bool Matches(DateTime value)
        {
            return false;
        }
    }
}
