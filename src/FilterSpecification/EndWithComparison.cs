/*
 * Matches text that ends with a fixed suffix.
 */
namespace FilterSpecification
{
    // The value ends with the filter's value.
    public class EndWithComparison : IComparison<string>
    {
        private string filterValue;

        public EndWithComparison(string filterValue)
        {
            this.filterValue = filterValue;
        }

        public bool Matches(string value)
        {
            // Null never matches, and EndsWith(string) compares using the current culture.
            return value != null && value.EndsWith(filterValue);
        }
    }
}
