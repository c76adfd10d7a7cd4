using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;
using GARVENEX.CarrierClass.Platform;
using GARVENEX.CommonObject;
using GARVENEX.CommonObject.BaseObj;
using GARVENEX.CommonObject.Control;
using GARVENEX.GARVENEXSetting.OP;

namespace GARVENEX.GARVENEXSetting.Controls
{
    /// <summary>
    /// 其他平台设置: Y8、B5、JR 平台的接口地址、用户名和密钥(程序目录下 Platform_代码.xml)
    /// </summary>
    public class UC_OtherPlatformSetting : FHBaseUserControl
    {
        private static UC_OtherPlatformSetting _instance;
        private static object objLock = new object();

        private ComboBox cbPlatform;
        private TextBox txtUrl;
        private TextBox txtUserName;
        private TextBox txtKey;
        private Button btnSave;

        public static UC_OtherPlatformSetting Instance
        {
            get
            {
                if (_instance == null || _instance.IsDisposed)
                {
                    lock (objLock)
                    {
                        if (_instance == null || _instance.IsDisposed)
                        {
                            _instance = new UC_OtherPlatformSetting();
                        }
                    }
                }
                return _instance;
            }
        }

        public UC_OtherPlatformSetting()
        {
            InitializeComponent();
        }

        private void UC_OtherPlatformSetting_Load(object sender, EventArgs e)
        {
            cbPlatform.SelectedIndex = 0;
        }

        private void cbPlatform_SelectedIndexChanged(object sender, EventArgs e)
        {
            PlatformInfo info = new PlatformInfo().Load((ENUM_PlatformCode)cbPlatform.SelectedItem);
            txtUrl.Text = info.Url;
            txtUserName.Text = info.UserName;
            txtKey.Text = info.Key;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                PlatformInfo info = new PlatformInfo();
                info.Code = (ENUM_PlatformCode)cbPlatform.SelectedItem;
                info.Url = txtUrl.Text.Trim();
                info.UserName = txtUserName.Text.Trim();
                info.Key = txtKey.Text.Trim();
                using (FileStream fs = File.Create(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Platform_" + info.Code + ".xml")))
                {
                    new XmlSerializer(typeof(PlatformInfo)).Serialize(fs, info);
                }
                B2bSettings.load();
                MyMessageBox.Show("保存成功", "提示");
            }
            catch (System.Exception ex)
            {
                MyMessageBox.Show("保存失败:" + ex.Message, "提示");
            }
        }

        private void InitializeComponent()
        {
            this.cbPlatform = new ComboBox();
            this.txtUrl = new TextBox();
            this.txtUserName = new TextBox();
            this.txtKey = new TextBox();
            this.btnSave = new Button();
            this.SuspendLayout();
            this.Controls.Add(new Label { Text = "平台:", Location = new Point(20, 18), Size = new Size(80, 20) });
            this.cbPlatform.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbPlatform.Items.AddRange(new object[] { ENUM_PlatformCode.Y8, ENUM_PlatformCode.B5, ENUM_PlatformCode.JR });
            this.cbPlatform.Location = new Point(105, 15);
            this.cbPlatform.Size = new Size(100, 20);
            this.cbPlatform.SelectedIndexChanged += new EventHandler(this.cbPlatform_SelectedIndexChanged);
            this.Controls.Add(new Label { Text = "接口地址:", Location = new Point(20, 48), Size = new Size(80, 20) });
            this.txtUrl.Location = new Point(105, 45);
            this.txtUrl.Size = new Size(300, 21);
            this.Controls.Add(new Label { Text = "用户名:", Location = new Point(20, 78), Size = new Size(80, 20) });
            this.txtUserName.Location = new Point(105, 75);
            this.txtUserName.Size = new Size(200, 21);
            this.Controls.Add(new Label { Text = "密钥:", Location = new Point(20, 108), Size = new Size(80, 20) });
            this.txtKey.Location = new Point(105, 105);
            this.txtKey.PasswordChar = '*';
            this.txtKey.Size = new Size(200, 21);
            this.btnSave.Location = new Point(105, 145);
            this.btnSave.Size = new Size(75, 23);
            this.btnSave.Text = "保 存";
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            this.Controls.Add(this.cbPlatform);
            this.Controls.Add(this.txtUrl);
            this.Controls.Add(this.txtUserName);
            this.Controls.Add(this.txtKey);
            this.Controls.Add(this.btnSave);
            this.Name = "UC_OtherPlatformSetting";
            this.Size = new Size(430, 360);
            this.Load += new EventHandler(this.UC_OtherPlatformSetting_Load);
            this.ResumeLayout(false);
        }
    }
}
