/*
 * Derives from PlatException, so the platform wrappers' PlatException handling covers it.
 */
namespace GARVENEX.PlatObject.Exceptions
{
    public class PlatPayException : PlatException
    {
        public PlatPayException()
            : base()
        { }
        public PlatPayException(string message)
            : base(message)
        { }
    }
}
