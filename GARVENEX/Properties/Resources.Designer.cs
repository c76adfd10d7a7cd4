namespace GARVENEX.Properties {
    using System;
    using System.Drawing;
    using System.Globalization;
    using System.IO;
    using System.Resources;

    /// <summary>
    ///   一个强类型的资源类，用于查找本地化的字符串等。图片与图标为空白占位图。
    /// </summary>
    internal static partial class Resources {
        private static ResourceManager resourceMan;
        private static CultureInfo resourceCulture;

        internal static ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new BlankResourceManager();
                }
                return resourceMan;
            }
        }

        internal static CultureInfo Culture {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        /// <summary>
        ///   按名称查找本类的资源属性；没有的名称返回空白图片。
        /// </summary>
        private class BlankResourceManager : ResourceManager {
            public override object GetObject(string name, CultureInfo culture) {
                var p = typeof(Resources).GetProperty(name, System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic);
                return p != null ? p.GetValue(null, null) : BlankBitmap();
            }

            public override object GetObject(string name) {
                return GetObject(name, null);
            }

            public override string GetString(string name, CultureInfo culture) {
                return GetObject(name, culture) as string;
            }

            public override string GetString(string name) {
                return GetString(name, null);
            }
        }

        internal static Bitmap BlankBitmap() {
            return new Bitmap(16, 16);
        }

        /// <summary>
        ///   16x16 32 位空白图标（ICO 格式在内存中生成）。
        /// </summary>
        internal static Icon BlankIcon() {
            const int size = 16;
            var ms = new MemoryStream();
            var w = new BinaryWriter(ms);
            int imageBytes = 40 + size * size * 4 + size * 4;
            w.Write((short)0); w.Write((short)1); w.Write((short)1);
            w.Write((byte)size); w.Write((byte)size); w.Write((byte)0); w.Write((byte)0);
            w.Write((short)1); w.Write((short)32); w.Write(imageBytes); w.Write(22);
            w.Write(40); w.Write(size); w.Write(size * 2); w.Write((short)1); w.Write((short)32);
            w.Write(0); w.Write(size * size * 4); w.Write(0); w.Write(0); w.Write(0); w.Write(0);
            w.Write(new byte[size * size * 4 + size * 4]);
            w.Flush();
            ms.Position = 0;
            return new Icon(ms);
        }

        internal static Icon garvenex16 {
            get { return BlankIcon(); }
        }

        internal static Bitmap BodyBackgroundImage {
            get { return BlankBitmap(); }
        }

        internal static Bitmap XFrmBtnimage {
            get { return BlankBitmap(); }
        }

        internal static Bitmap copy {
            get { return BlankBitmap(); }
        }

        internal static Bitmap tiao {
            get { return BlankBitmap(); }
        }

        internal static Bitmap conn {
            get { return BlankBitmap(); }
        }

        internal static Bitmap disconn {
            get { return BlankBitmap(); }
        }

        internal static Bitmap syssetting {
            get { return BlankBitmap(); }
        }

        internal static Bitmap fontsetting {
            get { return BlankBitmap(); }
        }

        internal static Bitmap carrierUsersetting {
            get { return BlankBitmap(); }
        }

        internal static Bitmap payAccountSetting {
            get { return BlankBitmap(); }
        }

        internal static Bitmap lh800BaseSetting {
            get { return BlankBitmap(); }
        }

        internal static Bitmap keyboardfree {
            get { return BlankBitmap(); }
        }

        internal static Bitmap keyboardlock {
            get { return BlankBitmap(); }
        }

        internal static Bitmap BodyBackgroundImage2 {
            get { return BlankBitmap(); }
        }

        internal static Bitmap icon_share {
            get { return BlankBitmap(); }
        }

        internal static Bitmap muarrow {
            get { return BlankBitmap(); }
        }

        internal static Bitmap cz1 {
            get { return BlankBitmap(); }
        }

        internal static Bitmap mu {
            get { return BlankBitmap(); }
        }

        internal static Bitmap hu {
            get { return BlankBitmap(); }
        }

        internal static Bitmap cz2 {
            get { return BlankBitmap(); }
        }

        internal static Bitmap cz3 {
            get { return BlankBitmap(); }
        }

        internal static Bitmap PROCESS_PROCESSING {
            get { return BlankBitmap(); }
        }
    }
}
