using ParserInterfaces;

namespace FilterSpecification
{
    // Always the given value: the start of an AND (true) or OR (false) chain.
    public class EventDefaultSpecification : CompositeSpecification<AuditEvent>
    {
        private bool value;

        public EventDefaultSpecification(bool value)
        {
            this.value = value;
        }

        public override bool Satisfied(AuditEvent candidate)
        {
            return value;
        }
    }
}
