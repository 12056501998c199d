/*
 * Converts a number between units of length, speed or angle chosen from three drop-down lists. The
 * constructor fills one dictionary per category, mapping each unit name to its size in a common
 * base unit. Picking a category refills both unit lists, and picking a unit shows either the plain
 * number box or the coordinate box when that unit is CoordUnit. Calculate reads the visible source
 * box, scales by the two factors and writes to the visible result box.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using UserTools.Properties;

namespace UserTools
{
	public partial class UnitConversion : Form
	{
		/// <summary>
		/// The dictionaries are filled here, before OnLoad, because OnLoad and the handlers it
		/// triggers look categories and units up by their display text.
		/// </summary>
		public UnitConversion()
		{
			this.InitializeComponent();
			this.InitCategories();
			this.InitLength();
			this.InitVelocity();
			this.InitAngle();
			// This is set after InitAngle so that it names the DegMinSec key already in dicAngle.
			// Degrees-minutes-seconds is then the unit entered and shown in the coordinate box.
			this.CoordUnit = Resources.DegMinSec;
		}

		private void InitCategories()
		{
			this.dicCategories.Add(Resources.LengthCategory, UnitConversion.UnitCategory.Length);
			this.dicCategories.Add(Resources.SpeedCategory, UnitConversion.UnitCategory.Velocity);
			this.dicCategories.Add(Resources.AngleCategory, UnitConversion.UnitCategory.Angle);
		}

		/// <summary>
		/// Setting SelectedIndex to 0 raises Type_value_SelectedIndexChanged, which fills the unit
		/// lists and decides which value boxes show, all before base.OnLoad runs.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			this.Type_value.BeginUpdate();
			this.Type_value.Items.Clear();
			foreach (string item in this.dicCategories.Keys)
			{
				this.Type_value.Items.Add(item);
			}
			this.Type_value.EndUpdate();
			this.Type_value.SelectedIndex = 0;
			base.OnLoad(e);
		}

		/// <summary>
		/// Factors are meters per unit, so 2 miles to kilometers gives 2 * 1609.344 / 1000 =
		/// 3.218688.
		/// </summary>
		private void InitLength()
		{
			this.dicLength.Add(Resources.Kilometer, 1000.0);
			this.dicLength.Add(Resources.Meter, 1.0);
			this.dicLength.Add(Resources.Decimeter, 0.1);
			this.dicLength.Add(Resources.Centimeter, 0.01);
			this.dicLength.Add(Resources.Millimeter, 0.001);
			this.dicLength.Add(Resources.NauticalMile, 1852.0);
			this.dicLength.Add(Resources.Mile, 1609.344);
			this.dicLength.Add(Resources.Foot, 0.3048);
			this.dicLength.Add(Resources.Inch, 0.0254);
		}

		/// <summary>
		/// Converts through the base unit by multiplying by the source factor and dividing by the
		/// target factor; an unknown unit name throws KeyNotFoundException.
		/// </summary>
		private void ConvertLength(string unitTypeItem, string selectedItem, double from, ref double to)
		{
			to = from * this.dicLength[unitTypeItem] / this.dicLength[selectedItem];
		}

		/// <summary>
		/// Factors are kilometers per hour per unit, so 10 meters per second becomes 10 * 3.6 / 1.0
		/// = 36.
		/// </summary>
		private void InitVelocity()
		{
			this.dicVelocity.Add(Resources.MetersPerSecond, 3.6);
			this.dicVelocity.Add(Resources.KilometersPerHour, 1.0);
			this.dicVelocity.Add(Resources.Knot, 1.852);
			this.dicVelocity.Add(Resources.MilesPerHour, 1.609344);
			this.dicVelocity.Add(Resources.FeetPerSecond, 1.09728);
		}

		private void ConvertVelocity(string unitTypeItem, string selectedItem, double from, ref double to)
		{
			to = from * this.dicVelocity[unitTypeItem] / this.dicVelocity[selectedItem];
		}

		/// <summary>
		/// Degree and DegMinSec share the factor 1.0, so converting between them keeps the number
		/// and only the coordinate box displays it differently; 1 radian becomes 57.29577951308232
		/// degrees.
		/// </summary>
		private void InitAngle()
		{
			this.dicAngle.Add(Resources.Degree, 1.0);
			this.dicAngle.Add(Resources.DegMinSec, 1.0);
			this.dicAngle.Add(Resources.Radian, 57.29577951308232);
		}

		private void ConvertAngle(string unitTypeItem, string selectedItem, double from, ref double to)
		{
			to = from * this.dicAngle[unitTypeItem] / this.dicAngle[selectedItem];
		}

		/// <summary>
		/// The coordinate box is read only for Angle with CoordUnit as the From unit, the same test
		/// that made it visible in From_value_SelectedIndexChanged.
		/// </summary>
		private void Calculate_Click(object sender, EventArgs e)
		{
			double unitTypeItem = 0.0;
			double num = 0.0;
			if (this.dicCategories[this.Type_value.Text] == UnitConversion.UnitCategory.Angle && this.From_value.Text == this.CoordUnit)
			{
				unitTypeItem = this.SourceCoord.Value;
			}
			else
			{
				unitTypeItem = System.Convert.ToDouble(this.SourceValue.Value);
			}
			// These case numbers assume the Type_value items follow the InitCategories order
			// Length, Velocity, Angle.
			switch (this.Type_value.SelectedIndex)
			{
			case 0:
				this.ConvertLength(this.From_value.Text, this.To_value.Text, unitTypeItem, ref num);
				break;
			case 1:
				this.ConvertVelocity(this.From_value.Text, this.To_value.Text, unitTypeItem, ref num);
				break;
			case 2:
				this.ConvertAngle(this.From_value.Text, this.To_value.Text, unitTypeItem, ref num);
				break;
			}
			// Uses the same test as To_value_SelectedIndexChanged, so the result goes to whichever
			// result box is visible.
			if (this.dicCategories[this.Type_value.Text] == UnitConversion.UnitCategory.Angle && this.To_value.Text == this.CoordUnit)
			{
				this.ResultCoord.Value = num;
				return;
			}
			this.ResultValue.Text = num.ToString();
		}

		/// <summary>
		/// The plain box and the coordinate box share one position, so exactly one is shown, and it
		/// is reset to zero on each unit change.
		/// </summary>
		private void From_value_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (this.dicCategories[this.Type_value.Text] == UnitConversion.UnitCategory.Angle && this.From_value.Text == this.CoordUnit)
			{
				this.SourceValue.Visible = false;
				this.SourceCoord.Visible = true;
				this.SourceCoord.Value = 0.0;
				return;
			}
			this.SourceValue.Visible = true;
			this.SourceCoord.Visible = false;
			this.SourceValue.Value = 0m;
		}

		private void To_value_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (this.dicCategories[this.Type_value.Text] == UnitConversion.UnitCategory.Angle && this.To_value.Text == this.CoordUnit)
			{
				this.ResultValue.Visible = false;
				this.ResultCoord.Visible = true;
				this.ResultCoord.Value = 0.0;
				return;
			}
			this.ResultValue.Visible = true;
			this.ResultCoord.Visible = false;
			this.ResultValue.Value = 0m;
		}

		/// <summary>
		/// Both lists get the same units, so From and To start equal; Clear leaves SelectedIndex at
		/// -1, so setting it to 0 fires the From and To handlers that pick the visible boxes.
		/// </summary>
		private void Type_value_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.From_value.BeginUpdate();
			this.To_value.BeginUpdate();
			this.From_value.Items.Clear();
			this.To_value.Items.Clear();
			Dictionary<string, double> units = null;
			switch (this.dicCategories[this.Type_value.Text])
			{
			case UnitConversion.UnitCategory.Length:
				units = this.dicLength;
				break;
			case UnitConversion.UnitCategory.Velocity:
				units = this.dicVelocity;
				break;
			case UnitConversion.UnitCategory.Angle:
				units = this.dicAngle;
				break;
			}
			if (units != null)
			{
				foreach (string item in units.Keys)
				{
					this.From_value.Items.Add(item);
					this.To_value.Items.Add(item);
				}
			}
			this.From_value.EndUpdate();
			this.To_value.EndUpdate();
			this.From_value.SelectedIndex = 0;
			this.To_value.SelectedIndex = 0;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private string CoordUnit = string.Empty;

		private Dictionary<string, UnitConversion.UnitCategory> dicCategories = new Dictionary<string, UnitConversion.UnitCategory>();

		private Dictionary<string, double> dicLength = new Dictionary<string, double>();

		private Dictionary<string, double> dicVelocity = new Dictionary<string, double>();

		private Dictionary<string, double> dicAngle = new Dictionary<string, double>();

		private enum UnitCategory
		{
			Length,
			Velocity,
			Angle
		}
	}
}
