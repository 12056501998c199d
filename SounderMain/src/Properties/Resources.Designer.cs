namespace SounderMain.Properties {
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal partial class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("SounderMain.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        internal static global::System.Globalization.CultureInfo GetCulture() {
            return resourceCulture;
        }
        
        internal static void SetCulture(object value) {
            resourceCulture = (global::System.Globalization.CultureInfo)value;
        }
        
        internal static string LocalizedString01() {
            return ResourceManager.GetString(GetResourceKey(3942), resourceCulture);
        }
        
        internal static string LocalizedString02() {
            return ResourceManager.GetString(GetResourceKey(3980), resourceCulture);
        }
        
        internal static string LocalizedString03() {
            return ResourceManager.GetString(GetResourceKey(4018), resourceCulture);
        }
        
        internal static string LocalizedString04() {
            return ResourceManager.GetString(GetResourceKey(4050), resourceCulture);
        }
        
        internal static string LocalizedString05() {
            return ResourceManager.GetString(GetResourceKey(4084), resourceCulture);
        }
        
        internal static string DepthPrefix() {
            return ResourceManager.GetString(GetResourceKey(4120), resourceCulture);
        }
        
        internal static string LocalizedString07() {
            return ResourceManager.GetString(GetResourceKey(4146), resourceCulture);
        }
        
        internal static string LocalizedString08() {
            return ResourceManager.GetString(GetResourceKey(4174), resourceCulture);
        }
        
        internal static string LocalizedString09() {
            return ResourceManager.GetString(GetResourceKey(4198), resourceCulture);
        }
        
        internal static string GainCaption() {
            return ResourceManager.GetString(GetResourceKey(4234), resourceCulture);
        }
        
        internal static string PowerCaption() {
            return ResourceManager.GetString(GetResourceKey(4270), resourceCulture);
        }
        
        internal static string ThresholdCaption() {
            return ResourceManager.GetString(GetResourceKey(4308), resourceCulture);
        }
        
        internal static string LocalizedString13() {
            return ResourceManager.GetString(GetResourceKey(4348), resourceCulture);
        }
        
        internal static string LocalizedString14() {
            return ResourceManager.GetString(GetResourceKey(4374), resourceCulture);
        }
        
        internal static string LocalizedString15() {
            return ResourceManager.GetString(GetResourceKey(4406), resourceCulture);
        }
        
        internal static string LocalizedString16() {
            return ResourceManager.GetString(GetResourceKey(4442), resourceCulture);
        }
        
        internal static string LocalizedString17() {
            return ResourceManager.GetString(GetResourceKey(4486), resourceCulture);
        }
        
        internal static string LocalizedString18() {
            return ResourceManager.GetString(GetResourceKey(4524), resourceCulture);
        }
        
        internal static string LocalizedString19() {
            return ResourceManager.GetString(GetResourceKey(4562), resourceCulture);
        }
        
        internal static string LocalizedString20() {
            return ResourceManager.GetString(GetResourceKey(4610), resourceCulture);
        }
        
        internal static string LocalizedString21() {
            return ResourceManager.GetString(GetResourceKey(4638), resourceCulture);
        }
        
        internal static string LocalizedString22() {
            return ResourceManager.GetString(GetResourceKey(4684), resourceCulture);
        }
        
        internal static string LocalizedString23() {
            return ResourceManager.GetString(GetResourceKey(4712), resourceCulture);
        }
        
        internal static string LocalizedString24() {
            return ResourceManager.GetString(GetResourceKey(4736), resourceCulture);
        }
        
        internal static string LineNamePrefix() {
            return ResourceManager.GetString(GetResourceKey(4778), resourceCulture);
        }
        
        internal static string MessageCaption() {
            return ResourceManager.GetString(GetResourceKey(4822), resourceCulture);
        }
        
        internal static string LocalizedString27() {
            return ResourceManager.GetString(GetResourceKey(4846), resourceCulture);
        }
        
        internal static string LocalizedString28() {
            return ResourceManager.GetString(GetResourceKey(4878), resourceCulture);
        }
        
        internal static string GetResourceKey(int id) {
            return (string)ResourceKeys.ResourceStrings.Get(id);
        }
    }
}
