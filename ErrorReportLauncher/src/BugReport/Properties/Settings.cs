/*
 * Holds the application's settings and exposes one shared synchronized instance. The static
 * constructor runs the initializer, creates a Settings object, passes it through
 * SettingsBase.Synchronized, and stores the result for Default to return.
 */
namespace BugReport.Properties {
    
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "9.0.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        /// <summary>
        /// Assigned only in the static constructor, which runs before any read of Default.
        /// </summary>
        private static Settings defaultInstance;
        
        public static Settings Default {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                // Each call returns the same stored object rather than creating a new one.
                return defaultInstance;
            }
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Settings() {
            // During type initialization this runs a second time, once at the static constructor's
            // first line and again through new Settings().
            InitializeSettings();
        }

        /// <summary>
        /// Primes the bootstrapper before the shared instance is built, then wraps that instance
        /// for thread-safe access.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static Settings() {
            InitializeSettings();
            // The cast works only if Synchronized returns a Settings object; otherwise type
            // initialization throws.
            defaultInstance = (Settings)SynchronizeSettings(new Settings());
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void InitializeSettings() {
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool ReturnTrue() {
            return true;
        }
                
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool ReturnFalse() {
            return false;
        }

        /// <summary>
        /// The argument must be a SettingsBase, or the cast throws InvalidCastException.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object SynchronizeSettings(object settings) {
            return global::System.Configuration.SettingsBase.Synchronized((global::System.Configuration.SettingsBase)settings);
        }
    }
}
