/*
 * Declares two attributes with the same shape. Each may appear once on a class, is not inherited
 * by subclasses, and carries description, update time and version text as public fields set
 * through named arguments.
 */
using System;

namespace GARVENEX.CommonObject.Attribute
{
    /// <summary>
    /// 客户端版本特性
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public class ClientVersion : System.Attribute
    {
        /// <summary>
        /// 描述
        /// </summary>
        public string Description;

        /// <summary>
        /// 更新时间
        /// </summary>
        public string UpdateTime;

        /// <summary>
        /// 版本
        /// </summary>
        public string Version;

        /// <summary>
        /// The fields start empty, so an attribute with unset fields reads as empty strings, not
        /// null.
        /// </summary>
        public ClientVersion()
        {
            this.Description = string.Empty;
            this.UpdateTime = string.Empty;
            this.Version = string.Empty;
        }
    }

    /// <summary>
    /// 客户端更新版本
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public class UpdateVersion : System.Attribute
    {
        /// <summary>
        /// 描述
        /// </summary>
        public string Description;

        /// <summary>
        /// 更新时间
        /// </summary>
        public string UpdateTime;

        /// <summary>
        /// 版本
        /// </summary>
        public string Version;

        /// <summary>
        /// Uses the same empty defaults as ClientVersion.
        /// </summary>
        public UpdateVersion()
        {
            this.Description = string.Empty;
            this.UpdateTime = string.Empty;
            this.Version = string.Empty;
        }
    }
}
