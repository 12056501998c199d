/*
 * Names each value the survey display can show, from fix quality and coordinates through depths
 * and vessel motion to water properties and ping rate.
 */
using System.Windows.Forms;
using System.Drawing.Imaging;
using SurveyLib;
using Crom.Controls.Docking;
using Crom.Controls;

namespace SingleSurvey.Controls
{
    /// <summary>
    /// 需要显示的内容
    /// </summary>
    public enum AllInfo
    {
        Status,StarNum,PDOP,LOG,Time,
        B,L,H,N,E,Height,HighDepth,LowDepth,Heading,
        Speed,WaterLevel,BottomElevation,SurveyLine,DataCollection,
        Marking ,Roll,Pitch,Heave,Headings,Draught,
        DepthDiff,Temp,SoundVolocity,PingRate
    }
}
