/*
 * Hosts the system settings dialog: a tree of setting categories on the left and, on the right,
 * one shared panel instance per category. A single form is kept through Instance, and Show maps a
 * SysSettingEnum value to a tree node name, selects that node and opens the form modally.
 * Selecting a node and the form's Load event both pass a node name to ShowNodeSetting.
 * ShowNodeSetting picks the panel and window size and hands the panel to PackageSystemObject,
 * which fills the right pane. Failures in these steps come back as SettingException and are shown
 * in a message box by the event handlers.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GARVENEX.CommonObject.BaseObj;
using GARVENEX.CommonObject.Interface;
using GARVENEX.GARVENEXSetting.Controls;
using GARVENEX.CommonObject.Control;
using GARVENEX.CommonObject;
using GARVENEX.GARVENEXSetting.Interface;

namespace GARVENEX.GARVENEXSetting
{
    public partial class SysSetting : FHBaseForm, IControlReset
    {
        /// <summary>
        /// The one shared form. When it has been disposed, Instance replaces it with a new form, so
        /// its selection and pane start over.
        /// </summary>
        private static SysSetting _instance = null;
        private static object objLock = new object();

        /// <summary>
        /// Panel last chosen by ShowNodeSetting. It is read right after being set, to fill the
        /// right pane.
        /// </summary>
        private UserControl InputForm = null;

        //预设ControlPanel
        private static string nodeName = "Setting_OtherPlatformSetting";

        public static SysSetting Instance
        {
            get
            {
                // Checked once outside the lock so the usual path does not lock, and again inside
                // so two threads that both saw null build only one form.
                if (_instance == null || _instance.IsDisposed)
                {
                    lock(objLock)
                    {
                        if (_instance == null || _instance.IsDisposed)
                        {
                            _instance = new SysSetting();
                        }
                    }
                }
                return _instance;
            }
        }

        /// <summary>
        /// Private, so the form can only be created through Instance.
        /// </summary>
        private SysSetting()
        {
            InitializeComponent();


            // Errors are shown rather than thrown, so construction still finishes and Instance
            // returns a form.
            try
            {
                // Opens every group node so all categories are visible without clicking.
                this.treeViewContent.ExpandAll();
            }
            catch (SettingException ex)
            {
                MyMessageBox.Show(ex.Message, "提示");
            }
            catch (System.Exception ex)
            {
                MyMessageBox.Show("系统错误,错误信息:" + ex.ToString(), "提示");
            }
        }

        private void SysSetting_Load(object sender, EventArgs e)
        {
            try
            {
                // Shows the panel named by the static nodeName. Unless Show has changed it,
                // "Setting_OtherPlatformSetting" matches the UC_Set case of ShowNodeSetting at 750
                // by 402, a panel that no tree node selects.
                ShowNodeSetting(nodeName);
            }
            catch (SettingException ex)
            {
                MyMessageBox.Show(ex.Message, "提示");
            }
            catch (System.Exception ex)
            {
                MyMessageBox.Show("系统错误,错误信息:" + ex.ToString(), "提示");
            }
        }

        /// <summary>
        /// 单击系统设置树状结构控件事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void treeViewContent_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // A SettingException carries a message meant for the user and is shown as is; any
            // other error is shown with its full text.
            try
            {
                // Group nodes (Node_Common, Node_B2B and the unnamed MISATOR node) match no case, so
                // the current panel stays.
                var tag = e.Node.Name;
                ShowNodeSetting(tag);
            }
            catch (SettingException ex)
            {
                MyMessageBox.Show(ex.Message, "提示");
            }
            catch (System.Exception ex)
            {
                MyMessageBox.Show("系统错误,错误信息:" + ex.ToString(), "提示");
            }
        }

        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            // A dialog's close only hides it without disposing the form, so the singleton and its
            // panels keep their state; it is not cancelled then, since under Mono only the close
            // itself ends ShowDialog and gives the main window back.
            this.Visible = false;
            e.Cancel = !this.Modal;//取消"关闭窗口"事件
        }

        /// <summary>
        /// 接收其它画面传来的子画面设定参数并把设定参数传到另一个子画面〈设定〉处理
        /// </summary>
        /// <param name="objForm">参数子画面对象</param>
        private void PackageSystemObject(Object objForm)
        {
            try
            {
                // A null panel leaves the right pane as it was.
                if (objForm != null)
                {
                    // An object that is not a UserControl fails this cast and, like any other
                    // error here, is rethrown as a SettingException with a fixed message.
                    UserControl uc = (UserControl)objForm;

                    // Clear removes the previous panel without disposing it, so that singleton
                    // panel can be added again later; the pane holds one panel at a time.
                    this.splitContainer1.Panel2.Controls.Clear();
                    this.splitContainer1.Panel2.Controls.Add(uc);
                    // Fill makes the panel follow the pane when ShowNodeSetting resizes the form.
                    uc.Dock = DockStyle.Fill;
                }
            }
            catch (System.Exception ex)
            {
                throw new SettingException("系统设置显示错误");
            }
        }

        #region IControlReset 成员

        /// <summary>
        /// On main-account logout the dialog is only hidden, so its panels keep their state for the
        /// next Show.
        /// </summary>
        public void Reset4FHLogout()
        {
            try
            {
                this.Hide();
            }
            catch (SettingException ex)
            {
                MyMessageBox.Show(ex.Message, "提示");
            }
            catch (TELSANOException ex)
            {
                MyMessageBox.Show(ex.Message, "提示");
            }
            catch (System.Exception ex)
            {
                MyMessageBox.Show("系统错误,错误信息:" + ex.ToString(), "提示");
            }
        }

        public void Reset4PidLogout()
        {
            try
            {
               
            }
            catch (SettingException ex)
            {
                MyMessageBox.Show(ex.Message, "提示");
            }
            catch (TELSANOException ex)
            {
                MyMessageBox.Show(ex.Message, "提示");
            }
            catch (System.Exception ex)
            {
                MyMessageBox.Show("系统错误,错误信息:" + ex.ToString(), "提示");
            }
        }

        #endregion  IControlReset 成员

        /// <summary>
        /// Disposes the designer's component container before the base form. After this, Instance
        /// builds a new form on its next read.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 通过SystemSettingEnunm显示子窗体
        /// <summary>
        /// 通过SystemSettingEnunm显示子窗体
        /// </summary>
        /// <param name="settingEunm"></param>
        public void Show(SysSettingEnum settingEunm)
        {
            // Stored in the static field so SysSetting_Load shows this panel when the form loads
            // for the first time. For example, UserAccount gives "Setting_UserAccount"; the
            // members whose tree node is named otherwise are mapped to that node's name.
            nodeName = "Setting_" + settingEunm.ToString();
            switch (settingEunm)
            {
                case SysSettingEnum.FontAndColor: nodeName = "Setting_FareandColork"; break;
                case SysSettingEnum.CarrierUsers: nodeName = "Setting_Carrier"; break;
                case SysSettingEnum.B2BbaseSetting: nodeName = "Setting_B2BGfw"; break;
                case SysSettingEnum.LH800BaseSetting: nodeName = "Setting_MISATOR"; break;
                case SysSettingEnum.LH800AutktSetting: nodeName = "Setting_LH800Common"; break;
                case SysSettingEnum.LH800MonitorSetting: nodeName = "Setting_LH800Other"; break;
                case SysSettingEnum.otherPlatformSetting: nodeName = "Setting_OtherPlatform"; break;
            }
            // Root nodes and their children are searched.
            TreeNode[] nodes = _instance.treeViewContent.Nodes.Find(nodeName, true);
            if (nodes.Length > 0)
            {
                // Selecting the node raises AfterSelect, which shows the matching panel before the
                // dialog opens. When no node has the name, the selection stays as it was and only
                // the Load step uses nodeName.
                _instance.treeViewContent.SelectedNode = nodes[0];
            }

            // ShowDialog blocks until the dialog closes, so BringToFront runs only after it
            // returns.
            Instance.ShowDialog();
            Instance.BringToFront();
        }

        #endregion

        #region 根据nodeName显示不同的面板
        /// <summary>
        /// 根据nodeName显示不同的面板
        /// </summary>
        /// <param name="nodeName"></param>
        private void ShowNodeSetting(string nodeName)
        {
            try
            {
                // Each case picks the category's shared panel and sets the window size for it. For
                // example, "Setting_Carrier" gives UC_CarrierSetting at 785 by 460, the largest
                // size here, while most panels use 600 by 402.
                switch (nodeName)
                {
                    case "Setting_FareandColork":
                        this.InputForm = UC_FontAndColor.Instance;
                        this.Size = new Size(600, 402);
                        break;
                    case "Setting_OtherPlatformSetting":
                        this.InputForm = UC_Set.Instance;
                        this.Size = new Size(750, 402);
                        break;
                    case "Setting_BlackHotkey":
                        this.InputForm = UC_BlackHotkey.Instance;
                        this.Size = new Size(597, 402);
                        break;
                    case "Setting_BlackBatkey":
                        this.InputForm = UC_BlackBatkey.Instance;
                        this.Size = new Size(597, 402);
                        break;
                    case "Setting_UserAccount":
                        this.InputForm = UC_UserAccount.Instance;
                        this.Size = new Size(600, 402);
                        break;
                    case "Setting_Carrier":
                        this.InputForm = UC_CarrierSetting.Instance;
                        this.Size = new Size(785, 460);
                        break;
                    case "Setting_CreditContract":
                        this.InputForm = UC_CreditContract.Instance;
                        this.Size = new Size(600, 402);
                        break;
                    case "Setting_B2BGfw":
                        this.InputForm = UC_B2BBaseSetting.Instance;
                        this.Size = new Size(600, 402);
                        break;
                    case "Setting_LH800Common":
                        this.InputForm = UC_LH800AutoTktSetting.Instance;
                        this.Size = new Size(600, 402);
                        break;
                    case "Setting_LH800Other":
                        this.InputForm = UC_LH800AutoTktOtherSetting.Instance;
                        this.Size = new Size(600, 402);
                        break;
                    case "Setting_MISATOR":
                        this.InputForm = UC_LH800Setting.Instance;
                        this.Size = new Size(600, 402);
                        break;
                     case "Setting_OtherPlatform":
                        this.InputForm = UC_OtherPlatformSetting.Instance;
                        this.Size = new Size(600, 402);
                        break;
                    default:
                        // Unknown names, such as group nodes or an empty name, return before
                        // PackageSystemObject, so the right pane and window size stay as they
                        // were.
                        return;
                }

                this.PackageSystemObject(this.InputForm);

            }
            catch (SettingException ex)
            {
                // A SettingException passes on as is, and any other error becomes a
                // SettingException with a fixed message. Callers therefore need only their
                // SettingException and general catches.
                throw ex;
            }
            catch (System.Exception ex)
            {
                throw new SettingException("系统显示错误");
            }
        }

        #endregion
    }
}
