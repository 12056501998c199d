namespace UIComponents
{
	/// <summary>
	/// An item a TextElementCollection holds: it can be shown or hidden and tells of its changes.
	/// </summary>
	public interface ITextElement
	{
		bool Visible { get; set; }

		event TextElementPropertyChangeEventHandler PropertyChange;
	}
}
