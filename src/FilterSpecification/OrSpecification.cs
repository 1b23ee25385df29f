/*
 * Combines two specifications so that a candidate passes if either one holds.
 */
namespace FilterSpecification
{
    public class OrSpecification<T> : CompositeSpecification<T>
    {
        private ISpecification<T> left;
        private ISpecification<T> right;

        public OrSpecification(ISpecification<T> left, ISpecification<T> right)
        {
            this.left = left;
            this.right = right;
        }

        public override bool Satisfied(T candidate)
        {
            // || short-circuits: when left holds, right is never evaluated.
            return left.Satisfied(candidate) || right.Satisfied(candidate);
        }
    }
}
