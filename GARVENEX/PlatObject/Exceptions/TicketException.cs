/*
 * A PlatException subtype, so catch blocks for PlatException also catch it.
 */
namespace GARVENEX.PlatObject.Exceptions
{
    public class TicketException : PlatException
    {
        public TicketException()
            : base()
        { }
        public TicketException(string message)
            : base(message)
        { }
    }
}
