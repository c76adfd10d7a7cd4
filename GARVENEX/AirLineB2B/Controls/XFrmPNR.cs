/*
 * A topmost PNR entry window, shared through a lazily created singleton, takes a six-character PNR
 * code and sends it down one of three routes. The submit button validates the code, then either
 * fetches it by command when the PID session is not logged in or passes it to
 * GarvenexOP.GetPNRInfo. The platform button sends it to GetPNRInfo4Platform once a buyer key is
 * configured. On load, and whenever AddCarrier is called, GetList reads the stored carrier
 * accounts, groups them by carrier code and builds one drop-down per group, two per row; picking
 * an account wraps it with the current PNR into a PNRQueueInfo for PNRProcessor.RunPNR.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GARVENEX.CommonFunction;
using DalbeRix;
using GARVENEX.CommonObject.Control;
using GARVENEX.CommonObject;
using GARVENEX.CarrierClass;
using GARVENEX.GARVENEXManager;
using GARVENEX.GARVENEXSetting.DB;
using GARVENEX.GARVENEXSetting.OP;
using GARVENEX.AirLineB2B.OP;

namespace GARVENEX.AirLineB2B.Controls
{
    public class XFrmPNR : Form
    {
        #region 单例
        /// <summary>
        /// Holds the one shared window. Once the old window has been disposed, a new one replaces
        /// it, so closing the window and asking again gives a fresh form whose Load rebuilds the
        /// account list.
        /// </summary>
        private static XFrmPNR _instance = null;
        private static object objLock = new object();

        /// <summary>
        /// Double-checked creation: the unlocked test skips the lock on the common path. The second
        /// test inside the lock stops two threads that both saw null or a disposed form from each
        /// creating a window.
        /// </summary>
        public static XFrmPNR Instance
        {
            get
            {
                if (_instance == null || _instance.IsDisposed)
                {
                    lock (objLock)
                    {
                        if (_instance == null || _instance.IsDisposed)
                        {
                            _instance = new XFrmPNR();
                        }
                    }
                }

                return _instance;
            }
        }
        #endregion

        /// <summary>
        /// Copied into the PNR box only when the form loads. Later changes go through SetPNR, which
        /// writes the box directly and leaves this field untouched.
        /// </summary>
        public string pnr;
        public string id { get; set; }

        private IContainer components = null;
        private Label label1;
        private Button btnSmall;
        private TextBoxExpan tbPNR;
        private Button btnSubmit4Platform;
        private Panel panel1;

        public XFrmPNR()
        {
            pnr = string.Empty;
            userList = null;
            InitializeComponent();
        }

        /// <summary>
        /// Runs when the form is first shown. It puts the preset pnr into the box and builds the
        /// drop-downs from the stored accounts.
        /// </summary>
        private void XFrmPNR_Load(object sender, EventArgs e)
        {
            tbPNR.Text = pnr;
            GetList();
        }

        public void SetPNR(string pnr)
        {
            tbPNR.Text = pnr;
        }

        private void XFrmPNR_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        /// <summary>
        /// Raises the window over its siblings each time it gains focus, in addition to the TopMost
        /// set in InitializeComponent.
        /// </summary>
        private void XFrmPNR_Activated(object sender, EventArgs e)
        {
            BringToFront();
        }

        private void btnSmall_Click(object sender, EventArgs e)
        {
            // The flag is cleared on every click and set again only on the command route, so it
            // reflects just the latest submission. An invalid code leaves it false.
            UC_GARVENEX.Instance.bigClick = false;
            if (!GarvenexOP.isRight(tbPNR.Text.Trim()))
            {
                MyMessageBox.Show("PNR必须是六位的编码字符");
                return;
            }
            try
            {
                // With no PID login, the code is fetched by command instead. That route returns
                // early and keeps the text in the box. The logged-in route clears the box only
                // after GetPNRInfo returns without throwing.
                if (!GARVENEX.CommonObject.InfoCache.Cache.PidLoginItem.IsLogin)
                {
                    UC_GARVENEX.Instance.bigClick = true;
                    // The wait form is opened here and is not closed anywhere in this method.
                    ProgressForm.OpenWaitFormOperate("正在使用指令获取编码中", "请稍候");
                    
                   
                    BigPnrProcessor.RunRtPnr_small(tbPNR.Text.Trim());
                    return;
                }
                GarvenexOP.GetPNRInfo(tbPNR.Text.Trim());
                tbPNR.Text = "";
            }
            catch (Exception ex)
            {
                // An exception from either route is shown as a message, and the box keeps its
                // text, so the user can resubmit.
                MyMessageBox.Show(ex.Message, "提示");
            }
        }

        /// <summary>
        /// Saves each new window position into the shared cache. Errors are swallowed so that
        /// moving the window never raises.
        /// </summary>
        private void XFrmPNR_LocationChanged(object sender, EventArgs e)
        {
            try
            {
                Point p = this.Location;
                if (p.IsEmpty)
                    p = new Point(0, 0);

                GARVENEX.CommonObject.InfoCache.Cache.x = p.X;
                GARVENEX.CommonObject.InfoCache.Cache.y = p.Y;
            }
            catch { }
        }

        /// <summary>
        /// A missing buyer key is reported before the code is even checked. The button starts
        /// disabled in InitializeComponent.
        /// </summary>
        private void btnSubmit4Platform_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(GARVENEX.CommonObject.InfoCache.Cache.lh800BaseSetting.BuyerKey))
            {
                MyMessageBox.Show("请先设置 第三方软件设置");
                return;
            }
            // This local copy hides the pnr field; the field itself is not changed here.
            string pnr = tbPNR.Text.Trim();
            if (!GarvenexOP.isRight(pnr))
            {
                MyMessageBox.Show("PNR必须是六位的编码字符");
                return;
            }
            try
            {
                GarvenexOP.GetPNRInfo4Platform(pnr);
            }
            catch (Exception ex)
            {
                MyMessageBox.Show(ex.Message, "提示");
            }
        }

        /// <summary>
        /// Rebuilds the drop-downs after the account list changes, by rerunning the same path Load
        /// uses.
        /// </summary>
        public void AddCarrier()
        {
            GetList();

        }
        /// <summary>
        /// Replaced on each GetList call. InitControl's parameter of the same name hides this field
        /// inside that method.
        /// </summary>
        List<CarrierUsers> userList = null;
        /// <summary>
        /// Reads every stored account, sorts them into one bucket per carrier code, then hands each
        /// non-empty bucket to InitControl, which adds one drop-down per bucket.
        /// </summary>
        private void GetList()
        {
            // Clearing the panel and zeroing its height resets the two values InitControl places
            // boxes by: the control count and the panel height. A rebuild therefore starts again
            // at the top-left instead of below the old boxes.
            panel1.Controls.Clear();
            this.panel1.Height = 0;
            List<CarrierUsers> listCA = new List<CarrierUsers>();
            List<CarrierUsers> listCZ = new List<CarrierUsers>();
            List<CarrierUsers> resultWH = new List<CarrierUsers>();
            List<CarrierUsers> resultKH = new List<CarrierUsers>();
            List<CarrierUsers> resultFM = new List<CarrierUsers>();
            List<CarrierUsers> resultTH = new List<CarrierUsers>();
            List<CarrierUsers> listDH = new List<CarrierUsers>();
            List<CarrierUsers> resultUO = new List<CarrierUsers>();
            List<CarrierUsers> resultXE = new List<CarrierUsers>();
            List<CarrierUsers> resultY1 = new List<CarrierUsers>();
            List<CarrierUsers> resultYB = new List<CarrierUsers>();
            List<CarrierUsers> resultYD = new List<CarrierUsers>();
            List<CarrierUsers> resultZW = new List<CarrierUsers>();
            List<CarrierUsers> resultfem = new List<CarrierUsers>();
            List<CarrierUsers> resultgem = new List<CarrierUsers>();
            List<CarrierUsers> resultm1 = new List<CarrierUsers>();
            List<CarrierUsers> resultsafm = new List<CarrierUsers>();
            List<CarrierUsers> resultsd = new List<CarrierUsers>();
            List<CarrierUsers> resultfemucs = new List<CarrierUsers>();
            List<CarrierUsers> resultafmweb = new List<CarrierUsers>();
            List<CarrierUsers> resultfmno7 = new List<CarrierUsers>();
            List<CarrierUsers> resultMUA = new List<CarrierUsers>();
            List<CarrierUsers> resultec = new List<CarrierUsers>();
            List<CarrierUsers> resultec2P = new List<CarrierUsers>();
            List<CarrierUsers> resulteterm2P = new List<CarrierUsers>();
            List<CarrierUsers> resultpngola = new List<CarrierUsers>();
            List<CarrierUsers> resulttcp = new List<CarrierUsers>();
            List<CarrierUsers> resultavc = new List<CarrierUsers>();
            List<CarrierUsers> resulttetb = new List<CarrierUsers>();
            List<CarrierUsers> resultor = new List<CarrierUsers>();

            userList = CarrierUserOP.GetList();
            if (userList.Count > 0)
            {
                foreach (var user in userList)
                {
                    // Matching is exact and case-sensitive. A carrier string not listed here is
                    // dropped and gets no drop-down.
                    switch (user.carrier)
                    {
                        case "CA":
                            listCA.Add(user);
                            break;
                        case "CZ":
                            listCZ.Add(user);
                            break;
                        case "2P_4w":
                            resultWH.Add(user);
                            break;
                        case "2P_6P":
                            resultKH.Add(user);
                            break;
                        case "FM":
                            resultFM.Add(user);
                            break;
                        case "2P_t8":
                            resultTH.Add(user);
                            break;
                        case "2P_ue":
                            resultUO.Add(user);
                            break;
                        case "2P_xe":
                            resultXE.Add(user);
                            break;
                        case "2P":
                            listDH.Add(user);
                            break;
                        case "2P_y1":
                            resultY1.Add(user);
                            break;
                        case "2P_yb":
                            resultYB.Add(user);
                            break;
                        case "2P_yd":
                            resultYD.Add(user);
                            break;
                        case "2P_zw":
                            resultZW.Add(user);
                            break;
                        case "2P_fem":
                            resultfem.Add(user);
                            break;
                        case "2P_gem":
                            resultgem.Add(user);
                            break;
                        case "2P_m1":
                            resultm1.Add(user);
                            break;
                        case "2P_safm":
                            resultsafm.Add(user);
                            break;
                        case "2P_sd":
                            resultsd.Add(user);
                            break;
                        case "2P_femucs":
                            resultfemucs.Add(user);
                            break;
                        case "2P_afmweb":
                            resultafmweb.Add(user);
                            break;
                        case "2P_fmno7":
                            resultfmno7.Add(user);
                            break;
                        case "2P_MUA":
                            resultMUA.Add(user);
                            break;
                        case "2P_ec":
                            resultec.Add(user);
                            break;
                        case "2P_ec2P":
                            resultec2P.Add(user);
                            break;
                        case "2P_eterm2P":
                            resulteterm2P.Add(user);
                            break;
                        case "2P_pngola":
                            resultpngola.Add(user);
                            break;
                        case "2P_tcp":
                            resulttcp.Add(user);
                            break;
                        case "2P_avc":
                            resultavc.Add(user);
                            break;
                        case "2P_tetb":
                            resulttetb.Add(user);
                            break;
                        case "2P_or":
                            resultor.Add(user);
                            break;
                        default:
                            break;
                    }
                }
            }


            // Empty buckets are skipped, so no box appears for them. The order of these checks,
            // not the order of the switch above, sets the on-screen order; for example, pngola
            // comes before ec.
            if (listCA.Count > 0)
            {
                InitControl(listCA);
            }
            if (listCZ.Count > 0)
            {
                InitControl(listCZ);
            }
            if (resultWH.Count > 0)
            {
                InitControl(resultWH);
            }
            if (resultKH.Count > 0)
            {
                InitControl(resultKH);
            }
            if (resultFM.Count > 0)
            {
                InitControl(resultFM);
            }
            if (resultTH.Count > 0)
            {
                InitControl(resultTH);
            }
            if (resultUO.Count > 0)
            {
                InitControl(resultUO);
            }
            if (resultXE.Count > 0)
            {
                InitControl(resultXE);
            }
            if (listDH.Count > 0)
            {
                InitControl(listDH);
            }
            if (resultY1.Count > 0)
            {
                InitControl(resultY1);
            }
            if (resultYB.Count > 0)
            {
                InitControl(resultYB);
            }
            if (resultYD.Count > 0)
            {
                InitControl(resultYD);
            }
            if (resultZW.Count > 0)
            {
                InitControl(resultZW);
            }
            if (resultfem.Count > 0)
            {
                InitControl(resultfem);
            }
            if (resultgem.Count > 0)
            {
                InitControl(resultgem);
            }
            if (resultm1.Count > 0)
            {
                InitControl(resultm1);
            }
            if (resultsafm.Count > 0)
            {
                InitControl(resultsafm);
            }
            if (resultsd.Count > 0)
            {
                InitControl(resultsd);
            }
            if (resultfemucs.Count > 0)
            {
                InitControl(resultfemucs);
            }
            if (resultafmweb.Count > 0)
            {
                InitControl(resultafmweb);
            }
            if (resultfmno7.Count > 0)
            {
                InitControl(resultfmno7);
            }
            if (resultMUA.Count > 0)
            {
                InitControl(resultMUA);
            }
            if (resultpngola.Count > 0)
            {
                InitControl(resultpngola);
            }
            if (resultec.Count > 0)
            {
                InitControl(resultec);
            }
            if (resultec2P.Count > 0)
            {
                InitControl(resultec2P);
            }
            if (resulteterm2P.Count > 0)
            {
                InitControl(resulteterm2P);
            }
            if (resulttcp.Count > 0)
            {
                InitControl(resulttcp);
            }
            if (resultavc.Count > 0)
            {
                InitControl(resultavc);
            }
            if (resulttetb.Count > 0)
            {
                InitControl(resulttetb);
            }
            if (resultor.Count > 0)
            {
                InitControl(resultor);
            }
        }

        /// <summary>
        /// Gives the label used both as a group's header row and at the start of each account line.
        /// An unknown code yields an empty string. CSI and CSI2P have labels here, but GetList
        /// builds no group for them.
        /// </summary>
        private string ShowCarrierName(string carrier)
        {
            string result = "";
            switch (carrier)
            {
                case "CA":
                    result = "5P";
                    break;
                case "CSI":
                    result = "b5T(XP)";
                    break;
                case "CZ":
                    result = "365";
                    break;
                case "2P":
                    result = "卖卖";
                    break;
                case "2P_6P":
                    result = "Kat6P";
                    break;
                case "CSI2P":
                    result = "b5t(2P)";
                    break;
                case "2P_4w":
                    result = "4W";
                    break;
                case "FM":
                    result = "FM";
                    break;
                case "2P_t8":
                    result = "T8";
                    break;
                case "2P_ue":
                    result = "UE";
                    break;
                case "2P_xe":
                    result = "XE";
                    break;
                case "2P_y1":
                    result = "Y1";
                    break;
                case "2P_yb":
                    result = "Yb";
                    break;
                case "2P_yd":
                    result = "YD";
                    break;
                case "2P_zw":
                    result = "zw";
                    break;

                case "2P_fem":
                    result = "平台fem";
                    break;
                case "2P_gem":
                    result = "平台gem";
                    break;
                case "2P_m1":
                    result = "平台m1";
                    break;
                case "2P_safm":
                    result = "平台safm";
                    break;
                case "2P_sd":
                    result = "平台sd";
                    break;
                case "2P_femucs":
                    result = "平台femucs";
                    break;
                case "2P_afmweb":
                    result = "平台afmweb";
                    break;
                case "2P_fmno7":
                    result = "平台fmno7";
                    break;
                case "2P_MUA":
                    result = "平台MUA";
                    break;

                case "2P_ec":
                    result = "EC";
                    break;
                case "2P_ec2P":
                    result = "EC2P";
                    break;
                case "2P_eterm2P":
                    result = "eterm2P";
                    break;
                case "2P_pngola":
                    result = "pngola";
                    break;
                case "2P_tcp":
                    result = "平台tcp";
                    break;
                case "2P_avc":
                    result = "平台avc";
                    break;
                case "2P_tetb":
                    result = "平台tetb";
                    break;
                case "2P_or":
                    result = "平台or";
                    break;

                default:
                    break;
            }
            return result;
        }

        /// <summary>
        /// Builds one drop-down for a single carrier group. The header row comes first, then one
        /// row per account. The box is placed in the panel's two-column grid and grows the panel to
        /// fit.
        /// </summary>
        private void InitControl(List<CarrierUsers> userList)
        {
            ComboBox cb = new ComboBox();

            // 计算下拉框中每一项文本的最大宽度
            Graphics g = this.CreateGraphics();
            // Floor for the list's drop-down width. The loop below only ever raises it.
            var dropdownWidth = 100;
            // The first entry names the group and holds no account, so every account in the list,
            // even a single one, is a change of selection that starts a run.
            cb.Items.Add(new itemEx(null, ShowCarrierName(userList[0].carrier)));

            foreach (var item in userList)
            {
                var extStr = string.Empty;
                if (!string.IsNullOrEmpty(item.ext2))
                {
                    // The extra segment appears only when ext2 has text; otherwise the line has a
                    // blank gap in its place.
                    extStr = string.Format("[找位置]:{0}", item.ext2);
                }
                string text;
                // CZ lines also show linkphone. The test ignores case, but GetList only routes the
                // exact code "CZ" to this group.
                if (item.carrier.Equals("CZ",StringComparison.OrdinalIgnoreCase))
                {
                    text = string.Format("{0} 打开码:{1}  {2} 过码:{3} {4}", ShowCarrierName(item.carrier), item.b2buser, extStr, item.vipcode, item.linkphone);
                }
                else
                {
                    text = string.Format("{0} 打开码:{1}  {2} 过码:{3}", ShowCarrierName(item.carrier), item.b2buser, extStr, item.vipcode);
                }
                // The account rides along as the Tag, which cb_SelectedIndexChanged reads back
                // when the row is picked.
                cb.Items.Add(new itemEx(item, text));
               
                cb.Size = new Size(100, 23);
                // Placement depends only on how many boxes the panel already holds, so the loop
                // computes the same spot for every item. Assuming a box 23 high, the first box
                // sits at (0,10) and the panel becomes 33 high. The second, at an odd count, sits
                // at (105,10) beside it. The third, at an even count, drops to (0,43), and so on:
                // two per row, 33 pixels apart.
                if (panel1.Controls.Count == 0)
                {
                    cb.Location = new Point(0, this.panel1.Height + 10);

                }
                else if (panel1.Controls.Count % 2 != 0)
                {
                    // The second column starts 5 pixels right of the 100-wide first column and
                    // copies the Y of the last box added, which is the left box of the same row.
                    cb.Location = new Point(cb.Size.Width + 5, panel1.Controls[panel1.Controls.Count - 1].Location.Y);
                }
                else
                {
                    cb.Location = new Point(0, this.panel1.Height + 10);

                }


                cb.DropDownStyle = ComboBoxStyle.DropDownList;

                //根据字符串计算 控件宽度
                SizeF size = g.MeasureString(text, cb.Font);
                // The scrollbar width is added so the longest line is not clipped when the open
                // list shows a scrollbar.
                int width = (int)size.Width + SystemInformation.VerticalScrollBarWidth;    //加上垂直滚动条的宽度
                // Only account lines are measured, not the header row. Lines shorter than 100
                // pixels leave the width at 100.
                dropdownWidth = Math.Max(width, dropdownWidth);
            }
            // Set before the handler is attached, so building the list never starts a run.
            cb.SelectedIndex = 0;
            // Because SelectedIndex is already 0, the handler fires only on a later change of
            // selection.
            cb.SelectedIndexChanged += new EventHandler(cb_SelectedIndexChanged);
            // With OwnerDrawFixed, the box paints no rows of its own; cb_DrawItem draws every one.
            cb.DrawMode = DrawMode.OwnerDrawFixed;
            // The open list can be wider than the 100-pixel box, so long account lines stay
            // readable.
            cb.DropDownWidth = dropdownWidth;   //内容区域的宽度（可能大于或小于实际控件宽度）
            cb.DrawItem += new DrawItemEventHandler(cb_DrawItem);
            panel1.Controls.Add(cb);
            // The panel height now ends at the bottom of the newest box. The next box in the left
            // column adds 10 to this value for its Y. The form's autosize then grows the window to
            // match.
            this.panel1.Height = cb.Location.Y + cb.Size.Height;
        }

        /// <summary>
        /// Starts a PNR run for the account picked in a drop-down, using whatever code is in the
        /// PNR box at that moment.
        /// </summary>
        private void cb_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBox cb = sender as ComboBox;
            // Every row is an itemEx, so the cast holds. For the header row, Tag is null and user
            // stays null.
            itemEx item = (itemEx)cb.SelectedItem;
            CarrierUsers user = null;
            user = (item.Tag as CarrierUsers);

            // This check comes before the account test, so picking the header row with an invalid
            // code still shows the message.
            if (!GarvenexOP.isRight(tbPNR.Text.Trim()))
            {
                MyMessageBox.Show("PNR必须是六位的编码字符");
                return;
            }
            string rtPNR = tbPNR.Text.Trim();
            // The header row carries no account, so choosing it runs nothing. Since the event
            // fires only on a change, running the same account again means picking another row
            // first; the header row serves that purpose.
            if (user != null)
            {
                LoadForm loadForm = new LoadForm();
                loadForm.StartPosition = FormStartPosition.CenterScreen;
                LoadForm.Instance.Show();

                PNRQueueInfo info = new PNRQueueInfo();
                // Copies the account fields into the base type the queue item carries. ext2, which
                // the list displays, is not copied.
                CarrierUsersBase cub = new CarrierUsersBase();
                cub.carrier = user.carrier;
                cub.b2buser = user.b2buser;
                cub.b2bpwd = user.b2bpwd;
                cub.vipcode = user.vipcode;
                cub.linkphone = user.linkphone;
                cub.linkman = user.linkman;
                cub.ext1 = user.ext1;
                info.carrierUserBase = cub;

                info.PNR = rtPNR;
                // A new item starts in the Policy state with no ticket, an empty small PNR and
                // equalTicketPrice off.
                info.State = PNRState.Policy;
                info.TicketState = TicketState.No;
                info.SmallPNR = "";
                info.equalTicketPrice = false;
                // The run goes through the shared PNRProcessor; nothing in this form tracks its
                // result.
                GARVENEX.GARVENEXManager.PNRProcessor.RunPNR(info);

            }
        }

        /// <summary>
        /// Paints each row from itemEx.ToString in black, over the standard background, then draws
        /// the focus rectangle. Because the header and account rows look alike, only the text tells
        /// them apart.
        /// </summary>
        void cb_DrawItem(object sender, DrawItemEventArgs e)
        {
            ComboBox comboBox = sender as ComboBox;
            e.DrawBackground();
            e.Graphics.DrawString(comboBox.Items[e.Index].ToString(), e.Font, Brushes.Black, e.Bounds);
            e.DrawFocusRectangle();
        }

        /// <summary>
        /// Disposes the designer container, when one exists, before the base form releases its own
        /// resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the fixed controls. The PNR box and submit button are on the top row, the
        /// platform button is below them, and the account panel starts at y=59. The form uses
        /// AutoSize with GrowAndShrink from a 238×59 client size, so the window stretches as
        /// InitControl grows the panel.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.btnSmall = new Button();
            this.btnSubmit4Platform = new Button();
            this.panel1 = new Panel();
            this.tbPNR = new TextBoxExpan();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = Color.Transparent;
            this.label1.Location = new Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new Size(35, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "PNR:";
            // 
            // btnSmall
            // 
            this.btnSmall.BackColor = Color.DimGray;
            this.btnSmall.FlatStyle = FlatStyle.Popup;
            this.btnSmall.ForeColor = Color.LawnGreen;
            this.btnSmall.Location = new Point(153, 5);
            this.btnSmall.Name = "btnSmall";
            this.btnSmall.Size = new Size(73, 23);
            this.btnSmall.TabIndex = 2;
            this.btnSmall.Text = "提交";
            this.btnSmall.UseVisualStyleBackColor = false;
            this.btnSmall.Click += new EventHandler(this.btnSmall_Click);
            // 
            // btnSubmit4Platform
            // 
            this.btnSubmit4Platform.BackColor = Color.DimGray;
            this.btnSubmit4Platform.Enabled = false;
            this.btnSubmit4Platform.FlatStyle = FlatStyle.Popup;
            this.btnSubmit4Platform.ForeColor = Color.LawnGreen;
            this.btnSubmit4Platform.Location = new Point(10, 34);
            this.btnSubmit4Platform.Name = "btnSubmit4Platform";
            this.btnSubmit4Platform.Size = new Size(216, 23);
            this.btnSubmit4Platform.TabIndex = 5;
            this.btnSubmit4Platform.Text = "提交到平台";
            this.btnSubmit4Platform.UseVisualStyleBackColor = false;
            this.btnSubmit4Platform.Click += new EventHandler(this.btnSubmit4Platform_Click);
            // 
            // panel1
            // 
            this.panel1.AutoSize = true;
            this.panel1.BackColor = Color.Transparent;
            this.panel1.Location = new Point(8, 59);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(180, 0);
            this.panel1.TabIndex = 8;
            // 
            // tbPNR
            // 
            this.tbPNR.BorderColor = Color.FromArgb(146, 176, 214);
            this.tbPNR.BorderStyle = BorderStyle.FixedSingle;
            this.tbPNR.HotColor = Color.FromArgb(22, 112, 235);
            this.tbPNR.Location = new Point(49, 5);
            this.tbPNR.Name = "tbPNR";
            this.tbPNR.Size = new Size(87, 21);
            this.tbPNR.TabIndex = 4;
            // 
            // XFrmPNR
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.BackgroundImage = global::GARVENEX.Properties.Resources.BodyBackgroundImage;
            this.ClientSize = new Size(238, 59);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.btnSubmit4Platform);
            this.Controls.Add(this.tbPNR);
            this.Controls.Add(this.btnSmall);
            this.Controls.Add(this.label1);
            this.MaximizeBox = false;
            this.Name = "XFrmPNR";
            this.ShowIcon = false;
            this.Text = "PNR";
            this.TopMost = true;
            this.Load += new EventHandler(this.XFrmPNR_Load);
            this.Activated += new EventHandler(this.XFrmPNR_Activated);
            this.FormClosing += new FormClosingEventHandler(this.XFrmPNR_FormClosing);
            this.LocationChanged += new EventHandler(this.XFrmPNR_LocationChanged);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// A list row pairing display text with an optional payload. For the header row the payload
        /// is null; for account rows it is a CarrierUsers.
        /// </summary>
        struct itemEx
        {
            public object Tag;
            public string Text;

            public itemEx(object tag, string text)
            {
                this.Tag = tag;
                this.Text = text;
            }

            /// <summary>
            /// The combo box displays this text, and cb_DrawItem paints the same string.
            /// </summary>
            public override string ToString()
            {
                return Text;
            }
        }
    }
}
