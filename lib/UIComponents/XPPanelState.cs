namespace UIComponents
{
	/// <summary>
	/// Whether an XPPanel shows its body or only its caption.
	/// </summary>
	public enum XPPanelState
	{
		Expanded,
		Collapsed
	}

	/// <summary>
	/// What an XPPanel is doing: standing still, or running its expand or collapse animation.
	/// </summary>
	public enum XPPanelDrawState
	{
		Normal,
		Expanding,
		Collapsing
	}

	/// <summary>
	/// The property of an XPPanel that has changed.
	/// </summary>
	public enum XPPanelProperties
	{
		CaptionProperty,
		CaptionGradientProperty,
		CaptionColorProperty,
		CaptionHotColorProperty,
		PanelGradientProperty,
		OutlineColorProperty,
		PanelStateProperty,
		ExpandedHeightProperty,
		TextElementsProperty,
		CaptionImagesProperty
	}
}
