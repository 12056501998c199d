namespace HCollector.FunctionClass
{
    /// <summary>
    /// Coordinate settings of a project: the dam configuration it uses (its file is
    /// "DamName_大坝配置.nmx" in the project's dam folder) and the reference point X, Y, H.
    /// </summary>
    public class ProjectCoord
    {
        public string DamName = "";
        public double TruckX;
        public double TruckY;
        public double TruckH;
    }
}
