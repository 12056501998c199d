using HCollector.FunctionClass.DataStruct;
using QUADATIA.CommunicationLibrary;

namespace ComDebug
{
    /// <summary>
    /// The averaging dialog of the debugger started on its own (without a project): it averages B, L, H
    /// only, as there is no project coordinate system to take x, y, h in.
    /// </summary>
    public class FrmSmoothIndependent : FrmSmooth
    {
        public FrmSmoothIndependent(QuadatiaGps gps, double antH)
            : base(gps, antH)
        {
        }

        protected override void Project(Position point)
        {
        }
    }
}
