/*
 * Numbers the output formats explicitly from 1 to 16, so that no member equals the default value
 * 0.
 */
namespace SingleSurvey.Controls
{
    public enum OutPutFormat
    {
        GGAOri = 1,
        GGAOffset = 2,
        HDSFIX = 3,
        custom = 4,
        GGU = 5,
        GXY = 6,
        xyhz = 7,
        xyhzdss = 8,
        EA440 = 9,
        RMC = 10,
        Wave = 11,
        USV = 12,
        txyzh = 13,
        All=14,
        Connect = 15,
        xyhzv = 16
    }
}
