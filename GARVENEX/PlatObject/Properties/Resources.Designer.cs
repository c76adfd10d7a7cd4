namespace GARVENEX.PlatObject.Properties {
    /// <summary>
    ///   一个强类型的资源类，用于查找本地化的字符串等。
    /// </summary>
    // 此类是由 StronglyTypedResourceBuilder
    // 类通过类似于 ResGen 或 Visual Studio 的工具自动生成的。
    // 若要添加或移除成员，请编辑 .ResX 文件，然后重新运行 ResGen
    // (以 /str 作为命令选项)，或重新生成 VS 项目。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        private static System.Globalization.CultureInfo resourceCulture;
        private static global::System.Resources.ResourceManager resourceMan;

        internal Resources() {
        }

        /// <summary>
        ///   返回此类使用的缓存的 ResourceManager 实例。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("TELSANO.PlatObject.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   使用此强类型资源类，为所有资源查找
        ///   重写当前线程的 CurrentUICulture 属性。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   查找类似 &lt;platRefundOption1&gt;
        ///  &lt;applyType&gt;
        ///  &lt;cardType type=&quot;暂无&quot;/&gt;
        ///    &lt;/applyType&gt;
        ///    &lt;sitDealType&gt;将所有PNR中的座位号解除&lt;/sitDealType&gt;
        ///    &lt;applyReason&gt;
        ///     &lt;reasons reason=&quot;航班取消&quot;/&gt;
        ///     &lt;reasons reason=&quot;航班延误&quot;/&gt;
        ///     &lt;reasons reason=&quot;自愿放弃&quot;/&gt;
        ///      &lt;reasons reason=&quot;证件损坏&quot;/&gt;
        ///     &lt;reasons reason=&quot;供病人退票&quot;/&gt;
        ///    &lt;reasons reason=&quot;供公司出差所用&quot;/&gt;
        ///    &lt;/applyReason&gt;
        ///    &lt;cancelTravel&gt;允许&lt;/cancelTravel&gt;
        ///    &lt;/platRefundOption1&gt;
        ///    &lt;platRefundOption10&gt;
        ///    &lt;applyType&gt;
        ///     &lt;cardType type=&quot;暂无&quot;/&gt;
        ///    &lt;/applyType&gt; [字符串的其余部分被截断]&quot;; 的本地化字符串。
        /// </summary>
        internal static string RefundOptions {
            get {
                return ResourceManager.GetString("RefundOptions", resourceCulture);
            }
        }
    }
}
