namespace HiMAX.Common.FunctionLib
{
    /// <summary>
    /// How the sounder's data is provided (PortsParam.DataProvideMode). The settings keep it as a number;
    /// no code names a member.
    /// </summary>
    public enum DataProvideMode
    {
    }
}
