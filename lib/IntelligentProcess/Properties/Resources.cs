using System.Globalization;
using System.Resources;

namespace IntelligentProcess.Properties
{
    /// <summary>
    /// Resources of IntelligentProcess: ConfigPath (the settings file's name) comes from Properties/Resources.resx
    /// beside the part; the entries under obfuscated names (the settings summary's captions, the method and option
    /// names, the messages) are a hidden table and return no text.
    /// </summary>
    internal class Resources
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("IntelligentProcess.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static CultureInfo Culture { get; set; }

        internal static string ConfigPath { get { return ResourceManager.GetString("ConfigPath", Culture); } }

        internal static string AdaIF3hDNK() { return ""; }
        internal static string AlE2XIPyIf() { return ""; }
        internal static string BRPIXaGKtN() { return ""; }
        internal static string ECxIgjrr3g() { return ""; }
        internal static string EF12UjlLem() { return ""; }
        internal static string FhnIf0aSIO() { return ""; }
        internal static string GVJ2ARA3o9() { return ""; }
        internal static string IRsIDtQi1g() { return ""; }
        internal static string JmOIhLue5M() { return ""; }
        internal static string OpEIoYBZWG() { return ""; }
        internal static string QJyIM71bu1() { return ""; }
        internal static string RR126GhWwi() { return ""; }
        internal static string RmNIy5SNcE() { return ""; }
        internal static string VOv2ZmeP1H() { return ""; }
        internal static string YBn22pmij5() { return ""; }
        internal static string ain2LuLCMi() { return ""; }
        internal static string b5g2u5vHSG() { return ""; }
        internal static string el92dq12r0() { return ""; }
        internal static string fOW2o3ckWZ() { return ""; }
        internal static string hEdI62lRSH() { return ""; }
        internal static string j39IWjDapV() { return ""; }
        internal static string jiP2gZt5MK() { return ""; }
        internal static string k2L2h3iLSA() { return ""; }
        internal static string mftIk9GAAf() { return ""; }
        internal static string o06IU0EFGf() { return ""; }
        internal static string o64ICpIVWt() { return ""; }
        internal static string rW128CrIr5() { return ""; }
        internal static string rmIISVl5oI() { return ""; }
        internal static string snn2F8b9qc() { return ""; }
        internal static string tVxIusR6uo() { return ""; }
        internal static string y8l2fSgYnT() { return ""; }
        internal static string yjOILaZeaA() { return ""; }
    }
}
