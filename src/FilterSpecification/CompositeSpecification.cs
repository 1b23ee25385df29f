namespace FilterSpecification
{
    // Base of the specifications: And / Or compose two of them.
    public abstract class CompositeSpecification<T> : ISpecification<T>
    {
        public abstract bool Satisfied(T candidate);

        public ISpecification<T> And(ISpecification<T> other)
        {
            return new AndSpecification<T>(this, other);
        }

        public ISpecification<T> Or(ISpecification<T> other)
        {
            return new OrSpecification<T>(this, other);
        }
    }
}
