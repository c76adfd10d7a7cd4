/*
 * SMSDBException derives from TELSANOException; its message constructor forwards the text to that
 * base.
 */
namespace GARVENEX.DBObject.Exceptions
{
    using GARVENEX.CommonObject;

    public class SMSDBException : TELSANOException
    {
        public SMSDBException()
        {
        }

        public SMSDBException(string message) : base(message)
        {
        }
    }
}
