namespace UIComponents.Designers
{
	using System;
	using System.ComponentModel;
	using System.ComponentModel.Design.Serialization;
	using System.Drawing;
	using System.Reflection;
	using System.Globalization;


	/// <summary>
	/// Converts an ImageSet Object to serialized code and vice-versa.
	/// </summary>
	public class ImageSetTypeConverter : System.ComponentModel.TypeConverter
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		public ImageSetTypeConverter()
			: base()
		{
		}
		/// <summary>
		/// Returns whether this converter can convert an object of the
		/// given type to the type of this converter, using the specified
		/// context.
		/// </summary>
		/// <param name="context"></param>
		/// <param name="destinationType"></param>
		/// <returns></returns>
		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		{
			// Saying yes to InstanceDescriptor lets the designer serializer emit a constructor
			// call for the image set.
			if (destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor))
			{
				return true;
			}
			return base.CanConvertTo(context, destinationType);
		}
		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			ImageSet	imageSet;
			ConstructorInfo	info;

			if (destinationType == typeof(InstanceDescriptor) && value is ImageSet) {
				imageSet = value as ImageSet;
				// Only the size and transparent color go into the generated constructor; the
				// images themselves are not part of this descriptor.
				info = typeof(ImageSet).GetConstructor(new Type[] { typeof(Size), typeof(Color) });
				if (info != null) {
					// The false flag marks the descriptor as incomplete, so the serializer also
					// writes out the remaining properties after construction.
					return new InstanceDescriptor(info, new object[] { imageSet.Size, imageSet.TransparentColor }, false);
				}
			}
			// Any other target type or value falls back to the base conversion.
			return base.ConvertTo(context, culture, value, destinationType);
		}
	}
	/// <summary>
	/// Converts a TextElement Object to serialized code and vice-versa.
	/// </summary>
	public class TextElementTypeConverter : System.ComponentModel.TypeConverter
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		public TextElementTypeConverter()
			: base()
		{
		}
		/// <summary>
		/// Returns whether this converter can convert an object of the
		/// given type to the type of this converter, using the specified
		/// context.
		/// </summary>
		/// <param name="context"></param>
		/// <param name="destinationType"></param>
		/// <returns></returns>
		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		{
			// InstanceDescriptor support lets the designer write a text element as a constructor
			// call in generated code.
			if (destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor))
			{
				return true;
			}
			return base.CanConvertTo(context, destinationType);
		}
		/// <summary>
		/// Converts the given value object to the specified type, using
		/// the specified context.
		/// </summary>
		/// <param name="context">An ITypeDescriptorContext that provides a
		/// format context.</param>
		/// <param name="culture"/>
		/// <param name="destinationType">A Type that represents the type to
		/// convert the value to.</param>
		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			TextElement	element;
			ConstructorInfo	info;

			if (destinationType == typeof(InstanceDescriptor) && value is TextElement) {
				element = value as TextElement;
				// The constructor taking prefix, text and custom image must exist; if it is absent
				// the base conversion is used instead.
				info = typeof(TextElement).GetConstructor(new Type[] { typeof(string), typeof(string), typeof(Image) });
				if (info != null) {
					// The descriptor is flagged incomplete, so properties beyond these three are
					// serialized separately.
					return new InstanceDescriptor(info, new object[] { element.Prefix, element.Text, element.CustomImage }, false);
				}
			}
			return base.ConvertTo(context, culture, value, destinationType);
		}
	}
}
