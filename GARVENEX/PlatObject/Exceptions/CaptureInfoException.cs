/*
 * Derives from Exception, not PlatException, so catch (PlatException) blocks do not catch it.
 */
using System;

namespace GARVENEX.PlatObject.Exceptions
{
    public class CaptureInfoException : Exception
    {
        public CaptureInfoException()
            : base()
        { }
        public CaptureInfoException(string message)
            : base(message)
        { }
    }
}
