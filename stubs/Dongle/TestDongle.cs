namespace RegisterRelateLib
{
    /// <summary>
    /// Stand-in part (see GrandDog.cs, SuperDog/Dog.cs): the dongle the SDK stand-ins find. None is ever
    /// present. Only a test's own call may plug one in here, handing over the number and the record bytes
    /// it built, to exercise the decoding behind the licence check; nothing in the programs, their
    /// settings or files sets these fields.
    /// </summary>
    internal sealed class TestDongle
    {
        internal static TestDongle PluggedGrandDog;
        internal static TestDongle PluggedSuperDog;

        internal uint Number;
        internal uint HardwareId;
        /// <summary>The user password (GrandDog) or the vendor code (SuperDog) the dongle accepts.</summary>
        internal string Password;
        /// <summary>The data file.</summary>
        internal byte[] Memory = new byte[400];
    }
}
