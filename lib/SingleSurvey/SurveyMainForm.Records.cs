using System.Drawing;
using Collector;
using SingleSurveyLib;

namespace SingleSurvey
{
    /// <summary>
    /// The history-track and selecting modes SurveyMainForm.FormEvents.cs dispatches the chart's mouse to: the
    /// recorded sounding under the cursor (SurveyLineLayer.Select) is marked on the cursor layer.
    /// </summary>
    public partial class SurveyMainForm
    {
        private void HistoryTrackMove(PointXY pos)
        {
            chartLayersViewer.CursorLayer.Tag = pos;
            chartLayersViewer.CursorLayer.Invalidate();
        }

        private void HistoryTrackLayer_CursorRedraw()
        {
            if (!(chartLayersViewer.CursorLayer.Tag is PointXY) || surveyLineLayer == null)
                return;
            Point pt = chartLayersViewer.CoordinateLayer.CoordToScreen((PointXY)chartLayersViewer.CursorLayer.Tag);
            SelectRecordValue record = surveyLineLayer.Select(pt);
            if (record != null)
                DrawFocusedPoint(chartLayersViewer.CursorLayer.Hdc, chartLayersViewer.CoordinateLayer.CoordToScreen(new PointXY(record.Record.SampleB, record.Record.SampleL)));
        }

        private void HistoryDoubleClick()
        {
            chartLayersViewer.CursorLayer.Invalidate();
        }

        private void SelectingMove(PointXY pos) { HistoryTrackMove(pos); }
        private void SelectingLayer_CursorRedraw() { HistoryTrackLayer_CursorRedraw(); }
        private void SelectingDoubleClick(PointXY pos) { HistoryTrackMove(pos); }
    }
}
