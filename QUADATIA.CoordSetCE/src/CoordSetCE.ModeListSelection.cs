using System;
using System.Drawing;
using System.Windows.Forms;
namespace QUADATIA.CoordSetCE
{
	public partial class CoordSetCE : UserControl
	{
		/// <summary>
		/// Handles a selection change in the parameter list. It first commits the value pending in
		/// the inline box to the row remembered in pNrSgYyP4P, then moves the box over the newly
		/// selected row.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void ListView_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				int mode = bPjSn0pW7P.SelectedIndex;
				// Mode 3 has no editable rows, so the box is only hidden and nothing is written.
				if (mode == 3)
				{
					UwKSJjt1it.Visible = false;
					return;
				}
				if (mode != 1 && mode != 2 && mode != 4)
				{
					return;
				}
				UwKSJjt1it.Visible = false;
				// The commit runs only while no row is selected. The remembered row must still be
				// in range, which guards against a list that shrank since it was stored.
				if (pNrSgYyP4P >= 0 && pNrSgYyP4P < jp0SBByASw.Items.Count && jp0SBByASw.SelectedIndices.Count == 0)
				{
					string rowName;
					if (mode == 1)
					{
						// In mode 1 an empty entry is replaced by the default text before it is
						// stored. Modes 2 and 4 store the text as typed.
						if (UwKSJjt1it.Text == "")
						{
							UwKSJjt1it.Text = DefaultEntryText();
						}
						rowName = jp0SBByASw.Items[pNrSgYyP4P].SubItems[0].Text;
						if (rowName == FPsDXName())
						{
							datumPar.FPs.DX = ParseValue(UwKSJjt1it.Text);
						}
						else if (rowName == FPsDYName())
						{
							datumPar.FPs.DY = ParseValue(UwKSJjt1it.Text);
						}
						else if (rowName == FPsKName())
						{
							datumPar.FPs.K = ParseValue(UwKSJjt1it.Text);
						}
						else if (rowName == FPsSzTName())
						{
							datumPar.FPs.szT = UwKSJjt1it.Text;
						}
					}
					else if (mode == 2)
					{
						rowName = jp0SBByASw.Items[pNrSgYyP4P].SubItems[0].Text;
						if (rowName == DXName())
						{
							datumPar.TFPs.DX = ParseValue(UwKSJjt1it.Text);
						}
						else if (rowName == DYName())
						{
							datumPar.TFPs.DY = ParseValue(UwKSJjt1it.Text);
						}
						else if (rowName == KName())
						{
							datumPar.TFPs.K = ParseValue(UwKSJjt1it.Text);
						}
						else if (rowName == SzTName())
						{
							CheckInput(1, UwKSJjt1it.Text, true);
							datumPar.TFPs.szT = UwKSJjt1it.Text;
						}
						else if (rowName == X0Name())
						{
							datumPar.TFPs.X0 = ParseValue(UwKSJjt1it.Text);
						}
						else if (rowName == Y0Name())
						{
							datumPar.TFPs.Y0 = ParseValue(UwKSJjt1it.Text);
						}
					}
					else
					{
						rowName = jp0SBByASw.Items[pNrSgYyP4P].SubItems[0].Text;
						if (rowName == DXName())
						{
							datumPar.FFPs.DX = ParseValue(UwKSJjt1it.Text);
						}
						else if (rowName == DYName())
						{
							datumPar.FFPs.DY = ParseValue(UwKSJjt1it.Text);
						}
						else if (rowName == KName())
						{
							datumPar.FFPs.K = ParseValue(UwKSJjt1it.Text);
						}
						else if (rowName == SzTName())
						{
							CheckInput(1, UwKSJjt1it.Text, true);
							datumPar.FFPs.szT = UwKSJjt1it.Text;
						}
						else if (rowName == X0Name())
						{
							datumPar.FFPs.X0 = ParseValue(UwKSJjt1it.Text);
						}
						else if (rowName == Y0Name())
						{
							datumPar.FFPs.Y0 = ParseValue(UwKSJjt1it.Text);
						}
					}
					// The list cell is given the same text that was just parsed, so the row shows
					// what was stored.
					jp0SBByASw.Items[pNrSgYyP4P].SubItems[1].Text = UwKSJjt1it.Text;
					UwKSJjt1it.Text = "";
					UwKSJjt1it.Visible = false;
					// Any commit marks the settings as unsaved, even when the text did not change.
					IsSaved = false;
				}
				if (jp0SBByASw.SelectedIndices.Count <= 0)
				{
					return;
				}
				UwKSJjt1it.Visible = true;
				int selected = jp0SBByASw.SelectedIndices[0];
				UwKSJjt1it.Width = jp0SBByASw.Columns[1].Width - 5;
				Point location = jp0SBByASw.Location;
				// The offsets of 7 and 4 pixels place the box inside the second column of the
				// selected row, relative to the list's own location.
				int x = location.X + jp0SBByASw.Columns[0].Width + 7;
				location = jp0SBByASw.Location;
				int y = location.Y;
				Rectangle bounds = jp0SBByASw.Items[selected].Bounds;
				UwKSJjt1it.Location = new Point(x, y + bounds.Y + 4);
				UwKSJjt1it.Text = jp0SBByASw.Items[selected].SubItems[1].Text;
				pNrSgYyP4P = selected;
				j2gS7vsVxp = selected;
			}
			catch
			{
				// Any failure, such as text that ParseValue rejects, is reported rather than
				// thrown. Steps already done before the failure are kept.
				ReportError(ErrorMessageText());
			}
		}
	}
}
