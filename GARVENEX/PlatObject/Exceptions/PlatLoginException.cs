/*
 * GetPlatByAccount throws this for a null account. Like PlatException, it is serializable and has
 * a SerializationInfo constructor.
 */
using System;
using System.Runtime.Serialization;

namespace GARVENEX.PlatObject.Exceptions
{
    [Serializable]
    public class PlatLoginException : PlatException
    {
        public PlatLoginException() : base()
        { }
        public PlatLoginException(string message) : base(message) { }

        public PlatLoginException(SerializationInfo si, StreamingContext context) : base(si, context) { }
    }
}
