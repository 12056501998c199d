namespace Register.Properties {
    using System;
    
    
    /// <summary>
    ///   一个强类型的资源类，用于查找本地化的字符串等。
    /// </summary>
    // 此类是由 StronglyTypedResourceBuilder
    // 类通过类似于 ResGen 或 Visual Studio 的工具自动生成的。
    // 若要添加或移除成员，请编辑 .ResX 文件，然后重新运行 ResGen
    // (以 /str 作为命令选项)，或重新生成 VS 项目。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Resources {
        
        private static object resourceMan;

        private static object resourceCulture;
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal Resources() {
        }
        
        /// <summary>
        ///   返回此类使用的缓存的 ResourceManager 实例。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                if (((object)(resourceMan) == null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Register.Properties.Resources", GetTypeFromHandle(GetTypeHandleFromToken(33554437)).Assembly);
                    resourceMan = temp;
                }
                return ((global::System.Resources.ResourceManager)(resourceMan));
            }
        }
        
        /// <summary>
        ///   使用此强类型资源类，为所有资源查找
        ///   重写当前线程的 CurrentUICulture 属性。
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Runtime.CompilerServices.SpecialName()]
        internal static global::System.Globalization.CultureInfo GetResourceCulture() {
            return ((global::System.Globalization.CultureInfo)(resourceCulture));
        }

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Runtime.CompilerServices.SpecialName()]
        internal static void SetResourceCulture(object value) {
            resourceCulture = value;
        }
        
        /// <summary>
        ///   查找 System.Drawing.Bitmap 类型的本地化资源。
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Runtime.CompilerServices.SpecialName()]
        internal static global::System.Drawing.Bitmap GetBitmapResourceOne() {
            object objectValue = GetResourceObject(GetResourceManager(), LoadResourceKey(452), resourceCulture);
            return ((global::System.Drawing.Bitmap)(objectValue));
        }
        
        /// <summary>
        ///   查找 System.Drawing.Bitmap 类型的本地化资源。
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Runtime.CompilerServices.SpecialName()]
        internal static global::System.Drawing.Bitmap GetBitmapResourceTwo() {
            object objectValue = GetResourceObject(GetResourceManager(), LoadResourceKey(468), resourceCulture);
            return ((global::System.Drawing.Bitmap)(objectValue));
        }
        
        /// <summary>
        ///   查找本地化字符串。
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Runtime.CompilerServices.SpecialName()]
        internal static string GetStringResourceOne() {
            return ((string)(GetResourceString(GetResourceManager(), LoadResourceKey(476), resourceCulture)));
        }
        
        /// <summary>
        ///   查找本地化字符串。
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Runtime.CompilerServices.SpecialName()]
        internal static string GetStringResourceTwo() {
            return ((string)(GetResourceString(GetResourceManager(), LoadResourceKey(490), resourceCulture)));
        }
        
        /// <summary>
        ///   查找本地化字符串。
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Runtime.CompilerServices.SpecialName()]
        internal static string GetStringResourceThree() {
            return ((string)(GetResourceString(GetResourceManager(), LoadResourceKey(526), resourceCulture)));
        }
        
        /// <summary>
        ///   查找本地化字符串。
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Runtime.CompilerServices.SpecialName()]
        internal static string GetStringResourceFour() {
            return ((string)(GetResourceString(GetResourceManager(), LoadResourceKey(562), resourceCulture)));
        }
        
        /// <summary>
        ///   查找本地化字符串。
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Runtime.CompilerServices.SpecialName()]
        internal static string GetStringResourceFive() {
            return ((string)(GetResourceString(GetResourceManager(), LoadResourceKey(594), resourceCulture)));
        }
        
        /// <summary>
        ///   查找本地化字符串。
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Runtime.CompilerServices.SpecialName()]
        internal static string GetStringResourceSix() {
            return ((string)(GetResourceString(GetResourceManager(), LoadResourceKey(618), resourceCulture)));
        }
        
        /// <summary>
        ///   查找本地化字符串。
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Runtime.CompilerServices.SpecialName()]
        internal static string GetStringResourceSeven() {
            return ((string)(GetResourceString(GetResourceManager(), LoadResourceKey(654), resourceCulture)));
        }
        
        /// <summary>
        ///   查找本地化字符串。
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Runtime.CompilerServices.SpecialName()]
        internal static string GetStringResourceEight() {
            return ((string)(GetResourceString(GetResourceManager(), LoadResourceKey(688), resourceCulture)));
        }
        
        /// <summary>
        ///   查找本地化字符串。
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Runtime.CompilerServices.SpecialName()]
        internal static string GetStringResourceNine() {
            return ((string)(GetResourceString(GetResourceManager(), LoadResourceKey(724), resourceCulture)));
        }
        
        /// <summary>
        ///   查找本地化字符串。
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Runtime.CompilerServices.SpecialName()]
        internal static string GetStringResourceTen() {
            return ((string)(GetResourceString(GetResourceManager(), LoadResourceKey(762), resourceCulture)));
        }

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.RuntimeTypeHandle GetTypeHandleFromToken(int token) {
            // The obfuscator's token lookup is left out; the resources live in this type's assembly.
            return typeof(Resources).TypeHandle;
        }

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Type GetTypeFromHandle(global::System.RuntimeTypeHandle e) {
            return global::System.Type.GetTypeFromHandle(e);
        }

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetResourceManager() {
            return ResourceManager;
        }

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object LoadResourceKey(int e) {
            // The obfuscator's hidden key table is left out: no text.
            return null;
        }

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetResourceObject(object e, object o, object t) {
            return ((global::System.Resources.ResourceManager)e).GetObject((string)o, (global::System.Globalization.CultureInfo)t);
        }

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetResourceString(object e, object o, object t) {
            return ((global::System.Resources.ResourceManager)e).GetString((string)o, (global::System.Globalization.CultureInfo)t);
        }
    }
}
