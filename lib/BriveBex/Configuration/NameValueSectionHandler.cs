using System.Collections.Specialized;
using System.Xml;

namespace BriveBex.Configuration
{
    /// <summary>
    /// Reads a name/value configuration section: its add elements (key, value) set entries, remove elements
    /// drop one, clear drops all, on top of a copy of the parent's entries.
    /// </summary>
    internal static class NameValueSectionHandler
    {
        internal static object CreateStatic(object parent, XmlNode section)
        {
            NameValueCollection result = parent == null ? new NameValueCollection() : new NameValueCollection((NameValueCollection)parent);
            foreach (XmlNode child in section.ChildNodes)
            {
                if (child.NodeType != XmlNodeType.Element)
                {
                    continue;
                }
                XmlAttribute key = child.Attributes["key"];
                switch (child.Name)
                {
                    case "add":
                        if (key == null)
                        {
                            throw new ConfigurationException("The add element has no key attribute.", child);
                        }
                        XmlAttribute value = child.Attributes["value"];
                        result[key.Value] = value == null ? string.Empty : value.Value;
                        break;
                    case "remove":
                        if (key == null)
                        {
                            throw new ConfigurationException("The remove element has no key attribute.", child);
                        }
                        result.Remove(key.Value);
                        break;
                    case "clear":
                        result.Clear();
                        break;
                    default:
                        throw new ConfigurationException("Unrecognized element " + child.Name + ".", child);
                }
            }
            return result;
        }
    }
}
