/*
 * Plain data types for a ruler and waveform: tick-mark kinds, a mark record, and display
 * direction.
 */
namespace SounderGraph._1.WaveImage
{
    /// <summary>
    /// 主刻度、从刻度
    /// </summary>
    public enum MarkType
    {
        MainScale,
        NormalSubscale,
        MidSubscale
    }
    /// <summary>
    /// As a mutable struct, assigning it copies all three fields, so later edits don't affect the
    /// copy.
    /// </summary>
    public struct RulerMark
    {
        public MarkType type;

        public int offset;
        public double scale;
    }
    /// <summary>
    /// 波形显示方向
    /// </summary>
    public enum WaveFrameDirection
    {
        ToLeft, ToRight,
    }
}
