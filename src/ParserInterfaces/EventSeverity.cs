/*
 * Three severity levels, ordered Low, Medium and High, with values 0 to 2.
 */
namespace ParserInterfaces
{
    public enum EventSeverity
    {
        Low,
        Medium,
        High
    }
}
