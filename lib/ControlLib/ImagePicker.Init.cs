namespace ControlLib
{
    /// <summary>
    /// The set-up the picker's constructor calls before it builds its image list: no cell under the pointer
    /// and no image picked yet.
    /// </summary>
    public partial class ImagePicker
    {
        private static void InitializeControl(ImagePicker picker)
        {
            picker.hoverIndex = -1;
            picker.selectedIndex = -1;
        }
    }
}
