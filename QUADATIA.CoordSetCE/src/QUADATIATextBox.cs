/*
 * Routes a text box's value through one of several input helpers (angle, latitude, longitude,
 * floating-point number, integer), chosen by InputType. Each helper is created once in the
 * constructor, and at most one is attached to the box through Regist at any time. The data, Text,
 * Sign, Max and Min properties switch on the current input type and forward to the attached
 * helper, so what they read or write depends on InputType having been set first. In Text mode no
 * helper is attached, the box acts as a plain TextBox, and data parses the text directly. Gaining
 * focus selects all text, and mouse-up passes the text back through the switching Text setter.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Text.RegularExpressions;
namespace QUADATIA.CoordSetCE
{
    /// <summary>
    /// Summary for QUADATIATextBox
    /// </summary>
    public class QUADATIATextBox : TextBox
    {
        /// <summary>
        /// There is one helper per input type for the life of the box; changing InputType detaches
        /// and attaches these same instances rather than creating new ones.
        /// </summary>
        AngleInput angle;
        LatitudeInput latitude;
        LongitudeInput longitude;
        NumberInput num;
        IntNumberInput intnum;
        /// <summary>
        /// Holds the enum's default value until InputType is assigned, and no helper is registered
        /// before that assignment.
        /// </summary>
        InputType _inputtype;
        string _title;


        public QUADATIATextBox()
            : base()
        {
            // Starts empty to match the DefaultValue attribute on CaptionText.
            _title = string.Empty;
            latitude = new LatitudeInput();
            angle = new AngleInput();
            longitude = new LongitudeInput();
            num = new NumberInput();
            intnum = new IntNumberInput();
            InitializeComponent();
        }

        /// <summary>
        /// Only stored here; nothing else in this class reads it.
        /// </summary>
        [DefaultValue("")]
        public string CaptionText
        {
            get { return _title; }
            set { _title = value; }
        }
        public InputType InputType
        {

            get { return _inputtype; }
            set
            {
                // Assigning the current type again returns early, so the attached helper is not
                // detached and registered a second time.
                if (_inputtype == value)
                    return;
                _inputtype = value;
                // Every helper is detached before the new one is attached, so at most one remains
                // registered afterwards; Text mode attaches none.
                angle.UnRegist();
                latitude.UnRegist();
                longitude.UnRegist();
                num.UnRegist();
                intnum.UnRegist();
                switch (value)
                {
                    case InputType.Angle: angle.Regist(this);
                        break;
                    case InputType.Latitude: latitude.Regist(this);
                        break;
                    case InputType.Longitude: longitude.Regist(this);
                        break;
                    case InputType.Numeric: num.Regist(this);
                        break;
                    case InputType.Int: intnum.Regist(this);
                        break;
                }


            }
        }
        /// <summary>
        /// Angle, Latitude and Longitude modes return radians from their helper, and Int mode
        /// widens the helper's integer to double.
        /// </summary>
        public double data
        {
            get
            {
                InputType type = _inputtype;
                switch (type)
                {
                    case InputType.Angle:
                        return angle.Radian;
                    case InputType.Latitude:
                        return latitude.latRadian;
                    case InputType.Longitude:
                        return longitude.longRadian;
                    case InputType.Numeric:
                        return num.Number;
                    case InputType.Int:
                        return intnum.Number;
                    case InputType.Text:
                    default:
                        // In Text mode a number is parsed only when the whole text matches the
                        // pattern of an optional sign and decimal digits. Anything else gives 0.
                        if (Regex.Match(this.Text, @"^[\-\+]?(?:[0-9]+\.?[0-9]*|\.[0-9]+)$").Success)
                            return double.Parse(Text);
                        else
                            return 0;
                }
            }
            set
            {
                // Text mode ignores the value, while the other modes hand it to their helper. Int
                // mode casts toward zero, so 2.9 becomes 2 and -2.9 becomes -2.
                InputType type = _inputtype;
                switch (type)
                {
                    case InputType.Angle:
                        angle.Radian = value;
                        break;
                    case InputType.Latitude:
                        latitude.latRadian = value;
                        break;
                    case InputType.Longitude:
                        longitude.longRadian = value;
                        break;
                    case InputType.Numeric:
                       num.Number = value;
                        break;
                    case InputType.Int:
                        intnum.Number = (int)value;
                        break;
                    case InputType.Text:
                        break;
                }
                // Repaints in every mode, including Text, where nothing was stored.
                this.Invalidate();
            }
        }
        /// <summary>
        /// Declared without override, so it hides TextBox.Text, and code that holds the box as a
        /// TextBox or Control reaches the base property instead of this switch. The getter always
        /// returns the base text.
        /// </summary>
        public string Text
        {
            get
            {
                return (string)base.Text;
            }
            set
            {
                // In helper modes the value goes to the helper's strText and base.Text is not set
                // here; Text mode and any unlisted value write base.Text directly.
                InputType type = _inputtype;
                switch (type)
                {
                    case InputType.Angle:
                        angle.strText = value;
                        break;
                    case InputType.Latitude:
                        latitude.strText = value;
                        break;
                    case InputType.Longitude:
                        longitude.strText = value;
                        break;
                    case InputType.Numeric:
                        num.strText = value;
                        break;
                    case InputType.Int:
                        intnum.strText = value;
                        break;
                    case InputType.Text:
                    default:
                        base.Text = value;
                      return;
                }

            }
        }


        /// <summary>
        /// Only Int mode keeps a stored flag; every other mode reports true and ignores writes.
        /// </summary>
        public bool Sign
        {
            get
            {
                switch (_inputtype)
                {
                    case InputType.Numeric:
                    case InputType.Angle:
                    case InputType.Latitude:
                    case InputType.Longitude:
                        return true;
                    case InputType.Int:
                        return intnum.sign;
                    default:
                        return true;
                }
            }
            set
            {
                InputType type = _inputtype;
                switch (type)
                {
                    case InputType.Angle:
                    case InputType.Latitude:
                    case InputType.Longitude:
                    case InputType.Numeric:
                        return;
                    case InputType.Int:
                        intnum.sign = value;
                        break;
                    case InputType.Text:
                        return;
                }
            }
        }
        /// <summary>
        /// The getter gives double.MaxValue for the floating-point modes, the integer helper's
        /// limit for Int, and 0 for Text.
        /// </summary>
        public double Max
        {
            get
            {
                InputType type = _inputtype;
                switch (type)
                {
                    case InputType.Angle:
                    case InputType.Latitude:
                    case InputType.Longitude:
                    case InputType.Numeric:
                        return double.MaxValue;
                    case InputType.Int:
                        return this.intnum.maxvalue;
                    case InputType.Text:
                        return 0;
                    default:
                        return 0;
                }
            }
            set
            {
                // Every mode except Text writes the integer helper's limit as a truncated int, so
                // a value set while in Angle mode is still held by that helper if the box later
                // switches to Int.
                InputType type = _inputtype;
                switch (type)
                {
                    case InputType.Angle:
                    case InputType.Latitude:
                    case InputType.Longitude:
                    case InputType.Numeric:
                    case InputType.Int:
                        intnum.maxvalue = (int)value;
                        break;
                    case InputType.Text:
                        break;
                    default:
                        return;
                }
            }
        }
        public double Min
        {
            get
            {
                // Unlike Max, this returns the integer helper's minvalue for every mode except
                // Text, which leaves the switch and reaches the return 0 below.
                InputType type =_inputtype;
                switch (type)
                {
                    case InputType.Angle:
                    case InputType.Latitude:
                    case InputType.Longitude:
                    case InputType.Numeric:
                    case InputType.Int:
                        return intnum.minvalue;
                    case InputType.Text:
                        break;
                    default:
                        return 0;
                }
return 0;
            }
            set
            {
                // As in Max, every non-Text mode writes a truncated int into the integer helper's
                // minvalue.
                InputType type = _inputtype;
                switch (type)
                {
                    case InputType.Angle:
                    case InputType.Latitude:
                    case InputType.Longitude:
                    case InputType.Numeric:
                    case InputType.Int:
                        intnum.minvalue =  (int)value;
                        break;
                    case InputType.Text:
                        break;
                    default:
                        return;
                }
            }
        }

        /// <summary>
        /// The base handler runs first, then the whole text is selected so that typing replaces it.
        /// </summary>
        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            this.SelectAll();
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            // Assigning the text to itself sends it through the switching setter, so in helper
            // modes the helper receives the current text through strText before base mouse-up
            // handling runs.
            this.Text = this.Text;
            base.OnMouseUp(e);
        }



        /// <summary>
        /// The designer container is disposed only on an explicit Dispose call, while the base
        /// cleanup runs in both cases.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }



        #region Component Designer generated code
        /// <summary> 
        /// Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>

        private IContainer components;

        // NOTE: The following procedure is required by the Windows Form Designer
        // It can be modified using the Windows Form Designer.  
        // Do not modify it using the code editor.
        void InitializeComponent()
        {
            this.SuspendLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
