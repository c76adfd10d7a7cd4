/*
 * Raised when a query or statement affects or returns a different row count than the caller
 * expected.
 */
using System;

namespace DalbeRix.Exception
{
    /// <summary>
    /// 执行sql语句影响行数与期望值不符
    /// </summary>
    public class ExcuteDataNumErr: DBException
    {
        public ExcuteDataNumErr()
            : base()
        {

        }

        public ExcuteDataNumErr(string message)
            : base(message)
        {

        }
    }
}
