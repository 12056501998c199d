/*
 * Byte-backed mode set with implicit values Normal 0, Pause 1 and GoHome 2.
 */
using RenvoMex.IndustrialCtrls.Base;

namespace SounderCollection._2.DataStructs.USVDataStuct
{
    public enum WorkMode:byte
    {
        Normal,
        Pause,
        GoHome,
    }
}
