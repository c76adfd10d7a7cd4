/*
 * A TextBox subclass that keeps three border settings: a hot-track flag, a normal border colour
 * and a hover colour. It also keeps a mouse-over flag that starts false. Each property setter
 * stores the new value and then calls Invalidate, so the control is queued for a repaint. It
 * declares GetWindowDC and ReleaseDC from User32; they get and release a device context for the
 * whole window, including its non-client border area.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace GARVENEX.AirLineB2B.Controls
{
    /// <summary>
    /// 文本框控件，可设置边框颜色及悬停效果
    /// </summary>
    [ToolboxItem(true)]
    public class TextBoxExpan : TextBox
    {
        #region 成员变量

        /// <summary>
        /// 是否在控件上悬停的时候绘制控件边框
        /// </summary>
        bool _HotTrack = true;

        /// <summary>
        /// 控件的边框颜色
        /// </summary>
        Color _BorderColor = Color.FromArgb(146, 176, 214);

        /// <summary>
        /// 鼠标悬停时控件的边框颜色
        /// </summary>
        Color _HotColor = Color.FromArgb(22, 112, 235);

        /// <summary>
        /// 鼠标是否在控件上悬停
        /// </summary>
        bool _IsMouseOver = false;

        #endregion

        #region DllImport

        /// <summary>
        /// 获得控件的DC
        /// </summary>
        /// <param name="hWnd">控件句柄</param>
        /// <returns>DC指针</returns>
        [DllImport("User32.dll")]
        static extern IntPtr GetWindowDC(IntPtr hWnd);

        /// <summary>
        /// 释放DC
        /// </summary>
        /// <param name="hWnd">控件句柄</param>
        /// <param name="hDC">DC句柄</param>
        /// <returns></returns>
        [DllImport("User32.dll")]
        static extern int ReleaseDC(IntPtr hWnd, IntPtr hDC);

        #endregion

        #region 属性

        /// <summary>
        /// 获得或设置一个值，指示当鼠标经过控件时控件边框是否发生变化。只在控件的BorderStyle为FixedSingle时有效
        /// </summary>
        [Description("获得或设置一个值，指示当鼠标经过控件时控件边框是否发生变化。只在控件的BorderStyle为FixedSingle时有效")]
        [Category("行为")]
        [DefaultValue(true)]
        public bool HotTrack
        {
            get { return _HotTrack; }
            set
            {
                // Store the value before invalidating so that the queued repaint reads the new
                // setting; there is no equality check, so assigning the same value still triggers
                // a repaint.
                _HotTrack = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// 获得或设置控件的边框颜色
        /// </summary>
        [Description("获得或设置控件的边框颜色")]
        [Category("外观")]
        [DefaultValue(typeof(Color), "#92B0D6")]
        public Color BorderColor
        {
            // The designer compares against this default to decide whether to write the property
            // into generated code; "#92B0D6" matches the field initializer because 0x92=146,
            // 0xB0=176 and 0xD6=214.
            get { return _BorderColor; }
            set
            {
                _BorderColor = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// 获得或设置当鼠标经过控件时控件的边框颜色。只在控件的BorderStyle为FixedSingle时有效
        /// </summary>
        [Description("获得或设置当鼠标经过控件时控件的边框颜色。只在控件的BorderStyle为FixedSingle时有效")]
        [Category("外观")]
        [DefaultValue(typeof(Color), "#1670EB")]
        public Color HotColor
        {
            // "#1670EB" matches the field initializer: 0x16=22, 0x70=112, 0xEB=235.
            get { return _HotColor; }
            set
            {
                _HotColor = value;
                this.Invalidate();
            }
        }
        #endregion

        /// <summary>
        /// 默认构造函数
        /// </summary>
        public TextBoxExpan()
        {
        }
    }
}
