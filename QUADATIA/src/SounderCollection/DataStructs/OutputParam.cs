/*
 * Holds serial output settings: port name, baud rate, format and mode codes, and an enable flag.
 * Defaults are an empty port, 19200 baud, zero codes and output disabled. Only EnableOutput
 * notifies listeners: its setter raises OutputParamChanged when the value actually changes, while
 * the other setters store silently.
 */
namespace SounderCollection.DataStructs
{
    public partial class OutputParam
    {
        public delegate void OutputParamChangedHandler();

        /// <summary>
        /// Raised after EnableOutput switches, for example from false to true; setting the same
        /// value again raises nothing.
        /// </summary>
        public event OutputParamChangedHandler OutputParamChanged;

        private string PortNameField;

        public string PortName
        {
            get { return PortNameField; }
            set
            {
                // Equal values are skipped, but no event follows a change either.
                if (PortNameField != value)
                {
                    PortNameField = value;
                }
            }
        }

        private int BaundRateField = 19200;

        public int BaundRate
        {
            get { return BaundRateField; }
            set
            {
                if (BaundRateField != value)
                {
                    BaundRateField = value;
                }
            }
        }

        private int OutputFormatField = 0;

        public int OutputFormat
        {
            get { return OutputFormatField; }
            set
            {
                OutputFormatField = value;
            }
        }

        private int OutputModeField = 0;

        public int OutputMode
        {
            get { return OutputModeField; }
            set
            {
                OutputModeField = value;
            }
        }

        private bool EnableOutputField = false;

        public bool EnableOutput
        {
            get { return EnableOutputField; }
            set
            {
                if (EnableOutputField != value)
                {
                    EnableOutputField = value;
                    if (OutputParamChanged != null)
                    {
                        OutputParamChanged();
                    }
                }
            }
        }

        /// <summary>
        /// Repeats the field initializers, so a new instance always starts disabled at 19200 baud.
        /// </summary>
        public OutputParam()
        {
            BaundRateField = 19200;
            PortNameField = "";
            OutputFormatField = 0;
            EnableOutputField = false;
            OutputModeField = 0;
        }
    }
}
