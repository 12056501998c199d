/*
 * Builds a name/value configuration section by merging the section's own entries over the
 * parent's, then, if a file attribute names a file that exists beside the configuration file,
 * merging that file's root element on top of them.
 */
using System;
using System.IO;
using System.Xml;
using System.Configuration;

namespace BriveBex.Configuration
{
	/// <summary>
	/// Summary description for NameValueFileSectionHandler.
	/// </summary>
	public class NameValueFileSectionHandler : IConfigurationSectionHandler
	{
		public virtual object Create(Object parent, Object configContext, XmlNode section)
		{
			string keyAttribValue;
			XmlNode keyAttrib;
			Object config;

			config = parent;

			XmlNamedNodeMap sectionAtts;
			XmlNodeLineInfo lineInfo;

			sectionAtts = section.Attributes;

			// The attribute is removed, not just read, so the inline merge below does not see it
			// as one of the section's attributes.
			keyAttrib = sectionAtts.RemoveNamedItem("file");

			// merge the section itself
			config = NameValueSectionHandler.CreateStatic(config, section);

			if(keyAttrib == null)
			{
				return config;
			}

			keyAttribValue = (String)(keyAttrib.Value);

			if(keyAttribValue.Length == 0)
			{
				return config;
			}

			lineInfo = keyAttrib as XmlNodeLineInfo;

			if (lineInfo == null)
			{
				return null;
			}

			string peekPath;

			// The name is resolved against the folder of the configuration file that holds the
			// attribute, so a value of extra.config in a file under dir gives dir/extra.config; if
			// no such file exists, only the inline entries are kept.
			peekPath = Path.GetDirectoryName(lineInfo.Filename);
			peekPath = Path.Combine(peekPath, keyAttribValue);

			// if the file exists, load it
			if(File.Exists(peekPath))
			{
				ConfigXmlDocument peekDoc;
				peekDoc = new ConfigXmlDocument();

				try
				{
					peekDoc.Load(peekPath);
				}
				catch(XmlException xe)
				{
					throw new ConfigurationException(xe.Message, xe, peekPath, xe.LineNumber);
				}

				// The external file's root must have the same element name as this section, or a
				// ConfigurationException is raised that points at that root.
				if(section.Name != peekDoc.DocumentElement.Name)
				{
					throw new ConfigurationException("Element names clash in the configuration files", peekDoc.DocumentElement );
				}

				// merge config
				config = NameValueSectionHandler.CreateStatic(config, peekDoc.DocumentElement);
			}

			return config;
		}
	}
}
