using System;
using System.Drawing;
using System.ComponentModel;

namespace UIComponents
{
	/// <summary>
	/// Contains an HSLColor value 
	/// </summary>
	[Serializable()]
	public class HSLColor	: ICloneable
	{
		#region Private Fields

		/// <summary>
		/// Represents the Hue.
		/// </summary>
		private double hue;

		/// <summary>
		/// Represents the Saturation.
		/// </summary>
		private double saturation;

		/// <summary>
		/// Represents the luminance.
		/// </summary>
		private double luminance;

		#endregion

		#region Internal Methods

		/// <summary>
		/// Implicitly converts a HSL color to an RGB color.
		/// </summary>
		/// <param name="hslColor">The HSLColor instance.</param>
		/// <returns>The converted System.Drawing.Color object.</returns>
		public static implicit operator Color(HSLColor hslColor)
		{
			// A null HSLColor throws NullReferenceException here, because the conversion reads its
			// Color property.
			return hslColor.Color;
		}

		#endregion

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="HSLColor"/> class.
		/// </summary>
		public HSLColor() : this(0, 0, 0)
		{
		}


		/// <summary>
		/// Initializes a new instance of the <see cref="HSLColor"/> class.
		/// </summary>
		/// <param name="hue">The Hue component.</param>
		/// <param name="saturation">The Saturation component.</param>
		/// <param name="luminance">The Luminance component.</param>
		public HSLColor(double hue, double saturation, double luminance )
		{
			// Initialize the fields/properties.
			this.hue = hue;
			this.saturation = saturation;
			this.luminance = luminance;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="HSLColor"/> class.
		/// </summary>
		/// <param name="color">The color to whose values the HSL color should be initialized.</param>
		public HSLColor(ExtendedColor color)
		{
			// Initialize the fields/properties.
			hue = color.Hue;
			// Copies the components from ExtendedColor directly to the fields, so the property
			// setters and their clamping are not used.
			saturation = color.Saturation;
			luminance = color.Luminance;
		}

		#endregion

		#region ICloneable Members

		/// <summary>
		/// Creates a copy of the current <see cref="HSLColor"/> instance.
		/// </summary>
		/// <returns>A copy of the current <see cref="HSLColor"/> instance.</returns>
		public object Clone()
		{
			// Return a new instance with the same values.
			return new HSLColor(hue, saturation, luminance);
		}

		#endregion

		#region Properties
		
		/// <summary>
		/// Gets or sets the Hue value.
		/// </summary>
		[Description("The Hue component of the HSL Color"), 
		Category("Color Values"), DefaultValue(0.0)]
		public double Hue
		{
			get { return hue; }
			// Clamps to the range 0 to 1, so 1.3 is stored as 1.0 and -0.2 as 0.0. Hue is kept as
			// a fraction of the full turn, not in degrees.
			set { hue = Math.Min(Math.Max(value, 0.0), 1.0); }
		}

		/// <summary>
		/// Gets or sets the Saturation value.
		/// </summary>
		[Description("The Saturation component of the HSL Color"), 
		Category("Color Values"), DefaultValue(0.0)]
		public double Saturation
		{
			get { return saturation; }
			// Same clamp as Hue: values below 0 become 0 and values above 1 become 1.
			set { saturation = Math.Min(Math.Max(value, 0.0), 1.0); }
		}

		/// <summary>
		/// Gets or sets the Luminance value.
		/// </summary>
		[Description("The Luminance component of the HSL Color"), 
		Category("Color Values"), DefaultValue(0.0)]
		public double Luminance
		{
			get { return luminance; }
			// Same clamp as Hue: values below 0 become 0 and values above 1 become 1.
			set { luminance = Math.Min(Math.Max(value, 0.0), 1.0); }
		}

		/// <summary>
		/// Gets the color values expressed as a System.Drawing.Color.
		/// </summary>
		[Browsable(false)]
		public Color Color
		{
			// Converts again on every read, so the result always matches the current fields.
			// Browsable(false) keeps this derived value out of the property grid, so only the
			// three parts can be edited there.
			get { return new ExtendedColor(hue, saturation, luminance).Color; }
		}

		#endregion
	}
}
