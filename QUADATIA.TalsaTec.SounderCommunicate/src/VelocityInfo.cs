/*
 * Holds one decoded sound-velocity reading with its timestamp and validity flag; Reset returns it
 * to the invalid state that the protocol's parsers fall back to on error.
 */
using System;
using QUADATIA.CommunicationLibrary;
using QUADATIA.TalsaTec.SounderCollection;

namespace QUADATIA.TalsaTec.SounderCommunicate
{
    /// <summary>
    /// 多波束通讯 - 声速数据
    /// </summary>
    public class VelocityInfo : IDataType
    {
        public double SounderVelocity;  //声速 

        public DateTime VDate;

        public bool IsDataNormal;

        public virtual void Reset()
        {
            IsDataNormal = false;
            SounderVelocity = 1445; //多波束表示无效值为1445(单位：m/s)
            VDate = new DateTime();
        }
    }
}
