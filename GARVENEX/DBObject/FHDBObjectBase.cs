/*
 * Base for business table objects that supplies the id generator: RenderId joins the current time,
 * down to seconds, with a shared five-digit counter into one number of up to 17 digits.
 */
using System;

#region 业务数据库引用
using DalbeRix;
#endregion

namespace GARVENEX.DBObject
{
    /// <summary>
    /// 业务数据库表结构基础
    /// </summary>
    public class FHDBObjectBase : TELSANODbTableObject
    {
        #region 成员变量
        /// <summary>
        /// 唯一id索引
        /// </summary>
        static int tidIndex = 0;
        /// <summary>
        /// 生成唯一id
        /// </summary>
        /// <returns></returns>
        protected override Int64 RenderId()
        {
            // Static counter shared by every instance; after 99999 it goes back to 0, so the
            // suffix cycles through 100000 values.
            if (tidIndex >= 99999) { tidIndex = 0; } else { tidIndex++; }
            DateTime currDate = DateTime.Now;
            // Digits are yyMMddHHmmss followed by the padded counter, e.g. counter 42 gives the
            // suffix 00042; a year ending 00 to 09 loses its leading zero in the parse.
            return Int64.Parse((currDate.Year % 100).ToString("00") + currDate.Month.ToString("00") + currDate.Day.ToString("00")
                + currDate.Hour.ToString("00") + currDate.Minute.ToString("00")
                + currDate.Second.ToString("00") + tidIndex.ToString("00000"));
        }
        #endregion
    }

}
