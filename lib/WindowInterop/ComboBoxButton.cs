namespace WindowInterop
{
    /// <summary>
    /// The state of a combo box's drop-down button as GetComboBoxInfo reports it (STATE_SYSTEM_ flags).
    /// </summary>
    public enum ComboBoxButton
    {
        None = 0,
        Pressed = 0x8,
        Invisible = 0x8000
    }
}
