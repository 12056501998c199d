/*
 * Keeps an inline text box in step with the plane-parameter list. When the selection changes, text
 * typed for the previously edited row is written into one of three parameter groups in datumPar,
 * chosen by the plane-mode combo, and into that row's value column. The box is then placed over
 * the new row's value cell. lastEditRow links these two steps across events, so the commit runs on
 * the event that leaves no row selected, before the box moves.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
namespace QUADATIA.CoordSetCE
{
	public partial class CoordSetCE : UserControl
	{
		/// <summary>
		/// Handles a selection change in the parameter list. It first commits the value pending in
		/// the inline box to the row remembered in lastEditRow, then moves the box over the newly
		/// selected row.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void ListView_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				int mode = cmbPlaneMode.SelectedIndex;
				// Mode 3 only hides the box; modes other than 1, 2 and 4 leave it untouched.
				if (mode == 3)
				{
					txtPlaneEdit.Visible = false;
					return;
				}
				if (mode != 1 && mode != 2 && mode != 4)
				{
					return;
				}
				txtPlaneEdit.Visible = false;
				// A ListView selection change raises this event once with nothing selected and
				// again for the new row; the commit runs on the first event, using the row
				// recorded by the previous call.
				if (lastEditRow >= 0 && lastEditRow < lvPlanePar.Items.Count && lvPlanePar.SelectedIndices.Count == 0)
				{
					string rowName;
					if (mode == 1)
					{
						// Only mode 1 replaces an empty entry with a default text; modes 2 and 4
						// store empty text as it is.
						if (txtPlaneEdit.Text == "")
						{
							txtPlaneEdit.Text = DefaultEntryText();
						}
						rowName = lvPlanePar.Items[lastEditRow].SubItems[0].Text;
						if (rowName == FPsDXName())
						{
							datumPar.FPs.DX = ParseValue(txtPlaneEdit.Text);
						}
						else if (rowName == FPsDYName())
						{
							datumPar.FPs.DY = ParseValue(txtPlaneEdit.Text);
						}
						else if (rowName == FPsKName())
						{
							datumPar.FPs.K = ParseValue(txtPlaneEdit.Text);
						}
						else if (rowName == FPsSzTName())
						{
							datumPar.FPs.szT = txtPlaneEdit.Text;
						}
					}
					else if (mode == 2)
					{
						// Mode 2 writes TFPs and mode 4 writes FFPs under the same row names,
						// which add X0 and Y0 to the four fields used in mode 1.
						rowName = lvPlanePar.Items[lastEditRow].SubItems[0].Text;
						if (rowName == DXName())
						{
							datumPar.TFPs.DX = ParseValue(txtPlaneEdit.Text);
						}
						else if (rowName == DYName())
						{
							datumPar.TFPs.DY = ParseValue(txtPlaneEdit.Text);
						}
						else if (rowName == KName())
						{
							datumPar.TFPs.K = ParseValue(txtPlaneEdit.Text);
						}
						else if (rowName == SzTName())
						{
							CheckInput(1, txtPlaneEdit.Text, true);
							datumPar.TFPs.szT = txtPlaneEdit.Text;
						}
						else if (rowName == X0Name())
						{
							datumPar.TFPs.X0 = ParseValue(txtPlaneEdit.Text);
						}
						else if (rowName == Y0Name())
						{
							datumPar.TFPs.Y0 = ParseValue(txtPlaneEdit.Text);
						}
					}
					else
					{
						rowName = lvPlanePar.Items[lastEditRow].SubItems[0].Text;
						if (rowName == DXName())
						{
							datumPar.FFPs.DX = ParseValue(txtPlaneEdit.Text);
						}
						else if (rowName == DYName())
						{
							datumPar.FFPs.DY = ParseValue(txtPlaneEdit.Text);
						}
						else if (rowName == KName())
						{
							datumPar.FFPs.K = ParseValue(txtPlaneEdit.Text);
						}
						else if (rowName == SzTName())
						{
							CheckInput(1, txtPlaneEdit.Text, true);
							datumPar.FFPs.szT = txtPlaneEdit.Text;
						}
						else if (rowName == X0Name())
						{
							datumPar.FFPs.X0 = ParseValue(txtPlaneEdit.Text);
						}
						else if (rowName == Y0Name())
						{
							datumPar.FFPs.Y0 = ParseValue(txtPlaneEdit.Text);
						}
					}
					// Reached only after the field write, so if ParseValue throws, the row keeps
					// its old displayed value.
					lvPlanePar.Items[lastEditRow].SubItems[1].Text = txtPlaneEdit.Text;
					txtPlaneEdit.Text = "";
					txtPlaneEdit.Visible = false;
					IsSaved = false;
				}
				if (lvPlanePar.SelectedIndices.Count <= 0)
				{
					return;
				}
				txtPlaneEdit.Visible = true;
				int selected = lvPlanePar.SelectedIndices[0];
				// Example: a list at (10, 20) with a first column 100 wide and a row whose
				// Bounds.Y is 34 puts the box at (117, 58).
				txtPlaneEdit.Width = lvPlanePar.Columns[1].Width - 5;
				Point location = lvPlanePar.Location;
				int x = location.X + lvPlanePar.Columns[0].Width + 7;
				location = lvPlanePar.Location;
				int y = location.Y;
				Rectangle bounds = lvPlanePar.Items[selected].Bounds;
				txtPlaneEdit.Location = new Point(x, y + bounds.Y + 4);
				txtPlaneEdit.Text = lvPlanePar.Items[selected].SubItems[1].Text;
				// Recording the row here tells the next selection change where to commit the
				// edited text.
				lastEditRow = selected;
				planeEditRow = selected;
			}
			catch
			{
				// Any exception from the commit or from placing the box ends here and shows a
				// single message.
				ReportError(ErrorMessageText());
			}
		}
	}
}
