/*
 * Supports the depth-survey view of SamplingForm with three small helper classes, each holding the
 * form plus the values one callback needs. StartNumSetter pushes a stored start number into the
 * depth control. LabelUpdater fills the status and depth labels for one selected sample and draws
 * a cross on the height chart. FilterHelpers runs a smoothing or reset pass, either on the depth
 * records (index 0) or on a height array (any other index), then calls OnEditCompleted through
 * InvokeOnControl. That second step reads ErrPosArray and arrHeightOut, which the first step
 * fills, so the two must run in that order.
 */
using System;
using System.Windows.Forms;

namespace DataProcess
{
    public partial class SamplingForm : Form
    {
        #region 水深测量显示

        /// <summary>
        /// Keeps the form and the value together so that ApplyStartNum can be called later with no
        /// arguments.
        /// </summary>
        private sealed class StartNumSetter
        {
            public SamplingForm OwnerForm;
            public int val;

            internal void ApplyStartNum()
            {
                OwnerForm.depthControl.SetStartNum(val);
            }
        }

        /// <summary>
        /// RefreshDepthLabels has the EventHandler signature, so it can be attached as a handler
        /// once its four fields are set.
        /// </summary>
        private sealed class LabelUpdater
        {
            public SamplingForm HostForm;
            public DepthUpdata DepthSample;
            public ProcessData depthData;
            public int index;

            internal void RefreshDepthLabels(object sender, EventArgs e)
            {
                string str;

                // These two labels are set before the try block, so they still update when reading
                // the depth fields throws.
                HostForm.statusFileLabel.Text = DepthSample.m_Depth.ToString("f4");
                HostForm.timeLabel.Text = HCollector.DataSturct.Units.ToDateTime(DepthSample.m_Time);
                try
                {
                    // Any exception in this block, such as a null depthData or depth arrays
                    // shorter than two, jumps to the catch. Labels already set above the failing
                    // line keep their new text.
                    HostForm.depth0Label.Text = depthData.DepthData.Depth[0].ToString("f2");
                    HostForm.firstDepthEditLabel.Text = depthData.DepthData.Depth_Edit[0].ToString("f2");
                    HostForm.depth1Label.Text = depthData.DepthData.Depth[1].ToString("f2");
                    HostForm.secondDepthEditLabel.Text = depthData.DepthData.Depth_Edit[1].ToString("f2");
                    HostForm.sampleNorthLabel.Text = depthData.OriginalData.SampleNorth.ToString("f4");
                    HostForm.sampleEastLabel.Text = depthData.OriginalData.SampleEast.ToString("f4");

                    // Quality codes 1, 2, 4 and 5 each get their own caption. Any other code, for
                    // example 0 or 3, keeps this fallback caption.
                    string quality = Properties.Resources.QualityOtherCaption();
                    switch ((int)depthData.OriginalData.GpsQuality)
                    {
                        case 1:
                            quality = Properties.Resources.QualitySingleCaption();
                            break;
                        case 2:
                            quality = Properties.Resources.QualityDgpsCaption();
                            break;
                        case 4:
                            quality = Properties.Resources.QualityFixedCaption();
                            break;
                        case 5:
                            quality = Properties.Resources.QualityFloatCaption();
                            break;
                    }
                    HostForm.statusScaleLabel.Text = quality;
                    // The cross is drawn only when every label above was filled without an
                    // exception.
                    HostForm.heightEdit.DrawCrossByIndex(index);
                }
                catch
                {
                    // Only five labels get the placeholder text. depth1Label and
                    // secondDepthEditLabel keep whatever they showed before.
                    str = "无数据";
                    HostForm.depth0Label.Text = str;
                    HostForm.firstDepthEditLabel.Text = str;
                    HostForm.statusScaleLabel.Text = str;
                    HostForm.sampleNorthLabel.Text = str;
                    HostForm.sampleEastLabel.Text = str;
                }
            }
        }

        private sealed partial class FilterHelpers
        {
            /// <summary>
            /// Selects the data to work on. With 0 the pass edits the ProcessData records in pdlist
            /// in place. Any other value reads arrHeightIn and writes arrHeightOut.
            /// </summary>
            public int index;
            public SamplingForm HostForm;
            public ProcessData[] pdlist;
            public SmoothModel smoothModel;
            public int nWindows;
            public double[] arrHeightIn;
            public double[] arrHeightOut;
            /// <summary>
            /// Set by the default branch so that OnEditCompleted does not apply arrHeightOut, which
            /// that branch never fills.
            /// </summary>
            public bool isDefault;
            public Survey.Controls.LoadingForm load;

