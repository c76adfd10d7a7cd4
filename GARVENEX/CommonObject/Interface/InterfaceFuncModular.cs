using System.Windows.Forms;

namespace GARVENEX.CommonObject.Interface
{
    #region 功能模块接口-后期用于遍历
    /// <summary>定义菜单对象
    /// </summary>
    public interface MenuableDll
    {
        /// <summary>
        /// 获取主菜单显示的文本  
        /// </summary>
        string BaseMenuText { get; }

        /// <summary>
        /// 获取本菜单显示的文本  
        /// </summary>
        string MyMenuText { get; }
    }

    /// <summary>
    /// 定义按钮对象
    /// </summary>
    public interface BtnableDll
    {
        /// <summary>
        /// 获取图片文件名
        /// </summary>
        string IconPath { get; }

        /// <summary>
        /// 获取悬浮提示文本
        /// </summary>
        string AltText { get; }

    }

    /// <summary>
    /// 功能模块定义接口
    /// </summary>
    public interface FunctionDll
    {
        /// <summary>
        /// 运行
        /// </summary>
        void Run();
    }

    /// <summary>
    /// 功能模块定义接口
    /// </summary>
    public interface FormDll
    {
        /// <summary>
        /// 显示主选项卡Form
        /// </summary>
        void ShowForm();

    }
    #endregion

    /// <summary>
    /// 控件同步云数据
    /// </summary>
    public interface IControlCloudData
    {
        /// <summary>
        /// Two entry points: SynchCloudDataOnce for a single sync, SynchCloudDataTiming for the
        /// timed one.
        /// </summary>
        void SynchCloudDataOnce();

        void SynchCloudDataTiming();
    }

    /// <summary>
    /// 控件加载后载入数据
    /// </summary>
    public interface IControlLoadData
    {
        /// <summary>
        /// Called once the control has loaded, not from its constructor.
        /// </summary>
        void LoadDataWhenControlLoaded();
    }

    /// <summary>
    /// 控件登出后重置
    /// </summary>
    public interface IControlReset
    {
        /// <summary>
        /// An implementer handles FH logout and PID logout separately; each has its own reset.
        /// </summary>
        void Reset4FHLogout();

        void Reset4PidLogout();
    }

}
