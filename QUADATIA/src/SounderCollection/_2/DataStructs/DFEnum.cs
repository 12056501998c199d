/*
 * Groups the control commands Stop, Start, Import and Export, numbered 0 to 3, under DFEnum.
 */
namespace SounderCollection._2.DataStructs
{
    public class DFEnum
    {
        public enum DFControlCommand { Stop = 0, Start = 1, Import = 2, Export = 3 }
    }
}
