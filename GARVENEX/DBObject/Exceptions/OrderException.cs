/*
 * OrderException derives from TELSANOException; the string constructor forwards the message to the
 * base.
 */
namespace GARVENEX.DBObject.Exceptions
{
    using GARVENEX.CommonObject;

    public class OrderException : TELSANOException
    {
        public OrderException()
        {
        }

        public OrderException(string msg) : base(msg)
        {
        }
    }
}
