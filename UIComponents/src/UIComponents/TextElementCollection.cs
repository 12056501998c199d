using System;
using System.Collections;

namespace UIComponents
{
	/////////////////////////////////////////////////////////////////////////////
	//***************************************************************************
	/// <summary>
	/// A collection of text elements with event management
	/// </summary>
	//***************************************************************************
	[ Serializable ]
	public class TextElementCollection
		: CollectionBase
		// IList interface
	{
		#region Change define
		/// <summary>
		/// Notifies the content that one of the elements has changed
		/// </summary>
		[ field : NonSerialized ]
		public event EventHandler Change;
		#endregion

		#region ElementChange Define
		/// <summary>
		/// Notifies the content that one of the elements has changed.
		/// </summary>
		[ field : NonSerialized ]
		public event TextElementPropertyChangeEventHandler ElementChange;
		#endregion

		#region Indexer
		/// <summary>
		/// Indexer of a <see cref="UIComponents.TextElement" />.
		/// </summary>
		/// <param name="index">Index of element.</param>
		/// <returns>Element at index position.</returns>
		public TextElement this[ int index ]
		{
			// The getter casts to TextElement, so an element stored through Add or Insert that
			// implements ITextElement but is not a TextElement throws InvalidCastException here.
			get{ return( ( TextElement ) InnerList[ index ] ); }
			// Writing through List runs OnSet and OnSetComplete, so the listener moves to the new
			// element and Change is raised.
			set{ this.List[ index ] = value; }
		} // Indexer

		#endregion

		#region Event notification methods
		/// <summary>
		/// Called when the collection is changed
		/// </summary>
		protected virtual void OnChangeEvent()
		{
			// Handlers are read straight from the field, so this is not safe against another
			// thread unsubscribing between the check and the call.
			if( Change != null )
			{
				Change( this, EventArgs.Empty );
			}
		} // OnChangeEvent

		/// <summary>
		/// Called when a text element in the collection has changed.
		/// </summary>
		/// <param name="eventArgs">Event data.</param>
		protected virtual void OnElementChangeEvent( TextElementPropertyChangeEventArgs eventArgs )
		{
			if( ElementChange != null )
			{
				ElementChange( this, eventArgs );
			}
		} // OnElementChangeEvent
		#endregion

		#region Method - Insert( int index, ITextElement textElement )
		/// <summary>
		/// Inserts a <see cref="UIComponents.ITextElement" /> into the collection
		/// at the specified index position.
		/// </summary>
		/// <param name="index">Position in collection.</param>
		/// <param name="textElement">Element to be placed in collection.</param>
		public void Insert( int index, ITextElement textElement )
		{
			if( textElement != null )
			{
				// InnerList.Insert does not run OnInsertComplete, so the lines after it are the
				// only subscription and the only Change notification.
				InnerList.Insert( index, textElement );

				// Set a function to listen for this object's changes so child objects changes can be bubbled up
				textElement.PropertyChange += new TextElementPropertyChangeEventHandler( ChildElementCollectionChanged );

				OnChangeEvent();
			}
		} // Insert( int newIndex, TextElement element )
		#endregion

		#region Method - Add( ITextElement textElement )
		/// <summary>
		/// Adds a <see cref="UIComponents.ITextElement" /> object to this collection
		/// and returns the index at which the element was placed.
		/// </summary>
		/// <param name="textElement">Element to be added to collection.</param>
		/// <returns></returns>
		public int Add( ITextElement textElement )
		{
			if( textElement == null )
			{
				return( -1 );
			}

			// Add the element
			int index = InnerList.Add( textElement );

			if( index != -1 )
			{
				// Set a function to listen for this object's changes so child objects changes can be bubbled up
				textElement.PropertyChange += new TextElementPropertyChangeEventHandler( ChildElementCollectionChanged );

				OnChangeEvent();
			}

			return( index );
		} // Add( TextElement element )
		#endregion

		#region Method - AddRange( ITextElement[] textElements )
		/// <summary>
		/// Adds a range of text elements to the collection.
		/// </summary>
		/// <param name="textElements">Elements to add.</param>
		public void AddRange( ITextElement[] textElements )
		{
			// A null array throws NullReferenceException here; null entries are skipped and Change
			// is raised once for the whole batch, even when nothing was added.
			foreach( ITextElement albumElement in textElements )
			{
				if( albumElement == null )
				{
					continue;
				}

				// Set a function to listen for this object's changes so child objects changes can be bubbled up
				albumElement.PropertyChange += new TextElementPropertyChangeEventHandler( ChildElementCollectionChanged );

				// Added through InnerList, so OnInsertComplete does not run and the listener above
				// is the only subscription.
				InnerList.Add( albumElement );
			}

			OnChangeEvent();
		} // AddRange( ITextElement[] textElements )
		#endregion

		#region Method - MoveTo( int currIndex, int newIndex )
		/// <summary>
		/// Moves a text element from thei current position in the collection
		/// to a specified position
		/// </summary>
		/// <param name="currIndex">Position in collection of element to move.</param>
		/// <param name="newIndex">Position in collection to move element to.</param>
		public void MoveTo( int currIndex, int newIndex )
		{
			// A bad current index returns quietly, but newIndex is not checked; a value above
			// Count - 1 throws after the element is already removed, leaving it out of the
			// collection.
			if( ( currIndex < 0 ) || ( currIndex >= Count ) )
			{
				return;
			}

			if( currIndex != newIndex )
			{
				// The indexer casts to TextElement, so moving an element of another ITextElement
				// type throws here.
				ITextElement currentElement = this[ currIndex ];

				// Remove from the collection
				( InnerList as ArrayList ).RemoveAt( currIndex );
				// Insert the element at the new index position
				InnerList.Insert( newIndex, currentElement );
				OnChangeEvent();
			}
		} // MoveTo( int currIndex, int newIndex )

		/// <summary>
		/// Moves a text element from the current position in the collection to
		/// a specified position
		/// </summary>
		/// <param name="newIndex">Position in collection to move element to.</param>
		/// <param name="element">Element to move.</param>
		public void MoveTo( int newIndex, TextElement element )
		{
			// Get the index of the current element
			int currentIndex = IndexOf( element );

			// An element not in the collection is ignored without raising Change.
			if( currentIndex == -1 )
			{
				return;
			}

			if( currentIndex != newIndex )
			{
				// Remove from the collection
				( InnerList as ArrayList ).RemoveAt( currentIndex );
				// Insert the element at the new index position
				InnerList.Insert( newIndex, element );
				OnChangeEvent();
			}
		} // MoveTo( int newIndex, TextElement element )
		#endregion

		#region Method - HidwAll()
		/// <summary>
		/// Sets the visible attribute of all elements in is collection to false
		/// </summary>
		public void HideAll()
		{
			// Change is raised even when the collection is empty.
			ShowAll( false );
		} // HideAll()
		#endregion

		#region Method - ShowAll()
		/// <summary>
		///  Sets the Visible attribute of all elements in this collection to true
		/// </summary>
		public void ShowAll()
		{
			ShowAll( true );
		} // ShowAll()

		/// <summary>
		///  Sets the Visible attribute of all elements in this collection to the 
		///  specified value.
		/// </summary>
		/// <param name="showAllElements">Value to which elements' Visible attributes
		///   are set</param>
		public void ShowAll( bool showAllElements )
		{
			// Each Visible assignment may raise the element's own PropertyChange, reaching
			// ElementChange before the single Change raised after the loop.
			foreach( ITextElement albumElement in InnerList )
			{
				albumElement.Visible = showAllElements;
			}

			OnChangeEvent();
		} // ShowAll( bool )
		#endregion

		#region Method - ToArray()
		/// <summary>
		/// Returns the element collection as an array of text elements.
		/// </summary>
		/// <returns></returns>
		public ITextElement[] ToArray()
		{
			// Throws InvalidCastException if any stored item does not implement ITextElement.
			return( ( ITextElement[] ) InnerList.ToArray( typeof( ITextElement ) ) );
		} // ToArray()
		#endregion

		#region Method - CopyTo( int index, Array array, int arrayIndex, int count )
		/// <summary>
		/// Copies a subset of the text element collection to another
		/// array object.
		/// </summary>
		/// <param name="index">Index of collection to start copy.</param>
		/// <param name="array">Array to copy the data into.</param>
		/// <param name="arrayIndex">Array's first index.</param>
		/// <param name="count">Number of items to copy.</param>
		public void CopyTo( int index, Array array, int arrayIndex, int count )
		{
			InnerList.CopyTo( index, array, arrayIndex, count );
		} // CopyTo( int index, Array array, int arrayIndex, int count )
		#endregion

		#region Method - IndexOf( ITextElement textElement )
		///<summary>
		///		Gets the index in the collection of the ITextElement specified in the
		///    <see cref="UIComponents.ITextElement" />.
		/// </summary>
		/// <param name="textElement">Element to search for</param>
		/// <returns>Index of <see cref="UIComponents.ITextElement" />.</returns>
		public int IndexOf( ITextElement textElement )
		{
			return ( InnerList.IndexOf( textElement ) );
		} // IndexOf( ITextElement textElement )
		#endregion

		#region Method - Contains( ITextElement textElement )
		///<summary>
		///		Determines if the specified
		///    <see cref="UIComponents.ITextElement" /> is in the collection.
		/// </summary>
		/// <param name="textElement">Text Element to be located.</param>
		/// <returns>Flag indicating if the text element is in the collection.</returns>
		public bool Contains( ITextElement textElement )
		{
			return ( InnerList.Contains( textElement ) );
		} // Contains( ITextElement textElement )
		#endregion

		#region Method - OnInsertComplete( int index, object value )
		/// <summary>
		/// Called when the <see cref="UIComponents.ITextElement" /> insertion
		/// is complete.
		/// </summary>
		/// <param name="index">Position in collection where <see cref="UIComponents.ITextElement" />
		/// was inserted.</param>
		/// <param name="value">Element that was inserted.</param>
		protected override void OnInsertComplete( int index, object value )
		{
			base.OnInsertComplete( index, value );

			// This override only runs for inserts through List; Insert and Add go through
			// InnerList and attach their own listener.
			if( value != null )
			{
				// Set a function to listen for this object's changes so child objects changes can be bubbled up
				(value as ITextElement ).PropertyChange += new TextElementPropertyChangeEventHandler( ChildElementCollectionChanged );
				OnChangeEvent();
			}
		} // OnInsertComplete( int index, object value )
		#endregion

		#region Method - OnClear()
		/// <summary>
		/// Called when the collection is cleared.
		/// </summary>
		protected override void OnClear()
		{
			// Listeners must be detached before the items are dropped, otherwise removed elements
			// would keep raising ElementChange through this collection.
			foreach( ITextElement albumElement in this )
			{
				// Remove listener for this object's changes
				albumElement.PropertyChange -= new TextElementPropertyChangeEventHandler( ChildElementCollectionChanged );
			}

			// Change is raised in OnClearComplete, after the list is actually empty.
			base.OnClear();
		} // OnClear()
		#endregion

		#region Method - OnClearComplete()
		/// <summary>
		/// Called after the collection is cleared.
		/// </summary>
		protected override void OnClearComplete()
		{
			base.OnClearComplete();
			OnChangeEvent();
		} // OnClearComplete()
		#endregion

		#region Method - OnSetComplete( int index, object oldValue, object newValue )
		/// <summary>
		/// Called wheen the set operation is complete
		/// </summary>
		/// <param name="index">Position in collection of element that was set.</param>
		/// <param name="oldValue">Old value of element at index.</param>
		/// <param name="newValue">New value of element at index.</param>
		protected override void OnSetComplete( int index, object oldValue, object newValue )
		{
			// Both hooks run after the list changed, so Change listeners see the new element at
			// index.
			base.OnSetComplete( index, oldValue, newValue );

			// Remove listener for the old element
			if( oldValue != null )
			{
				( oldValue as ITextElement ).PropertyChange -= new TextElementPropertyChangeEventHandler( ChildElementCollectionChanged );
			}

			// Add listener for the new element
			if( newValue != null )
			{
				// Set a function to listen for this object's changes so child objects
				// changes can be bubbled up
				( newValue as ITextElement ).PropertyChange += new TextElementPropertyChangeEventHandler( ChildElementCollectionChanged );
			}

			OnChangeEvent();
		} // OnSetComplete( int index, object oldValue, object newValue )
		#endregion

		#region Method - OnRemoveComplete( int index, object oldValue )
		/// <summary>
		/// Called just after a member of the collection has been removed.
		/// </summary>
		/// <param name="index">Position of the element that was removed.</param>
		/// <param name="oldValue">The member that was just removed.</param>
		protected override void OnRemoveComplete( int index, object oldValue )
		{
			// Remove listener for the old element
			if( oldValue != null )
			{
				( oldValue as ITextElement ).PropertyChange -= new TextElementPropertyChangeEventHandler( ChildElementCollectionChanged );
			}

			OnChangeEvent();
		} // OnRemoveComplete( int index, object oldValue )
		#endregion

		// ---------------- Private Methods ------------------------
		#region Event Handler - ChildElementCollectionChanged( object sender, TextElementPropertyChangeEventArgs e )
		/// <summary>
		/// Fires when a <see cref="UIComponents.TextElement" /> in this collection
		/// fires a ChildElementPropertyChange event
		/// </summary>
		/// <param name="sender"><see cref="UIComponents.ITextElement" /> that changed</param>
		/// <param name="e">Argument about what was changed</param>
		private void ChildElementCollectionChanged( object sender, TextElementPropertyChangeEventArgs e )
		{
			// The sender element is not passed on; handlers receive this collection as sender and
			// only learn which property changed.
			OnElementChangeEvent( e );
		} // ChildElementCollectionChanged( object sender, TextElementPropertyChangeEventArgs e )
		#endregion
	} // TextElementCollection
} // UIComponents
