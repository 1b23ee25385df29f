/*
 * Base for the per-field event filters: a subclass supplies a field selector, and Satisfied passes
 * the selected value to the comparison.
 */
using System;
using ParserInterfaces;

namespace FilterSpecification
{
    // Applies a comparison to one field of an audit event.
    public abstract class EventFieldSpecification<TField> : CompositeSpecification<AuditEvent>
    {
        private IComparison<TField> comparison;
        private Func<AuditEvent, TField> field;

        protected EventFieldSpecification(IComparison<TField> comparison, Func<AuditEvent, TField> field)
        {
            this.comparison = comparison;
            this.field = field;
        }

        public override bool Satisfied(AuditEvent candidate)
        {
            // The selector runs again on each call, so later changes to the event are seen.
            return comparison.Matches(field(candidate));
        }
    }
}
