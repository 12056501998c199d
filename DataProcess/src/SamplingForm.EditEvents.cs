/*
 * Drives the sampling form's editing commands: edit-mode view toggles, height-correction entries
 * built per record, scrolling the depth view to a start time, loading wave packets, and toggling
 * the wave display. A height correction goes from the FixCorrect dialog through its close handler
 * into HeightEditCorrect. HeightEditCorrect runs CorrectionBuilder.BuildCorrections on a worker
 * thread while a modal loading form is shown. Most members share the current file held by
 * samplingcls and the depthControl view.
 */
using System;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;

using HCollector.FunctionClass;
using QUADATIA.TalsaTec.SounderDataIO;

using DataProcess.Controls;

namespace DataProcess
{
    public partial class SamplingForm : Form
    {
        /// <summary>
        /// Builds one entry per ProcessData at the same index, copying water height, first depth,
        /// original data and record number. With resetCorrection true, every HeightCorrection is 0:
        /// three records give Number 0, 1, 2 and corrections 0, 0, 0. Otherwise each keeps its
        /// stored HeightCorrect. An empty input gives an empty array. Each record needs at least
        /// one depth value, because Depth[0] is read.
        /// </summary>
        private DataCorrect.Controls.HeightDepthCorrection[] BuildHeightCorrections(ProcessData[] processData, bool resetCorrection = false)
        {
            DataCorrect.Controls.HeightDepthCorrection[] corrections = new DataCorrect.Controls.HeightDepthCorrection[processData.Length];
            for (int index = 0; index < corrections.Length; index++)
            {
                corrections[index] = new DataCorrect.Controls.HeightDepthCorrection();
                corrections[index].Number = index;
                corrections[index].Height = processData[index].OriginalData.WaterHeight;
                if (!resetCorrection)
                {
                    corrections[index].HeightCorrection = processData[index].HeightCorrect;
                }
                else
                {
                    corrections[index].HeightCorrection = 0;
                }

                corrections[index].Depth = processData[index].DepthData.Depth[0];
                corrections[index].OriginalDatas = processData[index].OriginalData;
                corrections[index].RecordNumber = processData[index].OriginalData.RecordNumber;
            }
            return corrections;
        }

        /// <summary>
        /// The four enable and disable handlers pass heightEdit to ZoomOutView for height editing
        /// and ZoomInView for depth editing, with true on enable and false on disable.
        /// </summary>
        private void OnHeightEditEnabled(object sender, EventArgs e)
        {
            ZoomOutView(heightEdit, true);
        }

        private void OnDepthEditEnabled(object sender, EventArgs e)
        {
            ZoomInView(heightEdit, true);
        }

        private void OnHeightEditDisabled(object sender, EventArgs e)
        {
            ZoomOutView(heightEdit, false);
        }

        private void OnDepthEditDisabled(object sender, EventArgs e)
        {
            ZoomInView(heightEdit, false);
        }

        /// <summary>
        /// Refresh sends an up key to heightEdit, and a change sends a down key.
        /// </summary>
        private void OnHeightEditRefresh(object sender, EventArgs e)
        {
            SendUpKey(heightEdit);
        }

        private void OnHeightEditChanged(object sender, EventArgs e)
        {
            SendDownKey(heightEdit);
        }

        public void EmptyData()
        {
            ClearDepthData(depthControl);
        }

        /// <summary>
        /// Sets the scroll bar to the index of the first record whose time is not earlier than
        /// startTime. Any exception shows a resource message instead.
        /// </summary>
        public void SelectTimeData(DateTime startTime)
        {
            try
            {
                ProcessData[] data = (ProcessData[])GetDepthData(depthControl);
                if (data.Length == 0)
                {
                    return;
                }

                // A positive CompareTo means startTime is later than the first record, so a search
                // is needed. Otherwise the view goes to index 0.
                if (startTime.CompareTo(data[0].OriginalData.Time) > 0)
                {
                    for (int index = 0; index < data.Length; index++)
                    {
                        var time = data[index].OriginalData.Time;
                        if (startTime.CompareTo(time) > 0)
                        {
                            continue;
                        }

                        // The found index is clamped to the bar's range. For times 10:00, 10:01
                        // and 10:02 with a start of 10:01:30, index 2 is found. With Maximum 1,
                        // the value becomes Maximum - 1, which is 0.
                        if (index <= depthControl.hScrollBar1.Maximum)
                        {
                            depthControl.hScrollBar1.Value = index;
                        }
                        else
                        {
                            depthControl.hScrollBar1.Value = depthControl.hScrollBar1.Maximum - 1 >= 0 ? depthControl.hScrollBar1.Maximum - 1 : 0;
                        }

                        return;
                    }

                    // Reached only when every record is earlier than startTime. The view goes to
                    // the last index, clamped the same way.
                    if (data.Length - 1 > depthControl.hScrollBar1.Maximum)
                    {
                        depthControl.hScrollBar1.Value = depthControl.hScrollBar1.Maximum - 1 >= 0 ? depthControl.hScrollBar1.Maximum - 1 : 0;
                    }
                    else
                    {
                        depthControl.hScrollBar1.Value = data.Length - 1;
                    }
                }
                else
                {
                    depthControl.hScrollBar1.Value = 0;
                }
            }
            catch (System.Exception)
            {
                ShowMessage(GetFourthResource());
            }
        }

