/*
 * Turns text typed into a box into a three-letter airport code. Assigning AllSzm fills static
 * lookup tables that every instance shares, and builds the city tab control. Each keystroke runs
 * tbMain_TextChanged, which asks GetMatchCitys for "name(key)" suggestions and shows them in a
 * list box on a floating panel; the user moves through them with Up and Down and picks one with
 * Enter or a click. Picking a suggestion writes the city name into the box, and Szm maps that name
 * back to its code. On Load both floating panels are attached to the top-level Form, and
 * ResetLocation places them under the box.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using GARVENEX.GARVENEXEtermControls.Function;

namespace GARVENEX.GARVENEXEtermControls
{
    /// <summary>
    /// 三字码输入控件
    /// </summary>
    public class SzmInputBoxEx : UserControl
    {
        #region  // 定义、属性、构造函数
        /// <summary>
        /// Maps three-letter code to Chinese city name. Like the other three tables it is static,
        /// so every instance shares the data from the last AllSzm assignment.
        /// </summary>
        private static Hashtable SZMcityFullName = new Hashtable();
        /// <summary>
        /// Maps Chinese city name to three-letter code; read by Szm and GetSzmFormCityName.
        /// </summary>
        public static Dictionary<string, string> citySZM = new Dictionary<string, string>();

        /// <summary>
        /// Maps full pinyin from PinYin.GetPinYin to Chinese city name. Its keys also drive the
        /// letter grouping in InitTabCity.
        /// </summary>
        public static Dictionary<string, string> PinYinCity = new Dictionary<string, string>();

        /// <summary>
        /// Each string is the short pinyin padded to ten characters, followed by the city name, so
        /// GetMatchCitys can split it at index 10.
        /// </summary>
        public static ArrayList PYCity = new ArrayList();

        /// <summary>
        /// Matches exactly three ASCII letters; built once in the static constructor.
        /// </summary>
        private static Regex rSzm;

        /// <summary>
        /// Floating panel for the city tabs. It and the list panel are moved onto the Form on Load.
        /// </summary>
        public Extension_Panel pnlMoveable = new Extension_Panel();
        private Panel pnlMoveableForListBox = new Panel();
        /// <summary>
        /// Each entry is a three-letter code followed by the city name; the first 30 entries also
        /// form the popular-city tab.
        /// </summary>
        private string[] _allSzm;
        private Color _cacheActiveColor;
        private string _szm;
        private IContainer components;
        private bool isSetDefaultStyle;
        private ListBox lb;
        /// <summary>
        /// Number of suggestions in lb after the last refresh; the keyboard highlight nowIndex is
        /// kept below it.
        /// </summary>
        private int nowAll;
        private int nowIndex;
        /// <summary>
        /// Tab control rebuilt by InitTabCity; TabCity below is the container that shows it inside
        /// pnlMoveable.
        /// </summary>
        private Extension_tabcontrol tabCity;
        private Extension_container TabCity = null;
        private Extension_textbox tb = new Extension_textbox();
        /// <summary>
        /// Set to 1 while code changes the text, so that tbMain_TextChanged skips refreshing the
        /// suggestion list.
        /// </summary>
        private int textChangeFrom = 0;

        /// <summary>
        /// 三字码常用城市字符串数组。
        /// </summary>
        public string[] AllSzm
        {
            // Init must run before InitTabCity, because the letter tabs are built from PinYinCity.
            set
            {
                _allSzm = value;
                Init();
                InitTabCity();
            }
        }


        /// <summary>
        /// 控件内客户实际输入的内容
        /// </summary>
        public string RealInput
        {
            get { return tb.tbMain.Text; }
        }

        /// <summary>
        /// 控件选中状态外框
        /// </summary>
        public Color SetActiveColor
        {
            get { return _cacheActiveColor; }
            set { _cacheActiveColor = value; }
        }

        /// <summary>
        /// 控件的value值。是始发口岸的三字码，强制大写。
        /// </summary>
        public string Szm
        {
            // Returns the code for a known city name, the text itself when it is three letters,
            // and otherwise an empty string.
            get { return GetSzmFormCityName(tb.tbMain.Text); }
            set
            {
                // Null or empty values are ignored, so this setter cannot clear the box.
                if (!string.IsNullOrEmpty(value))
                {
                    tb.tbMain.Text = value;
                    // Assigning the text runs tbMain_TextChanged, which may have opened the
                    // suggestion list; it is closed again here.
                    if (pnlMoveableForListBox.Visible)
                        pnlMoveableForListBox.Visible = false;
                }
            }
        }

        public SzmInputBoxEx()
        {
            _cacheActiveColor = Color.BlueViolet;
            _szm = string.Empty;
            components = null;
            isSetDefaultStyle = false;
            lb = new ListBox();
            nowAll = 0;
            nowIndex = 0;
            InitializeComponent();

            tb.lbImg.Click += lbImg_Click;
            tb.tbMain.LostFocus += tbMain_LostFocus;
            tb.tbMain.TextChanged += tbMain_TextChanged;
            tb.tbMain.KeyDown += tbMain_KeyDown;
            tb.tbMain.Click += tbMain_Click;
            tb.TabStop = false;

            lb.ScrollAlwaysVisible = true;
            lb.BorderStyle = BorderStyle.FixedSingle;
            // The width of 200 is replaced with this control's width on Load.
            lb.Width = 200;
            lb.Height = 88;
            pnlMoveableForListBox.Visible = false;
            lb.Click += lb_Click;
            lb.TabStop = false;

            BackColor = Color.White;
            Controls.Add(tb);

            Load += SzmInputBoxEx_Load;
            GotFocus += SzmInputBoxEx_GotFocus;

            pnlMoveable.AutoSize = true;
            pnlMoveable.Name = "pnlMoveable";
            pnlMoveable.MyParent = this;
            pnlMoveable.BorderStyle = BorderStyle.FixedSingle;
            pnlMoveable.ForeColor = Color.BlanchedAlmond;
            pnlMoveable.TabStop = false;
            pnlMoveable.BackColor = Color.Transparent;
            // Both panels start hidden at zero size; AutoSize lets them grow to fit their content
            // once filled.
            pnlMoveable.Size = new Size(0, 0);
            pnlMoveable.Visible = false;

            pnlMoveableForListBox.AutoSize = true;
            pnlMoveableForListBox.BorderStyle = BorderStyle.None;
            pnlMoveableForListBox.TabStop = false;
            pnlMoveableForListBox.BackColor = Color.Transparent;
            pnlMoveableForListBox.Size = new Size(0, 0);
            pnlMoveableForListBox.Visible = false;
        }

        static SzmInputBoxEx()
        {
            rSzm = new Regex("^[a-zA-Z]{3}$", RegexOptions.IgnoreCase);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new SizeF(6f, 12f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.Transparent;
            this.BorderStyle = BorderStyle.Fixed3D;
            this.Name = "SzmInputBoxEx";
            this.Padding = new Padding(1);
            this.Size = new Size(194, 20);
            this.ResumeLayout(false);
        }
        #endregion  // end 定义、属性、构造函数


        #region  // 事件
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 三字码输入框的图片点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lbImg_Click(object sender, EventArgs e)
        {
            // Disposes the popup of any other box on the same Form before this one opens its own.
            ConfirmSinglePanel();
            pnlMoveable.BorderStyle = BorderStyle.FixedSingle;
            // With no live popup, a fresh one is built. Otherwise the popup is removed and
            // disposed and the panel's visibility is flipped, so a second click closes it.
            if (TabCity == null || TabCity.IsDisposed)
            {
                pnlMoveableForListBox.Visible = false;
                // InitTabCity creates a new tabCity, so the handlers below attach to the instance
                // about to be shown.
                InitTabCity();
                TabCity = new Extension_container("pnlSzmTipBox");
                TabCity.TabStop = false;
                tabCity.OnClickTitleEvent += new EventHandler(tabCity_OnClickTitleEvent);
                tabCity.OnClickCityEvent += new EventHandler(tabCity_OnClickCityEvent);
                TabCity.SetSize(tabCity.Height);
                TabCity.Location = new Point(0, 0);
                TabCity.IsShow = true;
                TabCity.AddControl(tabCity);
                pnlMoveable.Controls.Add(TabCity);
                // Position is recomputed before showing, in case the box has moved within the
                // Form.
                ResetLocation();
                pnlMoveable.Visible = true;
                pnlMoveable.BringToFront();

            }
            else
            {
                pnlMoveable.Controls.Remove(TabCity);
                TabCity.Dispose();
                pnlMoveable.Visible = !pnlMoveable.Visible;
            }
        }


        /// <summary>
        /// 鼠标左键单击列表的值
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lb_Click(object sender, EventArgs e)
        {
            ConfirmSinglePanel();
            // Copies the city name from the selected suggestion into the box.
            tbTextSetFromListBox();
            pnlMoveableForListBox.Visible = false;
        }



        /// <summary>
        /// 离开输入框的事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tbMain_LostFocus(object sender, EventArgs e)
        {
            // 判断是否真的已经失去焦点
            if (!lb.Focused)
            {
                // Clicking the list moves focus to it, so the list is hidden here only when focus
                // went somewhere else; lb_Click closes it after a choice.
                pnlMoveableForListBox.Visible = false;
                // 隐藏热门城市列表
                if (TabCity != null && !TabCity.IsDisposed)
                    TabCity.Visible = false;
                // 当前输入框的值为空时，输入框背景色设置为默认背景色。
                TextBox tb = (TextBox)sender;
                if (string.IsNullOrEmpty(tb.Text))
                {
                    // While this flag is set, tbMain_TextChanged returns at once, so any text
                    // change made by SetDefaultStyle does not restyle the box or open the list.
                    isSetDefaultStyle = true;
                    this.tb.SetDefaultStyle();
                    isSetDefaultStyle = false;
                }
            }
        }


        /// <summary>
        /// 挂载当前控件为Form的控件的子控件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SzmInputBoxEx_Load(object sender, System.EventArgs e)
        {
            lb.Width = this.Width;
            // lb joins its panel only here, after the control has its final width.
            pnlMoveableForListBox.Controls.Add(lb);
            ResetLocation();
            // 去掉控件的父级Form同时注册到控件的子控件中
            if (this.TopLevelControl != null && this.TopLevelControl is Form)
            {
                // The panels become children of the Form, so their coordinates are Form-relative,
                // matching what ResetLocation computes. Outside a Form they are never attached and
                // never appear.
                this.TopLevelControl.Controls.Add(pnlMoveable);
                this.TopLevelControl.Controls.Add(pnlMoveableForListBox);
            }
        }


        /// <summary>
        /// 获取焦点时将鼠标定位在文本框位置开头
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SzmInputBoxEx_GotFocus(object sender, EventArgs e)
        {
            tb.tbMain.Focus();
            tb.tbMain.SelectionLength = 0;
            if (string.IsNullOrEmpty(tb.tbMain.Text))
            {
                // Assigning three spaces runs tbMain_TextChanged, which switches the box to its
                // normal style and trims the text back to empty; Remove(0) also yields an empty
                // string.
                tb.tbMain.Text = "   ";
                tb.tbMain.SelectionStart = 3;
                tb.tbMain.Text = tb.tbMain.Text.Remove(0);
            }
        }

        /// <summary>
        /// 城市选择框的标题收起事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tabCity_OnClickTitleEvent(object sender, EventArgs e)
        {
            // Resizes the container to the tab control's current height and shows the clicked
            // label in the title.
            TabCity.SetSize(tabCity.Height);
            TabCity.TitleText = "▲●热门城市●(" + ((Label) sender).Text + ")";
        }


        /// <summary>
        /// 城市选择框的城市点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tabCity_OnClickCityEvent(object sender, EventArgs e)
        {
            // The flag keeps the assignment from refreshing the suggestion list; the clicked name
            // is kept and the list is hidden before the popup is disposed.
            textChangeFrom = 1;
            tb.tbMain.Text = ((Label) sender).Text;
            textChangeFrom = 0;
            ConfirmSinglePanel();
            _szm = GetSzmFormCityName(tb.tbMain.Text);
            tb.Focus();
            pnlMoveableForListBox.Visible = false;
            TabCity.Dispose();
            pnlMoveable.Visible = false;
        }

        /// <summary>
        /// 鼠标离开城市选择面板事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TabCity_MouseLeave(object sender, EventArgs e)
        {
            var t = sender as Extension_container;
            t.Dispose();
        }
        #endregion  // end 事件


        #region  // 方法
        /// <summary>
        /// 输入框内容变更事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tbMain_TextChanged(object sender, System.EventArgs e)
        {
            // 如果是最后一次Focus事件中的Change事件，不执行
            if (isSetDefaultStyle) return;
            // 输入框变更的样式是正常的默认样式
            tb.SetNormalStyle();
            // Any typing closes the city popup.
            if (TabCity != null && !TabCity.IsDisposed)
            {
                TabCity.Parent.Visible = false;
                TabCity.Dispose();
            }

            // Surrounding spaces are removed by assigning the trimmed text, which raises this
            // handler again; that nested call returns early because the flag is 1.
            if (tb.tbMain.Text != tb.tbMain.Text.Trim())
            {
                textChangeFrom = 1;
                tb.tbMain.Text = tb.tbMain.Text.Trim();
                textChangeFrom = 0;
                return;
            }
            // 如果是从下拉列表选择的值也不刷新可选城市列表
            if (textChangeFrom == 1) return;
            textChangeFrom = 0;
            // Example: typing "sh" fills lb with every city whose code, short pinyin or full
            // pinyin starts with SH, ignoring case.
            string[] sa = GetMatchCitys(tb.tbMain.Text.Trim());
            lb.DataSource = sa;
            // 下拉框是否显示
            if (!string.IsNullOrEmpty((sender as TextBox).Text))
            {
                // The list is shown only for non-empty text. Empty text still refills lb, and an
                // empty prefix matches every city.
                pnlMoveableForListBox.Visible = true;
                pnlMoveableForListBox.BringToFront();
            }
            // 初始化列表文本框的值索引
            nowAll = sa.Length;
            nowIndex = 0;
        }

        /// <summary>
        /// 输入框单击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tbMain_Click(object sender, System.EventArgs e)
        {
            if ((sender as TextBox).Text == "DEFAULT_TEXT")
                (sender as TextBox).SelectionStart = 0;
        }

        /// <summary>
        /// 输入框的上下键事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tbMain_KeyDown(object sender, KeyEventArgs e)
        {
            // 向上
            if (e.KeyValue == 38)
            {
                // Keys 38, 40 and 13 are Up, Down and Enter. nowIndex is clamped to 0..nowAll-1,
                // so with three suggestions, pressing Down four times from 0 gives 1, 2, 2, 2.
                nowIndex--;
                if (nowIndex < 0) nowIndex++;
                lbSetSelectedIndex(nowIndex);
            }

            // 向下
            if (e.KeyValue == 40)
            {
                nowIndex++;
                // With no suggestions nowAll is 0, so the index stays 0 and lbSetSelectedIndex
                // clears the selection.
                if (nowIndex >= nowAll) nowIndex--;
                lbSetSelectedIndex(nowIndex);
            }

            // 回车
            if (e.KeyValue == 13)
            {
                // Enter commits the highlighted suggestion and closes the list.
                if (pnlMoveableForListBox.Visible)
                    tbTextSetFromListBox();
                pnlMoveableForListBox.Visible = false;
            }
        }

        /// <summary>
        /// Cuts the selected "name(key)" entry at its opening parenthesis, so the box gets only the
        /// city name: "北京(PEK)" becomes "北京". The flag keeps the resulting TextChanged from
        /// refreshing the list.
        /// </summary>
        private void tbTextSetFromListBox()
        {
            // An empty list leaves the text unchanged.
            if (lb.Items.Count > 0)
            {
                textChangeFrom = 1;
                string s = lb.SelectedValue.ToString().Trim();
                s = s.Substring(0, s.IndexOf('('));
                tb.tbMain.Text = s;
                _szm = GetSzmFormCityName(s);
                tb.Focus();
                textChangeFrom = 0;
            }
        }


        /// <summary>
        /// 获取匹配当前客户输入信息的城市列表
        /// </summary>
        /// <param name="inputStr">客户输入的不完整城市(或三字码)名称</param>
        /// <returns>匹配当前客户输入信息的城市列表</returns>
        private string[] GetMatchCitys(string inputStr)
        {
            // Keys are city names, so each city appears once, in the first group that matches it.
            // Values are the displayed "name(key)" strings, kept in insertion order.
            OrderedDictionary od = new OrderedDictionary();
            int iInputStrLength = inputStr.Length;
            string sKey;
            #region  // 中文匹配
            // Compares the input with the start of each three-letter code, ignoring case; input
            // "pe" matches code "PEK" and adds "name(PEK)".
            foreach (var key in SZMcityFullName.Keys)
            {
                sKey = key.ToString();
                if (sKey.Length >= iInputStrLength && sKey.Substring(0, iInputStrLength).ToUpper() == inputStr.ToUpper())
                    if (!od.Contains(SZMcityFullName[sKey].ToString()))
                        od.Add(SZMcityFullName[sKey].ToString(), SZMcityFullName[sKey] + "(" + sKey + ")");
            }
            #endregion

            #region  // 拼音匹配
            string sPYkey;
            // Each entry is ten characters of padded short pinyin followed by the city name. The
            // prefix test runs over the padded string, and the suggestion shows
            // "name(shortpinyin)".
            foreach (var key in PYCity)
            {
                sPYkey = key.ToString();
                if (sPYkey.Length < iInputStrLength) continue;
                if (sPYkey.Substring(0, iInputStrLength).ToUpper() != inputStr.ToUpper()) continue;
                if (!od.Contains(sPYkey.Substring(10).Trim()))
                    od.Add(sPYkey.Substring(10).Trim(), sPYkey.Substring(10).Trim() + "(" + sPYkey.Substring(0, 10).Trim() + ")");
            }
            #endregion

            #region  // 拼音简化匹配
            // Matches the start of the full pinyin, ignoring case, and shows "name(fullpinyin)".
            foreach (var key in PinYinCity.Keys)
            {
                sKey = key.ToString();
                if (sKey.Length >= iInputStrLength && sKey.Substring(0, iInputStrLength).ToUpper() == inputStr.ToUpper())
                    if (!od.Contains(PinYinCity[sKey].ToString()))
                        od.Add(PinYinCity[sKey].ToString(), PinYinCity[sKey] + "(" + sKey + ")");
            }
            #endregion

            #region  // 三字码匹配
            string sSZMKey;
            // Keys here are Chinese city names, compared case-sensitively; the suggestion shows
            // "name(code)".
            foreach (var key in citySZM.Keys)
            {
                sSZMKey = key.ToString();
                if (sSZMKey.Length >= iInputStrLength && sSZMKey.Substring(0, iInputStrLength) == inputStr && !od.Contains(sSZMKey))
                    od.Add(sSZMKey, sSZMKey + "(" + citySZM[sSZMKey] + ")");
            }
            #endregion

            // An empty input matches every entry, because every prefix of length 0 is equal.
            var sa = new string[od.Count];
            od.Values.CopyTo(sa, 0);
            return sa;
        }


        /// <summary>
        /// 通过城市名称获取城市的三字码
        /// </summary>
        /// <param name="cityName">城市名称</param>
        /// <returns>城市三字码</returns>
        public static string GetSzmFormCityName(string cityName)
        {
            // Null or empty input falls through to the empty-string result.
            if (!string.IsNullOrEmpty(cityName))
            {
                if (citySZM.ContainsKey(cityName))
                {
                    return citySZM[cityName];
                }
                if (rSzm.IsMatch(cityName))
                {
                    return cityName;
                }
            }
            return "";
        }


        /// <summary>
        /// 初始化数据
        /// </summary>
        private void Init()
        {
            // The tables are replaced, not appended to. Because they are static, this instance's
            // list becomes the lookup data for every instance.
            SZMcityFullName = new Hashtable();
            PinYinCity = new Dictionary<string, string>();
            PYCity = new ArrayList();
            citySZM = new Dictionary<string, string>();
            foreach (var s in _allSzm)
            {
                // Each entry needs at least three characters: the code, then the city name. For
                // example, "PEK北京" gives code "PEK" and name "北京".
                string sSZM = s.Substring(0, 3);
                string sCNCity = s.Substring(3);
                string sPY = PinYin.GetPinYin(sCNCity);
                string sPYSimple = PinYin.GetPY(sCNCity);
                // For a duplicate code, name or full pinyin, the first entry wins. PYCity gains an
                // entry only when the full pinyin is new.
                if (!SZMcityFullName.ContainsKey(sSZM))
                    SZMcityFullName.Add(sSZM, sCNCity);
                if (!citySZM.ContainsKey(sCNCity))
                    citySZM.Add(sCNCity, sSZM);
                if (!PinYinCity.ContainsKey(sPY))
                {
                    PinYinCity.Add(sPY, sCNCity);
                    // Pads the short pinyin to ten characters so GetMatchCitys can split at index
                    // 10.
                    PYCity.Add(string.Format("{0,-10}{1}", sPYSimple, sCNCity));
                }
            }
        }

        /// <summary>
        /// 去重复Panel
        /// </summary>
        private void ConfirmSinglePanel()
        {
            // Every box names its panel "pnlMoveable", so this finds the panels of all boxes on
            // the Form. Each one other than this box's own panel has its first child disposed,
            // which closes that popup.
            Control[] cp = this.TopLevelControl.Controls.Find("pnlMoveable", true);
            if (cp != null && cp.Length > 0)
            {
                for (int i = 0; i < cp.Length; i++)
                {
                    if (cp[i] != this.pnlMoveable && cp[i].Controls.Count > 0)
                        cp[i].Controls[0].Dispose();
                }
            }
        }

        /// <summary>
        /// 初始化城市列表对象
        /// </summary>
        private void InitTabCity()
        {
            if (_allSzm != null && _allSzm.Length >= 1)
            {
                var d = new Dictionary<string, List<string>>();

                #region  // 热门城市
                // The first 30 entries of AllSzm, in array order, become the popular-city tab,
                // with their three-letter codes stripped.
                d.Add("热门城市", new List<string>());
                for (int i = 0; i < 30 && i < _allSzm.Length; i++)
                {
                    d["热门城市"].Add(_allSzm[i].Remove(0, 3));
                }
                #endregion

                d.Add(@"A D", new List<string>());
                d.Add(@"E H", new List<string>());
                d.Add(@"I N", new List<string>());
                d.Add(@"O R", new List<string>());
                d.Add(@"S V", new List<string>());
                d.Add(@"W Z", new List<string>());
                int iFirstLetter;

                #region  // 所有城市用首字母分组
                // Cities go into the letter tabs by the ASCII code of the first pinyin character;
                // for example, 65 to 68 (A to D) go to "A D". A key whose first character falls in
                // no range appears in no letter tab.
                foreach(string s in PinYinCity.Keys)
                {
                    iFirstLetter = Encoding.ASCII.GetBytes(s.Substring(0, 1))[0];
                    if (iFirstLetter > 64 && iFirstLetter < 69) d[@"A D"].Add(PinYinCity[s]);
                    else if (iFirstLetter > 68 && iFirstLetter < 73) d[@"E H"].Add(PinYinCity[s]);
                    else if (iFirstLetter > 72 && iFirstLetter < 79) d[@"I N"].Add(PinYinCity[s]);
                    else if (iFirstLetter > 78 && iFirstLetter < 83) d[@"O R"].Add(PinYinCity[s]);
                    else if (iFirstLetter > 82 && iFirstLetter < 87) d[@"S V"].Add(PinYinCity[s]);
                    else if (iFirstLetter > 86 && iFirstLetter < 91) d[@"W Z"].Add(PinYinCity[s]);
                }
                #endregion

                // The tab control is rebuilt on every call; lbImg_Click attaches its handlers.
                tabCity = new Extension_tabcontrol(d);
                tabCity.TabStop = false;
                tabCity.ActiveColor = _cacheActiveColor;
            }
        }

        /// <summary>
        /// 给ListBox设置默认选中行
        /// </summary>
        /// <param name="nIndex"></param>
        private void lbSetSelectedIndex(int nIndex)
        {
            // An index beyond the end of the list clears the selection.
            if (lb.Items.Count > nIndex)
                lb.SelectedIndex = nIndex;
            else
                lb.SelectedIndex = -1;
        }

        /// <summary>
        /// 放弃使用，内部使用，取消风格。
        /// </summary>
        public void FouceHide()
        {
            // Removes and disposes the city popup, then hides its panel without a border.
            ResetLocation();
            if (TabCity != null && !TabCity.IsDisposed)
            {
                pnlMoveable.Controls.Remove(TabCity);
                TabCity.Dispose();
            }
            pnlMoveable.BorderStyle = BorderStyle.None;
            pnlMoveable.Visible = false;
        }

        /// <summary>
        /// 改变当前输入框所在的面板的的位置
        /// </summary>
        /// <param name="left"></param>
        public void LocationChange(int left)
        {
            // Moves the panel horizontally by left relative to this control. When the control is
            // hosted in a Form, ResetLocation then places both panels from the parent chain.
            pnlMoveable.Location = new Point(this.Location.X + left, pnlMoveable.Location.Y);
            pnlMoveable.BorderStyle = BorderStyle.None;
            ResetLocation();
        }

        /// <summary>
        /// 计算输入框的准确位置
        /// </summary>
        public void ResetLocation()
        {
            if (this.TopLevelControl != null && this.TopLevelControl is Form)
            {
                // Sums Location offsets up the parent chain until it reaches a control whose
                // parent has the top-level Form's type. For example, a box at (10,5) inside a
                // panel at (20,30) on the Form gives (30,35), and both panels go to (30, 35 +
                // Height), just below the box.
                int iTopY = this.Location.Y;
                int iTopX = this.Location.X;
                var pControl = this as Control;
                while (pControl.Parent.GetType().Name != this.TopLevelControl.GetType().Name)
                {
                    pControl = pControl.Parent as Control;
                    iTopY += pControl.Location.Y;
                    iTopX += pControl.Location.X;
                }
                if (pnlMoveable != null && !pnlMoveable.IsDisposed)
                    pnlMoveable.Location = new Point(iTopX, iTopY + this.Height);
                if (pnlMoveableForListBox != null && !pnlMoveableForListBox.IsDisposed)
                    pnlMoveableForListBox.Location = new Point(iTopX, iTopY + this.Height);
            }
        }
        #endregion  //end #方法
    }
}
