/*
 * Lists seven comparison kinds, from Equal to the Between range.
 */
namespace FilterSpecification
{
    public enum ComparisonLogic
    {
        Equal,
        NotEqual,
        StartWith,
        EndWith,
        Contains,
        NotContains,
        Between
    }
}
