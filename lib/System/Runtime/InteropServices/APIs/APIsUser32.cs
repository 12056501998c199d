namespace System.Runtime.InteropServices.APIs
{
    /// <summary>
    /// user32 functions the windows call directly.
    /// </summary>
    public static class APIsUser32
    {
        /// <summary>
        /// Releases the mouse capture, so a window can then be dragged by a system command.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern bool ReleaseCapture();
    }
}
