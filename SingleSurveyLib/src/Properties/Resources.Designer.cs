namespace SingleSurveyLib.Properties {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {

        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("SingleSurveyLib.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   查找类似 选择源文件目录 的本地化字符串。
        /// </summary>
        internal static string Description_SrcSingleData {
            get {
                return ResourceManager.GetString("Description_SrcSingleData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 选择目标存储目录 的本地化字符串。
        /// </summary>
        internal static string Description2_DesSingleData {
            get {
                return ResourceManager.GetString("Description2_DesSingleData", resourceCulture);
            }
        }
        
        internal static string Title_DisplayRecords {
            get {
                return ResourceManager.GetString("Title_DisplayRecords", resourceCulture);
            }
        }
        
        internal static string CommonButton_OK {
            get {
                return ResourceManager.GetString("CommonButton_OK", resourceCulture);
            }
        }
        
        internal static string EndNum {
            get {
                return ResourceManager.GetString("EndNum", resourceCulture);
            }
        }
        
        internal static string TextDepth {
            get {
                return ResourceManager.GetString("TextDepth", resourceCulture);
            }
        }
        
        internal static string TextDepthRange {
            get {
                return ResourceManager.GetString("TextDepthRange", resourceCulture);
            }
        }
        
        internal static string MarkDepthFormat {
            get {
                return ResourceManager.GetString("MarkDepthFormat", resourceCulture);
            }
        }
        
        internal static string MarkPoint {
            get {
                return ResourceManager.GetString("MarkPoint", resourceCulture);
            }
        }
    }
}
