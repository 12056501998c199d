namespace QUADATIA.CoordSetCE
{
    /// <summary>What a QUADATIATextBox accepts; Text, the default, attaches no input handler.</summary>
    public enum InputType
    {
        Text = 0,
        Angle,
        Latitude,
        Longitude,
        Numeric,
        Int
    }
}
