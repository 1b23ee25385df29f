/*
 * Matches text that lacks a fixed substring.
 */
namespace FilterSpecification
{
    // The value does not contain the filter's value.
    public class NotContainsComparison : IComparison<string>
    {
        private string filterValue;

        public NotContainsComparison(string filterValue)
        {
            this.filterValue = filterValue;
        }

        public bool Matches(string value)
        {
            // This is the exact negation of ContainsComparison, so here a null value counts as a
            // match.
            return value == null || !value.Contains(filterValue);
        }
    }
}
