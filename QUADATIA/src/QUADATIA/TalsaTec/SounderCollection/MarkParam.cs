/*
 * Holds the display settings for marks: an overall show flag, per-detail show flags, two colors,
 * head text and a text font, plus a mode value and a command byte array. Each property setter
 * compares the new value with the stored one and raises MarkParamChange only when they differ, so
 * subscribers react once per real change. MarkM and MarkCMD are plain fields and raise nothing.
 * The constructor writes the backing fields directly, so no event fires during construction.
 */
using System.Drawing;

namespace QUADATIA.TalsaTec.SounderCollection
{

	public partial class MarkParam
	{
		/// <summary>
		/// Carries no arguments, so handlers must read the current values back from this object.
		/// </summary>
		public delegate void EventHandleMarkParam();
		public enum MarkModle
		{
			Auto,
			HandM,
			Outside
		}
		/// <summary>
		/// The constructor does not set this, so it stays null until assigned, and writing it
		/// raises no event.
		/// </summary>
		public byte[] MarkCMD;
		public MarkModle MarkM;
		/// <summary>
		/// Raised after the backing field is updated, so handlers already see the new value.
		/// </summary>
		public event EventHandleMarkParam MarkParamChange;
		private bool isShowMark;
		private Color privateMarkLineColor;
		private Color privateMarkColor;
		private string privateMarkHeadText;
		private Font privateMarkTextFont;
		private bool isShowMarkHead;
		private bool isShowMarkCode;
		private bool isShowMarkTime;
		private bool isShowMarkDepth;
		private bool isShowMarkCoordinate;
		public bool IsShowMark
		{
			get
			{
				return this.isShowMark;
			}
			set
			{
				if (this.isShowMark != value)
				{
					this.isShowMark = value;
					if (this.MarkParamChange != null)
					{
						this.MarkParamChange();
					}
				}
			}
		}
		public Color MarkLineColor
		{
			get
			{
				return this.privateMarkLineColor;
			}
			set
			{
				// Color equality also compares whether a color is named. Setting Color.FromArgb
				// with LightBlue's ARGB values over the default LightBlue therefore still counts
				// as a change and raises the event.
				if (!(this.privateMarkLineColor != value))
				{
					return;
				}
				this.privateMarkLineColor = value;
				if (this.MarkParamChange != null)
				{
					this.MarkParamChange();
				}
			}
		}
		public Color MarkColor
		{
			get
			{
				return this.privateMarkColor;
			}
			set
			{
				if (!(this.privateMarkColor != value))
				{
					return;
				}
				this.privateMarkColor = value;
				if (this.MarkParamChange != null)
				{
					this.MarkParamChange();
				}
			}
		}
		public string MarkHeadText
		{
			get
			{
				return this.privateMarkHeadText;
			}
			set
			{
				// String != compares content, so an equal string from elsewhere raises nothing,
				// while null against the default "" counts as a change.
				if (!(this.privateMarkHeadText != value))
				{
					return;
				}
				this.privateMarkHeadText = value;
				if (this.MarkParamChange != null)
				{
					this.MarkParamChange();
				}
			}
		}
		public Font MarkTextFont
		{
			get
			{
				return this.privateMarkTextFont;
			}
			set
			{
				// Font defines no == operator, so this compares references. A new Font with the
				// same family and size still raises the event.
				if (!(this.privateMarkTextFont != value))
				{
					return;
				}
				this.privateMarkTextFont = value;
				if (this.MarkParamChange != null)
				{
					this.MarkParamChange();
				}
			}
		}
		public bool IsShowMarkHead
		{
			get
			{
				return this.isShowMarkHead;
			}
			set
			{
				if (this.isShowMarkHead != value)
				{
					this.isShowMarkHead = value;
					if (this.MarkParamChange != null)
					{
						this.MarkParamChange();
					}
				}
			}
		}
		public bool IsShowMarkCode
		{
			get
			{
				return this.isShowMarkCode;
			}
			set
			{
				if (this.isShowMarkCode != value)
				{
					this.isShowMarkCode = value;
					if (this.MarkParamChange != null)
					{
						this.MarkParamChange();
					}
				}
			}
		}
		public bool IsShowMarkTime
		{
			get
			{
				return this.isShowMarkTime;
			}
			set
			{
				if (this.isShowMarkTime != value)
				{
					this.isShowMarkTime = value;
					if (this.MarkParamChange != null)
					{
						this.MarkParamChange();
					}
				}
			}
		}
		public bool IsShowMarkDepth
		{
			get
			{
				return this.isShowMarkDepth;
			}
			set
			{
				if (this.isShowMarkDepth != value)
				{
					this.isShowMarkDepth = value;
					if (this.MarkParamChange != null)
					{
						this.MarkParamChange();
					}
				}
			}
		}
		public bool IsShowMarkCoordinate
		{
			get
			{
				return this.isShowMarkCoordinate;
			}
			set
			{
				if (!(this.isShowMarkCoordinate != value))
				{
					return;
				}
				this.isShowMarkCoordinate = value;
				if (this.MarkParamChange != null)
				{
					this.MarkParamChange();
				}
			}
		}
		/// <summary>
		/// Marks start hidden overall, but every detail flag starts on. Turning IsShowMark on later
		/// therefore shows head, code, time, depth and coordinate together.
		/// </summary>
		public MarkParam()
		{
			this.isShowMark = false;
			this.privateMarkLineColor = Color.LightBlue;
			this.privateMarkColor = Color.LightBlue;
			this.privateMarkHeadText = "";
			this.privateMarkTextFont = new Font("宋体", 12f);
			this.MarkM = MarkModle.Auto;
			this.isShowMarkHead = true;
			this.isShowMarkCode = true;
			this.isShowMarkTime = true;
			this.isShowMarkDepth = true;
			this.isShowMarkCoordinate = true;
		}
	}
}
