using System;
using System.Runtime.Serialization;
using GARVENEX.CommonObject;

namespace GARVENEX.GARVENEXManager.Exception
{
    /// <summary>
    /// ECM异常
    /// </summary>
    public class ECMException : TELSANOException
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public ECMException()
        {
              
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="message"></param>
        public ECMException(string message)
            : base(message)
        {

        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="si"></param>
        /// <param name="context"></param>
        public ECMException(SerializationInfo si, StreamingContext context)
            : base(si, context)
        {

        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="message"></param>
        /// <param name="innerException"></param>
        public ECMException(string message, System.Exception innerException)
            : base(message, innerException)
        {

        }
    }
}
