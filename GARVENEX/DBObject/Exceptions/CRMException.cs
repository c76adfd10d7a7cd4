/*
 * CRMException derives from TELSANOException; the string constructor hands the message to that
 * base.
 */
namespace GARVENEX.DBObject.Exceptions
{
    using GARVENEX.CommonObject;

    public class CRMException : TELSANOException
    {
        public CRMException()
        {
        }

        public CRMException(string msg) : base(msg)
        {
        }
    }
}
