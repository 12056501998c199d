namespace UIComponents
{
	/// <summary>
	/// The property of a text element or of its text style that has changed.
	/// </summary>
	public enum TextElementProperty
	{
		PrefixProperty,
		TextProperty,
		ImageProperty,
		VisibleProperty,
		StyleProperty,
		FontProperty,
		TextColorProperty,
		BackColorProperty,
		HorizontalAlignmentProperty,
		VerticalAlignmentProperty,
		ImageSetProperty,
		SpacingAdjustmentProperty,
		IndentProperty,
		OtherProperty
	}
}
