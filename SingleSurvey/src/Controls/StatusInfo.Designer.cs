namespace SingleSurvey.Controls
{
    using WeifenLuo.WinFormsUI.Docking;
    
    
    public partial class StatusInfo : DockContent {
    }
}
