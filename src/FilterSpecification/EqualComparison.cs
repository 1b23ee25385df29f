/*
 * Matches text equal to a fixed string.
 */
namespace FilterSpecification
{
    // The value is the filter's value.
    public class EqualComparison : IComparison<string>
    {
        private string filterValue;

        public EqualComparison(string filterValue)
        {
            this.filterValue = filterValue;
        }

        public bool Matches(string value)
        {
            // == compares ordinally and case-sensitively, so two nulls match, and a null value
            // never equals a non-null filter.
            return value == filterValue;
        }
    }
}
