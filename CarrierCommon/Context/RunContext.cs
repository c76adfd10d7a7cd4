namespace CarrierCommon.Context
{
    /// <summary>
    /// 运行的版本
    /// </summary>
    public enum RunVersion
    {
        GARVENEX
    }

    /// <summary>
    /// 程序运行上下文，启动时先初始化
    /// </summary>
    public class RunContext
    {
        private static readonly RunContext current = new RunContext();

        /// <summary>
        /// 当前上下文
        /// </summary>
        public static RunContext Current
        {
            get { return current; }
        }

        /// <summary>
        /// 当前运行的版本
        /// </summary>
        public RunVersion Version { get; private set; }

        /// <summary>
        /// 初始化上下文
        /// </summary>
        public void InitContext(RunVersion version)
        {
            Version = version;
        }
    }
}
