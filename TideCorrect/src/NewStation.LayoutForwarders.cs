/*
 * Wraps single Windows Forms, charting and ComponentModel operations as static methods that take
 * their targets as plain objects, cast each to the needed type, and then set one property,
 * subscribe one handler, or run one layout or initialization call. A caller that sets up the
 * form's grids, tool strips, chart, inputs and background worker can go through these methods
 * without holding typed references. Getter methods return collections, axes and grids as objects
 * that feed straight into other methods here, so chains such as axis to grid to line colour work
 * with object values only. A nested sorter orders tide records by time.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using TideCorrect.FunctionClass;
using System.ComponentModel;
using System.Windows.Forms.DataVisualization.Charting;

namespace TideCorrect
{
    /// <summary>
    /// 新建站点
    /// </summary>
    public partial class NewStation : Form
    {
        /// <summary>
        /// Setting the style on a band covers rows and columns alike, since both derive from
        /// DataGridViewBand. A wrong argument type throws InvalidCastException at the cast, and a
        /// null target throws NullReferenceException on the property set. Every method here has
        /// NoInlining, so each remains its own call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetDefaultCellStyle(object a, object b) {
            ((System.Windows.Forms.DataGridViewBand)a).DefaultCellStyle = (System.Windows.Forms.DataGridViewCellStyle)b;
        }
        /// <summary>
        /// Unlike the band methods, this one needs an actual column, not any band.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetColumnName(object a, object b) {
            ((System.Windows.Forms.DataGridViewColumn)a).Name = (string)b;
        }
        /// <summary>
        /// A read-only band stops user edits in every cell of that row or column, whatever the
        /// grid's own ReadOnly setting.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetBandReadOnly(object a, bool b) {
            ((System.Windows.Forms.DataGridViewBand)a).ReadOnly = b;
        }
        /// <summary>
        /// NullValue is what the cell shows when its value is null or DBNull, so empty data points
        /// can show a placeholder instead of a blank.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetCellStyleNullValue(object a, object b) {
            ((System.Windows.Forms.DataGridViewCellStyle)a).NullValue = b;
        }
        /// <summary>
        /// Returns the strip's ToolStripItemCollection typed as object, so it can go straight into
        /// AddToolStripItems as its first argument.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetToolStripItems(object a) {
            return ((System.Windows.Forms.ToolStrip)a).Items;
        }
        /// <summary>
        /// The second argument must be a ToolStripItem array; a List or another sequence fails the
        /// cast. AddRange keeps the array's order.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddToolStripItems(object a, object b) {
            ((System.Windows.Forms.ToolStripItemCollection)a).AddRange((System.Windows.Forms.ToolStripItem[])b);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetToolStripItemName(object a, object b) {
            ((System.Windows.Forms.ToolStripItem)a).Name = (string)b;
        }
        /// <summary>
        /// Subscriptions add up, so calling this twice with the same handler runs that handler
        /// twice on each click.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddToolStripItemClickHandler(object a, object b) {
            ((System.Windows.Forms.ToolStripItem)a).Click += (System.EventHandler)b;
        }
        /// <summary>
        /// First link of the axis chain: the returned Axis goes to GetAxisMajorGrid, and its Grid
        /// goes to SetGridLineColor or SetGridLineDashStyle.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetChartAreaAxisX(object a) {
            return ((System.Windows.Forms.DataVisualization.Charting.ChartArea)a).AxisX;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetAxisMajorGrid(object a) {
            return ((System.Windows.Forms.DataVisualization.Charting.Axis)a).MajorGrid;
        }
        /// <summary>
        /// Returns the fixed colour as a method result, so colour setters here can take it from a
        /// call rather than a typed constant.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static Color GetDarkGrayColor() {
            return Color.DarkGray;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetGridLineColor(object a, Color b) {
            ((System.Windows.Forms.DataVisualization.Charting.Grid)a).LineColor = b;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetGridLineDashStyle(object a, System.Windows.Forms.DataVisualization.Charting.ChartDashStyle b) {
            ((System.Windows.Forms.DataVisualization.Charting.Grid)a).LineDashStyle = b;
        }
        /// <summary>
        /// A transparent colour is a ready value for SetCursorLineColor, which would hide the
        /// chart's cursor line while the cursor stays in place.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static Color GetTransparentColor() {
            return Color.Transparent;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetCursorLineColor(object a, Color b) {
            ((System.Windows.Forms.DataVisualization.Charting.Cursor)a).LineColor = b;
        }
        /// <summary>
        /// ChartNamedElement is the shared base of series, chart areas and legends, so this one
        /// method names any of them.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetChartElementName(object a, object b) {
            ((System.Windows.Forms.DataVisualization.Charting.ChartNamedElement)a).Name = (string)b;
        }
        /// <summary>
        /// The string must match the Name of a chart area. Naming the area with SetChartElementName
        /// first lets the series be linked to it by that same string.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetSeriesChartArea(object a, object b) {
            ((System.Windows.Forms.DataVisualization.Charting.Series)a).ChartArea = (string)b;
        }
        /// <summary>
        /// DataPointCustomProperties is the base of both Series and DataPoint, so this colours a
        /// whole series or a single point.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetDataPointColor(object a, Color b) {
            ((System.Windows.Forms.DataVisualization.Charting.DataPointCustomProperties)a).Color = b;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddMouseClickHandler(object a, object b) {
            ((System.Windows.Forms.Control)a).MouseClick += (System.Windows.Forms.MouseEventHandler)b;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetPictureBoxTabStop(object a, bool b) {
            ((System.Windows.Forms.PictureBox)a).TabStop = b;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetToolStripAutoToolTip(object a, bool b) {
            ((System.Windows.Forms.ToolStripItem)a).AutoToolTip = b;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetToolStripBackColor(object a, Color b) {
            ((System.Windows.Forms.ToolStripItem)a).BackColor = b;
        }
        /// <summary>
        /// With this false, the grid drops the blank new row at the bottom, so the rows shown are
        /// only the rows of data.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetAllowUserToAddRows(object a, bool b) {
            ((System.Windows.Forms.DataGridView)a).AllowUserToAddRows = b;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetAllowUserToOrderColumns(object a, bool b) {
            ((System.Windows.Forms.DataGridView)a).AllowUserToOrderColumns = b;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetContextMenuStrip(object a, object b) {
            ((System.Windows.Forms.Control)a).ContextMenuStrip = (System.Windows.Forms.ContextMenuStrip)b;
        }
        /// <summary>
        /// RowPostPaint fires after each row paints, which lets a handler draw over the finished
        /// row, for example a row number in its header.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddRowPostPaintHandler(object a, object b) {
            ((System.Windows.Forms.DataGridView)a).RowPostPaint += (System.Windows.Forms.DataGridViewRowPostPaintEventHandler)b;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddRowsRemovedHandler(object a, object b) {
            ((System.Windows.Forms.DataGridView)a).RowsRemoved += (System.Windows.Forms.DataGridViewRowsRemovedEventHandler)b;
        }
        /// <summary>
        /// The handler gets a CancelEventArgs; setting Cancel to true stops the drop-down from
        /// opening on that occasion.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddOpeningHandler(object a, object b) {
            ((System.Windows.Forms.ToolStripDropDown)a).Opening += (System.ComponentModel.CancelEventHandler)b;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetSplitterTabStop(object a, bool b) {
            ((System.Windows.Forms.Splitter)a).TabStop = b;
        }
        /// <summary>
        /// Applies to any ButtonBase, so it serves buttons, check boxes and radio buttons.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetUseVisualStyleBackColor(object a, bool b) {
            ((System.Windows.Forms.ButtonBase)a).UseVisualStyleBackColor = b;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddCheckedChangedHandler(object a, object b) {
            ((System.Windows.Forms.CheckBox)a).CheckedChanged += (System.EventHandler)b;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddControlClickHandler(object a, object b) {
            ((System.Windows.Forms.Control)a).Click += (System.EventHandler)b;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetDecimalPlaces(object a, int b) {
            ((System.Windows.Forms.NumericUpDown)a).DecimalPlaces = b;
        }
        /// <summary>
        /// NumericUpDown keeps Minimum no greater than Maximum and moves Value into range whenever
        /// a bound changes, so the order of SetMinimum and SetMaximum calls decides the end state.
        /// Example: with the default range 0 to 100, setting Minimum to 200 first raises Maximum to
        /// 200 too.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetMaximum(object a, decimal b) {
            ((System.Windows.Forms.NumericUpDown)a).Maximum = b;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetMinimum(object a, decimal b) {
            ((System.Windows.Forms.NumericUpDown)a).Minimum = b;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetAllowDrop(object a, bool b) {
            ((System.Windows.Forms.Control)a).AllowDrop = b;
        }
        /// <summary>
        /// Combined with SetShowUpDown(true), the picker shows spin buttons in place of a drop-down
        /// calendar, which suits editing the time part of a value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetDateTimePickerFormat(object a, System.Windows.Forms.DateTimePickerFormat b) {
            ((System.Windows.Forms.DateTimePicker)a).Format = b;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetShowUpDown(object a, bool b) {
            ((System.Windows.Forms.DateTimePicker)a).ShowUpDown = b;
        }
        /// <summary>
        /// Gives a menu item's sub-items as a ToolStripItemCollection, which works as the first
        /// argument to AddToolStripItems just like GetToolStripItems.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetDropDownItems(object a) {
            return ((System.Windows.Forms.ToolStripDropDownItem)a).DropDownItems;
        }
        /// <summary>
        /// Must be true before the worker calls ReportProgress, or that call throws
        /// InvalidOperationException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetWorkerReportsProgress(object a, bool b) {
            ((System.ComponentModel.BackgroundWorker)a).WorkerReportsProgress = b;
        }
        /// <summary>
        /// DoWork handlers run on a thread-pool thread, so they must not touch controls directly.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddDoWorkHandler(object a, object b) {
            ((System.ComponentModel.BackgroundWorker)a).DoWork += (System.ComponentModel.DoWorkEventHandler)b;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetAutoScaleMode(object a, System.Windows.Forms.AutoScaleMode b) {
            ((System.Windows.Forms.ContainerControl)a).AutoScaleMode = b;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetControlControls(object a) {
            return ((System.Windows.Forms.Control)a).Controls;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetMainMenuStrip(object a, object b) {
            ((System.Windows.Forms.Form)a).MainMenuStrip = (System.Windows.Forms.MenuStrip)b;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetControlName(object a, object b) {
            ((System.Windows.Forms.Control)a).Name = (string)b;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddFormClosedHandler(object a, object b) {
            ((System.Windows.Forms.Form)a).FormClosed += (System.Windows.Forms.FormClosedEventHandler)b;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddShownHandler(object a, object b) {
            ((System.Windows.Forms.Form)a).Shown += (System.EventHandler)b;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddPaintHandler(object a, object b) {
            ((System.Windows.Forms.Control)a).Paint += (System.Windows.Forms.PaintEventHandler)b;
        }
        /// <summary>
        /// ResumeLayout(true) runs any layout requests queued while layout was suspended; with
        /// false it only resumes, and a later PerformLayout call does the pending work.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void ResumeControlLayout(object a, bool b) {
            ((System.Windows.Forms.Control)a).ResumeLayout(b);
        }
        /// <summary>
        /// Ends a batch begun by BeginInit on the same component, such as a chart, grid or numeric
        /// box, which then applies the property values set during the batch.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void EndInitialization(object a) {
            ((System.ComponentModel.ISupportInitialize)a).EndInit();
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void PerformControlLayout(object a) {
            ((System.Windows.Forms.Control)a).PerformLayout();
        }
        /// <summary>
        /// Same body as ResumeControlLayout; only the bool argument decides whether pending layout
        /// runs at once.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void ResumeControlLayoutDeferred(object a, bool b) {
            ((System.Windows.Forms.Control)a).ResumeLayout(b);
        }
        /// <summary>
        /// Same body as PerformControlLayout: it forces a layout pass on the control and its
        /// children.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void PerformControlLayoutAgain(object a) {
            ((System.Windows.Forms.Control)a).PerformLayout();
        }
        /// <summary>
        /// Sorter for TideData records. Its only comparison looks at TideDataTime alone, so records
        /// with equal times compare as equal and List.Sort, which is not stable, may return them in
        /// any order.
        /// </summary>
        [System.Serializable]
        private sealed class SortCache
        {
            /// <summary>
            /// Created once, in the static constructor, and then shared, so CompareTideDataTime can
            /// be bound to this instance without building a new sorter each time.
            /// </summary>
            public static readonly NewStation.SortCache DefaultComparer;
            /// <summary>
            /// Static and writable, so one delegate slot is shared by every NewStation form; its
            /// Comparison&lt;TideData&gt; type matches the signature of CompareTideDataTime.
            /// </summary>
            public static Comparison<TideData> TideDataComparison;
            /// <summary>
            /// Runs once before any use of the class, so DefaultComparer is ready on first access.
            /// </summary>
            static SortCache()
            {
                DefaultComparer = new NewStation.SortCache();
            }
            /// <summary>
            /// Fits Comparison&lt;TideData&gt;, so it can go to List&lt;TideData&gt;.Sort. Example:
            /// a record timed 08:00 against one at 09:00 gives a negative result and ends up first.
            /// A null record throws NullReferenceException.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal int CompareTideDataTime(TideData a, TideData b) {
                // Result follows TideDataTime's CompareTo: negative, zero or positive for earlier,
                // equal or later.
                return a.TideDataTime.CompareTo(b.TideDataTime);
            }
        }
    }
}
