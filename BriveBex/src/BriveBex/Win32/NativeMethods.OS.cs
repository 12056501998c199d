using System;

namespace BriveBex.Win32
{
    /// <summary>
    /// Mouse key state flags
    /// </summary>
    [Flags]
    public enum MK
    {
        /// <summary>
        /// The left mouse button is down
        /// </summary>
        LBUTTON = 0x0001,
        /// <summary>
        /// The right mouse button is down
        /// </summary>
        RBUTTON = 0x0002,
        /// <summary>
        /// The SHIFT key is down
        /// </summary>
        SHIFT = 0x0004,
        /// <summary>
        /// The CTRL key is down
        /// </summary>
        CONTROL = 0x0008,
        /// <summary>
        /// The middle mouse button is down
        /// </summary>
        MBUTTON = 0x0010,
    }

    ///<summary>
    /// Defines the type of registry data in CERegistryValue.ValueType
    ///</summary>
    public enum RegistryValueKind
    {
        /// <summary>
        /// The value type not specified or not listed in the preceding table is not supported by the
        /// registry functions
        /// </summary>
        Unknown = 0,
        /// <summary>
        /// A null-terminated string
        /// </summary>
        String = 1,
        /// <summary>
        /// A null-terminated string that contains unexpanded references to environment variables 
        /// (for example, "%PATH%")
        /// </summary>
        ExpandString = 2,
        /// <summary>
        /// Binary data in any form
        /// </summary>
        Binary = 3,
        /// <summary>
        /// A 32-bit number
        /// </summary>
        DWord = 4,
        /// <summary>
        /// An array of null-terminated strings, terminated by two null characters
        /// </summary>
        MultiString = 7,
    }

    /// <summary>
    /// Defines the current time zone state
    /// </summary>
    public enum TimeZoneState
    {
        /// <summary>
        /// The time zone state is unknown
        /// </summary>
        Unknown,
        /// <summary>
        /// The time zone is currently set to standard time (no DST)
        /// </summary>
        Standard,
        /// <summary>
        /// The time zone is currently set to DST
        /// </summary>
        Daylight,
    }

}
