namespace BriveBex.Win32
{
    /// <summary>
    /// A key of the device registry: its handle, full name, whether it may be written and whether it is one
    /// of the predefined roots (Registry.LocalMachine ...).
    /// </summary>
    public sealed class RegistryKey
    {
        private readonly uint handle;
        private readonly string name;
        private readonly bool writable;
        private readonly bool isRoot;

        internal RegistryKey(uint handle, string name, bool writable, bool isRoot)
        {
            this.handle = handle;
            this.name = name;
            this.writable = writable;
            this.isRoot = isRoot;
        }

        public override string ToString()
        {
            return name;
        }
    }
}
