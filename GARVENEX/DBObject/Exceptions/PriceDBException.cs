/*
 * PriceDBException derives from TELSANOException, with an empty constructor and one that forwards
 * a message to the base.
 */
namespace GARVENEX.DBObject.Exceptions
{
    using GARVENEX.CommonObject;

    public class PriceDBException : TELSANOException
    {
        public PriceDBException()
        {
        }

        public PriceDBException(string message) : base(message)
        {
        }
    }
}
