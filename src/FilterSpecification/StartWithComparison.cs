/*
 * Matches a text value that begins with the filter's value.
 */
namespace FilterSpecification
{
    // The value starts with the filter's value.
    public class StartWithComparison : IComparison<string>
    {
        private string filterValue;

        public StartWithComparison(string filterValue)
        {
            this.filterValue = filterValue;
        }

        public bool Matches(string value)
        {
            // A null value never matches, instead of throwing.
            return value != null && value.StartsWith(filterValue);
        }
    }
}
