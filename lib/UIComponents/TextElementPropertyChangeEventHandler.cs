namespace UIComponents
{
	/// <summary>
	/// Handles the change of a property of a text element or a text style.
	/// </summary>
	public delegate void TextElementPropertyChangeEventHandler(object sender, TextElementPropertyChangeEventArgs e);
}
