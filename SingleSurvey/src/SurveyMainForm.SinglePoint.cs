/*
 * Handles main-form actions for survey recording: logging a single point from the latest GPS
 * sentences, stopping recording with an optional close prompt, and rebuilding the project map
 * layer. UI changes and dialogs run inside Invoke calls, which execute synchronously, so results
 * set inside them are ready when the call returns.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using WeifenLuo.WinFormsUI.Docking;
using Survey;
using Survey.Controls;
using SingleSurvey.Controls;
using HCollector;
using ControlLib;
using SurveyLib;
using Collector;
using Crom.Controls.Docking;
using HCollector.DataSturct;


namespace SingleSurvey {
    public partial class SurveyMainForm : BaseForm {
        // 在记录线中记录单点
        private void singlePointBtn_Click(object sender, EventArgs e) {
            // One record object is shared by the GGA and RMC outputs, and both are tagged with the
            // next mark number (MarkNumber + 1).
            SingleRecord singleRecord = new SingleRecord();

            this.Invoke(new EventHandler(delegate {
                if (lastGgaSentence != null)
                    SendOutputData(lastGgaSentence, surveyLineManager.MarkNumber + 1, singleRecord);
                // Only the first output format with IsUseRMC set is checked, so the RMC sentence
                // is sent at most once. The loop stops there even when no RMC sentence has arrived
                // yet.
                foreach (var series in outPortFormats) {
                    if (series.IsUseRMC) {
                        if (lastRmcSentence != null)
                            SendOutputData(lastRmcSentence, surveyLineManager.MarkNumber + 1, singleRecord);
                        break;
                    }
                }
            }));
        }

        /// <summary>
        /// Returns true only when the user answers Yes and the form is closed. Before asking, it
        /// resets the record button and marks the status as stopped.
        /// </summary>
        private bool StopRecordAndPromptClose(string message) {
            bool result = false;
            this.Invoke(new EventHandler(delegate {
                SurveyInfo.Recording = false;
                toolStripButtonRecord.Enabled = false;
                toolStripButtonRecord.Image = Properties.Resources.RecordStartImage;
                toolStripButtonRecord.Text = Properties.Resources.RecordStartText;
                tsslRecordStatus.Text = Properties.Resources.RecordStoppedText;
                tsslRecordStatus.BackColor = Color.Red;
                if (shipLayer != null)
                    shipLayer.CanShow = false;
                if (MessageBox.Show(this, message + Properties.Resources.ExitConfirmText, Properties.Resources.TipCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes) {
                    IsSave = false;
                    this.Close();
                    result = true;
                }
            }));
            return result;
        }

        /// <summary>
        /// Unlike StopRecordAndPromptClose, this leaves SurveyInfo.Recording alone and calls
        /// dogHandler(false).
        /// </summary>
        private void StopRecordOnDogLost(string message) {
            this.Invoke(new EventHandler(delegate {
                toolStripButtonRecord.Enabled = false;
                toolStripButtonRecord.Image = Properties.Resources.RecordStartImage;
                toolStripButtonRecord.Text = Properties.Resources.RecordStartText;
                if (shipLayer != null)
                    shipLayer.CanShow = false;
                dogHandler(false);
                // isClosePrompted is set after the first prompt whatever the answer, so later
                // calls only reset the controls.
                if (isClosePrompted || lastPositionInfo == null)
                    return;
                DateTime now = DateTime.Now;
                TimeSpan span = now.Subtract(lastPositionInfo.Time);
                if (span.TotalDays == 0d)
                    return;
                if (MessageBox.Show(this, message + "" + Properties.Resources.ExitConfirmText, Properties.Resources.TipCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes) {
                    IsSave = false;
                    this.Close();
                }
                isClosePrompted = true;
            }));
        }

        /// <summary>
        /// The layer is rebuilt in order: remove and dispose the old one, create a new one, add it
        /// to the viewer and both lists, then load data and redraw, with a loading form shown
        /// meanwhile.
        /// </summary>
        private void showProLayerTSMI_Click(object sender, EventArgs e) {
            LoadingForm loadF = new LoadingForm();
            loadF.Show();
            chartLayersViewer.RemoveLayer(proMapLayer);
            chartLayerList.Remove(proMapLayer);
            chartLayerListDefult.Remove(proMapLayer);
            if (proMapLayer != null)
                proMapLayer.Dispose();
            chartLayersViewer.Invoke(new EventHandler(delegate {
                proMapLayerData = new ProMapManager();
                // The new layer's id is one above the first layer's, so an IdLayer of 3 gives 4.
                proMapLayer = new ProMapLayer(chartLayersViewer.Handle, chartLayersViewer.CoordinateLayer, proMapLayerData, chartLayersViewer.MyChartLayerList[0].IdLayer + 1);
            }));
            chartLayersViewer.AddLayer(proMapLayer);
            // Index 1 puts the layer right after the first entry in both lists.
            chartLayerList.Insert(1, proMapLayer);
            chartLayerListDefult.Insert(1, proMapLayer);
            proMapLayerData.LoadData();
            chartLayersViewer.Invalidate();
            chartLayersViewer.Refresh();
            chartLayersViewer.Invoke(new EventHandler(delegate {
                chartLayersViewer.Focus();
            }));
            // The loading form is closed only if the main form's handle exists.
            if (this.IsHandleCreated) {
                loadF.Invoke(new EventHandler(delegate {
                    loadF.Close();
                }));
            }
        }
    }
}
