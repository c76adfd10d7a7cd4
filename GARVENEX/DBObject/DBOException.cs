/*
 * Exception type for DBObject errors; the message form passes its text to TELSANOException.
 */
namespace GARVENEX.DBObject
{
    using GARVENEX.CommonObject;

    public class DBOException : TELSANOException
    {
        public DBOException()
        {
        }

        public DBOException(string msg) : base(msg)
        {
        }
    }
}
