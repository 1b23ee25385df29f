/*
 * Names the two ways of joining conditions: AND or OR.
 */
namespace FilterSpecification
{
    public enum AssociationLogic
    {
        AND,
        OR
    }
}
