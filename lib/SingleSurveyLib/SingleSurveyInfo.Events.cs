using System;

namespace SingleSurveyLib
{
    /// <summary>
    /// The survey window's events on its survey information (SurveyMainForm.Initialize/FormEvents.cs and .DeviceDispose.cs subscribe
    /// them): a manual mark asked for from outside the window (Tagging), and recording switched on or off
    /// (RecordingChanged).
    /// </summary>
    public partial class SingleSurveyInfo
    {
        /// <summary>A manual mark is asked for (the window marks the next sounding, as the Space key does).</summary>
        public event EventHandler Tagging;

        /// <summary>Recording was switched on or off.</summary>
        public event EventHandler RecordingChanged;
    }
}
