/*
 * ImportExportException derives from TELSANOException, with an empty constructor and one that
 * passes its message.
 */
namespace GARVENEX.DBObject.Exceptions
{
    using GARVENEX.CommonObject;

    public class ImportExportException : TELSANOException
    {
        public ImportExportException()
        {
        }

        public ImportExportException(string msg) : base(msg)
        {
        }
    }
}
