/*
 * Base exception thrown across the data layer. Its constructors mirror the standard Exception
 * ones, plus one that formats the message, e.g. ("bad {0}", 5) gives "bad 5".
 */
using System;

namespace DalbeRix.Exception
{
    /// <summary>
    /// DBManager异常基类
    /// </summary>
    public class DBException : System.Exception
    {

        public DBException()
            : base()
        {

        }

        public DBException(string message)
            : base(message)
        {

        }

        public DBException(System.Runtime.Serialization.SerializationInfo si,
            System.Runtime.Serialization.StreamingContext context)
            : base(si, context)
        {

        }

        public DBException(string message, params object[] args)
            : base(string.Format(message, args))
        {

        }

        public DBException(string message, System.Exception innerException)
            : base(message, innerException) { }
    }
   


}
