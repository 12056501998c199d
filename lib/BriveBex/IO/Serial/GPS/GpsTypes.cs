using System;

namespace BriveBex.IO.Serial.GPS
{
    // What a GPS receiver reports and its link goes through. The GPS class of BriveBex holds only its state
    // fields and event signatures: these types stand there without members, for nothing reads or builds them.

    /// <summary>The state of the link to the receiver.</summary>
    public enum States
    {
    }

    /// <summary>The receiver's status.</summary>
    public enum StatusType
    {
    }

    /// <summary>A step of finding the receiver's port and rate.</summary>
    public enum AutoDiscoverStates
    {
    }

    /// <summary>The fix mode (manual or automatic 2D/3D).</summary>
    public enum Fix_Mode
    {
    }

    /// <summary>The fix quality indicator.</summary>
    public enum Fix_Indicator
    {
    }

    /// <summary>The fix type (none, 2D, 3D).</summary>
    public enum Fix_Type
    {
    }

    /// <summary>The fix type mode.</summary>
    public enum Fix_TypeMode
    {
    }

    /// <summary>A reported position.</summary>
    public class Position
    {
    }

    /// <summary>A reported movement (speed and course).</summary>
    public class Movement
    {
    }

    /// <summary>A satellite in view.</summary>
    public class Satellite
    {
    }

    /// <summary>A sentence received from the receiver.</summary>
    public class GpsSentenceEventArgs : EventArgs
    {
    }
}
