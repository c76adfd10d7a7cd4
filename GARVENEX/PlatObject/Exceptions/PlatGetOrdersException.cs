/*
 * A PlatException subtype. GetPlatOrderByOrderID throws it when orderID is null or empty.
 */
namespace GARVENEX.PlatObject.Exceptions
{
    public class PlatGetOrdersException : PlatException
    {
        public PlatGetOrdersException() : base()
        { }

        public PlatGetOrdersException(string message) : base(message) { }
    }
}
