/*
 * Enumerates fifteen text justification choices, from simple alignments to nine-position grid
 * placements.
 */
using DXFReader;
namespace DXFReader
{
    public enum TextJustifyType
    {
        /// <summary>
        /// Values number from zero in declaration order: Left is 0, BottomRight 14.
        /// </summary>
        Left, Center, Right, Aligned, Middle, Fit, TopLeft,
        TopCenter, TopRight, MiddleLeft, MiddleCenter, MiddleRight,
        BottomLeft, BottomCenter, BottomRight
    }
}
