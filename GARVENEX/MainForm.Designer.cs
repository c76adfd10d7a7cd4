using System;
using System.Windows.Forms;
using GARVENEX.Other;
using GARVENEX.CommandQuery.Controls;

namespace GARVENEX
{
    partial class MainForm
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 窗体关闭
        /// </summary>
        /// <param name="e"></param>
        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
        }

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.menu = new System.Windows.Forms.MenuStrip();
            this.文件ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.连接ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.断开ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.设置ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.eterm配置设置ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.字体设置ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.B2BToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.BaseB2BToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.CarrierUserToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.PayRZToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiUseGarvenex = new System.Windows.Forms.ToolStripMenuItem();
            this.联合800设置ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.身份认证ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.自动出票设置ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.监控航空公司设置ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiUseSupplier = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiUseBuyer = new System.Windows.Forms.ToolStripMenuItem();
            this.其它平台ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.其它平台出票ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.工具ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.记事本ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.计算器ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.帮助ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiCheckUpdate = new System.Windows.Forms.ToolStripMenuItem();
            this.LinkToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.tsbConnect = new System.Windows.Forms.ToolStripButton();
            this.tsbDisConnect = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbSystemSetting = new System.Windows.Forms.ToolStripButton();
            this.tsbEtermFontSetting = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbCarrierUserSetting = new System.Windows.Forms.ToolStripButton();
            this.tsbPayAccountSetting = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbLh800BaseSetting = new System.Windows.Forms.ToolStripButton();
            this.panelTabControl = new System.Windows.Forms.Panel();
            this.panelEht = new System.Windows.Forms.Panel();
            this.lblRollNews = new System.Windows.Forms.Label();
            this.plMessageBox = new System.Windows.Forms.Panel();
            this.cbMessageBox = new System.Windows.Forms.CheckBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.panelStatus = new System.Windows.Forms.Panel();
            this.plUpdate = new System.Windows.Forms.Panel();
            this.lbUpdated = new System.Windows.Forms.Label();
            this.plVersion = new System.Windows.Forms.Panel();
            this.lbVersion = new System.Windows.Forms.Label();
            this.plAccount = new System.Windows.Forms.Panel();
            this.pbUser = new System.Windows.Forms.PictureBox();
            this.lbUserAddress = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.picKeyboard = new System.Windows.Forms.PictureBox();
            this.pictureBox5 = new System.Windows.Forms.PictureBox();
            this.pictureBox4 = new System.Windows.Forms.PictureBox();
            this.lbIsLogin = new System.Windows.Forms.Label();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuLogin = new System.Windows.Forms.ToolStripMenuItem();
            this.CA_Web = new System.Windows.Forms.ToolStripMenuItem();
            this.MU_Web = new System.Windows.Forms.ToolStripMenuItem();
            this.N3U_Web = new System.Windows.Forms.ToolStripMenuItem();
            this.NSC_Web = new System.Windows.Forms.ToolStripMenuItem();
            this.吉祥航空HOToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.NMF_WEB = new System.Windows.Forms.ToolStripMenuItem();
            this.CZ_Web = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSetting = new System.Windows.Forms.ToolStripMenuItem();
            this.menuInputPNR = new System.Windows.Forms.ToolStripMenuItem();
            this.menuClip = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.menuOrderMan = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.menuSolleLin = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.帮助中心ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripTextBox1 = new System.Windows.Forms.ToolStripMenuItem();
            this.qQToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.手机ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.座机ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.邮箱ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.LogSaveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.清空登录缓存ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.menuExit = new System.Windows.Forms.ToolStripMenuItem();
            this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
            this.timer_Freemem = new System.Windows.Forms.Timer(this.components);
            this.timer_GetPlatformNotice = new System.Windows.Forms.Timer(this.components);
            this.menu.SuspendLayout();
            this.toolStrip.SuspendLayout();
            this.panelEht.SuspendLayout();
            this.plMessageBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.panelStatus.SuspendLayout();
            this.plUpdate.SuspendLayout();
            this.plVersion.SuspendLayout();
            this.plAccount.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbUser)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picKeyboard)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menu
            // 
            this.menu.AutoSize = false;
            this.menu.GripMargin = new System.Windows.Forms.Padding(0);
            this.menu.ImageScalingSize = new System.Drawing.Size(12, 16);
            this.menu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.文件ToolStripMenuItem,
            this.设置ToolStripMenuItem,
            this.B2BToolStripMenuItem,
            this.联合800设置ToolStripMenuItem,
            this.工具ToolStripMenuItem,
            this.帮助ToolStripMenuItem});
            this.menu.Location = new System.Drawing.Point(0, 0);
            this.menu.Name = "menu";
            this.menu.Padding = new System.Windows.Forms.Padding(0);
            this.menu.Size = new System.Drawing.Size(849, 20);
            this.menu.TabIndex = 0;
            // 
            // 文件ToolStripMenuItem
            // 
            this.文件ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.连接ToolStripMenuItem,
            this.断开ToolStripMenuItem});
            this.文件ToolStripMenuItem.Name = "文件ToolStripMenuItem";
            this.文件ToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            this.文件ToolStripMenuItem.Text = "文件";
            // 
            // 连接ToolStripMenuItem
            // 
            this.连接ToolStripMenuItem.Name = "连接ToolStripMenuItem";
            this.连接ToolStripMenuItem.Size = new System.Drawing.Size(100, 22);
            this.连接ToolStripMenuItem.Text = "登录";
            this.连接ToolStripMenuItem.Click += new System.EventHandler(this.连接ToolStripMenuItem_Click);
            // 
            // 断开ToolStripMenuItem
            // 
            this.断开ToolStripMenuItem.Name = "断开ToolStripMenuItem";
            this.断开ToolStripMenuItem.Size = new System.Drawing.Size(100, 22);
            this.断开ToolStripMenuItem.Text = "登出";
            this.断开ToolStripMenuItem.Click += new System.EventHandler(this.断开ToolStripMenuItem_Click);
            // 
            // 设置ToolStripMenuItem
            // 
            this.设置ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.eterm配置设置ToolStripMenuItem,
            this.字体设置ToolStripMenuItem});
            this.设置ToolStripMenuItem.Name = "设置ToolStripMenuItem";
            this.设置ToolStripMenuItem.Size = new System.Drawing.Size(68, 20);
            this.设置ToolStripMenuItem.Text = "Eterm设置";
            // 
            // eterm配置设置ToolStripMenuItem
            // 
            this.eterm配置设置ToolStripMenuItem.Name = "eterm配置设置ToolStripMenuItem";
            this.eterm配置设置ToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
            this.eterm配置设置ToolStripMenuItem.Text = "系统连接设置...";
            this.eterm配置设置ToolStripMenuItem.Click += new System.EventHandler(this.eterm配置设置ToolStripMenuItem_Click);
            // 
            // 字体设置ToolStripMenuItem
            // 
            this.字体设置ToolStripMenuItem.Name = "字体设置ToolStripMenuItem";
            this.字体设置ToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
            this.字体设置ToolStripMenuItem.Text = "文字样式设置...";
            this.字体设置ToolStripMenuItem.Click += new System.EventHandler(this.字体设置ToolStripMenuItem_Click);
            // 
            // B2BToolStripMenuItem
            // 
            this.B2BToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.BaseB2BToolStripMenuItem,
            this.CarrierUserToolStripMenuItem,
            this.PayRZToolStripMenuItem,
            this.tsmiUseGarvenex});
            this.B2BToolStripMenuItem.Name = "B2BToolStripMenuItem";
            this.B2BToolStripMenuItem.Size = new System.Drawing.Size(91, 20);
            this.B2BToolStripMenuItem.Text = "B2B平台设置";
            // 
            // BaseB2BToolStripMenuItem
            // 
            this.BaseB2BToolStripMenuItem.Name = "BaseB2BToolStripMenuItem";
            this.BaseB2BToolStripMenuItem.Size = new System.Drawing.Size(196, 22);
            this.BaseB2BToolStripMenuItem.Text = "B2B下单设置...";
            this.BaseB2BToolStripMenuItem.Click += new System.EventHandler(this.BaseB2BToolStripMenuItem_Click);
            // 
            // CarrierUserToolStripMenuItem
            // 
            this.CarrierUserToolStripMenuItem.Name = "CarrierUserToolStripMenuItem";
            this.CarrierUserToolStripMenuItem.Size = new System.Drawing.Size(196, 22);
            this.CarrierUserToolStripMenuItem.Text = "出票账号设置...";
            this.CarrierUserToolStripMenuItem.Click += new System.EventHandler(this.CarrierUserToolStripMenuItem_Click);
            // 
            // PayRZToolStripMenuItem
            // 
            this.PayRZToolStripMenuItem.Name = "PayRZToolStripMenuItem";
            this.PayRZToolStripMenuItem.Size = new System.Drawing.Size(196, 22);
            this.PayRZToolStripMenuItem.Text = "信用签约账号设置...";
            this.PayRZToolStripMenuItem.Click += new System.EventHandler(this.PayRZToolStripMenuItem_Click);
            // 
            // tsmiUseGarvenex
            // 
            this.tsmiUseGarvenex.Name = "tsmiUseGarvenex";
            this.tsmiUseGarvenex.Size = new System.Drawing.Size(196, 22);
            this.tsmiUseGarvenex.Text = "启用B2B专业版";
            this.tsmiUseGarvenex.Click += new System.EventHandler(this.tsmiUseGarvenex_Click);
            // 
            // 联合800设置ToolStripMenuItem
            // 
            this.联合800设置ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.身份认证ToolStripMenuItem,
            this.自动出票设置ToolStripMenuItem,
            this.监控航空公司设置ToolStripMenuItem,
            this.tsmiUseSupplier,
            this.tsmiUseBuyer,
            this.其它平台ToolStripMenuItem,
            this.其它平台出票ToolStripMenuItem});
            this.联合800设置ToolStripMenuItem.Name = "联合800设置ToolStripMenuItem";
            this.联合800设置ToolStripMenuItem.Size = new System.Drawing.Size(68, 20);
            this.联合800设置ToolStripMenuItem.Text = "联合出票";
            // 
            // 身份认证ToolStripMenuItem
            // 
            this.身份认证ToolStripMenuItem.Name = "身份认证ToolStripMenuItem";
            this.身份认证ToolStripMenuItem.Size = new System.Drawing.Size(193, 22);
            this.身份认证ToolStripMenuItem.Text = "出票平台设置...";
            this.身份认证ToolStripMenuItem.Click += new System.EventHandler(this.身份认证ToolStripMenuItem_Click);
            // 
            // 自动出票设置ToolStripMenuItem
            // 
            this.自动出票设置ToolStripMenuItem.Name = "自动出票设置ToolStripMenuItem";
            this.自动出票设置ToolStripMenuItem.Size = new System.Drawing.Size(193, 22);
            this.自动出票设置ToolStripMenuItem.Text = "联合出票设置...";
            this.自动出票设置ToolStripMenuItem.Click += new System.EventHandler(this.自动出票设置ToolStripMenuItem_Click);
            // 
            // 监控航空公司设置ToolStripMenuItem
            // 
            this.监控航空公司设置ToolStripMenuItem.Name = "监控航空公司设置ToolStripMenuItem";
            this.监控航空公司设置ToolStripMenuItem.Size = new System.Drawing.Size(193, 22);
            this.监控航空公司设置ToolStripMenuItem.Text = "监控航空公司设置...";
            this.监控航空公司设置ToolStripMenuItem.Click += new System.EventHandler(this.监控航空公司设置ToolStripMenuItem_Click);
            // 
            // tsmiUseSupplier
            // 
            this.tsmiUseSupplier.Name = "tsmiUseSupplier";
            this.tsmiUseSupplier.Size = new System.Drawing.Size(193, 22);
            this.tsmiUseSupplier.Text = "启用联合出票供应商";
            this.tsmiUseSupplier.Click += new System.EventHandler(this.tsmiUseSupplier_Click);
            // 
            // tsmiUseBuyer
            // 
            this.tsmiUseBuyer.Name = "tsmiUseBuyer";
            this.tsmiUseBuyer.Size = new System.Drawing.Size(193, 22);
            this.tsmiUseBuyer.Text = "启用联合出票发单方";
            this.tsmiUseBuyer.Click += new System.EventHandler(this.tsmiUseBuyer_Click);
            // 
            // 其它平台ToolStripMenuItem
            // 
            this.其它平台ToolStripMenuItem.Name = "其它平台ToolStripMenuItem";
            this.其它平台ToolStripMenuItem.Size = new System.Drawing.Size(193, 22);
            this.其它平台ToolStripMenuItem.Text = "其它平台设置";
            this.其它平台ToolStripMenuItem.Click += new System.EventHandler(this.其它平台ToolStripMenuItem_Click);
            // 
            // 其它平台出票ToolStripMenuItem
            // 
            this.其它平台出票ToolStripMenuItem.Name = "其它平台出票ToolStripMenuItem";
            this.其它平台出票ToolStripMenuItem.Size = new System.Drawing.Size(193, 22);
            this.其它平台出票ToolStripMenuItem.Text = "其它平台出票";
            this.其它平台出票ToolStripMenuItem.Click += new System.EventHandler(this.其它平台出票ToolStripMenuItem_Click);
            // 
            // 工具ToolStripMenuItem
            // 
            this.工具ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.记事本ToolStripMenuItem,
            this.计算器ToolStripMenuItem});
            this.工具ToolStripMenuItem.Name = "工具ToolStripMenuItem";
            this.工具ToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            this.工具ToolStripMenuItem.Text = "工具";
            // 
            // 记事本ToolStripMenuItem
            // 
            this.记事本ToolStripMenuItem.Name = "记事本ToolStripMenuItem";
            this.记事本ToolStripMenuItem.Size = new System.Drawing.Size(112, 22);
            this.记事本ToolStripMenuItem.Text = "记事本";
            this.记事本ToolStripMenuItem.Click += new System.EventHandler(this.记事本ToolStripMenuItem_Click);
            // 
            // 计算器ToolStripMenuItem
            // 
            this.计算器ToolStripMenuItem.Name = "计算器ToolStripMenuItem";
            this.计算器ToolStripMenuItem.Size = new System.Drawing.Size(112, 22);
            this.计算器ToolStripMenuItem.Text = "计算器";
            this.计算器ToolStripMenuItem.Click += new System.EventHandler(this.计算器ToolStripMenuItem_Click);
            // 
            // 帮助ToolStripMenuItem
            // 
            this.帮助ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiCheckUpdate,
            this.LinkToolStripMenuItem,
            this.tsmiHelp});
            this.帮助ToolStripMenuItem.Name = "帮助ToolStripMenuItem";
            this.帮助ToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            this.帮助ToolStripMenuItem.Text = "帮助";
            // 
            // tsmiCheckUpdate
            // 
            this.tsmiCheckUpdate.Name = "tsmiCheckUpdate";
            this.tsmiCheckUpdate.Size = new System.Drawing.Size(124, 22);
            this.tsmiCheckUpdate.Text = "检查升级";
            this.tsmiCheckUpdate.Click += new System.EventHandler(this.tsmiCheckUpdate_Click);
            // 
            // LinkToolStripMenuItem
            // 
            this.LinkToolStripMenuItem.Name = "LinkToolStripMenuItem";
            this.LinkToolStripMenuItem.Size = new System.Drawing.Size(124, 22);
            this.LinkToolStripMenuItem.Text = "专业版官网";
            this.LinkToolStripMenuItem.Click += new System.EventHandler(this.LinkToolStripMenuItem_Click);
            // 
            // tsmiHelp
            // 
            this.tsmiHelp.Name = "tsmiHelp";
            this.tsmiHelp.Size = new System.Drawing.Size(124, 22);
            this.tsmiHelp.Text = "使用手册";
            this.tsmiHelp.Visible = false;
            this.tsmiHelp.Click += new System.EventHandler(this.tsmiHelp_Click);
            // 
            // toolStrip
            // 
            this.toolStrip.BackColor = System.Drawing.SystemColors.Window;
            this.toolStrip.GripMargin = new System.Windows.Forms.Padding(0);
            this.toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel1,
            this.tsbConnect,
            this.tsbDisConnect,
            this.toolStripSeparator7,
            this.tsbSystemSetting,
            this.tsbEtermFontSetting,
            this.toolStripSeparator10,
            this.tsbCarrierUserSetting,
            this.tsbPayAccountSetting,
            this.toolStripSeparator3,
            this.tsbLh800BaseSetting});
            this.toolStrip.Location = new System.Drawing.Point(0, 20);
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.Padding = new System.Windows.Forms.Padding(0);
            this.toolStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.toolStrip.Size = new System.Drawing.Size(849, 25);
            this.toolStrip.TabIndex = 7;
            this.toolStrip.Text = "toolStrip";
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(12, 22);
            this.toolStripLabel1.Text = " ";
            // 
            // tsbConnect
            // 
            this.tsbConnect.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.tsbConnect.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbConnect.Image = global::GARVENEX.Properties.Resources.conn;
            this.tsbConnect.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbConnect.Name = "tsbConnect";
            this.tsbConnect.Size = new System.Drawing.Size(23, 22);
            this.tsbConnect.Text = "登录";
            this.tsbConnect.Click += new System.EventHandler(this.tsbConnect_Click);
            // 
            // tsbDisConnect
            // 
            this.tsbDisConnect.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbDisConnect.Enabled = false;
            this.tsbDisConnect.Image = global::GARVENEX.Properties.Resources.disconn;
            this.tsbDisConnect.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbDisConnect.Name = "tsbDisConnect";
            this.tsbDisConnect.Size = new System.Drawing.Size(23, 22);
            this.tsbDisConnect.Text = "登出";
            this.tsbDisConnect.Click += new System.EventHandler(this.tsbDisConnect_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbSystemSetting
            // 
            this.tsbSystemSetting.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbSystemSetting.Image = global::GARVENEX.Properties.Resources.syssetting;
            this.tsbSystemSetting.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbSystemSetting.Name = "tsbSystemSetting";
            this.tsbSystemSetting.Size = new System.Drawing.Size(23, 22);
            this.tsbSystemSetting.Text = "系统设置";
            this.tsbSystemSetting.Click += new System.EventHandler(this.tsbSystemSetting_Click);
            // 
            // tsbEtermFontSetting
            // 
            this.tsbEtermFontSetting.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbEtermFontSetting.Image = global::GARVENEX.Properties.Resources.fontsetting;
            this.tsbEtermFontSetting.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbEtermFontSetting.Name = "tsbEtermFontSetting";
            this.tsbEtermFontSetting.Size = new System.Drawing.Size(23, 22);
            this.tsbEtermFontSetting.Text = "文字类型设置";
            this.tsbEtermFontSetting.Click += new System.EventHandler(this.tsbEtermSetting_Click);
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            this.toolStripSeparator10.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbCarrierUserSetting
            // 
            this.tsbCarrierUserSetting.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbCarrierUserSetting.Image = global::GARVENEX.Properties.Resources.carrierUsersetting;
            this.tsbCarrierUserSetting.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbCarrierUserSetting.Name = "tsbCarrierUserSetting";
            this.tsbCarrierUserSetting.Size = new System.Drawing.Size(23, 22);
            this.tsbCarrierUserSetting.Text = "出票账号设置";
            this.tsbCarrierUserSetting.Click += new System.EventHandler(this.tsbCarrierUserSetting_Click);
            // 
            // tsbPayAccountSetting
            // 
            this.tsbPayAccountSetting.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbPayAccountSetting.Image = global::GARVENEX.Properties.Resources.payAccountSetting;
            this.tsbPayAccountSetting.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbPayAccountSetting.Name = "tsbPayAccountSetting";
            this.tsbPayAccountSetting.Size = new System.Drawing.Size(23, 22);
            this.tsbPayAccountSetting.Text = "信用签约账号设置...";
            this.tsbPayAccountSetting.Click += new System.EventHandler(this.tsbPayAccountSetting_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbLh800BaseSetting
            // 
            this.tsbLh800BaseSetting.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbLh800BaseSetting.Image = global::GARVENEX.Properties.Resources.lh800BaseSetting;
            this.tsbLh800BaseSetting.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbLh800BaseSetting.Name = "tsbLh800BaseSetting";
            this.tsbLh800BaseSetting.Size = new System.Drawing.Size(23, 22);
            this.tsbLh800BaseSetting.Text = "联合出票设置";
            this.tsbLh800BaseSetting.Click += new System.EventHandler(this.tsbLh800BaseSetting_Click);
            // 
            // panelTabControl
            // 
            this.panelTabControl.BackColor = System.Drawing.SystemColors.Window;
            this.panelTabControl.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panelTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelTabControl.Location = new System.Drawing.Point(0, 45);
            this.panelTabControl.Name = "panelTabControl";
            this.panelTabControl.Size = new System.Drawing.Size(849, 400);
            this.panelTabControl.TabIndex = 9;
            // 
            // panelEht
            // 
            this.panelEht.Controls.Add(this.lblRollNews);
            this.panelEht.Controls.Add(this.plMessageBox);
            this.panelEht.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelEht.Location = new System.Drawing.Point(0, 425);
            this.panelEht.Margin = new System.Windows.Forms.Padding(0);
            this.panelEht.Name = "panelEht";
            this.panelEht.Size = new System.Drawing.Size(849, 20);
            this.panelEht.TabIndex = 11;
            // 
            // lblRollNews
            // 
            this.lblRollNews.AutoSize = true;
            this.lblRollNews.ForeColor = System.Drawing.Color.Red;
            this.lblRollNews.Location = new System.Drawing.Point(4, 4);
            this.lblRollNews.Name = "lblRollNews";
            this.lblRollNews.Size = new System.Drawing.Size(77, 12);
            this.lblRollNews.TabIndex = 8;
            this.lblRollNews.Text = "滚动信息区......";
            // 
            // plMessageBox
            // 
            this.plMessageBox.Controls.Add(this.cbMessageBox);
            this.plMessageBox.Controls.Add(this.pictureBox2);
            this.plMessageBox.Dock = System.Windows.Forms.DockStyle.Right;
            this.plMessageBox.Location = new System.Drawing.Point(676, 0);
            this.plMessageBox.Name = "plMessageBox";
            this.plMessageBox.Size = new System.Drawing.Size(173, 20);
            this.plMessageBox.TabIndex = 7;
            // 
            // cbMessageBox
            // 
            this.cbMessageBox.AutoSize = true;
            this.cbMessageBox.Location = new System.Drawing.Point(86, 3);
            this.cbMessageBox.Name = "cbMessageBox";
            this.cbMessageBox.Size = new System.Drawing.Size(84, 16);
            this.cbMessageBox.TabIndex = 10;
            this.cbMessageBox.Text = "最新消息";
            this.cbMessageBox.UseVisualStyleBackColor = true;
            // 
            // pictureBox2
            // 
            this.pictureBox2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBox2.Location = new System.Drawing.Point(1, -35);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(1, 86);
            this.pictureBox2.TabIndex = 9;
            this.pictureBox2.TabStop = false;
            // 
            // panelStatus
            // 
            this.panelStatus.BackColor = System.Drawing.SystemColors.Window;
            this.panelStatus.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelStatus.Controls.Add(this.plUpdate);
            this.panelStatus.Controls.Add(this.plVersion);
            this.panelStatus.Controls.Add(this.plAccount);
            this.panelStatus.Controls.Add(this.panel1);
            this.panelStatus.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelStatus.Location = new System.Drawing.Point(0, 405);
            this.panelStatus.Margin = new System.Windows.Forms.Padding(0);
            this.panelStatus.Name = "panelStatus";
            this.panelStatus.Size = new System.Drawing.Size(849, 20);
            this.panelStatus.TabIndex = 12;
            // 
            // plUpdate
            // 
            this.plUpdate.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.plUpdate.Controls.Add(this.lbUpdated);
            this.plUpdate.Dock = System.Windows.Forms.DockStyle.Right;
            this.plUpdate.Location = new System.Drawing.Point(539, 0);
            this.plUpdate.Name = "plUpdate";
            this.plUpdate.Size = new System.Drawing.Size(226, 18);
            this.plUpdate.TabIndex = 7;
            this.plUpdate.Visible = false;
            // 
            // lbUpdated
            // 
            this.lbUpdated.AutoSize = true;
            this.lbUpdated.ForeColor = System.Drawing.Color.Red;
            this.lbUpdated.Location = new System.Drawing.Point(10, 4);
            this.lbUpdated.Name = "lbUpdated";
            this.lbUpdated.Size = new System.Drawing.Size(0, 12);
            this.lbUpdated.TabIndex = 6;
            this.lbUpdated.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // plVersion
            // 
            this.plVersion.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.plVersion.Controls.Add(this.lbVersion);
            this.plVersion.Dock = System.Windows.Forms.DockStyle.Right;
            this.plVersion.Location = new System.Drawing.Point(765, 0);
            this.plVersion.Name = "plVersion";
            this.plVersion.Size = new System.Drawing.Size(82, 18);
            this.plVersion.TabIndex = 8;
            // 
            // lbVersion
            // 
            this.lbVersion.AutoSize = true;
            this.lbVersion.ForeColor = System.Drawing.Color.Red;
            this.lbVersion.Location = new System.Drawing.Point(10, 4);
            this.lbVersion.Name = "lbVersion";
            this.lbVersion.Size = new System.Drawing.Size(0, 12);
            this.lbVersion.TabIndex = 6;
            this.lbVersion.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // plAccount
            // 
            this.plAccount.Controls.Add(this.pbUser);
            this.plAccount.Controls.Add(this.lbUserAddress);
            this.plAccount.Dock = System.Windows.Forms.DockStyle.Left;
            this.plAccount.Location = new System.Drawing.Point(206, 0);
            this.plAccount.Name = "plAccount";
            this.plAccount.Size = new System.Drawing.Size(145, 18);
            this.plAccount.TabIndex = 6;
            this.plAccount.Visible = false;
            // 
            // pbUser
            // 
            this.pbUser.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbUser.Dock = System.Windows.Forms.DockStyle.Right;
            this.pbUser.Location = new System.Drawing.Point(144, 0);
            this.pbUser.Name = "pbUser";
            this.pbUser.Size = new System.Drawing.Size(1, 18);
            this.pbUser.TabIndex = 9;
            this.pbUser.TabStop = false;
            // 
            // lbUserAddress
            // 
            this.lbUserAddress.AutoSize = true;
            this.lbUserAddress.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lbUserAddress.Location = new System.Drawing.Point(6, 3);
            this.lbUserAddress.Name = "lbUserAddress";
            this.lbUserAddress.Size = new System.Drawing.Size(11, 12);
            this.lbUserAddress.TabIndex = 5;
            this.lbUserAddress.Text = " ";
            this.lbUserAddress.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.picKeyboard);
            this.panel1.Controls.Add(this.pictureBox5);
            this.panel1.Controls.Add(this.pictureBox4);
            this.panel1.Controls.Add(this.lbIsLogin);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(206, 18);
            this.panel1.TabIndex = 0;
            // 
            // picKeyboard
            // 
            this.picKeyboard.Image = global::GARVENEX.Properties.Resources.keyboardfree;
            this.picKeyboard.Location = new System.Drawing.Point(5, 1);
            this.picKeyboard.Name = "picKeyboard";
            this.picKeyboard.Size = new System.Drawing.Size(74, 18);
            this.picKeyboard.TabIndex = 10;
            this.picKeyboard.TabStop = false;
            // 
            // pictureBox5
            // 
            this.pictureBox5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBox5.Location = new System.Drawing.Point(204, -34);
            this.pictureBox5.Name = "pictureBox5";
            this.pictureBox5.Size = new System.Drawing.Size(1, 86);
            this.pictureBox5.TabIndex = 9;
            this.pictureBox5.TabStop = false;
            this.pictureBox5.Visible = false;
            // 
            // pictureBox4
            // 
            this.pictureBox4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBox4.Location = new System.Drawing.Point(129, -35);
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.Size = new System.Drawing.Size(1, 86);
            this.pictureBox4.TabIndex = 8;
            this.pictureBox4.TabStop = false;
            // 
            // lbIsLogin
            // 
            this.lbIsLogin.AutoSize = true;
            this.lbIsLogin.ForeColor = System.Drawing.Color.Red;
            this.lbIsLogin.Location = new System.Drawing.Point(136, 3);
            this.lbIsLogin.Name = "lbIsLogin";
            this.lbIsLogin.Size = new System.Drawing.Size(65, 12);
            this.lbIsLogin.TabIndex = 3;
            this.lbIsLogin.Text = "未登出PID";
            this.lbIsLogin.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lbIsLogin.Visible = false;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuLogin,
            this.menuSetting,
            this.menuInputPNR,
            this.menuClip,
            this.toolStripSeparator1,
            this.menuOrderMan,
            this.toolStripSeparator2,
            this.menuSolleLin,
            this.toolStripSeparator4,
            this.帮助中心ToolStripMenuItem,
            this.toolStripMenuItem1,
            this.menuExit});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(172, 242);
            // 
            // menuLogin
            // 
            this.menuLogin.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.CA_Web,
            this.MU_Web,
            this.N3U_Web,
            this.NSC_Web,
            this.吉祥航空HOToolStripMenuItem,
            this.NMF_WEB,
            this.CZ_Web});
            this.menuLogin.Name = "menuLogin";
            this.menuLogin.Size = new System.Drawing.Size(171, 22);
            this.menuLogin.Text = "电商平台";
            // 
            // CA_Web
            // 
            this.CA_Web.Name = "CA_Web";
            this.CA_Web.Size = new System.Drawing.Size(169, 22);
            this.CA_Web.Text = "中国国航电商平台";
            this.CA_Web.Click += new System.EventHandler(this.CA_Web_Click);
            // 
            // MU_Web
            // 
            this.MU_Web.Name = "MU_Web";
            this.MU_Web.Size = new System.Drawing.Size(169, 22);
            this.MU_Web.Text = "东方航空电商平台";
            this.MU_Web.Click += new System.EventHandler(this.MU_Web_Click);
            // 
            // N3U_Web
            // 
            this.N3U_Web.Name = "N3U_Web";
            this.N3U_Web.Size = new System.Drawing.Size(169, 22);
            this.N3U_Web.Text = "新华航空NS3报表系统";
            this.N3U_Web.Click += new System.EventHandler(this.N3U_Web_Click);
            // 
            // NSC_Web
            // 
            this.NSC_Web.Name = "NSC_Web";
            this.NSC_Web.Size = new System.Drawing.Size(169, 22);
            this.NSC_Web.Text = "新华航空返利平台";
            this.NSC_Web.Click += new System.EventHandler(this.NSC_Web_Click);
            // 
            // 吉祥航空HOToolStripMenuItem
            // 
            this.吉祥航空HOToolStripMenuItem.Name = "吉祥航空HOToolStripMenuItem";
            this.吉祥航空HOToolStripMenuItem.Size = new System.Drawing.Size(169, 22);
            this.吉祥航空HOToolStripMenuItem.Text = "吉祥航空HO账号登录";
            this.吉祥航空HOToolStripMenuItem.Click += new System.EventHandler(this.吉祥航空HOToolStripMenuItem_Click);
            // 
            // NMF_WEB
            // 
            this.NMF_WEB.Name = "NMF_WEB";
            this.NMF_WEB.Size = new System.Drawing.Size(169, 22);
            this.NMF_WEB.Text = "南龙航空接单平台";
            this.NMF_WEB.Click += new System.EventHandler(this.NMF_WEB_Click);
            // 
            // CZ_Web
            // 
            this.CZ_Web.Name = "CZ_Web";
            this.CZ_Web.Size = new System.Drawing.Size(169, 22);
            this.CZ_Web.Text = "南方航空运价系统";
            this.CZ_Web.Click += new System.EventHandler(this.CZ_Web_Click);
            // 
            // menuSetting
            // 
            this.menuSetting.Image = ((System.Drawing.Image)(resources.GetObject("menuSetting.Image")));
            this.menuSetting.Name = "menuSetting";
            this.menuSetting.Size = new System.Drawing.Size(171, 22);
            this.menuSetting.Text = "系统设置";
            this.menuSetting.Click += new System.EventHandler(this.menuSetting_Click);
            // 
            // menuInputPNR
            // 
            this.menuInputPNR.Image = ((System.Drawing.Image)(resources.GetObject("menuInputPNR.Image")));
            this.menuInputPNR.Name = "menuInputPNR";
            this.menuInputPNR.Size = new System.Drawing.Size(171, 22);
            this.menuInputPNR.Text = "输入订座记录编号";
            this.menuInputPNR.Click += new System.EventHandler(this.menuInputPNR_Click);
            // 
            // menuClip
            // 
            this.menuClip.Name = "menuClip";
            this.menuClip.Size = new System.Drawing.Size(171, 22);
            this.menuClip.Text = "显示剪贴板订座记录编号";
            this.menuClip.Click += new System.EventHandler(this.menuClip_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(168, 6);
            // 
            // menuOrderMan
            // 
            this.menuOrderMan.Image = ((System.Drawing.Image)(resources.GetObject("menuOrderMan.Image")));
            this.menuOrderMan.Name = "menuOrderMan";
            this.menuOrderMan.Size = new System.Drawing.Size(171, 22);
            this.menuOrderMan.Text = "订单管理";
            this.menuOrderMan.Click += new System.EventHandler(this.menuOrderMan_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(168, 6);
            // 
            // menuSolleLin
            // 
            this.menuSolleLin.Name = "menuSolleLin";
            this.menuSolleLin.Size = new System.Drawing.Size(171, 22);
            this.menuSolleLin.Text = "自动出票账号登录";
            this.menuSolleLin.Click += new System.EventHandler(this.menuSolleLin_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(168, 6);
            // 
            // 帮助中心ToolStripMenuItem
            // 
            this.帮助中心ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripTextBox1,
            this.qQToolStripMenuItem,
            this.手机ToolStripMenuItem,
            this.座机ToolStripMenuItem,
            this.邮箱ToolStripMenuItem,
            this.LogSaveToolStripMenuItem,
            this.清空登录缓存ToolStripMenuItem});
            this.帮助中心ToolStripMenuItem.Name = "帮助中心ToolStripMenuItem";
            this.帮助中心ToolStripMenuItem.Size = new System.Drawing.Size(171, 22);
            this.帮助中心ToolStripMenuItem.Text = "帮助中心";
            // 
            // toolStripTextBox1
            // 
            this.toolStripTextBox1.Name = "toolStripTextBox1";
            this.toolStripTextBox1.Size = new System.Drawing.Size(247, 22);
            this.toolStripTextBox1.Text = "联系方式：";
            // 
            // qQToolStripMenuItem
            // 
            this.qQToolStripMenuItem.Name = "qQToolStripMenuItem";
            this.qQToolStripMenuItem.Size = new System.Drawing.Size(247, 22);
            this.qQToolStripMenuItem.Text = "QQ：10000000（自动出票专用）";
            // 
            // 手机ToolStripMenuItem
            // 
            this.手机ToolStripMenuItem.Name = "手机ToolStripMenuItem";
            this.手机ToolStripMenuItem.Size = new System.Drawing.Size(247, 22);
            this.手机ToolStripMenuItem.Text = "手机：13800000000（客服）";
            // 
            // 座机ToolStripMenuItem
            // 
            this.座机ToolStripMenuItem.Name = "座机ToolStripMenuItem";
            this.座机ToolStripMenuItem.Size = new System.Drawing.Size(247, 22);
            this.座机ToolStripMenuItem.Text = "座机：01000000000（800）";
            // 
            // 邮箱ToolStripMenuItem
            // 
            this.邮箱ToolStripMenuItem.Name = "邮箱ToolStripMenuItem";
            this.邮箱ToolStripMenuItem.Size = new System.Drawing.Size(247, 22);
            this.邮箱ToolStripMenuItem.Text = "邮箱：support@mail.example";
            // 
            // LogSaveToolStripMenuItem
            // 
            this.LogSaveToolStripMenuItem.Name = "LogSaveToolStripMenuItem";
            this.LogSaveToolStripMenuItem.Size = new System.Drawing.Size(247, 22);
            this.LogSaveToolStripMenuItem.Text = "获取系统日志（客户端问题反馈）";
            this.LogSaveToolStripMenuItem.Click += new System.EventHandler(this.LogSaveToolStripMenuItem_Click);
            // 
            // 清空登录缓存ToolStripMenuItem
            // 
            this.清空登录缓存ToolStripMenuItem.Name = "清空登录缓存ToolStripMenuItem";
            this.清空登录缓存ToolStripMenuItem.Size = new System.Drawing.Size(247, 22);
            this.清空登录缓存ToolStripMenuItem.Text = "清空登录缓存（处理异常）";
            this.清空登录缓存ToolStripMenuItem.Click += new System.EventHandler(this.清空登录缓存ToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(171, 22);
            this.toolStripMenuItem1.Text = "切换账户";
            this.toolStripMenuItem1.Click += new System.EventHandler(this.toolStripMenuItem1_Click);
            // 
            // menuExit
            // 
            this.menuExit.Name = "menuExit";
            this.menuExit.Size = new System.Drawing.Size(171, 22);
            this.menuExit.Text = "退出系统";
            this.menuExit.Click += new System.EventHandler(this.menuExit_Click);
            // 
            // notifyIcon1
            // 
            this.notifyIcon1.ContextMenuStrip = this.contextMenuStrip1;
            this.notifyIcon1.Icon = global::GARVENEX.Properties.Resources.garvenex16;
            this.notifyIcon1.Text = "GARVENEX";
            this.notifyIcon1.Visible = true;
            this.notifyIcon1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.notifyIcon1_MouseClick);
            this.notifyIcon1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.notifyIcon1_MouseDoubleClick);
            // 
            // timer_Freemem
            // 
            this.timer_Freemem.Enabled = true;
            this.timer_Freemem.Interval = 10000;
            this.timer_Freemem.Tick += new System.EventHandler(this.timer_Freemem_Tick);
            // 
            // timer_GetPlatformNotice
            // 
            this.timer_GetPlatformNotice.Enabled = true;
            this.timer_GetPlatformNotice.Interval = 60000;
            this.timer_GetPlatformNotice.Tick += new System.EventHandler(this.timer_GetPlatformNotice_Tick);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(849, 445);
            this.Controls.Add(this.panelStatus);
            this.Controls.Add(this.panelEht);
            this.Controls.Add(this.panelTabControl);
            this.Controls.Add(this.toolStrip);
            this.Controls.Add(this.menu);
            this.Icon = global::GARVENEX.Properties.Resources.garvenex16;
            this.MainMenuStrip = this.menu;
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "GARVENEX";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.menu.ResumeLayout(false);
            this.menu.PerformLayout();
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.panelEht.ResumeLayout(false);
            this.panelEht.PerformLayout();
            this.plMessageBox.ResumeLayout(false);
            this.plMessageBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.panelStatus.ResumeLayout(false);
            this.plUpdate.ResumeLayout(false);
            this.plUpdate.PerformLayout();
            this.plVersion.ResumeLayout(false);
            this.plVersion.PerformLayout();
            this.plAccount.ResumeLayout(false);
            this.plAccount.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbUser)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picKeyboard)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private System.Windows.Forms.MenuStrip menu;
        private System.Windows.Forms.ToolStripMenuItem 文件ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 连接ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 断开ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 设置ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem B2BToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 工具ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 帮助ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem eterm配置设置ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 字体设置ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem LinkToolStripMenuItem;
        private System.Windows.Forms.ToolStrip toolStrip;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.ToolStripButton tsbConnect;
        private System.Windows.Forms.ToolStripButton tsbDisConnect;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripButton tsbSystemSetting;
        private System.Windows.Forms.ToolStripButton tsbEtermFontSetting;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
        private System.Windows.Forms.Panel panelTabControl;
        private System.Windows.Forms.Panel panelEht;
        private System.Windows.Forms.Label lblRollNews;
        private System.Windows.Forms.Panel plMessageBox;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.Panel panelStatus;
        private System.Windows.Forms.Panel plUpdate;
        private System.Windows.Forms.Label lbUpdated;
        private System.Windows.Forms.Panel plVersion;
        private System.Windows.Forms.Label lbVersion;
        private System.Windows.Forms.Panel plAccount;
        private System.Windows.Forms.PictureBox pbUser;
        private System.Windows.Forms.Label lbUserAddress;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.PictureBox pictureBox5;
        private System.Windows.Forms.PictureBox pictureBox4;
        private System.Windows.Forms.Label lbIsLogin;
        private System.Windows.Forms.ToolStripMenuItem 记事本ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 计算器ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem CarrierUserToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem PayRZToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem BaseB2BToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem menuLogin;
        private System.Windows.Forms.ToolStripMenuItem CA_Web;
        private System.Windows.Forms.ToolStripMenuItem MU_Web;
        private System.Windows.Forms.ToolStripMenuItem N3U_Web;
        private System.Windows.Forms.ToolStripMenuItem NSC_Web;
        private System.Windows.Forms.ToolStripMenuItem 吉祥航空HOToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem NMF_WEB;
        private System.Windows.Forms.ToolStripMenuItem menuSetting;
        private System.Windows.Forms.ToolStripMenuItem menuInputPNR;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem menuOrderMan;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem 帮助中心ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripTextBox1;
        private System.Windows.Forms.ToolStripMenuItem qQToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 手机ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 座机ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 邮箱ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem menuExit;
        private System.Windows.Forms.NotifyIcon notifyIcon1;
        private System.Windows.Forms.ToolStripMenuItem menuClip;
        private System.Windows.Forms.ToolStripMenuItem 联合800设置ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 身份认证ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 自动出票设置ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 监控航空公司设置ToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton tsbCarrierUserSetting;
        private System.Windows.Forms.ToolStripButton tsbPayAccountSetting;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton tsbLh800BaseSetting;
        private System.Windows.Forms.ToolStripMenuItem tsmiUseGarvenex;
        private System.Windows.Forms.ToolStripMenuItem tsmiUseSupplier;
        private System.Windows.Forms.ToolStripMenuItem tsmiUseBuyer;
        private System.Windows.Forms.ToolStripMenuItem tsmiCheckUpdate;
        private System.Windows.Forms.ToolStripMenuItem tsmiHelp;
        private System.Windows.Forms.Timer timer_Freemem;
        private System.Windows.Forms.Timer timer_GetPlatformNotice;
        private System.Windows.Forms.CheckBox cbMessageBox;
        private System.Windows.Forms.PictureBox picKeyboard;
        private System.Windows.Forms.ToolStripMenuItem CZ_Web;
        private System.Windows.Forms.ToolStripMenuItem 其它平台ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 其它平台出票ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem LogSaveToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem menuSolleLin;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem 清空登录缓存ToolStripMenuItem;

        #region 控件定义

        /// <summary>
        /// 主窗体标签页控件
        /// </summary>
        private UC_TabControl tabControl;

        /// <summary>
        /// 黑屏
        /// </summary>
        private TabPage tabPageBlack;

        /// <summary>
        /// B2B标签页
        /// </summary>
        private TabPage tabPageB2B;

        /// <summary>
        /// LH800标签页
        /// </summary>
        private TabPage tabPageMISATOR;

        /// <summary>
        /// LH800标签页
        /// </summary>
        private TabPage tabPageLH800Buy;

        /// <summary>
        /// Eterm web控件
        /// </summary>
        private UC_WebControl ucEtermWeb;

        /// <summary>
        /// B2B管理控件
        /// </summary>
        private AirLineB2B.Controls.UC_GARVENEX ucGARVENEX;

        private MISATOR.Controls.Supplier ucMisator;

        private MISATOR.Controls.Buyer uclh800buy;

        /// <summary>
        /// 黑屏控件
        /// </summary>
        private ScreenBlack ucScreenBlack;

        /// <summary>
        /// 提示
        /// </summary>
        private ToolTip toolTip = new ToolTip();

        #region 基本信息

        /// <summary>
        /// 版本标识，显示在主页面的title后面
        /// </summary>
        public static string version = "";
        /// <summary>
        /// 标题，显示在主页面上的title
        /// </summary>
        public static string description = "";
        /// <summary>
        /// 更新时间，显示在主页面的title前面
        /// </summary>
        public static string updateTime = "";

        #endregion
        #endregion
    }
}
