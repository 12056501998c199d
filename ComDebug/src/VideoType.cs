/*
 * Names video device kinds by fixed integer; NONE is zero and 6 and 9 have no name.
 */
namespace ComDebug
{
    public enum VideoType
    {
        NONE = 0,
        SOUTH = 1,              //南方卫视
        TRANSEOT = 2,           //创维
        TRIMTALK = 3,           //创维天地通
        TRIMARK3 = 4,           //创维TRIMARK3
        TRIMATALK450 = 5,       //创维TRIMTALK450
        T_4_FSK = 7,            //T_4_FSK
        SATEL = 8,               //上海施特电子
        QUADATIA = 10
    }
}
