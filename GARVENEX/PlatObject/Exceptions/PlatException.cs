/*
 * Base of the platform exception types. It is [Serializable], and its serialization constructor
 * lets instances be rebuilt from SerializationInfo.
 */
using System;
using System.Runtime.Serialization;


namespace GARVENEX.PlatObject.Exceptions
{
    [Serializable]
    public class PlatException : Exception
    {
        public PlatException() { }
        public PlatException(string message) : base(message) { }

        public PlatException(SerializationInfo si, StreamingContext context) : base(si, context){ }
    }
}
