/*
 * Exposes the four predefined registry roots as shared RegistryKey instances, each built once by
 * the static constructor.
 */
namespace BriveBex.Win32
{
    /// <summary>
    /// Summary description for Registry.
    /// </summary>
    public sealed class Registry
    {
        public static readonly RegistryKey LocalMachine;

        public static readonly RegistryKey CurrentUser;

        public static readonly RegistryKey ClassesRoot;

        public static readonly RegistryKey Users;

        // Allow Static constructor for RegistryKey initialization; no messing please StyleCop.
#pragma warning disable
        static Registry()
        {
            // Each root is built from a fixed handle value paired with its name; callers use these
            // instances instead of creating the roots themselves.
            LocalMachine = new RegistryKey(0x80000002u, "HKEY_LOCAL_MACHINE", true, true);
            CurrentUser = new RegistryKey(0x80000001u, "HKEY_CURRENT_USER", true, true);
            ClassesRoot = new RegistryKey(0x80000000u, "HKEY_CLASSES_ROOT", true, true);
            Users = new RegistryKey(0x80000003u, "HKEY_USERS", true, true);
        }
#pragma warning restore
    }
}
