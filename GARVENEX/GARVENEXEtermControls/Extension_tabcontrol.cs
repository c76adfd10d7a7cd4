/*
 * Shows one header label per dictionary key in a top strip, with a five-column grid of city labels
 * for the selected key below it. The dictionary constructor builds every grid up front, selects
 * the first key and sizes the control to that grid's row count. Clicking a header swaps the
 * visible grid and resizes the control again. City clicks and header clicks are forwarded to
 * OnClickCityEvent and OnClickTitleEvent, with the clicked label as sender. City labels show at
 * most four characters and keep the full name in Tag and in a tooltip.
 */
namespace GARVENEX.GARVENEXEtermControls
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;

    public class Extension_tabcontrol : UserControl
    {
        /// <summary>
        /// Fore colour given to a city label on mouse enter; ActiveColor changes it for later
        /// hovers.
        /// </summary>
        private System.Drawing.Color _activeColor;
        /// <summary>
        /// Maps each key to its city names; ResetHeight reads the list count for the selected key
        /// from here.
        /// </summary>
        private Dictionary<string, List<string>> _TabPages;
        /// <summary>
        /// Holds one grid per key, built once by the dictionary constructor; ResetHeight leaves
        /// exactly one of them visible.
        /// </summary>
        private Dictionary<string, TableLayoutPanel> _showPages;
        private ToolTip cityNameTip;
        private FlowLayoutPanel HeadPanel;
        /// <summary>
        /// Key of the visible grid; it is empty until the constructor picks the first key, and
        /// header clicks set it after that.
        /// </summary>
        private string keyName;
        private Panel MainPanel;
        private TableLayoutPanel PagePanel;
        private Panel ScrollPanel;

        /// <summary>
        /// Raised with the clicked city label as sender; the label's Tag holds the full,
        /// untruncated name.
        /// </summary>
        public event EventHandler OnClickCityEvent;

        /// <summary>
        /// Raised after the grid is switched, with the header label as sender and null event data.
        /// </summary>
        public event EventHandler OnClickTitleEvent;

        public Extension_tabcontrol()
        {
            this.OnClickTitleEvent = null;
            this.OnClickCityEvent = null;
            this._TabPages = new Dictionary<string, List<string>>();
            this._showPages = new Dictionary<string, TableLayoutPanel>();
            this._activeColor = System.Drawing.Color.BlueViolet;
            MainPanel = new Panel();
            HeadPanel = new FlowLayoutPanel();
            PagePanel = new TableLayoutPanel();
            ScrollPanel = new Panel();
            cityNameTip = new ToolTip();
            this.keyName = string.Empty;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Dock = DockStyle.Bottom;

            //容器
            this.MainPanel.BackColor = System.Drawing.Color.Transparent;
            this.MainPanel.Dock = DockStyle.Fill;

            //标题行
            this.HeadPanel.BackColor = System.Drawing.Color.Transparent;
            this.HeadPanel.Dock = DockStyle.Top;
            this.HeadPanel.AutoScroll = true;
            this.HeadPanel.FlowDirection = FlowDirection.LeftToRight;
            this.HeadPanel.Height = 25;

            //内容行
            this.PagePanel.BackColor = System.Drawing.Color.Transparent;
            this.PagePanel.Dock = DockStyle.Fill;
            // The 25-pixel top padding keeps the grids clear of the 25-pixel header strip.
            this.PagePanel.Padding = new Padding(0, 25, 0, 0);
            this.PagePanel.ColumnCount = 1;

            //滚动条
            ScrollPanel.Width = 10;
            ScrollPanel.Padding = new Padding(0, 25, 0, 0);
            ScrollPanel.Dock = DockStyle.Right;
            ScrollPanel.Visible = false;

            MainPanel.Controls.Add(HeadPanel);
            MainPanel.Controls.Add(ScrollPanel);
            MainPanel.Controls.Add(PagePanel);

            cityNameTip.IsBalloon = false;
            cityNameTip.ToolTipIcon = ToolTipIcon.None;

            // Force the ToolTip text to be displayed whether or not the form is active.
            this.cityNameTip.ShowAlways = true;
            //Set up the delays for the ToolTip.
            this.cityNameTip.AutoPopDelay = 5000;
            this.cityNameTip.InitialDelay = 500;
            this.cityNameTip.ReshowDelay = 500;

            this.Controls.Add(this.MainPanel);
        }

        /// <summary>
        /// Key:航空公司,Value:城市
        /// </summary>
        public Extension_tabcontrol(Dictionary<string, List<string>> tabPages)
            : this()
        {
            // The dictionary is kept by reference; null or empty input leaves the control with no
            // headers, no grids and its default height.
            this._TabPages = tabPages;
            if ((this._TabPages != null) && (this._TabPages.Count != 0))
            {
                // The first pass creates and registers a grid for every key, so the second pass
                // can index _showPages by any key.
                foreach (string key in this._TabPages.Keys)
                {
                    //列外层隔行内容容器
                    TableLayoutPanel item = new TableLayoutPanel();
                    item.BackColor = System.Drawing.Color.Transparent;
                    item.Dock = DockStyle.Fill;
                    item.Padding = new Padding(0);
                    item.ColumnCount = 5;

                    // Five fixed 85-pixel columns, so city labels wrap to a new row every five
                    // entries; ResetHeight's row count depends on this.
                    while (item.ColumnStyles.Count < 5)
                    {
                        item.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 85f));
                    }

                    this._showPages.Add(key, item);
                    this.PagePanel.Controls.Add(item);
                }
                foreach (string key in this._TabPages.Keys)
                {
                    // The first key enumerated becomes the initial selection.
                    if (string.IsNullOrEmpty(this.keyName))
                        this.keyName = key;
                    //航空头
                    Label label = new Label
                    {
                        AutoSize = false,
                        Width = 35,
                        Padding = new Padding(0),
                        BackColor = System.Drawing.Color.LightSlateGray,
                        ForeColor = System.Drawing.Color.White,
                        Cursor = Cursors.Hand,
                        BorderStyle = System.Windows.Forms.BorderStyle.None,
                        Margin = new Padding(0, 0, 2, 0),
                        Text = key,
                        TextAlign = System.Drawing.ContentAlignment.MiddleCenter
                    };
                    // The header's Text is the full key and is never shortened, because
                    // tabTitle_Click uses it to look up the grid; the 35-pixel width only clips
                    // how it is drawn.
                    label.Click += tabTitle_Click;
                    this.HeadPanel.Controls.Add(label);
                    foreach (string cityName in this._TabPages[key])
                    {
                        Label label2 = new Label();
                        // For example, a six-character name shows its first four characters; names
                        // of four characters or fewer are shown whole.
                        label2.Text = cityName.Length > 4 ? cityName.Substring(0, 4) : cityName;
                        label2.Tag = cityName;
                        cityNameTip.SetToolTip(label2, label2.Tag.ToString());
                        label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                        label2.BackColor = System.Drawing.Color.Transparent;
                        label2.ForeColor = System.Drawing.Color.FromArgb(0x55, 0x55, 0x55);
                        label2.Cursor = Cursors.Hand;
                        label2.Click += tabCityName_Click;
                        label2.MouseEnter += tabCityName_MouseEnter;
                        label2.MouseLeave += tabCityName_MouseLeave;
                        this._showPages[key].Controls.Add(label2);
                    }
                }
                // Runs after every grid is filled, so only the first key's grid stays visible.
                this.ResetHeight(this.keyName);
            }
        }

        /// <summary>
        /// Hides every grid, shows the one for keyName, and sets the height to 25 pixels per row of
        /// five cities plus 20. For example, 12 cities give 12 / 5 = 2 with remainder 2, so 3 rows
        /// and a height of 25 * 3 + 20 = 95. Ten cities give 2 rows and 70, and no cities give 20.
        /// keyName must be a key in both dictionaries.
        /// </summary>
        private void ResetHeight(string keyName)
        {
            foreach (var kv in _showPages)
            {
                kv.Value.Visible = false;
            }
            _showPages[keyName].Visible = true;
            this.Height = 25 * (this._TabPages[keyName].Count / 5 + (this._TabPages[keyName].Count % 5 == 0 ? 0 : 1)) + 20;
        }

        private void tabCityName_Click(object sender, EventArgs e)
        {
            // Passes the original sender on, so subscribers receive the city label itself.
            if (this.OnClickCityEvent != null)
                this.OnClickCityEvent(sender, e);
        }

        /// <summary>
        /// Makes the label bold in the same family and size and gives it the current ActiveColor;
        /// MouseLeave undoes both.
        /// </summary>
        private void tabCityName_MouseEnter(object sender, EventArgs e)
        {
            System.Drawing.Font oldFont = (sender as Label).Font;
            (sender as Label).Font = new System.Drawing.Font((sender as Label).Font.FontFamily, (sender as Label).Font.Size, System.Drawing.FontStyle.Bold);
            if ((sender as Label).Parent != null && !ReferenceEquals(oldFont, (sender as Label).Parent.Font))
                oldFont.Dispose();
            (sender as Label).ForeColor = this._activeColor;
        }

        /// <summary>
        /// Restores regular weight and the grey that was set when the label was created.
        /// </summary>
        private void tabCityName_MouseLeave(object sender, EventArgs e)
        {
            System.Drawing.Font oldFont = (sender as Label).Font;
            (sender as Label).Font = new System.Drawing.Font((sender as Label).Font.FontFamily, (sender as Label).Font.Size, System.Drawing.FontStyle.Regular);
            if ((sender as Label).Parent != null && !ReferenceEquals(oldFont, (sender as Label).Parent.Font))
                oldFont.Dispose();
            (sender as Label).ForeColor = System.Drawing.Color.FromArgb(0x55, 0x55, 0x55);
        }

        private void tabTitle_Click(object sender, EventArgs e)
        {
            // The header's Text is the dictionary key, so it selects the matching grid and city
            // list.
            this.keyName = (sender as Label).Text;
            this.ResetHeight((sender as Label).Text);
            if (this.OnClickTitleEvent != null)
                this.OnClickTitleEvent(sender, null);
        }

        /// <summary>
        /// Takes effect on the next hover; labels that are not hovered keep their grey.
        /// </summary>
        public System.Drawing.Color ActiveColor
        {
            set
            {
                this._activeColor = value;
            }
        }

        public System.Drawing.Color BgColor
        {
            set
            {
                // The UserControl stays transparent while its three inner panels take the colour;
                // ScrollPanel keeps its own colour.
                this.BackColor = System.Drawing.Color.Transparent;
                this.MainPanel.BackColor = value;
                this.HeadPanel.BackColor = value;
                this.PagePanel.BackColor = value;
            }
        }

        public Dictionary<string, List<string>> TabPages
        {
            set
            {
                // Only stores the dictionary; no headers or grids are created or removed here, and
                // later header clicks size the control from the stored lists.
                this._TabPages = value;
            }
        }
    }
}
