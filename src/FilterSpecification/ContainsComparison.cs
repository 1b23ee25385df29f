/*
 * Matches text that contains a fixed substring.
 */
namespace FilterSpecification
{
    // The value contains the filter's value.
    public class ContainsComparison : IComparison<string>
    {
        private string filterValue;

        public ContainsComparison(string filterValue)
        {
            this.filterValue = filterValue;
        }

        public bool Matches(string value)
        {
            // Null is rejected before the ordinal, case-sensitive Contains, so "Log" does not
            // match "login".
            return value != null && value.Contains(filterValue);
        }
    }
}
