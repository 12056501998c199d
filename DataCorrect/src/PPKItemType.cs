namespace DataCorrect
{
    /// <summary>
    /// PPK 某個項目類型
    /// </summary>
    public enum PPKItemType:int
    {
        /// <summary>
        /// None takes the default value zero, so an unassigned item reads as no field.
        /// </summary>
        None,
        B, L, N, E, H, Date, Time
    }
}
