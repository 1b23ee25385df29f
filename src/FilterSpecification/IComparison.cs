namespace FilterSpecification
{
    public interface IComparison<T>
    {
        // Tells whether the value matches.
        bool Matches(T value);
    }
}
