// Stand-in for the Crom.Controls.Docking library (a third-party docking container that is not served).
// Only the members the parts call. DockContainer really hosts the forms it is given, as a plain container:
// each docked form sits in it as a child window, filling it or along one edge with a splitter beside it.
// Floating, tabbing, drag-docking and saved dock states are not rebuilt.
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Crom.Controls.Docking
{
    /// <summary>Edges a form may be docked to.</summary>
    [Flags]
    public enum zAllowedDock
    {
        All = 0x1F
    }

    /// <summary>Where a form is docked: inside the forms already docked (Inner) or at the container's edge.</summary>
    public enum zDockMode
    {
        Inner,
        InContainer
    }

    /// <summary>A form registered with a DockContainer.</summary>
    public class DockableFormInfo
    {
        internal DockableFormInfo(Form form)
        {
            DockableForm = form;
        }

        internal Form DockableForm { get; }
    }

    /// <summary>Saves and restores a container's dock state in the library; the parts only declare it.</summary>
    public class DockStateSerializer
    {
    }

    /// <summary>A panel that hosts forms docked in it.</summary>
    public class DockContainer : Panel
    {
        private readonly List<DockableFormInfo> forms = new List<DockableFormInfo>();

        /// <summary>Registers a form to be docked later (every edge is allowed; the id names no saved state here).</summary>
        public DockableFormInfo Add(Form form, zAllowedDock allowedDock, Guid id)
        {
            form.TopLevel = false;
            DockableFormInfo info = new DockableFormInfo(form);
            forms.Add(info);
            form.FormClosed += (s, e) => forms.Remove(info);
            return info;
        }

        /// <summary>
        /// Docks a registered form: Fill takes the room left by the edge forms; an edge form keeps its width
        /// (or height) and gets a splitter. InContainer puts an edge form outside the edge forms docked before.
        /// </summary>
        public void DockForm(DockableFormInfo info, DockStyle dock, zDockMode mode)
        {
            Form form = info.DockableForm;
            SuspendLayout();
            form.Dock = dock;
            if (!Controls.Contains(form))
                Controls.Add(form);
            if (dock == DockStyle.Fill || dock == DockStyle.None)
            {
                form.BringToFront();
            }
            else
            {
                Splitter splitter = new Splitter { Dock = dock };
                Controls.Add(splitter);
                form.FormClosed += (s, e) => splitter.Dispose();
                // Docked children are laid out from the back of the z-order to the front; the form goes
                // outermost (InContainer) or just outside the filling forms (Inner), its splitter inside it.
                if (mode == zDockMode.InContainer)
                {
                    splitter.SendToBack();
                    form.SendToBack();
                }
                else
                {
                    int inner = 0;
                    foreach (Control child in Controls)
                    {
                        if (child.Dock == DockStyle.Fill)
                            inner++;
                    }
                    Controls.SetChildIndex(form, inner);
                    Controls.SetChildIndex(splitter, inner);
                }
            }
            form.Show();
            ResumeLayout(true);
        }
    }
}
