/*
 * A WinForms control for editing per-carrier account records: B2B user, password, VIP code,
 * contacts, city and an enabled flag. It also lets the user pick which of two CZ endpoint URLs is
 * saved in the base settings. On load it binds a fixed carrier list to dgvAllCarrier and fetches
 * every account record through CarrierUserOP. dgvCarrierInfo then shows only the records whose
 * carrier code matches the selected carrier. Selecting a record copies it into the edit fields and
 * puts its Tid in btnOK.Tag, while the isadd field decides whether btnOK adds or updates. After
 * each add, update or delete the list is fetched again, the grid is refiltered and
 * XFrmPNR.Instance.AddCarrier is called.
 */
using Carrier.Base;
using GARVENEX.CarrierClass;
using GARVENEX.CommonObject;
using GARVENEX.CommonObject.Control;
using static GARVENEX.CommonObject.InfoCache;
using GARVENEX.GARVENEXSetting.DB;
using GARVENEX.GARVENEXSetting.OP;
using GARVENEX.CommonFunction;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace GARVENEX.GARVENEXSetting.Controls
{
    public partial class UC_CarrierSetting : GARVENEX.CommonObject.BaseObj.FHBaseUserControl, GARVENEX.CommonObject.Interface.IControlReset
    {

        /// <summary>
        /// Lazily creates the shared control with double-checked locking, and makes a new one if
        /// the previous instance was disposed. The second check inside the lock covers a thread
        /// that created the instance while this one waited.
        /// </summary>
        public static UC_CarrierSetting Instance
        {
            get
            {
                if (_instance == null || _instance.IsDisposed)
                {
                    lock (objLock)
                    {
                        if (_instance == null || _instance.IsDisposed)
                        {

                            _instance = new UC_CarrierSetting();
                        }
                    }
                }

                return _instance;
            }
        }
        /// <summary>
        /// Turning off AutoGenerateColumns keeps each grid to the columns defined on it, instead of
        /// one column per property of the bound CarrierUsers or ComboxItem objects.
        /// </summary>
        public UC_CarrierSetting()
        {
            InitializeComponent();
            dgvCarrierInfo.AutoGenerateColumns = false;
            dgvAllCarrier.AutoGenerateColumns = false;
            dgvCarrierInfo.AllowUserToResizeColumns = false;
        }

        /// <summary>
        /// Part of IControlReset. The specific SettingException and TELSANOException catches show
        /// their message as a warning, while any other exception is shown with its full ToString
        /// text.
        /// </summary>
        public void Reset4FHLogout()
        {
            try
            {

            }
            catch (SettingException sex)
            {
                MyMessageBox.Show(sex.Message, "警告");
            }
            catch (GARVENEX.CommonObject.TELSANOException exx)
            {
                MyMessageBox.Show(exx.Message, "警告");
            }
            catch (System.Exception ex)
            {
                MyMessageBox.Show("加载数据出现异常,异常:" + ex.ToString(), "异常");
            }
        }
        public void Reset4PidLogout()
        {
            try
            {

            }
            catch (SettingException sex)
            {
                MyMessageBox.Show(sex.Message, "警告");
            }
            catch (GARVENEX.CommonObject.TELSANOException exx)
            {
                MyMessageBox.Show(exx.Message, "警告");
            }
            catch (System.Exception ex)
            {
                MyMessageBox.Show("加载数据出现异常,异常:" + ex.ToString(), "异常");
            }
        }

        /// <summary>
        /// Puts the panel into add mode. The carrier code is taken from the row selected in
        /// dgvAllCarrier and locked read-only, so a new record belongs to that carrier; all other
        /// fields are cleared.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            btnOK.Text = "添 加";
            if (dgvAllCarrier != null && dgvAllCarrier.SelectedRows.Count > 0)
            {
                ComboxItem cusArea = (ComboxItem)dgvAllCarrier.SelectedRows[0].DataBoundItem;
                txtCarrier.Text = cusArea.comboxVlaue;
            }
            txtCarrier.ReadOnly = true;
            txtb2buser.Text = string.Empty;
            txtb2bpwd.Text = string.Empty;
            txtvipcode.Text = string.Empty;
            txtLinkPhone.Text = string.Empty;
            txtLinkMan.Text = string.Empty;
            txtExt1.Text = string.Empty;
            // This exact text, including the inner space, is what btnOK_Click compares against to
            // store inuse as 1.
            cbInuse.Text = "启 用";
            this.gbOptionName.Text = "新增运营商";
            this.isadd = true;
            txtCity.Text = string.Empty;
        }

        /// <summary>
        /// Validates the input, builds a CarrierUsers from the fields, and then adds it or updates
        /// it by Tid depending on isadd. Any exception, including one from an empty selection in
        /// dgvAllCarrier, ends in the catch at the bottom and is shown to the user.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                string carrier = this.txtCarrier.Text.Trim();
                string b2buser = this.txtb2buser.Text.Trim();
                string b2bpwd = this.txtb2bpwd.Text.Trim();
                string vipcode = this.txtvipcode.Text.Trim();
                string inuse = this.cbInuse.Text;
                string linkphone = this.txtLinkPhone.Text.Trim();//客服电话
                string linkman = this.txtLinkMan.Text.Trim();
                string ext1 = this.txtExt1.Text.Trim();
                string ext2 = this.txtCity.Text.Trim();
               


                // Only the account and the password are mandatory for every carrier; the VIP code,
                // ext1 and city may be empty.
                if (string.IsNullOrEmpty(b2bpwd) || string.IsNullOrEmpty(b2buser))
                {
                    MyMessageBox.Show("账号和密码各项请录入完整后保存！");
                    return;
                }
                // Carriers in yeePaySupportCarrier also require a contact phone and a contact
                // name. The code is uppercased first, so a typed "cz" is checked as "CZ".
                if (SystemSettings.yeePaySupportCarrier.Contains(carrier.ToUpper()))
                {
                    if (string.IsNullOrEmpty(linkphone) || string.IsNullOrEmpty(linkman))
                    {
                        MyMessageBox.Show("为了保证订单支付失败时,运营商能找到你请保证联系方式和联系人信息完整后再保存！");
                        return;
                    }
                }

                CarrierUsers sm = new CarrierUsers();
                sm.RecordModify = true;

                sm.b2buser = b2buser;
                sm.b2bpwd = b2bpwd;
                sm.carrier = carrier;
                sm.vipcode = vipcode;
                sm.linkphone = linkphone;

                // Only the exact enabled text gives 1; the disabled text, empty text or anything
                // else stores 0.
                if (inuse == "启 用")
                {
                    sm.inuse = 1;
                }
                else
                {
                    sm.inuse = 0;
                }
                sm.linkman = linkman;
                sm.ext1 = ext1;
                sm.ext2 = ext2;


                ComboxItem cusSource;
                if (isadd)
                {
                    CarrierUserOP.Add(sm);
                    MyMessageBox.Show("添加运营商成功");
                    userList = CarrierUserOP.GetList();
                    // The grid is refiltered by the carrier selected in dgvAllCarrier, not by the
                    // carrier of the record just saved. SelectedRows[0] throws if no carrier row
                    // is selected.
                    cusSource = (ComboxItem)dgvAllCarrier.SelectedRows[0].DataBoundItem;
                    string carrierCode = cusSource.comboxVlaue;
                    if (userList != null && userList.Count > 0)
                    {
                        // The match is case-insensitive because both sides are uppercased, so a
                        // stored "hu" is listed under the carrier code "HU".
                        dgvCarrierInfo.DataSource = userList.FindAll(c => c.carrier.ToUpper() == carrierCode.ToUpper());
                    }
                    // The fields are cleared only after the grid is rebound, so the panel ends
                    // empty, ready for another entry.
                    this.txtCarrier.Text = string.Empty;
                    this.txtb2buser.Text = string.Empty;
                    this.txtb2bpwd.Text = string.Empty;
                    this.txtvipcode.Text = string.Empty;
                    this.txtLinkPhone.Text = string.Empty;
                    this.txtLinkMan.Text = string.Empty;
                    this.txtExt1.Text = string.Empty;
                    this.txtCity.Text = string.Empty;
                    AirLineB2B.Controls.XFrmPNR.Instance.AddCarrier();
                }
                else
                {
                    if (string.IsNullOrEmpty(sm.carrier))
                    {
                        MyMessageBox.Show("更新运营商设置信息失败，请先选择一个运营商信息为编辑状态！");
                        return;
                    }
                    // The Tid comes from btnOK.Tag, which initCarrierInfoData sets to the selected
                    // record's Tid, or to 0 when no record is selected.
                    sm.Tid = System.Convert.ToInt64(btnOK.Tag);
                    CarrierUserOP.Update(sm);
                    MyMessageBox.Show("更新运营商设置信息成功");
                    userList = CarrierUserOP.GetList();
                    cusSource = (ComboxItem)dgvAllCarrier.SelectedRows[0].DataBoundItem; ;
                    string carrierCode = cusSource.comboxVlaue;
                    if (userList != null && userList.Count > 0)
                    {
                        dgvCarrierInfo.DataSource = userList.FindAll(c => c.carrier.ToUpper() == carrierCode.ToUpper());
                    }

                    AirLineB2B.Controls.XFrmPNR.Instance.AddCarrier();
                }
            }
            catch (System.Exception ex)
            {
                MyMessageBox.Show("加载数据出现异常,异常:" + ex.ToString(), "异常");
            }
        }

        /// <summary>
        /// Order matters here: the CZ radio state is set first, then the records are fetched, then
        /// the carrier list is bound. The carrier selected after binding is used to filter the
        /// records and is passed on to InitSetting.
        /// </summary>
        private void UC_CarrierSetting_Load(object sender, EventArgs e)
        {
            loadCarrierSetting();

            userList = CarrierUserOP.GetList();
            dgvAllCarrier.DataSource = InitCarrierData();
            // This relies on the grid selecting a row once it is bound; with the list in its fixed
            // order, that row is Z8.
            ComboxItem cusArea = (ComboxItem)dgvAllCarrier.SelectedRows[0].DataBoundItem;
            string carrierCode = cusArea.comboxVlaue;
            if (userList != null && userList.Count > 0)
            {
                dgvCarrierInfo.DataSource = userList.FindAll(c => c.carrier.ToUpper() == carrierCode.ToUpper());
            }

            InitSetting(carrierCode);
        }
        /// <summary>
        /// The radio button is chosen by an exact string match against the first endpoint; any
        /// other CZURL value, including an empty one, selects rbtnCZwt. The literal must stay
        /// identical to the one written in btnCZSave_Click.
        /// </summary>
        private void loadCarrierSetting()
        {
            if (Cache.b2bBaseSetting.CZURL == "http://www.orient-tech.net/flight/task!getTaskData.do")
            {
                rbtnCZdx.Checked = true;
            }
            else
            {
                rbtnCZwt.Checked = true;
            }
        }
        /// <summary>
        /// Every change of the selected record runs initCarrierInfoData, which either fills the
        /// edit fields or falls back to add mode.
        /// </summary>
        private void dgvCA_SelectionChanged(object sender, EventArgs e)
        {
            initCarrierInfoData(dgvCarrierInfo);
        }
        /// <summary>
        /// 删除事件
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                // Deletion needs a loaded list and a selected record; a Tag below 1 means no
                // record is selected, because initCarrierInfoData sets it to 0 in that case.
                if (userList.Count <= 0)
                {
                    CommonObject.Control.MyMessageBox.Show("没有可删除的数据！");
                    return;
                }
                if (System.Convert.ToInt64(btnOK.Tag) < 1)
                {
                    CommonObject.Control.MyMessageBox.Show("没有可删除的数据！");
                    return;
                }
                // The dialog result is compared as an int, and 1 is the value of DialogResult.OK,
                // so Cancel leaves the data untouched.
                if (1 == (int)CommonObject.Control.MyMessageBox.Show("确定删除该运营商信息？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Information))
                {
                    // Only the Tid is filled in, as Delete needs nothing more to identify the row.
                    CarrierUsers sm = new CarrierUsers();
                    sm.Tid = System.Convert.ToInt64(btnOK.Tag);
                    CarrierUserOP.Delete(sm);
                    userList = CarrierUserOP.GetList();
                    ComboxItem cusSource = (ComboxItem)dgvAllCarrier.SelectedRows[0].DataBoundItem;
                    string carrierCode = cusSource.comboxVlaue;
                    if (userList != null && userList.Count > 0)
                    {
                        dgvCarrierInfo.DataSource = userList.FindAll(c => c.carrier.ToUpper() == carrierCode.ToUpper());
                    }
                    AirLineB2B.Controls.XFrmPNR.Instance.AddCarrier();
                }
            }
            catch (System.Exception ex)
            {
                MyMessageBox.Show("加载数据出现异常,异常:" + ex.ToString(), "异常");
            }
        }
        /// <summary>
        /// Maps the checked radio button back to its endpoint URL and saves the whole
        /// b2bBaseSetting. If neither button is checked, CZURL keeps its old value but is still
        /// saved.
        /// </summary>
        private void btnCZSave_Click(object sender, EventArgs e)
        {
            if (rbtnCZdx.Checked)
            {
                Cache.b2bBaseSetting.CZURL = "http://www.orient-tech.net/flight/task!getTaskData.do";
            }
            else if (rbtnCZwt.Checked)
            {
                Cache.b2bBaseSetting.CZURL = "http://api.etelegram.net/api/gw.aspx";
            }
            BaseSettings.save(Cache.b2bBaseSetting);
            MyMessageBox.Show("保存成功");
        }

        /// <summary>
        /// Formats cells by column position, so reordering the grid's columns changes which values
        /// get masked. Column 1 shows one asterisk per character, so "abc123" becomes "******".
        /// Column 3 shows "1" as enabled and any other value, including null, as disabled.
        /// </summary>
        private void dgvCA_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.ColumnIndex == 1)
            {
                if (e.Value != null && e.Value.ToString().Length > 0)
                {
                    e.Value = new string('*', e.Value.ToString().Length);
                }
            }
            else if (e.ColumnIndex == 3)
            {
                if (e.Value != null && e.Value.ToString() == "1")
                {
                    e.Value = "启 用";
                }
                else
                {
                    e.Value = "禁 用";
                }
            }
        }
        /// <summary>
        /// Builds the fixed carrier list, whose order sets the display order and the default
        /// selection. Filtering and new records use comboxVlaue, which for some entries differs
        /// from the code at the start of comboxText: the text starting "HD" has the value "CS", and
        /// the text starting "KN" has "KNA".
        /// </summary>
        private List<ComboxItem> InitCarrierData()
        {
            List<ComboxItem> list = new List<ComboxItem>();

            ComboxItem z88 = new ComboxItem();
            z88.comboxText = "Z8 西藏航空";
            z88.comboxVlaue = "Z8";
            list.Add(z88);

            ComboxItem hu88 = new ComboxItem();
            hu88.comboxText = "HU 海南航空";
            hu88.comboxVlaue = "HU";
            list.Add(hu88);

            ComboxItem E88 = new ComboxItem();
            E88.comboxText = "E8 中国传媒航空";
            E88.comboxVlaue = "E8";
            list.Add(E88);

            ComboxItem ZH88 = new ComboxItem();
            ZH88.comboxText = "ZH 深圳航空";
            ZH88.comboxVlaue = "ZH";
            list.Add(ZH88);

            ComboxItem MF88 = new ComboxItem();
            MF88.comboxText = "MF 厦门航空";
            MF88.comboxVlaue = "MF";
            list.Add(MF88);

            ComboxItem CA88 = new ComboxItem();
            CA88.comboxText = "CA 中国国航";
            CA88.comboxVlaue = "CA";
            list.Add(CA88);

            ComboxItem CZ88 = new ComboxItem();
            CZ88.comboxText = "CZ 中国南航";
            CZ88.comboxVlaue = "CZ";
            list.Add(CZ88);

            ComboxItem CS88 = new ComboxItem();
            CS88.comboxText = "HD 天津航空";
            CS88.comboxVlaue = "CS";
            list.Add(CS88);

            ComboxItem MU88 = new ComboxItem();
            MU88.comboxText = "MU 东方航空";
            MU88.comboxVlaue = "MU";
            list.Add(MU88);

            ComboxItem KNA8 = new ComboxItem();
            KNA8.comboxText = "KN 中国联合航空";
            KNA8.comboxVlaue = "KNA";
            list.Add(KNA8);

            ComboxItem HZ88 = new ComboxItem();
            HZ88.comboxText = "HZ 红土航空";
            HZ88.comboxVlaue = "HZ";
            list.Add(HZ88);

            ComboxItem CSN88 = new ComboxItem();
            CSN88.comboxText = "3U 四川航空";
            CSN88.comboxVlaue = "3U";
            list.Add(CSN88);

            ComboxItem uqk = new ComboxItem();
            uqk.comboxText = "UQ 乌鲁木齐航空";
            uqk.comboxVlaue = "UQ";
            list.Add(uqk);

            ComboxItem BK = new ComboxItem();
            BK.comboxText = "BK 奥凯航空";
            BK.comboxVlaue = "BK";
            list.Add(BK);

            ComboxItem GS = new ComboxItem();
            GS.comboxText = "GS 天津航空";
            GS.comboxVlaue = "GS";
            list.Add(GS);

            ComboxItem HO = new ComboxItem();
            HO.comboxText = "HO 吉祥航空";
            HO.comboxVlaue = "HO";
            list.Add(HO);

            ComboxItem mau = new ComboxItem();
            mau.comboxText = "MAU 摩山航空";
            mau.comboxVlaue = "MAU";
            list.Add(mau);

            ComboxItem KY = new ComboxItem();
            KY.comboxText = "KY 昆明航空";
            KY.comboxVlaue = "KY";
            list.Add(KY);

            ComboxItem DZH = new ComboxItem();
            DZH.comboxText = "DZH 东海海洋";
            DZH.comboxVlaue = "DZH";
            list.Add(DZH);

            ComboxItem zs = new ComboxItem();
            zs.comboxText = "ZS 至上德尔";
            zs.comboxVlaue = "ZS";
            list.Add(zs);

            ComboxItem fm = new ComboxItem();
            fm.comboxText = "FM 上海航空";
            fm.comboxVlaue = "FM";
            list.Add(fm);

            ComboxItem xl = new ComboxItem();
            xl.comboxText = "XL 建新航空";
            xl.comboxVlaue = "XL";
            list.Add(xl);

            ComboxItem JC = new ComboxItem();
            JC.comboxText = "JC 绍洲航空";
            JC.comboxVlaue = "JC";
            list.Add(JC);

            return list;
        }

        /// <summary>
        /// Loads the selected record of dgvCarrierInfo into the edit fields and switches to edit
        /// mode. If no record can be selected, it switches to add mode instead.
        /// </summary>
        private void initCarrierInfoData(DataGridView dgView)
        {
            try
            {
                dgvCarrierInfo.DataSource = dgView.DataSource;
                isadd = false;

                CarrierUsers currentData = new CarrierUsers();
                // Add mode is used when the list is empty or no row is selected. The carrier code
                // is still filled in from dgvAllCarrier, so a record can be added for a carrier
                // that has none yet.
                if (!(userList != null && userList.Count > 0 && dgvCarrierInfo != null && dgvCarrierInfo.SelectedRows != null && dgvCarrierInfo.SelectedRows.Count >= 1))
                {
                    if (dgvAllCarrier != null && dgvAllCarrier.SelectedRows.Count > 0)
                    {
                        ComboxItem cusArea = (ComboxItem)dgvAllCarrier.SelectedRows[0].DataBoundItem;
                        txtCarrier.Text = cusArea.comboxVlaue;
                    }
                    else
                    {
                        txtCarrier.Text = string.Empty;
                    }
                    txtb2buser.Text = string.Empty;
                    txtb2bpwd.Text = string.Empty;
                    txtvipcode.Text = string.Empty;
                    txtLinkPhone.Text = string.Empty;
                    txtLinkMan.Text = string.Empty;
                    txtExt1.Text = string.Empty;
                    txtCity.Text = string.Empty;
                    isadd = true;

                    btnOK.Text = "添 加";
                    // A Tag of 0 makes btnDelete_Click refuse to delete, since no record is
                    // loaded.
                    btnOK.Tag = 0;
                    return;
                }

                // The cast expects the List<CarrierUsers> produced by FindAll. The row Index is
                // used as the list position, which holds because the grid is bound directly to
                // this list.
                List<CarrierUsers> list = (List<CarrierUsers>)dgvCarrierInfo.DataSource;
                currentData.b2buser = list[dgvCarrierInfo.SelectedRows[0].Index].b2buser;
                currentData.b2bpwd = list[dgvCarrierInfo.SelectedRows[0].Index].b2bpwd;
                currentData.carrier = list[dgvCarrierInfo.SelectedRows[0].Index].carrier;
                currentData.inuse = list[dgvCarrierInfo.SelectedRows[0].Index].inuse;
                currentData.vipcode = list[dgvCarrierInfo.SelectedRows[0].Index].vipcode;
                currentData.linkphone = list[dgvCarrierInfo.SelectedRows[0].Index].linkphone;
                currentData.linkman = list[dgvCarrierInfo.SelectedRows[0].Index].linkman;
                currentData.ext1 = list[dgvCarrierInfo.SelectedRows[0].Index].ext1;
                currentData.Tid = list[dgvCarrierInfo.SelectedRows[0].Index].Tid;
                currentData.ext2 = list[dgvCarrierInfo.SelectedRows[0].Index].ext2;

                txtCarrier.Text = currentData.carrier;
                txtb2buser.Text = currentData.b2buser;
                txtb2bpwd.Text = currentData.b2bpwd;
                // The VIP code is written only for carriers not in NotSupportVipCodeCarrierList;
                // otherwise txtvipcode keeps whatever text it already had.
                if (!SystemSettings.NotSupportVipCodeCarrierList.Contains(currentData.carrier.ToUpper()))
                {
                    txtvipcode.Text = currentData.vipcode;
                }
                txtLinkPhone.Text = currentData.linkphone;
                txtLinkMan.Text = currentData.linkman;
                txtExt1.Text = currentData.ext1;
                btnOK.Tag = currentData.Tid;
                txtCity.Text = currentData.ext2;
                // 1 shows as enabled, while 0 and any other value show as disabled, matching the
                // grid's column 3 formatting.
                switch (currentData.inuse)
                {
                    case 1:
                        cbInuse.Text = "启 用";
                        break;
                    case 0:
                        cbInuse.Text = "禁 用";
                        break;
                    default:
                        cbInuse.Text = "禁 用";
                        break;
                }
                btnOK.Text = "保 存";
                gbOptionName.Text = "运营商详情";
            }
            catch (System.Exception e)
            {
                // The full exception goes only to the log; the exception thrown to the caller
                // carries just a generic message.
                Logger.Error("加载出现异常," + e);
                throw new System.Exception("加载出现异常,");
            }
        }
    }
}
