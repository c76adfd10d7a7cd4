using System;
using System.Drawing;
using System.Windows.Forms;

namespace GARVENEX.AirLineB2B.Controls
{
    /// <summary>
    /// 翻页事件参数
    /// </summary>
    public class EventPagingArg : EventArgs
    {
        public EventPagingArg(int pageIndex)
        {
            PageIndex = pageIndex;
        }

        /// <summary>
        /// 要显示的页码（从1开始）
        /// </summary>
        public int PageIndex { get; private set; }
    }

    /// <summary>
    /// 分页控件：Bind 触发 EventPaging，事件返回总记录数，控件据此算出页数
    /// </summary>
    public class Pager : UserControl
    {
        public BindingSource bindingSource = new BindingSource();
        public BindingNavigator bindingNavigator = new BindingNavigator(true);

        private readonly ToolStripButton btnFirst = new ToolStripButton("首页");
        private readonly ToolStripButton btnPrev = new ToolStripButton("上一页");
        private readonly ToolStripButton btnNext = new ToolStripButton("下一页");
        private readonly ToolStripButton btnLast = new ToolStripButton("末页");
        private readonly ToolStripLabel lblInfo = new ToolStripLabel();
        private readonly ToolStripTextBox txtPage = new ToolStripTextBox { Width = 40 };
        private readonly ToolStripButton btnGo = new ToolStripButton("跳转");

        public event EventPagingHandler EventPaging;

        public Pager()
        {
            bindingNavigator.Items.Clear();
            bindingNavigator.Items.AddRange(new ToolStripItem[] { btnFirst, btnPrev, btnNext, btnLast, new ToolStripSeparator(), lblInfo, new ToolStripSeparator(), txtPage, btnGo });
            bindingNavigator.Dock = DockStyle.Fill;
            bindingNavigator.BindingSource = bindingSource;
            btnFirst.Click += delegate { GoTo(1); };
            btnPrev.Click += delegate { GoTo(PageCurrent - 1); };
            btnNext.Click += delegate { GoTo(PageCurrent + 1); };
            btnLast.Click += delegate { GoTo(PageCount); };
            btnGo.Click += delegate
            {
                int page;
                if (int.TryParse(txtPage.Text.Trim(), out page))
                    GoTo(page);
            };
            Controls.Add(bindingNavigator);
            Size = new Size(600, 30);
        }

        /// <summary>
        /// 每页记录数
        /// </summary>
        public int PageSize { get; set; } = 20;

        /// <summary>
        /// 总记录数
        /// </summary>
        public int NMax { get; set; }

        /// <summary>
        /// 总页数
        /// </summary>
        public int PageCount { get; set; }

        /// <summary>
        /// 当前页（从1开始）
        /// </summary>
        public int PageCurrent { get; set; }

        /// <summary>
        /// 加载当前页
        /// </summary>
        public void Bind()
        {
            if (EventPaging != null)
                NMax = EventPaging(new EventPagingArg(PageCurrent));
            PageCount = PageSize > 0 ? (NMax + PageSize - 1) / PageSize : 0;
            if (PageCurrent > PageCount)
                PageCurrent = PageCount;
            if (PageCurrent < 1)
                PageCurrent = 1;
            lblInfo.Text = string.Format("共{0}条记录  第{1}/{2}页", NMax, PageCount == 0 ? 0 : PageCurrent, PageCount);
            txtPage.Text = PageCurrent.ToString();
            btnFirst.Enabled = btnPrev.Enabled = PageCurrent > 1;
            btnNext.Enabled = btnLast.Enabled = PageCurrent < PageCount;
        }

        private void GoTo(int page)
        {
            if (page < 1 || page > PageCount || page == PageCurrent)
                return;
            PageCurrent = page;
            Bind();
        }
    }
}
