/*
 * Sixteen border styles numbered 0 to 15 in declaration order, from None to SunkenOuter, so every
 * value fits in four bits.
 */
namespace XComponent.SliderBar
{
    public enum MACBorderStyle
    {
        None = 0,
        Dashed = 1,
        Dotted = 2,
        Inset = 3,
        Outset = 4,
        Solid = 5,
        Adjust = 6,
        Bump = 7,
        Etched = 8,
        Flat = 9,
        Raised = 10,
        RaisedInner = 11,
        RaisedOuter = 12,
        Sunken = 13,
        SunkenInner = 14,
        SunkenOuter = 15
    }

}