            internal void ProcessEditAction()
            {
                Pause(100);
                if (index == 0)
                {
                    // Error positions are taken before any filtering changes the records, and only
                    // on the depth path. OnEditCompleted later checks how many there are.
                    HostForm.ErrPosArray = (int[])GetErrorPositions(pdlist);
                }

                SamplingEditModel editModel;
                switch (smoothModel)
                {
                    case SmoothModel.MedianSmooth:    //中值滤波
                        if (index != 0)
                        {
                            // Writes the result into arrHeightOut by ref. Nothing is shown on
                            // screen until OnEditCompleted passes it to HeightEditCorrect.
                            HCollector.FunctionClass.CurveFit.midfilter(arrHeightIn, nWindows, ref arrHeightOut);
                            break;
                        }
                        // The edit model picks the flag: true for MoveHightDepth, false for
                        // MoveLowDepth, and both passes in turn for EditArea. Any other model
                        // leaves pdlist unchanged.
                        editModel = GetEditModel(HostForm.depthControl);
                        if (editModel == SamplingEditModel.MoveHightDepth)
                        {
                            FilterByMedian(pdlist, nWindows, true);
                        }
                        else if (editModel == SamplingEditModel.MoveLowDepth)
                        {
                            FilterByMedian(pdlist, nWindows, false);
                        }
                        else if (editModel == SamplingEditModel.EditArea)
                        {
                            FilterByMedian(pdlist, nWindows, true);
                            FilterByMedian(pdlist, nWindows, false);
                        }
                        break;
                    case SmoothModel.WeighingSmooth:   //加权平滑
                        if (index != 0)
                        {
                            // Same flow as the median branch: the height path writes to
                            // arrHeightOut, and the depth path is chosen below by the edit model.
                            HCollector.FunctionClass.CurveFit.WeightedAverage(arrHeightIn, nWindows, ref arrHeightOut);
                            break;
                        }
                        editModel = GetEditModel(HostForm.depthControl);
                        if (editModel == SamplingEditModel.MoveHightDepth)
                        {
                            FilterByWeighing(pdlist, nWindows, true);
                        }
                        else if (editModel == SamplingEditModel.MoveLowDepth)
                        {
                            FilterByWeighing(pdlist, nWindows, false);
                        }
                        else if (editModel == SamplingEditModel.EditArea)
                        {
                            FilterByWeighing(pdlist, nWindows, true);
                            FilterByWeighing(pdlist, nWindows, false);
                        }
                        break;
                    case SmoothModel.StatisticsSmooth:  //统计方法
                        if (index != 0)
                        {
                            // The height path and the depth path below both pass the same 1.7f
                            // value.
                            HCollector.FunctionClass.CurveFit.StatisticMethod(arrHeightIn, nWindows, 1.7f, ref arrHeightOut);
                            break;
                        }
                        editModel = GetEditModel(HostForm.depthControl);
                        if (editModel == SamplingEditModel.MoveHightDepth)
                        {
                            FilterByStatistics(pdlist, nWindows, 1.7f, true);
                        }
                        else if (editModel == SamplingEditModel.MoveLowDepth)
                        {
                            FilterByStatistics(pdlist, nWindows, 1.7f, false);
                        }
                        else if (editModel == SamplingEditModel.EditArea)
                        {
                            FilterByStatistics(pdlist, nWindows, 1.7f, true);
                            FilterByStatistics(pdlist, nWindows, 1.7f, false);
                        }
                        break;
                    default:
                        if (index != 0)
                        {
                            // With no smoothing on the height path, heights are rebuilt from the
                            // depth control's current data and written to the chart directly.
                            SetPointsData(HostForm.heightEdit, HostForm.BuildHeightCorrections((ProcessData[])GetDepthData(HostForm.depthControl), true));
                        }
                        else
                        {
                            // Resets the edited depths to the raw ones. For example, under
                            // MoveHightDepth each record gets Depth_Edit[0] = Depth[0]. The edit
                            // model is read again on every iteration.
                            for (int i = 0; i < pdlist.Length; i++)
                            {
                                editModel = GetEditModel(HostForm.depthControl);
                                if (editModel == SamplingEditModel.MoveHightDepth)
                                {
                                    pdlist[i].DepthData.Depth_Edit[0] = pdlist[i].DepthData.Depth[0];
                                }
                                else if (editModel == SamplingEditModel.MoveLowDepth)
                                {
                                    pdlist[i].DepthData.Depth_Edit[1] = pdlist[i].DepthData.Depth[1];
                                }
                                else if (editModel == SamplingEditModel.EditArea)
                                {
                                    pdlist[i].DepthData.Depth_Edit[0] = pdlist[i].DepthData.Depth[0];
                                    pdlist[i].DepthData.Depth_Edit[1] = pdlist[i].DepthData.Depth[1];
                                }
                            }
                        }
                        // Reached on both default paths.
                        isDefault = true;
                        break;
                }

                // When this check fails, OnEditCompleted does not run, so the loading form is not
                // closed here.
                if (IsControlReady(HostForm))
                {
                    InvokeOnControl(HostForm, new EventHandler(OnEditCompleted));
                }
            }

            /// <summary>
            /// Closes the loading form first, then refreshes the view that was edited: the depth
            /// map for index 0, or the height correction for the smoothing filters.
            /// </summary>
            internal void OnEditCompleted(object sender, EventArgs e)
            {
                CloseForm(load);
                if (index == 0)
                {
                    InvalidateDepthMap(HostForm.depthControl);
                }
                else if (!isDefault)
                {
                    HostForm.HeightEditCorrect(0d, arrHeightOut);
                }
                // Turns on the Next button only when error positions exist. This method never
                // turns it off.
                if (HostForm.ErrPosArray.Length != 0)
                {
                    SetItemEnabled(HostForm.toolStripButtonNext, true);
                }
            }
        }

        #endregion
    }
}
