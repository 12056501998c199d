/*
 * Converts degrees to radians in single precision, so 180 gives about 3.14159.
 */
using System;

namespace RenvoMex.IndustrialCtrls.Utils
{
    public class LBMath
    {
        public static float GetRadian(float val)
        {
            float ret = 0;
            ret = (float)((Math.PI * val) / 180);
            return ret;
        }
    }
}
