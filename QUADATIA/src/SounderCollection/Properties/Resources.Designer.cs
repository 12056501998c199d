namespace SounderCollection.Properties
{

    /// <summary>
    ///   一个强类型的资源类，用于查找本地化的字符串等。
    /// </summary>
    // 此类是由 StronglyTypedResourceBuilder
    // 类通过类似于 ResGen 或 Visual Studio 的工具自动生成的。
    // 若要添加或移除成员，请编辑 .ResX 文件，然后重新运行 ResGen
    // (以 /str 作为命令选项)，或重新生成 VS 项目。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources()
        {
        }

        /// <summary>
        ///   返回此类使用的缓存的 ResourceManager 实例。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("SounderCollection.Properties.Resources", typeof(Resources).Assembly);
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
        internal static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        /// <summary>
        ///   查找 System.Drawing.Bitmap 类型的本地化资源。
        /// </summary>
        internal static global::System.Drawing.Bitmap F2
        {
            get
            {
                object obj = ResourceManager.GetObject("F2", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找 System.Drawing.Bitmap 类型的本地化资源。
        /// </summary>
        internal static global::System.Drawing.Bitmap F6
        {
            get
            {
                object obj = ResourceManager.GetObject("F6", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找本地化字符串。
        /// </summary>
        internal static global::System.Drawing.Bitmap ArrowUp
        {
            get
            {
                object obj = ResourceManager.GetObject("ArrowUp", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap ArrowDown
        {
            get
            {
                object obj = ResourceManager.GetObject("ArrowDown", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap ButtonPlus
        {
            get
            {
                object obj = ResourceManager.GetObject("ButtonPlus", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap ButtonMinus
        {
            get
            {
                object obj = ResourceManager.GetObject("ButtonMinus", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static string GLSL_GammaProcessing_Binary
        {
            get
            {
                return ResourceManager.GetString("GLSL_GammaProcessing_Binary", resourceCulture);
            }
        }

        /// <summary>
        ///   查找本地化字符串。
        /// </summary>
        internal static string GLSLVERTEXT
        {
            get
            {
                return ResourceManager.GetString("GLSLVERTEXT", resourceCulture);
            }
        }
    }
}

namespace SounderCollection._3.FunctionClass
{
    public static class FunctionCollection
    {
        public static int ColorToGDIColor(System.Drawing.Color color)
        {
            return WindowsAPI.GDI.RGB(color.R, color.G, color.B);
        }
    }
}
