namespace GARVENEX.GARVENEXSetting
{
    partial class SysSetting
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            System.Windows.Forms.TreeNode treeNode1 = new System.Windows.Forms.TreeNode("用户账号");
            System.Windows.Forms.TreeNode treeNode2 = new System.Windows.Forms.TreeNode("字体和颜色");
            System.Windows.Forms.TreeNode treeNode3 = new System.Windows.Forms.TreeNode("黑屏热键");
            System.Windows.Forms.TreeNode treeNode4 = new System.Windows.Forms.TreeNode("黑屏批量键");
            System.Windows.Forms.TreeNode treeNode5 = new System.Windows.Forms.TreeNode("常规设置", new System.Windows.Forms.TreeNode[] {
            treeNode1,
            treeNode2,
            treeNode3,
            treeNode4});
            System.Windows.Forms.TreeNode treeNode6 = new System.Windows.Forms.TreeNode("B2B基础设置");
            System.Windows.Forms.TreeNode treeNode7 = new System.Windows.Forms.TreeNode("航空公司设置");
            System.Windows.Forms.TreeNode treeNode8 = new System.Windows.Forms.TreeNode("信用合同设置");
            System.Windows.Forms.TreeNode treeNode9 = new System.Windows.Forms.TreeNode("B2B设置", new System.Windows.Forms.TreeNode[] {
            treeNode6,
            treeNode7,
            treeNode8});
            System.Windows.Forms.TreeNode treeNode10 = new System.Windows.Forms.TreeNode("LH800设置");
            System.Windows.Forms.TreeNode treeNode11 = new System.Windows.Forms.TreeNode("自动出票设置");
            System.Windows.Forms.TreeNode treeNode12 = new System.Windows.Forms.TreeNode("自动出票其他设置");
            System.Windows.Forms.TreeNode treeNode13 = new System.Windows.Forms.TreeNode("MISATOR", new System.Windows.Forms.TreeNode[] {
            treeNode10,
            treeNode11,
            treeNode12});
            System.Windows.Forms.TreeNode treeNode14 = new System.Windows.Forms.TreeNode("其他平台设置");
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.treeViewContent = new System.Windows.Forms.TreeView();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Margin = new System.Windows.Forms.Padding(0);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.treeViewContent);
            this.splitContainer1.Size = new System.Drawing.Size(644, 370);
            this.splitContainer1.SplitterDistance = 166;
            this.splitContainer1.TabIndex = 100;
            // 
            // treeViewContent
            // 
            this.treeViewContent.AllowDrop = true;
            this.treeViewContent.BackColor = System.Drawing.Color.Azure;
            this.treeViewContent.Cursor = System.Windows.Forms.Cursors.Default;
            this.treeViewContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeViewContent.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.treeViewContent.FullRowSelect = true;
            this.treeViewContent.Location = new System.Drawing.Point(0, 0);
            this.treeViewContent.Name = "treeViewContent";
            treeNode1.Name = "Setting_UserAccount";
            treeNode1.Text = "用户账号";
            treeNode2.Name = "Setting_FareandColork";
            treeNode2.Text = "字体和颜色";
            treeNode3.Name = "Setting_BlackHotkey";
            treeNode3.Text = "黑屏热键";
            treeNode4.Name = "Setting_BlackBatkey";
            treeNode4.Text = "黑屏批量键";
            treeNode5.Name = "Node_Common";
            treeNode5.Text = "常规设置";
            treeNode6.Name = "Setting_B2BGfw";
            treeNode6.Text = "B2B基础设置";
            treeNode7.Name = "Setting_Carrier";
            treeNode7.Text = "航空公司设置";
            treeNode8.Name = "Setting_CreditContract";
            treeNode8.Text = "信用合同设置";
            treeNode9.Name = "Node_B2B";
            treeNode9.Text = "B2B设置";
            treeNode10.Name = "Setting_MISATOR";
            treeNode10.Text = "LH800设置";
            treeNode11.Name = "Setting_LH800Common";
            treeNode11.Text = "自动出票设置";
            treeNode12.Name = "Setting_LH800Other";
            treeNode12.Text = "自动出票其他设置";
            treeNode13.Name = "";
            treeNode13.Text = "MISATOR";
            treeNode14.Name = "Setting_OtherPlatform";
            treeNode14.Text = "其他平台设置";
            this.treeViewContent.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode5,
            treeNode9,
            treeNode13,
            treeNode14});
            this.treeViewContent.Size = new System.Drawing.Size(166, 370);
            this.treeViewContent.TabIndex = 2;
            this.treeViewContent.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeViewContent_AfterSelect);
            // 
            // SysSetting
            // 
            this.ClientSize = new System.Drawing.Size(644, 370);
            this.Controls.Add(this.splitContainer1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SysSetting";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "系统设置";
            this.Load += new System.EventHandler(this.SysSetting_Load);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.TreeView treeViewContent;
    }
}
