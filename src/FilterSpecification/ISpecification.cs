/*
 * A test on a candidate that can be joined with others through And and Or.
 */
namespace FilterSpecification
{
    public interface ISpecification<T>
    {
        bool Satisfied(T candidate);

        ISpecification<T> And(ISpecification<T> other);

        ISpecification<T> Or(ISpecification<T> other);
    }
}
