namespace UIComponents.Designers
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Drawing.Design;
	using System.Windows.Forms.Design;

	/// <summary>
	/// Provides a type editor to allow a user to bring up a UI to choose a
	/// specific image from an ImageSet object.
	/// </summary>
	public class ImageMapEditor : System.Drawing.Design.UITypeEditor
	{
		/// <summary>
		/// The editor service is kept in a field so the selection handler can close the drop-down
		/// that EditValue opened.
		/// </summary>
		IWindowsFormsEditorService    edSvc;
		/// <summary>
		/// Holds the index picked in the drop-down; -1 means nothing was picked and the original
		/// value is kept.
		/// </summary>
		int                           retVal = -1;
		ImagePanel                    imagePanel;

		public ImageMapEditor()
			: base()
		{
		}
		#region Overridden Methods
		/// <summary>
		/// Gets the editing style.
		/// </summary>
		/// <param name="context">The context.</param>
		/// <returns>UITypeEditorEditStyle.</returns>
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			// A drop-down is offered only when there is an instance to read the image set from;
			// otherwise the base style applies.
			if (context != null && context.Instance != null) {
                return UITypeEditorEditStyle.DropDown;
			}
			return base.GetEditStyle(context);
		}
		#endregion
		#region Protected Methods
		/// <summary>
		/// Returns an image object to use for the current value.
		/// </summary>
		/// <param name="component">The component that is being edited.</param>
		/// <returns></returns>
		protected virtual ImageSet GetImageSet(object component)
		{
			// Only an ImageItemCollection supplies images; any other component yields null, which
			// disables both the preview and the drop-down.
			if (component is ImageItemCollection) {
				return ((ImageItemCollection)component).ImageSet;
			}
			return (ImageSet)null;
		}
		#endregion
		#region Overriden Methods
		/// <summary>
		/// Returns whether this editor supports painting a representation 
		/// of the component.
		/// </summary>
		/// <param name="context">The context.</param>
		/// <returns>Always true.</returns>
		public override bool GetPaintValueSupported(ITypeDescriptorContext context)
		{
			return true;
		}
		/// <summary>
		/// Draws a representation of the value using the painter obtained 
		/// from the GetPaintValueSupported method.
		/// </summary>
		/// <param name="pe">A PaintValueEventArgs containing information 
		/// about what to paint and where to paint it.</param>
		public override void PaintValue(PaintValueEventArgs pe)
		{
			int itemNumber = -1;
			ImageSet imageSet = null;

			if (pe.Value != null) {
				try {
					// Parsing as an unsigned 16-bit value means negative or non-numeric text
					// throws, is swallowed, and leaves the index at -1 so nothing is drawn.
					itemNumber   = Convert.ToUInt16(pe.Value.ToString());
				}
				catch {}
			}
			if (pe.Context != null && pe.Context.Instance != null && itemNumber >= 0)
				imageSet = (ImageSet)GetImageSet(pe.Context.Instance);
			if (imageSet == null)
				return;
			// The index must fall inside the set; an out-of-range value draws nothing rather than
			// failing.
			if (itemNumber >=0 && itemNumber < imageSet.Count) {
				pe.Graphics.DrawImage((Image)imageSet.Images[itemNumber], pe.Bounds);
			}
		}
		/// <summary>
		/// Opens a UI for value selection using the given 
		/// object and parameters. In our UI, if the user has selected
		/// an item we make sure that we apply that value.
		/// </summary>
		/// <param name="context">The context.</param>
		/// <param name="provider">The provider.</param>
		/// <param name="value">The value.</param>
		/// <returns>The new value of the object.</returns>
		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			ImageSet     imageSet;
			Size         widthHeight;

			edSvc = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
			if (edSvc == null) {
				return null;
			}
			if (context == null)
				return null;
			imageSet = (ImageSet)GetImageSet(context.Instance);
			// An empty or missing set returns -1, replacing the current value with "no image".
			if (imageSet == null || imageSet.Count == 0)
				return -1;
			// The grid's rows and columns are sized from the image count before the panel is
			// built.
			widthHeight = ImagePanel.CalculateBestDimensions(imageSet.Count, 
                        ImagePanel.PanelSizeHints.MinimizeBoth);
			imagePanel = new ImagePanel((Bitmap)imageSet.Preview, 
						imageSet.Count, widthHeight.Height,
						widthHeight.Width);
            // The cast assumes the edited value is a boxed int; any other type throws here.
            imagePanel.DefaultImage = (int)value;
            imagePanel.GridColor = Color.Empty;
			// Reset before each opening so a selection from an earlier drop-down cannot leak into
			// this edit.
			retVal = -1;
			imagePanel.ImageSelected += new EventHandler(OnImageSelected);
			// DropDownControl blocks until the drop-down closes, so retVal holds any selection by
			// the next line.
			edSvc.DropDownControl(imagePanel);
			return (retVal == -1) ? value : retVal;
		}
		/// <summary>
		/// We listen for a selection event, once we have it we will close
		/// the drop down box. This will cause the EditValue method to return
		/// our point value at that time.
		/// </summary>
		/// <param name="sender">Sender.</param>
		/// <param name="e">Event information.</param>
		void OnImageSelected(object sender, System.EventArgs e)
		{
			// Unhooking before closing keeps a later event on this panel from reaching the editor
			// after the edit ends.
			retVal = ((ImageSelectedEventArgs)e).ImageIndex;
			imagePanel.ImageSelected -= new EventHandler(OnImageSelected);
            edSvc.CloseDropDown();
            imagePanel.Dispose();
            imagePanel = null;
		}
		#endregion
	}
}
