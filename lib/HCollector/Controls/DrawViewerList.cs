using System.Collections.Generic;
using System.Windows.Forms;

namespace HCollector.Controls
{
    /// <summary>
    /// A stack of DrawViewers, top to bottom: the first fills the room the others leave, each other one sits
    /// below it at ViewerHeight. A viewer added with DockStyle.Fill goes on top, any other at the bottom. The
    /// viewer last added or clicked is the CurrentViewer the move and remove calls act on.
    /// </summary>
    public class DrawViewerList : Panel
    {
        private const int ViewerHeight = 150;
        private readonly List<DrawViewer> viewers = new List<DrawViewer>();

        public DrawViewer CurrentViewer { get; set; }

        public void AddViewer(DrawViewer viewer, DockStyle dock)
        {
            if (dock == DockStyle.Fill)
                viewers.Insert(0, viewer);
            else
                viewers.Add(viewer);
            viewer.MouseDown += Viewer_MouseDown;
            Controls.Add(viewer);
            CurrentViewer = viewer;
            Arrange();
        }

        public void RemoveViewer(DrawViewer viewer)
        {
            if (viewer == null || !viewers.Remove(viewer))
                return;
            viewer.MouseDown -= Viewer_MouseDown;
            Controls.Remove(viewer);
            if (CurrentViewer == viewer)
                CurrentViewer = viewers.Count > 0 ? viewers[0] : null;
            Arrange();
        }

        public void RemoveAllViewer()
        {
            while (viewers.Count > 0)
                RemoveViewer(viewers[0]);
        }

        /// <summary>Moves the viewer by offset places in the stack (negative: up), within the stack.</summary>
        public void ChangeViewerIndex(DrawViewer viewer, int offset)
        {
            int index = viewers.IndexOf(viewer);
            if (index < 0)
                return;
            int target = System.Math.Max(0, System.Math.Min(viewers.Count - 1, index + offset));
            viewers.RemoveAt(index);
            viewers.Insert(target, viewer);
            Arrange();
        }

        private void Arrange()
        {
            SuspendLayout();
            // Docking lays out from the back of the z-order: the bottom viewer goes last in it, the filling
            // one first.
            for (int i = 0; i < viewers.Count; i++)
            {
                viewers[i].Dock = i == 0 ? DockStyle.Fill : DockStyle.Bottom;
                if (i > 0)
                    viewers[i].Height = ViewerHeight;
                Controls.SetChildIndex(viewers[i], i);
            }
            ResumeLayout(true);
        }

        private void Viewer_MouseDown(object sender, MouseEventArgs e)
        {
            CurrentViewer = (DrawViewer)sender;
        }
    }
}
