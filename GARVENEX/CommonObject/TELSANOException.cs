using System;

namespace GARVENEX.CommonObject{
    /// <summary>
    /// QZJP中抛出的所有异常都继承于QZJPException
    /// </summary>
    public class TELSANOException : System.Exception {
        /// <summary>
        /// Parameterless form used by callers that need no message; message and inner exception
        /// stay at their base defaults.
        /// </summary>
        public TELSANOException() {

        }

        /// <summary>
        /// 发布一个包含此信息的异常
        /// </summary>
        /// <param name="msg">异常描述信息</param>
        public TELSANOException(string msg)
            : base(msg) {

        }

        /// <summary>
        /// 发布一个包含此信息的异常
        /// </summary>
        /// <param name="si">序列化信息</param>
        /// <param name="context">对象上下文</param>
        public TELSANOException(System.Runtime.Serialization.SerializationInfo si, System.Runtime.Serialization.StreamingContext context)
            : base(si, context) {

        }

        /// <summary>
        /// 发布一个包含此信息的异常
        /// </summary>
        /// <param name="msg">异常描述信息</param>
        /// <param name="innerEx">内部异常</param>
        public TELSANOException(string msg, System.Exception innerEx)
            : base(msg, innerEx) {

        }
    }
}
