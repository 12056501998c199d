using System.Text;
using HCollector.DataSturct;

namespace DeviceConnect
{
    /// <summary>
    /// The parsed result of a compass or attitude reading as the device pages show it: the time, then
    /// heading, roll, pitch (degrees) and heave (metres), one a line.
    /// </summary>
    internal static class CompassText
    {
        internal static string Format(CompassInfo info)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine();
            sb.AppendLine(Units.ToDateTime(info.Time));
            sb.AppendLine(Properties.Resources.HeadingLabel + info.Heading.ToString("F3") + "°");
            sb.AppendLine(Properties.Resources.RollLabel + info.Roll.ToString("F3") + "°");
            sb.AppendLine(Properties.Resources.PitchLabel + info.Pitch.ToString("F3") + "°");
            sb.AppendLine(Properties.Resources.HeaveLabel + info.Heave.ToString("F3"));
            return sb.ToString();
        }
    }
}
