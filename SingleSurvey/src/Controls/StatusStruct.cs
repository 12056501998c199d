/*
 * Groups status readings into holder classes whose fields are each a BaseStruct record: table
 * position, display text, field key, raw and shown value, and a selected flag. AllStatusInfo wraps
 * one GPSStatus, while AttitudeStatus and SurveyStatus group motion and survey readings. Each
 * constructor creates every field, so no field starts null. Only GPSStatus labels its fields,
 * taking Name from AllInfo and Text from Resources; the other groups leave those unset.
 */
using WeifenLuo.WinFormsUI.Docking;
using SingleSurvey.Properties;
namespace SingleSurvey.Controls
{
    public class AllStatusInfo
    {
        public GPSStatus GPSStatusInfo { get; set; }
        /// <summary>
        /// Creates the GPS group at once, so GPSStatusInfo is never null after construction; this
        /// class holds no attitude or survey group.
        /// </summary>
        public AllStatusInfo()
        {
            GPSStatusInfo = new GPSStatus();
        }
    }
    public class AttitudeStatus
    {
        public BaseStruct Roll;
        public BaseStruct Pitch;
        public BaseStruct Heave;
        public BaseStruct Heading;

        /// <summary>
        /// Fields start blank, with Text null and Name unset, until a caller labels them.
        /// </summary>
        public AttitudeStatus( )
        {
            Roll = new BaseStruct();
            Pitch = new BaseStruct();
            Heave = new BaseStruct();
            Heading = new BaseStruct();
        }
    }
    public class SurveyStatus
    {
        public BaseStruct HighDepth;
        public BaseStruct LowDepth;
        public BaseStruct Heading;
        public BaseStruct Speed;
        public BaseStruct WaterLevel;
        public BaseStruct BottomElevation;
        public BaseStruct SurveyLine;
        public BaseStruct DataCollection;
        public BaseStruct Marking;
        /// <summary>
        /// Like AttitudeStatus, creates each of the nine fields blank and leaves labelling to the
        /// caller.
        /// </summary>
        public SurveyStatus( )
        {
            HighDepth = new BaseStruct();
            LowDepth = new BaseStruct();
            Heading = new BaseStruct();
            Speed = new BaseStruct();
            WaterLevel = new BaseStruct();
            BottomElevation = new BaseStruct();
            SurveyLine = new BaseStruct();
            DataCollection = new BaseStruct();
            Marking = new BaseStruct();
       
        }
    }
    public class GPSStatus
    {
        public BaseStruct StarNum;
        public BaseStruct PDOP;
        public BaseStruct Time;
        public BaseStruct B;
        public BaseStruct L;
        public BaseStruct H;
        public BaseStruct N;
        public BaseStruct E;
        public BaseStruct Height;
        public GPSStatus( )
        {
            StarNum = new BaseStruct();
            PDOP = new BaseStruct();
            Time = new BaseStruct();
            B = new BaseStruct( );
            L = new BaseStruct();
            H = new BaseStruct();
            N = new BaseStruct();
            E = new BaseStruct();
            Height = new BaseStruct();

            // Pairs each field with its AllInfo key, so a row can be matched by Name.
            StarNum.Name = AllInfo.StarNum;
            PDOP.Name = AllInfo.PDOP;
            Time.Name = AllInfo.Time;
            B.Name = AllInfo.B;
            L.Name = AllInfo.L;
            H.Name = AllInfo.H;
            N.Name = AllInfo.N;
            E.Name = AllInfo.E;
            Height.Name = AllInfo.Height;

            // Display labels come from the resource strings, one for each field.
            StarNum.Text = Resources.StarNum;
            PDOP.Text = Resources.PDOP;
            Time.Text = Resources.Time;
            B.Text = Resources.B;
            L.Text = Resources.L;
            H.Text = Resources.H;
            N.Text = Resources.N;
            E.Text = Resources.E;
            Height.Text = Resources.Height;
        }
    }

    /// <summary>
    /// One displayed reading. Value holds the number and ViewValue the text shown; nothing here
    /// keeps the two in step.
    /// </summary>
    public class BaseStruct
    {
        /// <summary>
        /// 所在表格中的位置序号
        /// </summary>
        public int Number;
        /// <summary>
        /// 显示中文
        /// </summary>
        public string Text;
        /// <summary>
        /// 字段名
        /// </summary>
        public AllInfo Name;
        public double Value;
        /// <summary>
        /// 显示的数字
        /// </summary>
        public string ViewValue;
        /// <summary>
        /// 是否被选中
        /// </summary>
        public bool IsSelected;
        /// <summary>
        /// Leaves Name at its type default, unlike the two-argument form, which sets it.
        /// </summary>
        public BaseStruct( )
        {
            Number = 0;
            Text = null;
            ViewValue = null;
            Value = 0;
            IsSelected = false;
        }
        public BaseStruct( AllInfo name, string text )
        {
            Number = 0;
            Name = name;
            Text = text;
            ViewValue = null;
            Value = 0;
            IsSelected = false;
        }


    }

}
