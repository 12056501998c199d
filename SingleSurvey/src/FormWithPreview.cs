/*
 * Defines a tool-window form that is not top-level, so it can sit inside another control, and
 * whose overridable preview draws a gray outline by default.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.CompilerServices;

namespace SingleSurvey
{
	public class FormWithPreview : Form
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public FormWithPreview()
		{
			InitializeComponent();
			TopLevel = false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void DrawPreview(Rectangle bounds, Graphics graphics)
		{
			// Subtracting one keeps the right and bottom edges inside bounds.
			graphics.DrawRectangle(Pens.DarkGray, bounds.Left, bounds.Top, bounds.Width - 1, bounds.Height - 1);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InitializeComponent()
		{
			SuspendLayout();
			ClientSize = new Size(292, 266);
			FormBorderStyle = FormBorderStyle.SizableToolWindow;
			Name = "FormWithPreview";
			ResumeLayout(false);
		}
	}
}
