namespace HCollector.FunctionClass
{
    /// <summary>A project's identification; its number names the project's plan line file.</summary>
    public class ProjectInfo
    {
        public string ProjectNumber = "";
    }
}
