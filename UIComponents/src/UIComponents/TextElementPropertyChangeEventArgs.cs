using System;

namespace UIComponents
{
	/// <summary>
	/// Event data for a text element property change
	/// </summary>
	public class TextElementPropertyChangeEventArgs
		: EventArgs
	{
		#region Member Variables
		/// <summary>
		/// Readonly, so the changed property named by an event cannot be altered by any handler
		/// down the chain.
		/// </summary>
		private readonly TextElementProperty property;
		#endregion

		/// <summary>
		/// Textelement EventArgs
		/// </summary>
		/// <param name="property"></param>
		public TextElementPropertyChangeEventArgs( TextElementProperty property )
		{
			this.property = property;
		}

		/// <summary>
		/// Which property has changed
		/// </summary>
		public TextElementProperty Property
		{
			get
			{
				return( property );
			}
		}
	}
}
