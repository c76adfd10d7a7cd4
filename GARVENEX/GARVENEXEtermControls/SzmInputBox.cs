/*
 * A WinForms control that pairs a text box with a suggestion list. It lets the user find an entry
 * by its three-letter code, its city name, or the strings that PinYin.GetPinYin and PinYin.GetPY
 * produce from that name. Init parses the entries given through AllSzm into four static lookup
 * tables. tb_TextChanged runs GetMatchCitys against them, binds the results to the list and grows
 * the control so the list shows. Arrow keys, Enter or a click copy the chosen name back through
 * tbTextSetFromListBox, and textChangeFrom stops that write from starting a new search.
 */
using GARVENEX.GARVENEXEtermControls.Function;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace GARVENEX.GARVENEXEtermControls
{
    public class SzmInputBox : Control
    {
        /// <summary>
        /// Each entry holds a three-character code followed by the city name. It is empty until
        /// AllSzm is set, so the constructor's Init call empties the static tables.
        /// </summary>
        private string[] allSzm = new string[0];
        /// <summary>
        /// The four lookup tables are static, so every instance shares them, and Init on any
        /// instance replaces them for all.
        /// </summary>
        private static Dictionary<string, string> citySZM = new Dictionary<string, string>();
        private ListBox lb = new ListBox();
        /// <summary>
        /// Set while the mouse is over the list, so tb_Leave leaves the list open when focus moves
        /// there for a click.
        /// </summary>
        private bool listboxMouseHover = false;
        /// <summary>
        /// nowAll holds the current match count and nowIndex the highlighted row, and tb_KeyDown
        /// clamps the arrow keys to these.
        /// </summary>
        private int nowAll = 0;
        private int nowIndex = 0;
        private static Dictionary<string, string> PinYinCity = new Dictionary<string, string>();
        private static ArrayList PYCity = new ArrayList();
        private static Regex rSzm = new Regex("^[A-Za-z]{3}$", RegexOptions.IgnoreCase);
        private static Hashtable SZMcityFullName = new Hashtable();
        private string szm = "";
        private TextBox tb = new TextBox();
        /// <summary>
        /// Set to 1 while the control writes tb.Text itself, so tb_TextChanged skips the search for
        /// that write.
        /// </summary>
        private int textChangeFrom = 0;

        public SzmInputBox()
        {
            this.Init();
            this.tb.BorderStyle = BorderStyle.Fixed3D;
            this.tb.Height = 20;
            this.tb.Width = 100;
            this.lb.ScrollAlwaysVisible = true;
            this.lb.BorderStyle = BorderStyle.FixedSingle;
            this.lb.Width = 100;
            this.lb.Height = 0x58;
            base.Height = 0x15;
            base.Width = 100;
            base.AutoSize = false;
            this.Refresh();
            this.BackColor = Color.SkyBlue;
            this.Controls.Add(this.tb);
            this.Controls.Add(this.lb);
            this.lb.TabStop = false;
            this.lb.TabIndex = 0;
            this.tb.TabStop = true;
            this.tb.TabIndex = 1;
            this.lb.Location = new Point(0, 20);
            this.tb.DoubleClick += new EventHandler(this.tb_DoubleClick);
            this.tb.TextChanged += new EventHandler(this.tb_TextChanged);
            // Enter and Click also run the search, so focusing or clicking the box reopens the
            // suggestions for the text already there.
            this.tb.Enter += new EventHandler(this.tb_TextChanged);
            this.tb.Click += new EventHandler(this.tb_TextChanged);
            this.tb.KeyDown += new KeyEventHandler(this.tb_KeyDown);
            this.tb.Leave += new EventHandler(this.tb_Leave);
            this.lb.Click += new EventHandler(this.lb_Click);
            this.lb.MouseHover += new EventHandler(this.lb_MouseHover);
            this.lb.MouseLeave += new EventHandler(this.lb_MouseLeave);
            base.GotFocus += new EventHandler(this.SzmInputBox_GotFocus);
        }

        private void ChangeBig()
        {
            // 106 px shows the list placed at y 20 under the text box. ChangeSmall goes back to 21
            // px, which hides it.
            base.Height = 0x6a;
            base.Width = 100;
        }

        private void ChangeSmall()
        {
            base.Height = 0x15;
            base.Width = 100;
        }

        /// <summary>
        /// Matches by prefix against codes, GetPY strings, GetPinYin strings and then city names,
        /// in that order. The OrderedDictionary is keyed by city name, so the first table to match
        /// sets the label and later matches are dropped. The first three tables compare
        /// case-insensitively and the last compares exactly. Empty input has length 0 and matches
        /// every entry. Example: "pe" against code key "PEK" gives "name ( PEK )".
        /// </summary>
        private string[] GetMatchCitys(string inputStr)
        {
            OrderedDictionary dictionary = new OrderedDictionary();
            int length = inputStr.Length;
            foreach (object item in SZMcityFullName.Keys)
            {
                string key = item.ToString();
                if (((key.Length >= length) && (key.Substring(0, length).ToUpper() == inputStr.ToUpper())) && !dictionary.Contains(SZMcityFullName[key].ToString()))
                {
                    dictionary.Add(SZMcityFullName[key].ToString(), SZMcityFullName[key].ToString() + " ( " + key + " )");
                }
            }
            foreach (object item in PYCity)
            {
                string entry = item.ToString();
                // PYCity entries hold the initials padded to eight characters followed by the city
                // name, so the name is read from index 8 on and the initials from the first eight
                // characters.
                if (((entry.Length >= length) && (entry.Substring(0, length).ToUpper() == inputStr.ToUpper())) && !dictionary.Contains(entry.Substring(8).Trim()))
                {
                    dictionary.Add(entry.Substring(8).Trim(), entry.Substring(8).Trim() + " ( " + entry.Substring(0, 8).Trim() + " )");
                }
            }
            foreach (object item in PinYinCity.Keys)
            {
                string pinYin = item.ToString();
                if (((pinYin.Length >= length) && (pinYin.Substring(0, length).ToUpper() == inputStr.ToUpper())) && !dictionary.Contains(PinYinCity[pinYin].ToString()))
                {
                    dictionary.Add(PinYinCity[pinYin].ToString(), PinYinCity[pinYin].ToString() + " ( " + pinYin + " )");
                }
            }
            foreach (object item in citySZM.Keys)
            {
                string cityName = item.ToString();
                if (((cityName.Length >= length) && (cityName.Substring(0, length) == inputStr)) && !dictionary.Contains(cityName))
                {
                    dictionary.Add(cityName, cityName + " ( " + citySZM[cityName].ToString() + " )");
                }
            }
            string[] array = new string[dictionary.Count];
            dictionary.Values.CopyTo(array, 0);
            return array;
        }

        /// <summary>
        /// An exact city name returns its code. Otherwise input that is already three letters comes
        /// back unchanged, with its case kept, and anything else returns an empty string.
        /// </summary>
        public static string GetSzmFormCityName(string cityName)
        {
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

        private void Init()
        {
            SZMcityFullName = new Hashtable();
            PinYinCity = new Dictionary<string, string>();
            PYCity = new ArrayList();
            citySZM = new Dictionary<string, string>();
            foreach (string entry in this.allSzm)
            {
                // An entry shorter than three characters makes Substring throw here.
                string key = entry.Substring(0, 3);
                string cityName = entry.Substring(3);

                string pinYin = PinYin.GetPinYin(cityName);
                string py = PinYin.GetPY(cityName);

                // For each table the first entry with a given key wins. A city whose GetPinYin
                // string repeats an earlier one is left out of both PinYinCity and PYCity.
                if (!SZMcityFullName.ContainsKey(key))
                {
                    SZMcityFullName.Add(key, cityName);
                }
                if (!citySZM.ContainsKey(cityName))
                {
                    citySZM.Add(cityName, key);
                }
                if (!PinYinCity.ContainsKey(pinYin))
                {
                    PinYinCity.Add(pinYin, cityName);
                    // "{0, -8}" left-aligns the initials in eight characters, and GetMatchCitys
                    // relies on this fixed width.
                    PYCity.Add(string.Format("{0, -8}{1}      ", py, cityName));
                }
            }
        }

        private void lb_Click(object sender, EventArgs e)
        {
            int selectedIndex = this.lb.SelectedIndex;
            this.tbTextSetFromListBox();
        }

        private void lb_MouseHover(object sender, EventArgs e)
        {
            this.listboxMouseHover = true;
        }

        private void lb_MouseLeave(object sender, EventArgs e)
        {
            this.listboxMouseHover = false;
        }

        private void lbSetSelectedIndex(int nIndex)
        {
            // An index past the end clears the selection instead of throwing.
            if (this.lb.Items.Count > nIndex)
            {
                this.lb.SelectedIndex = nIndex;
            }
            else
            {
                this.lb.SelectedIndex = -1;
            }
        }

        private void SzmInputBox_GotFocus(object sender, EventArgs e)
        {
            this.tb.Focus();
        }

        private void tb_DoubleClick(object sender, EventArgs e)
        {
            TextBox box = (TextBox)sender;
            int length = box.Text.Length;
            box.Select(0, length);
        }

        private void tb_KeyDown(object sender, KeyEventArgs e)
        {
            // 0x26 is the Up key, 40 Down and 13 Enter. Up stops at 0 and Down at nowAll - 1. With
            // no matches Down goes to 1 and back to 0.
            if (e.KeyValue == 0x26)
            {
                this.nowIndex--;
                if (this.nowIndex < 0)
                {
                    this.nowIndex++;
                }
                this.lbSetSelectedIndex(this.nowIndex);
            }
            else if (e.KeyValue == 40)
            {
                this.nowIndex++;
                if (this.nowIndex >= this.nowAll)
                {
                    this.nowIndex--;
                }
                this.lbSetSelectedIndex(this.nowIndex);
            }
            if (e.KeyValue == 13)
            {
                this.tbTextSetFromListBox();
            }
        }

        private void tb_Leave(object sender, EventArgs e)
        {
            if (!this.listboxMouseHover)
            {
                this.ChangeSmall();
            }
        }

        private void tb_TextChanged(object sender, EventArgs e)
        {
            // Text with leading or trailing spaces is trimmed first. That assignment fires this
            // handler again with the flag set, so no search runs and the list keeps its earlier
            // contents.
            if (this.tb.Text != this.tb.Text.Trim())
            {
                this.textChangeFrom = 1;
                this.tb.Text = this.tb.Text.Trim();
                this.textChangeFrom = 0;
            }
            else if (this.textChangeFrom != 1)
            {
                this.textChangeFrom = 0;
                string[] matchCitys = this.GetMatchCitys(this.tb.Text.Trim());
                // The list is bound to the label array, so SelectedValue returns the chosen "name
                // ( code )" string.
                this.lb.DataSource = matchCitys;
                this.nowAll = matchCitys.Length;
                this.nowIndex = 0;
                if (this.lb.Items.Count > 0)
                {
                    this.ChangeBig();
                }
                else
                {
                    this.ChangeSmall();
                }
            }
        }

        private void tbTextSetFromListBox()
        {
            if (this.lb.Items.Count > 0)
            {
                this.textChangeFrom = 1;
                string cityName = this.lb.SelectedValue.ToString().Trim();
                // Cutting at '(' leaves the name with a trailing space. Assigning it runs the trim
                // branch of tb_TextChanged, so the box ends up holding the bare name.
                cityName = cityName.Substring(0, cityName.IndexOf('('));
                this.tb.Text = cityName;
                this.szm = GetSzmFormCityName(cityName);
                this.tb.Focus();
                this.tb.SelectionStart = this.tb.Text.Length;
                this.tb.SelectionLength = 0;
                this.textChangeFrom = 0;
                this.ChangeSmall();
            }
        }

        /// <summary>
        /// Write-only. Setting it rebuilds the shared tables, which changes the matches for every
        /// instance.
        /// </summary>
        public string[] AllSzm
        {
            set
            {
                this.allSzm = value;
                this.Init();
            }
        }

        public string Szm
        {
            get
            {
                // Resolves whatever is in the box at read time, so a listed city name gives its
                // code and typed letters come back as typed.
                return GetSzmFormCityName(this.tb.Text);
            }
            set
            {
                // The assignment runs the search, which may grow the control, so ChangeSmall
                // afterwards keeps it collapsed.
                this.tb.Text = value;
                this.ChangeSmall();
            }
        }
    }
}
