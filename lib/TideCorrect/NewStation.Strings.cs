using TideCorrect.Properties;

namespace TideCorrect
{
    public partial class NewStation
    {
        /// <summary>
        /// The station editor's hidden string table (the tide folder, file extension, number and
        /// date formats, file filters, layout keys): not decoded, every entry is empty.
        /// </summary>
        internal static object GetResourceString(int id)
        {
            return ResourceHost.StringTable.GetString(id);
        }

        internal static string GetInvalidInputMessage()
        {
            return Resources.InvalidInputMessage;
        }

        internal static string GetReadFailedMessage()
        {
            return Resources.ReadFailedMessage;
        }

        internal static string GetNoStationMessage()
        {
            return Resources.NoStationMessage;
        }

        internal static string GetSaveSucceededMessage()
        {
            return Resources.SaveSucceededMessage;
        }
    }
}
