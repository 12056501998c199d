using System.Drawing;

namespace SounderGraph._1.WaveImage
{
    /// <summary>
    /// The set-up the echogram's constructor calls before it builds its layers: a one-colour table (the
    /// one WaveColorList falls back to) until the window sets the scheme's colours, and the white
    /// background brushes of the wave and ruler layers.
    /// </summary>
    public partial class EchoDisplay
    {
        private static void InitializeControl(EchoDisplay display)
        {
            display.waveColorList = new Color[] { Color.Red };
            display.waveBrush = WindowsAPI.GDI.CreateSolidBrush(ColorToGdi(Color.White));
            display.rulerBrush = WindowsAPI.GDI.CreateSolidBrush(ColorToGdi(Color.White));
        }
    }
}
