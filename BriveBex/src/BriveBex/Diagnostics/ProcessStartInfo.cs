using System.Diagnostics;

namespace BriveBex.Diagnostics
{
	/// <summary>
	/// Specifies a set of values that are used when you start a process.
	/// </summary>
    public sealed class ProcessStartInfo
    {
        private string fileName;
        private string arguments;
        private bool useShellExecute;
        private string verb;
        private ProcessWindowStyle windowStyle;

		/// <summary>
		/// Creates a new instance of the <see cref="ProcessStartInfo"/> class.
		/// </summary>
        public ProcessStartInfo()
        {
            // The defaults are no file, no arguments, shell execution on and a normal window. Verb
            // is not assigned, so it stays null until set.
            fileName = null;
            arguments = null;
            // WindowStyle is only meaningful while this is true, according to its remarks.
            useShellExecute = true;
            windowStyle = ProcessWindowStyle.Normal;
        }

		/// <summary>
		/// Gets or sets the set of command-line arguments to use when starting the application.
		/// </summary>
		public string Arguments
        {
            get
            {
                return arguments;
            }
            set
            {
                arguments = value;
            }
        }

		/// <summary>
		/// Gets or sets the application or document to start.
		/// </summary>
		public string FileName
        {
            get
            {
                return fileName;
            }
            // Any string, including null, is stored unchecked. Nothing here tests that the file
            // exists.
            set
            {
                fileName = value;
            }
        }

		/// <summary>
		/// Gets or sets a value indicating whether to use the operating system shell to start the process.
		/// </summary>
        public bool UseShellExecute
        {
            get
            {
                return useShellExecute;
            }
            set
            {
                useShellExecute = value;
            }
        }

		/// <summary>
		/// Gets the verb to use when opening the application or document.
		/// </summary>
		public string Verb
        {
            get
            {
                return verb;
            }

            set
            {
                verb = value;
            }
        }

		/// <summary>
		/// Gets or sets the window state to use when the process is started.
		/// </summary>
		/// <remarks>Do not get or set a value for this property when the <see cref="UseShellExecute"/> property
		/// is <b>false</b>. This property defines whether the window of the started
		/// process is displayed normally, hidden, minimized, or maximized.</remarks>
		public ProcessWindowStyle WindowStyle
        {
            get
            {
                return windowStyle;
            }
            // The value is stored whatever UseShellExecute currently holds.
            set
            {
                windowStyle = value;
            }
        }

    }
}
