/*
 * A PlatException subtype, so any catch (PlatException) block also handles it.
 */
namespace GARVENEX.PlatObject.Exceptions
{
    public class PlatPNRException : PlatException
    {
        public PlatPNRException()
            : base()
        { }
        public PlatPNRException(string message)
            : base(message)
        { }
    }
}
