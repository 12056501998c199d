/*
 * Static helpers on the NewStation form forward a single grid, chart, file, string, parsing,
 * drawing or worker operation, while two instance methods drive the tide grid and preview area.
 * Most helpers take object arguments and cast them to the concrete type before the call, so a
 * wrong runtime type raises InvalidCastException and a null gets through the cast only to fail at
 * the member access. Callers chain them, for example rows from a grid, then a row, its cells, one
 * cell and finally its value. Results come back as object and must be cast again.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using HCollector;
using HCollector.FunctionClass;
using HCollector.DataSturct;
using TideCorrect.FunctionClass;
using TideCorrect.Properties;
namespace TideCorrect
{
    public partial class NewStation : Form
    {
        private void ProcessTideFile()
        {
            // The file-to-grid work is done by FillTideGrid, with currentFile as its only input.
            FillTideGrid(currentFile);
        }
        private void ResetDisplay()
        {
            // Clears the grid rows before repainting the preview so the repaint no longer shows
            // stale rows.
            ClearGridRows(GetGridRows(dataGrid));
            // Refresh invalidates the control and repaints it at once, without waiting for the
            // message loop.
            RefreshControl(previewBox);
        }
        internal static object GetProjectPath()
        {
            return HiMaxSys.CurrentProjectPath;
        }
        internal static object GetDirectoryName(object path)
        {
            // Returns null for a root path such as "C:\", and string.Concat treats that null as
            // empty, so ConcatStrings(null, "x") gives "x".
            return Path.GetDirectoryName((string)path);
        }
        internal static object ConcatStrings(object first, object second)
        {
            // string.Concat takes null arguments as empty strings, so only a non-string value
            // throws, at the cast.
            return string.Concat((string)first, (string)second);
        }
        internal static bool DirectoryExists(object path)
        {
            // Gives false rather than throwing for a null, empty or malformed path.
            return Directory.Exists((string)path);
        }
        internal static object CreateDirectory(object path)
        {
            // Does nothing to an existing directory and returns its DirectoryInfo, so a
            // DirectoryExists check first is not required.
            return Directory.CreateDirectory((string)path);
        }
        internal static object GetTableColumns(object table)
        {
            return ((DataTable)table).Columns;
        }
        internal static Type GetTypeFromHandle(RuntimeTypeHandle handle)
        {
            // Turns a RuntimeTypeHandle into the Type that AddColumn expects as the column's data
            // type.
            return Type.GetTypeFromHandle(handle);
        }
        internal static object AddColumn(object columns, object name, Type type)
        {
            // Throws DuplicateNameException if the table already has a column of that name.
            return ((DataColumnCollection)columns).Add((string)name, type);
        }
        internal static object GetChartSeries(object chart)
        {
            return ((Chart)chart).Series;
        }
        internal static object GetSeriesPoints(object series)
        {
            return ((Series)series).Points;
        }
        /// <summary>
        /// yFields is a single comma-separated list of Y member names, not an array.
        /// </summary>
        internal static void BindPoints(object points, object dataSource, object xField, object yFields, object otherFields)
        {
            ((DataPointCollection)points).DataBind((IEnumerable)dataSource, (string)xField, (string)yFields, (string)otherFields);
        }
        internal static void SetXValueType(object series, ChartValueType valueType)
        {
            ((Series)series).XValueType = valueType;
        }
        internal static void SetChartType(object series, SeriesChartType chartType)
        {
            ((Series)series).ChartType = chartType;
        }
        /// <summary>
        /// yValues has to be an IEnumerable array with one enumerable per Y value of each point.
        /// </summary>
        internal static void BindPointsXY(object points, object xValues, object yValues)
        {
            ((DataPointCollection)points).DataBindXY((IEnumerable)xValues, (IEnumerable[])yValues);
        }
        internal static object GetChartAreas(object chart)
        {
            return ((Chart)chart).ChartAreas;
        }
        internal static object GetCursorX(object area)
        {
            return ((ChartArea)area).CursorX;
        }
        internal static void SetCursorUserEnabled(object cursor, bool enabled)
        {
            ((System.Windows.Forms.DataVisualization.Charting.Cursor)cursor).IsUserEnabled = enabled;
        }
        internal static void SetCursorSelectionEnabled(object cursor, bool enabled)
        {
            ((System.Windows.Forms.DataVisualization.Charting.Cursor)cursor).IsUserSelectionEnabled = enabled;
        }
        internal static object GetCursorY(object area)
        {
            return ((ChartArea)area).CursorY;
        }
        internal static void SetControlEnabled(object control, bool enabled)
        {
            ((Control)control).Enabled = enabled;
        }
        internal static int GetEventRowIndex(object args)
        {
            // Is -1 when the event comes from the column header row, and GetRowAt throws on that
            // index.
            return ((DataGridViewCellEventArgs)args).RowIndex;
        }
        internal static object GetGridRows(object grid)
        {
            return ((DataGridView)grid).Rows;
        }
        internal static object GetRowAt(object rows, int index)
        {
            // Throws ArgumentOutOfRangeException for an index below zero or at or beyond the row
            // count.
            return ((DataGridViewRowCollection)rows)[index];
        }
        internal static object GetRowCells(object row)
        {
            return ((DataGridViewRow)row).Cells;
        }
        internal static object GetCellAt(object cells, int index)
        {
            return ((DataGridViewCellCollection)cells)[index];
        }
        internal static object GetCellValue(object cell)
        {
            return ((DataGridViewCell)cell).Value;
        }
        internal static DateTime ParseDateTime(object text)
        {
            // Reads the text in the current culture and throws FormatException on unreadable text
            // or ArgumentNullException on null.
            return DateTime.Parse((string)text);
        }
        internal static void SetPickerValue(object picker, DateTime value)
        {
            ((DateTimePicker)picker).Value = value;
        }
        internal static decimal ParseDecimal(object text)
        {
            // Uses the current culture's decimal separator, so text written with another separator
            // can fail or parse as a different number.
            return decimal.Parse((string)text);
        }
        internal static void SetNumericValue(object numeric, decimal value)
        {
            ((NumericUpDown)numeric).Value = value;
        }
        internal static object GetDirectoryFiles(object directory, object pattern)
        {
            return ((DirectoryInfo)directory).GetFiles((string)pattern);
        }
        internal static bool OpenBinaryFile(object file, object path, OpenMode mode)
        {
            // Hands back the bool that SurveyFile.Open returns, with no extra checks.
            return ((SurveyFile)file).Open((string)path, mode);
        }
        internal static object GetRecordStartTime(object file)
        {
            return ((SurveyFile)file).RecordStartTime;
        }
        internal static void CloseBinaryFile(object file)
        {
            ((SurveyFile)file).Close();
        }
        internal static bool StringNotEquals(object first, object second)
        {
            // Value comparison, ordinal and case-sensitive; two nulls compare equal, so this
            // returns false for them.
            return (string)first != (string)second;
        }
        internal static object SplitString(object text, object separators)
        {
            // Adjacent separators yield empty entries, so "a,,b" split on ',' gives "a", "" and
            // "b".
            return ((string)text).Split((char[])separators);
        }
        internal static object GetSubstring(object text, int start, int length)
        {
            // For "ABCDEF" with start 2 and length 3 the result is "CDE"; if start plus length
            // passes the end it throws ArgumentOutOfRangeException.
            return ((string)text).Substring(start, length);
        }
        internal static int ParseInt(object text)
        {
            return int.Parse((string)text);
        }
        internal static DateTime GetCurrentTime()
        {
            return DateTime.Now;
        }
        internal static object GetBandTag(object band)
        {
            return ((DataGridViewBand)band).Tag;
        }
        internal static int GetRowCount(object rows)
        {
            return ((DataGridViewRowCollection)rows).Count;
        }
        internal static object ToTideDataArray(object list)
        {
            // ToArray copies the list into a new array, so later list changes do not reach the
            // returned array.
            return ((List<FunctionClass.TideData>)list).ToArray();
        }
        internal static bool SaveTideFile(object file)
        {
            // Returns the bool from TideFile.SaveFile unchanged.
            return ((TideFile)file).SaveFile();
        }
        internal static object GetCurrentRow(object grid)
        {
            // Is null when the grid has no current cell, so GetBandIndex on it then fails.
            return ((DataGridView)grid).CurrentRow;
        }
        internal static int GetBandIndex(object band)
        {
            return ((DataGridViewBand)band).Index;
        }
        internal static bool StringEquals(object first, object second)
        {
            // Same ordinal comparison as StringNotEquals, returning the opposite result.
            return (string)first == (string)second;
        }
        internal static object GetResourceObject()
        {
            return Resources.ObjectResource;
        }
        internal static DialogResult ShowMessage(object text)
        {
            // A single-argument box shows only an OK button, so the result is DialogResult.OK
            // unless the box is closed another way.
            return MessageBox.Show((string)text);
        }
        internal static object ConcatThreeStrings(object first, object second, object third)
        {
            return string.Concat((string)first, (string)second, (string)third);
        }
        internal static void SetCellValue(object cell, object value)
        {
            ((DataGridViewCell)cell).Value = value;
        }
        internal static object ConcatFourStrings(object first, object second, object third, object fourth)
        {
            return string.Concat((string)first, (string)second, (string)third, (string)fourth);
        }
        internal static double ParseDouble(object text)
        {
            // Uses the current culture, so "1.5" parses as 1.5 only where the period is the
            // decimal separator.
            return double.Parse((string)text);
        }
        internal static object GetTideFiles(object manager)
        {
            return ((TideManager)manager).TideFiles;
        }
        internal static void RemoveTideFromManager(object manager, object file)
        {
            ((TideManager)manager).RemoveTide((TideFile)file);
        }
        internal static void AddTideToManager(object manager, object file)
        {
            ((TideManager)manager).AddTide((TideFile)file);
        }
        internal static void SetBandTag(object band, object tag)
        {
            ((DataGridViewBand)band).Tag = tag;
        }
        internal static MouseButtons GetMouseButton(object args)
        {
            return ((MouseEventArgs)args).Button;
        }
        internal static Point GetMousePosition()
        {
            // Gives screen coordinates, the same space that ShowDropDown expects for its x and y.
            return Control.MousePosition;
        }
        internal static void ShowDropDown(object dropDown, int x, int y)
        {
            ((ToolStripDropDown)dropDown).Show(x, y);
        }
        internal static void AddWorkerCompletedHandler(object worker, object handler)
        {
            ((BackgroundWorker)worker).RunWorkerCompleted += (RunWorkerCompletedEventHandler)handler;
        }
        internal static void StartWorker(object worker)
        {
            ((BackgroundWorker)worker).RunWorkerAsync();
        }
        internal static void SetControlVisible(object control, bool visible)
        {
            ((Control)control).Visible = visible;
        }
        internal static void ClearGridRows(object rows)
        {
            ((DataGridViewRowCollection)rows).Clear();
        }
        internal static object ConvertDateTime(DateTime value)
        {
            // Passes the value to DateTimeHelper.FormatDate and returns what it produces.
            return DateTimeText.DateTimeHelper.FormatDate(value);
        }
        internal static object FormatDateTime(DateTime value)
        {
            // Passes the value to DateTimeHelper.FormatTime and returns what it produces.
            return DateTimeText.DateTimeHelper.FormatTime(value);
        }
        internal static int AddGridRow(object rows, object values)
        {
            // Builds one row from the values array in column order and returns the new row's
            // index.
            return ((DataGridViewRowCollection)rows).Add((object[])values);
        }
        internal static void SetProgressValue(object progressBar, int value)
        {
            ((ToolStripProgressBar)progressBar).Value = value;
        }
        internal static float ParseFloat(object text)
        {
            // Parses in the current culture and throws FormatException on unreadable text.
            return float.Parse((string)text);
        }
        internal static void RefreshControl(object control)
        {
            ((Control)control).Refresh();
        }
        internal static int GetControlHeight(object control)
        {
            return ((Control)control).Height;
        }
        internal static int GetControlWidth(object control)
        {
            return ((Control)control).Width;
        }
        internal static IntPtr GetControlHandle(object control)
        {
            return ((Control)control).Handle;
        }
        internal static object CreateGraphicsFromHandle(IntPtr handle)
        {
            // The returned Graphics belongs to the caller and should go to DisposeObject; what it
            // draws is not kept by the control, and a later repaint covers it.
            return Graphics.FromHwnd(handle);
        }
        internal static Color GetBlackColor()
        {
            return Color.Black;
        }
        internal static void SetPenEndCap(object pen, object cap)
        {
            ((Pen)pen).CustomEndCap = (CustomLineCap)cap;
        }
        internal static Color GetRedColor()
        {
            return Color.Red;
        }
        internal static Color GetBlueColor()
        {
            return Color.Blue;
        }
        internal static void DrawLineSegment(object graphics, object pen, int x1, int y1, int x2, int y2)
        {
            ((Graphics)graphics).DrawLine((Pen)pen, x1, y1, x2, y2);
        }
        internal static object GetResourceImage()
        {
            return Resources.ImageResource;
        }
        internal static PointF ToPointF(Point point)
        {
            // Point converts implicitly to PointF, so (3, 4) becomes (3f, 4f).
            return point;
        }
        internal static void DrawTextString(object graphics, object text, object font, object brush, PointF location)
        {
            ((Graphics)graphics).DrawString((string)text, (Font)font, (Brush)brush, location);
        }
        internal static object GetResourceBitmap()
        {
            return Resources.BitmapResource;
        }
        internal static bool IsBandSelected(object band)
        {
            return ((DataGridViewBand)band).Selected;
        }
        internal static void FillEllipseShape(object graphics, object brush, float x, float y, float width, float height)
        {
            ((Graphics)graphics).FillEllipse((Brush)brush, x, y, width, height);
        }
        internal static void DisposeObject(object value)
        {
            ((IDisposable)value).Dispose();
        }
        internal static void DrawCurveLine(object graphics, object pen, object points)
        {
            ((Graphics)graphics).DrawCurve((Pen)pen, (PointF[])points);
        }
        internal static void DisposeBrush(object brush)
        {
            ((Brush)brush).Dispose();
        }
        internal static object GetTableRows(object table)
        {
            return ((DataTable)table).Rows;
        }
        internal static void ClearTableRows(object rows)
        {
            ((DataRowCollection)rows).Clear();
        }
        internal static void ClearDataPoints(object points)
        {
            ((Collection<DataPoint>)points).Clear();
        }
        internal static object GetEnumeratorOf(object collection)
        {
            // Produces an enumerator that GetEnumeratorCurrent and MoveEnumeratorNext then drive.
            return ((IEnumerable)collection).GetEnumerator();
        }
        internal static object GetEnumeratorCurrent(object enumerator)
        {
            // Read only after MoveEnumeratorNext has returned true, because Current has no defined
            // value before the first move or after the end.
            return ((IEnumerator)enumerator).Current;
        }
        internal static object AddTableRow(object rows, object values)
        {
            // Returns the new DataRow; the values array is read in column order.
            return ((DataRowCollection)rows).Add((object[])values);
        }
        internal static int AddPointXY(object points, object xValue, object yValues)
        {
            // Returns the index of the point just added.
            return ((DataPointCollection)points).AddXY(xValue, (object[])yValues);
        }
        internal static bool MoveEnumeratorNext(object enumerator)
        {
            // A false return ends the walk, and Current should not be read after that.
            return ((IEnumerator)enumerator).MoveNext();
        }
        internal static double RoundValue(double value)
        {
            // Rounds halves to even by default, so 2.5 gives 2 and 3.5 gives 4.
            return Math.Round(value);
        }
        internal static object GetAxisY(object area)
        {
            return ((ChartArea)area).AxisY;
        }
        internal static void SetAxisMinimum(object axis, double value)
        {
            ((Axis)axis).Minimum = value;
        }
        internal static void SetAxisMaximum(object axis, double value)
        {
            ((Axis)axis).Maximum = value;
        }
        internal static object GetSelectedRows(object grid)
        {
            return ((DataGridView)grid).SelectedRows;
        }
        internal static int GetCollectionCount(object collection)
        {
            // The cast requires a collection derived from BaseCollection, such as a grid's
            // selected rows.
            return ((BaseCollection)collection).Count;
        }
    }
}
