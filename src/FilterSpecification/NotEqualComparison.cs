/*
 * Matches text that differs from a fixed string.
 */
namespace FilterSpecification
{
    // The value is not the filter's value.
    public class NotEqualComparison : IComparison<string>
    {
        private string filterValue;

        public NotEqualComparison(string filterValue)
        {
            this.filterValue = filterValue;
        }

        public bool Matches(string value)
        {
            // This is the exact negation of EqualComparison: it uses ordinal ==, so null matches
            // any non-null filter.
            return value != filterValue;
        }
    }
}