        /// <summary>
        /// Returns an empty array when no current file is set, when the wave file does not open, or
        /// on any exception.
        /// </summary>
        public QUADATIA.TalsaTec.SounderCollection.WaveData[] readWaveData()
        {
            QUADATIA.TalsaTec.SounderCollection.WaveData[] waves = new QUADATIA.TalsaTec.SounderCollection.WaveData[0];
            if (GetCurrentFile(samplingcls) == null)
            {
                return waves;
            }

            try
            {
                sounderDataFile = new SounderDataFile();
                // The wave path is the data path with the resource text replaced by ".918". If no
                // such file exists, ".WAVB306" is tried with FileVersion "1.0". sounderDataFile is
                // a field and is replaced on every call.
                string path = (string)ReplaceText(((FileAttribute)GetCurrentFile(samplingcls)).FileDatapath, GetResourceString(3516), ".918");
                if (!File.Exists(path))
                {
                    path = (string)ReplaceText(((FileAttribute)GetCurrentFile(samplingcls)).FileDatapath, GetResourceString(3516), ".WAVB306");
                    sounderDataFile.FileVersion = "1.0";
                }

                if (sounderDataFile.Open(path, OpenMode.OpenModeRead))
                {
                    waves = (QUADATIA.TalsaTec.SounderCollection.WaveData[])ReadWaveDataPackets(sounderDataFile);
                    CloseBinaryFile(sounderDataFile);
                }
            }
            catch
            {
                return waves;
            }
            return waves;
        }

        private void UpdateControlStates(object sender, EventArgs e)
        {
            // Both wave displays switch together. The clear button turns red while waves are shown
            // and white while they are hidden.
            if (!IsWaveShown(depthControl))
            {
                SetShowDoubleWave(depthControl, true);
                SetShowWave(depthControl, true);
                clearButton.ForeColor = Color.Red;
            }
            else
            {
                SetShowDoubleWave(depthControl, false);
                SetShowWave(depthControl, false);
                clearButton.ForeColor = Color.White;
            }
        }

        private void OpenFixCorrectForm(object sender, EventArgs e)
        {
            if (GetCurrentFile(samplingcls) != null)
            {
                FixCorrect fixcorrect = new FixCorrect();

                fixcorrect.StartPosition = FormStartPosition.CenterParent;

                // The handler is attached before ShowDialog, so closing the dialog triggers the
                // correction.
                fixcorrect.FormClosed += OnFixCorrectFormClosed;
                fixcorrect.ShowDialog();
            }
        }

        private void OnFixCorrectFormClosed(object sender, FormClosedEventArgs e)
        {
            FixCorrect fixcorrect = sender as FixCorrect;
            // Only an OK result applies the entered CorrectNum.
            if (fixcorrect.DialogResult == DialogResult.OK)
            {
                double correctNum = fixcorrect.CorrectNum;
                HeightEditCorrect(correctNum);
            }
        }

        /// <summary>
        /// The default value 0 and null arrHeightOut are passed unchanged to the builder. Because
        /// ShowDialog is modal, this call does not return until the loading form closes, while
        /// BuildCorrections runs on the worker thread.
        /// </summary>
        public void HeightEditCorrect(double value = 0, double[] arrHeightOut = null)
        {
            CorrectionBuilder builder = new CorrectionBuilder();
            builder.Form = this;
            builder.arrHeightOut = arrHeightOut;
            builder.value = value;
            builder.loadF = new Survey.Controls.LoadingForm();
            builder.loadF.Text = @"水深改正";
            builder.loadF.ShowInTaskbar = false;
            Thread t = new Thread(new ThreadStart(builder.BuildCorrections));
            // The worker copies the UI thread's cultures so its formatting and resource lookups
            // match the UI.
            t.CurrentCulture = Thread.CurrentThread.CurrentCulture;
            t.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
            t.Start();
            builder.loadF.ShowDialog();
        }

        private void OpenSurveyFile(FileAttribute fileAttribute)
        {
            // The file is switched only when ConfirmAndSave returns true. The null check skips
            // reading when fileAttribute is null.
            if (ConfirmAndSave())
            {
                SetCurrentFile(samplingcls, fileAttribute);

                if (GetCurrentFile(samplingcls) != null)
                {
                    samplingcls.ReadSurveydata(false);
                }
            }
        }

        private void OnIntelligentProcessClick(object sender, EventArgs e)
        {
            IntelligentProcess.IntelligentForm fineparm = new IntelligentProcess.IntelligentForm();
            // Converts the centred client point to screen coordinates so the dialog opens over
            // this form.
            fineparm.Location = this.PointToScreen(new Point(this.Width / 2 - fineparm.Width / 2, this.Height / 2 - fineparm.Height / 2));
            fineparm.ShowDialog();
        }

        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on explicit disposal, not during finalization.
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }
    }
}
