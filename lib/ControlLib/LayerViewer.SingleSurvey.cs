using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Collector;

namespace ControlLib
{
    // What the survey window (SingleSurvey SurveyMainForm, LayersForm) asks of the viewer.
    public partial class LayerViewer
    {
        /// <summary>A handler run each time the viewer has drawn its layers.</summary>
        public delegate void Redraw();

        /// <summary>Raised after the viewer has drawn its layers.</summary>
        public event Redraw OnRedraw;

        /// <summary>How long the last drawing of the layers took, in milliseconds.</summary>
        public int RefreshTime { get; private set; }

        /// <summary>The least milliseconds between two mouse-wheel zooms; wheel turns in between are ignored.</summary>
        public int MouseWheelFrequencyLimit { get; set; }

        private int lastWheelTick;

        /// <summary>
        /// The order of the survey window's layers the layer window chose (indexes into the window's layer
        /// list, top first).
        /// </summary>
        public List<int> LayerId = new List<int>();

        /// <summary>The layer chosen in the layer window, or null.</summary>
        public ChartLayer LayerSelect { get; set; }

        /// <summary>What the mouse edits on the chart (the viewer's operation).</summary>
        public Operation Editor
        {
            get { return Operation; }
            set { Operation = value; }
        }

        /// <summary>The view the chart is drawn in.</summary>
        public CoordinateLayer CurrentRegion
        {
            get { return coordinateLayer; }
        }

        /// <summary>The scale of the view.</summary>
        public double Zoom
        {
            get { return coordinateLayer.CurrentScale; }
        }

        /// <summary>A length in metres at a chart position, in screen pixels.</summary>
        public double ScreenR(PointXY position, double metres)
        {
            return coordinateLayer.GetScreenLength(metres);
        }

        /// <summary>
        /// The viewer draws only when its window repaints, so the view changes made before RefreshMap are
        /// shown together; nothing has to be held back.
        /// </summary>
        public void SuspendRedraw()
        {
        }

        /// <summary>Takes the measured lines off the chart (the cursor layer forgets its position).</summary>
        public void ClearAllMeasureGraphics()
        {
            StatusBar_ResetMessageInfo();
        }

        /// <summary>Draws the cursor layer again and shows it.</summary>
        public void ShowTrack()
        {
            ChartMouseMove();
        }

        private void RaiseRedraw(int startTick)
        {
            RefreshTime = Math.Abs(Environment.TickCount - startTick);
            Redraw handler = OnRedraw;
            if (handler != null)
                handler();
        }

        /// <summary>Whether a wheel turn now comes too soon after the last one.</summary>
        private bool WheelTooSoon()
        {
            int now = Environment.TickCount;
            if (MouseWheelFrequencyLimit > 0 && Math.Abs(now - lastWheelTick) < MouseWheelFrequencyLimit)
                return true;
            lastWheelTick = now;
            return false;
        }
    }
}
