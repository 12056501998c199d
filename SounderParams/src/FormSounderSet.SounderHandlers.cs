/*
 * Event handlers for a sounder settings form. The two TVG dialogs load a curve and shallow gain
 * from editedSounder into a TVGForm and write both back only when the dialog returns OK. Combo,
 * numeric and checkbox handlers push each change into SounderConfig.SounderSet at once.
 * ApplyCurrentSettings copies every control into editedSounder in one pass. The colour pickers
 * update SounderConfig.ShowSet and tint a preview label. A twelve-cell colour bar is painted from
 * SounderConfig.ColorSet, and clicking a cell lets the user edit that cell's colour.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using HCollector.Controls;
using QUADATIA.TalsaTec.SounderCollection;
using System.Drawing;

namespace SounderParams
{
    public partial class FormSounderSet : SkinForm
    {
        //TVG curve of the high frequency
        private void OnEditSounderClick(object sender, EventArgs e)
        {
            // Curve and shallow gain go in and come back as a pair, and on any result other than
            // OK editedSounder is left untouched.
            TVGForm tvgForm = new TVGForm();
            SetTvgValue(tvgForm, GetHTvg(editedSounder));
            SetShallowGain(tvgForm, GetHShallowGain(editedSounder));
            if (tvgForm.ShowDialog() == DialogResult.OK)
            {
                SetHTvg(editedSounder, GetTvgValue(tvgForm));
                SetHShallowGain(editedSounder, GetShallowGain(tvgForm));
            }
        }

        //TVG curve of the low frequency
        private void OnOpenSounderDialog(object sender, EventArgs e)
        {
            // Same flow as the high-frequency handler but through the L getters and setters.
            TVGForm tvgForm = new TVGForm();
            SetTvgValue(tvgForm, GetLTvg(editedSounder));
            SetShallowGain(tvgForm, GetLShallowGain(editedSounder));
            if (tvgForm.ShowDialog() == DialogResult.OK)
            {
                SetLTvg(editedSounder, GetTvgValue(tvgForm));
                SetLShallowGain(editedSounder, GetShallowGain(tvgForm));
            }
        }

        //change mode of Sounder 切换声机模式
        private void OnSounderModeChanged(object sender, EventArgs e)
        {
            // Index 0 selects Single mode, disables the range group and forces the show mode to
            // its first entry. Any other index maps to SingleHigh and locks the show mode combo.
            if (comboFrequency.SelectedIndex == 0)
            {
                groupBoxRange.Enabled = false;
                SetSounderModel(SounderConfig.SounderSet, SounderModle.Single);
                comboShowMode.SelectedIndex = 0;
                comboShowMode.Enabled = true;
            }
            else
            {
                groupBoxRange.Enabled = true;
                SetSounderModel(SounderConfig.SounderSet, SounderModle.SingleHigh);
                comboShowMode.Enabled = false;
            }
        }

        private void OnGainChanged(object sender, EventArgs e)
        {
            SetHighFrequency(SounderConfig.SounderSet, (double)gainUpDown.Value);
        }

        private void OnThresholdChanged(object sender, EventArgs e)
        {
            SetLowFrequency(SounderConfig.SounderSet, (double)numericRangeMin.Value);
        }

        private void OnRoughnessChanged(object sender, EventArgs e)
        {
            // The control value is scaled by 100 before storing, so 1.5 becomes 150.
            SetLowPenetrate(SounderConfig.SounderSet, (double)numericGainMin.Value * 100);
        }

        private void OnLowCatchChanged(object sender, EventArgs e)
        {
            // The combo index is cast straight to the enum, so the item order in comboLowCatch
            // must match the enum's value order. The same holds for the pulse width and terrain
            // combos below.
            SounderConfig.SounderSet.LowCatch = (SounderParam.LowCatchModle)comboLowCatch.SelectedIndex;
        }

        // Pulse Width 脉冲宽度控制
        private void OnPulseWidthChanged(object sender, EventArgs e)
        {
            SounderConfig.SounderSet.PulseWidth = (SounderParam.PulseModle)comboPulseWidth.SelectedIndex;
        }

        //BedTerrain 海底地形
        private void OnBedTerrainChanged(object sender, EventArgs e)
        {
            SounderConfig.SounderSet.BedTerrain = (SounderParam.Terrain)bedTerrainCombo.SelectedIndex;
        }

        private void OnCatchChanged(object sender, EventArgs e)
        {
            SetDepthChangeAlarm(SounderConfig.SounderSet, (double)catchUpDown.Value * 100);
        }

        private void OnPulseChanged(object sender, EventArgs e)
        {
            SetShallowWaterAlarm(SounderConfig.SounderSet, (double)numericGainPercent.Value * 100);
        }

        private void OnMaxPulseChanged(object sender, EventArgs e)
        {
            SounderConfig.SounderSet.IsMaxPulse = checkMaxPulse.Checked;
        }

        /// <summary>
        /// Writes to editedSounder rather than SounderConfig.SounderSet. Here the frequency index
        /// is cast directly to SounderModle instead of being mapped as in OnSounderModeChanged. The
        /// ×100 scaling matches the live handlers, so a depthUpDown value of 2.35 is stored as 235.
        /// </summary>
        private void ApplyCurrentSettings()
        {
            SetSounderModel(editedSounder, (SounderModle)(comboFrequency.SelectedIndex));
            SetHighFrequency(editedSounder, (double)gainUpDown.Value);
            SetLowFrequency(editedSounder, (double)numericRangeMin.Value);
            SetLowPenetrate(editedSounder, (double)(numericGainMin.Value * 100));
            editedSounder.LowCatch = (SounderParam.LowCatchModle)(comboLowCatch.SelectedIndex);
            SetDraft(editedSounder, (double)(depthUpDown.Value * 100));
            editedSounder.PulseWidth = (SounderParam.PulseModle)(comboPulseWidth.SelectedIndex);
            editedSounder.IsMaxPulse = checkMaxPulse.Checked;
            editedSounder.BedTerrain = (SounderParam.Terrain)(bedTerrainCombo.SelectedIndex);
            SetShallowWaterAlarm(editedSounder, (double)(numericGainPercent.Value * 100));
            SetDepthChangeAlarm(editedSounder, (double)(catchUpDown.Value * 100));
        }

        /// <summary>
        /// ShowDialog's result is not checked. The method returns whatever Color holds after the
        /// dialog closes, and that starts as the passed colour.
        /// </summary>
        private Color ChooseColor(Color color)
        {
            ColorDialog colorDialog = new ColorDialog();
            colorDialog.AllowFullOpen = true;
            colorDialog.FullOpen = true;
            colorDialog.ShowHelp = true;
            colorDialog.Color = color;
            colorDialog.ShowDialog();
            return colorDialog.Color;
        }

        private void OnShowColorPick(object sender, EventArgs e)
        {
            // The starting colour is read from showParams but the new one is written to
            // SounderConfig.ShowSet. The label background serves as the preview.
            Color col = ChooseColor(GetWaveColor(showParams));
            SetWaveColor(SounderConfig.ShowSet, col);
            labelShowDepth.BackColor = col;
        }

        private void OnLineColorPick(object sender, EventArgs e)
        {
            Color col = ChooseColor(GetHeaveLineColor(showParams));
            SetHeaveLineColor(SounderConfig.ShowSet, col);
            labelShowMode.BackColor = col;
        }

        private void OnTextColorPick(object sender, EventArgs e)
        {
            Color col = ChooseColor(GetDraftColor(showParams));
            SetDraftColor(SounderConfig.ShowSet, col);
            labelMarkDepth.BackColor = col;
        }

        private void OnBottomColorPick(object sender, EventArgs e)
        {
            Color col = ChooseColor(GetBottomLineColor(showParams));
            SetBottomLineColor(SounderConfig.ShowSet, col);
            bottomColorLabel.BackColor = col;
        }

        private void OnBackColorPick(object sender, EventArgs e)
        {
            Color col = ChooseColor(GetTrackGateColor(showParams));
            SetTrackGateColor(SounderConfig.ShowSet, col);
            trackColorLabel.BackColor = col;
        }

        private void OnGridColorPick(object sender, EventArgs e)
        {
            Color col = ChooseColor(GetGridColor(showParams));
            SetGridColor(SounderConfig.ShowSet, col);
            gridColorLabel.BackColor = col;
        }

        //Pictures
        private void DrawColorBar(IntPtr handle)
        {
            // The bar is split into 12 equal cells. Cell i is labelled (i+1)*8 dB, so cell 0 reads
            // 8 dB and cell 11 reads 96 dB.
            float unitX = colorBarBox.Width / 12f;
            float height = colorBarBox.Height;
            // Everything is composed on an offscreen bitmap and copied to the device context in a
            // single DrawImage.
            using (Bitmap cbitmap = new Bitmap(colorBarBox.Width, colorBarBox.Height))
            {
                using (Graphics graphics = Graphics.FromImage(cbitmap))
                {
                    for (int i = 0; i < 12; i++)
                    {
                        int alpha = (i + 1) * 8;
                        graphics.FillRectangle(new SolidBrush(((Color[])GetColorSignal(SounderConfig.ColorSet))[i]), unitX * i, 0f, unitX, height);
                        // Each label is drawn twice, gray shifted one pixel right and then black,
                        // which gives a shadow.
                        graphics.DrawString(alpha.ToString() + Environment.NewLine + "dB", new Font("Arial", 12f), Brushes.Gray, unitX * i + 1f, 0f);
                        graphics.DrawString(alpha.ToString() + Environment.NewLine + "dB", new Font("Arial", 12f), Brushes.Black, unitX * i, 0f);
                    }
                }
                // This Graphics wraps the HDC supplied by OnColorBarPaint. Disposing it here does
                // not release the HDC, which the caller does.
                Graphics g = Graphics.FromHdc(handle);
                g.Clear(Color.White);
                g.DrawImage(cbitmap, new Point(0, 0));
                g.Dispose();
            }
        }

        private void OnColorBarMouseDown(object sender, MouseEventArgs e)
        {
            // In gradient mode the cells cannot be edited, so clicks are ignored.
            if (GetColorMode(SounderConfig.ColorSet) == ColorScheme.ColorMode.GradientColor)
            {
                return;
            }
            for (int i = 0; i < 12; i++)
            {
                float unitwidth = colorBarBox.Width / 12f;
                // Strict comparisons mean a click exactly on a cell border picks no cell. With a
                // width of 240 the unit is 20, so X=45 hits cell 2.
                if ((i * unitwidth < e.X) && (e.X < (i + 1) * unitwidth))
                {
                    // The chosen colour is stored back into the array that GetColorSignal returns.
                    // Invalidate then repaints the bar through OnColorBarPaint.
                    Color col = ChooseColor(((Color[])GetColorSignal(SounderConfig.ColorSet))[i]);
                    ((Color[])GetColorSignal(SounderConfig.ColorSet))[i] = col;
                    colorBarBox.Invalidate();
                    return;
                }
            }
        }

        private void OnColorModeChanged(object sender, EventArgs e)
        {
            // Any mode change resets the scheme to the Colors mode and to a freshly constructed
            // ColorScheme's signal colours, then sets the combo back to index 0.
            ColorScheme cs = new ColorScheme();
            SetColorName(SounderConfig.ColorSet, ColorScheme.ColorMode.Colors);
            SetColorSignal(SounderConfig.ColorSet, GetColorSignal(cs));
            colorModeCombo.SelectedIndex = 0;
            colorBarBox.Invalidate();
        }

        private void OnColorBarPaint(object sender, PaintEventArgs e)
        {
            // GetHdc must be paired with ReleaseHdc. DrawColorBar draws through its own Graphics
            // on that HDC, not through e.Graphics.
            DrawColorBar(e.Graphics.GetHdc());
            e.Graphics.ReleaseHdc();
        }
    }
}
