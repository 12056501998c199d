namespace HCollector.Controls
{
    /// <summary>Base of the suite's settings windows (038's MapSettingForm); a SkinForm with nothing added that its callers use.</summary>
    public class FlashForm : SkinForm
    {
    }
}
