using System;
using System.Xml;

namespace BriveBex.Configuration
{
    /// <summary>
    /// Thrown when a configuration error has occurred.
    /// </summary>
    public class ConfigurationException : System.SystemException
    {
        /// <summary>
        /// Unset unless one of the file-and-line constructors was used; then filename stays null
        /// and line stays 0, so readers must treat 0 as "no line known".
        /// </summary>
        string filename;
        int line;

        /// <summary>
        /// Initializes a new instance of the Exception class. This is a public 
        /// constructor.
        /// </summary>
        public ConfigurationException() : base () {}
        
        /// <summary>
        /// Initializes a new instance of the Exception class with its 
        /// message field set to message. This is a public constructor.
        /// </summary>
        /// <param name="message">The message which is to be associated with this 
        /// exception instance.</param>
        public ConfigurationException(string message) : base(message) {}

        /// <summary>
        /// Initializes a new instance of the Exception class with its 
        /// message field set to message and its innerException field set to inner. This
        /// is a public constructor.
        /// </summary>
        /// <param name="message">The message which is to be associated with this 
        /// exception instance.</param>
        /// <param name="inner">The inner exception which is to be associated with
        /// this exception instance.</param>
        public ConfigurationException(string message, Exception inner) : base(message, inner) {}

        /// <summary>
        /// Initializes a new instance of the Exception class with its 
        /// message field set to message, and file name and line number.
        /// </summary>
        /// <param name="message">The message which is to be associated with this 
        /// exception instance.</param>
        /// <param name="filename">The file in which the error occurred.</param>
        /// <param name="line">The line in the file on which the error occurred.</param>
        public ConfigurationException(string message, string filename, int line) : base(message) {this.filename = filename; this.line = line;}

        /// <summary>
        /// Initializes a new instance of the Exception class with its 
        /// message field set to message, its innerException field set to inner, and
        /// a line and file name.
        /// </summary>
        /// <param name="message">The message which is to be associated with this 
        /// exception instance.</param>
        /// <param name="inner">The inner exception which is to be associated with
        /// this exception instance.</param>
        /// <param name="filename">The file in which the error occurred.</param>
        /// <param name="line">The line in the file on which the error occurred.</param>
        public ConfigurationException(string message, Exception inner, string filename, int line) : base(message, inner) {this.filename = filename; this.line = line;}

        public ConfigurationException(string message, XmlNode node) : this(message, GetXmlNodeFilename(node), GetXmlNodeLineNumber(node)) {}

        /// <summary>
        /// Attempts to determine an XmlNode's Filename origin, if available.
        /// </summary>
        /// <param name="node">The XmlNode to inspect.</param>
        /// <returns>If a Filename field is associated with the node, return it.
        /// Otherwise, returns an empty string.</returns>
        public static string GetXmlNodeFilename(XmlNode node) {
            // Only nodes built as XmlNodeLineInfo carry their origin; any other node, including
            // null, falls through to the empty string rather than throwing.
            if (node is XmlNodeLineInfo)
                return ((XmlNodeLineInfo)node).Filename; 
            else
                return String.Empty;
        }

        /// <summary>
        /// Attempts to determine an XmlNode's line number origin, if available.
        /// </summary>
        /// <param name="node">The XmlNode to inspect.</param>
        /// <returns>If a LineNumber field is associated with the node, return it.
        /// Otherwise, returns 0.
        /// </returns>
        public static int GetXmlNodeLineNumber(XmlNode node) {
            // Mirrors GetXmlNodeFilename: 0 means the node carries no line information, since real
            // line numbers start at 1.
            if (node is XmlNodeLineInfo) 
                return ((XmlNodeLineInfo)node).LineNumber; 
            else
                return 0;
        }
    }
}
