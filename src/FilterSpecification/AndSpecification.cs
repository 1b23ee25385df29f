/*
 * Combines two specifications so that a candidate must satisfy both.
 */
namespace FilterSpecification
{
    public class AndSpecification<T> : CompositeSpecification<T>
    {
        private ISpecification<T> left;
        private ISpecification<T> right;

        public AndSpecification(ISpecification<T> left, ISpecification<T> right)
        {
            this.left = left;
            this.right = right;
        }

        public override bool Satisfied(T candidate)
        {
            // && short-circuits: when left fails, right is never evaluated.
            return left.Satisfied(candidate) && right.Satisfied(candidate);
        }
    }
}
