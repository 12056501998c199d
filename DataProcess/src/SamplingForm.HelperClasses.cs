/*
 * Nested helpers for SamplingForm: static wrappers that cast loosely typed arguments to concrete
 * controls or filter calls, and small state objects whose methods run on a worker thread and pass
 * results back to the form's thread with Invoke. ReadState waits briefly and then, depending on
 * readResult, has the form load the sampling data or handle a stop, and finally closes its loading
 * form. CorrectionBuilder turns the depth control's data into height corrections and hands them to
 * a ResultHolder, whose callback fills the height editor and closes the loading form. Those state
 * objects skip each Invoke when the form's handle is not yet created.
 */
namespace DataProcess
{
    using DataCorrect.Controls;
    using Survey.Controls;
    using SurveyLib;
    using System;
    using System.Threading;
    using System.Windows.Forms;

    public partial class SamplingForm : Form
    {
        private sealed partial class FilterHelpers
        {
            /// <summary>
            /// Each helper forwards to a single call, and each cast throws InvalidCastException
            /// when the argument has another type.
            /// </summary>
            internal static void Pause(int milliseconds)
            {
                Thread.Sleep(milliseconds);
            }

            internal static object GetErrorPositions(object data)
            {
                return ClassFilter.GetErrPos((ProcessData[])data);
            }

            internal static SamplingEditModel GetEditModel(object control)
            {
                return ((DepthControl)control).EditModel;
            }

            internal static bool FilterByMedian(object data, int windowLimit, bool high)
            {
                return ClassFilter.Median((ProcessData[])data, windowLimit, high);
            }

            internal static bool FilterByWeighing(object data, int windowLimit, bool high)
            {
                return ClassFilter.Weighing((ProcessData[])data, windowLimit, high);
            }

            internal static bool FilterByStatistics(object data, int windowLimit, double par, bool high)
            {
                return ClassFilter.Statistics((ProcessData[])data, windowLimit, par, high);
            }

            internal static object GetDepthData(object control)
            {
                return ((DepthControl)control).DepthData;
            }

            internal static void SetPointsData(object edit, object points)
            {
                ((UserHeightEdit)edit).PointsData = (HeightDepthCorrection[])points;
            }

            internal static bool IsControlReady(object control)
            {
                return ((Control)control).IsHandleCreated;
            }

            /// <summary>
            /// Control.Invoke runs the delegate synchronously on the control's thread and returns
            /// its result, so callers can check IsControlReady first.
            /// </summary>
            internal static object InvokeOnControl(object control, object method)
            {
                return ((Control)control).Invoke((Delegate)method);
            }

            internal static void CloseForm(object form)
            {
                ((Form)form).Close();
            }

            internal static void InvalidateDepthMap(object control)
            {
                ((DepthControl)control).InvalidateMap();
            }

            internal static void SetItemEnabled(object item, bool enabled)
            {
                ((ToolStripItem)item).Enabled = enabled;
            }
        }

        private sealed class ReadState
        {
            public bool readResult;
            public LoadingForm loadF;
            public SamplingForm Owner;

            internal void PollUntilReady()
            {
                // readResult is checked only once, after this fixed 100 ms delay, so the branch
                // taken depends on the value set by then.
                Thread.Sleep(100);
                if (readResult)
                {
                    if (Owner.IsHandleCreated)
                    {
                        Owner.Invoke(new EventHandler(Owner.LoadSamplingData));
                    }
                }
                else if (Owner.IsHandleCreated)
                {
                    Owner.Invoke(new EventHandler(Owner.OnSamplingStopped));
                }
                // The loading form is closed whichever branch ran; because Invoke blocks,
                // LoadSamplingData or OnSamplingStopped has finished before this runs.
                if (Owner.IsHandleCreated)
                {
                    Owner.Invoke(new EventHandler(OnLoadComplete));
                }
            }

            /// <summary>
            /// Called through Invoke, so the loading form is closed on the form's own thread.
            /// </summary>
            internal void OnLoadComplete(object sender, EventArgs e)
            {
                loadF.Close();
            }
        }

        [Serializable]
        private sealed class HandlerHolder
        {
            public static readonly HandlerHolder Instance = new HandlerHolder();
            public static EventHandler CompletedHandler;

            internal void ShowSavedMessage(object sender, EventArgs e)
            {
                MessageBox.Show(Properties.Resources.SavedMessage());
            }
        }

        private sealed class CorrectionBuilder
        {
            public SamplingForm Form;
            public double[] arrHeightOut;
            public double value;
            public LoadingForm loadF;

            /// <summary>
            /// Builds one correction per depth sample, numbered by its array index; an empty
            /// DepthData gives an empty array and still triggers completion.
            /// </summary>
            internal void BuildCorrections()
            {
                ResultHolder result = new ResultHolder();
                result.Builder = this;
                ProcessData[] depthData = (ProcessData[])Form.depthControl.DepthData;
                result.data = new HeightDepthCorrection[depthData.Length];
                for (int i = 0; i < depthData.Length; i++)
                {
                    result.data[i] = new HeightDepthCorrection();
                    result.data[i].Number = i;
                    result.data[i].Height = depthData[i].OriginalData.WaterHeight;
                    result.data[i].Depth = depthData[i].OriginalData.SampleDepthH;
                    // With arrHeightOut[i] = 12.5 and WaterHeight 12.0 the correction is 0.5;
                    // without the array every point gets the same value. The array must be at
                    // least as long as depthData, or indexing throws IndexOutOfRangeException.
                    if (arrHeightOut != null)
                    {
                        result.data[i].HeightCorrection = arrHeightOut[i] - result.data[i].Height;
                    }
                    else
                    {
                        result.data[i].HeightCorrection = value;
                    }
                    result.data[i].OriginalDatas = depthData[i].OriginalData;
                    result.data[i].RecordNumber = depthData[i].OriginalData.RecordNumber;
                }
                if (Form.IsHandleCreated)
                {
                    // When the handle is missing the built corrections are not handed over and the
                    // loading form is left open.
                    Form.Invoke(new EventHandler(result.OnBuildComplete));
                }
            }
        }

        private sealed class ResultHolder
        {
            public HeightDepthCorrection[] data;
            public CorrectionBuilder Builder;

            /// <summary>
            /// Runs on the form's thread, so the editor and the loading form are only touched from
            /// there.
            /// </summary>
            internal void OnBuildComplete(object sender, EventArgs e)
            {
                Builder.Form.heightEdit.PointsData = data;
                Builder.loadF.Close();
            }
        }
    }
}
