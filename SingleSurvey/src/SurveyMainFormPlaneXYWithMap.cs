/*
 * Thin static helpers that take their targets as object, cast them to the WinForms, resource or
 * survey types, and forward a single property set, event subscription or method call, plus a
 * nested scope whose handlers relay sounder and track events back to the owning form. Each helper
 * throws InvalidCastException when handed an argument of the wrong runtime type, so callers must
 * pass the exact types cast here. The image getters each return one Properties.Resources image
 * typed as object, ready for SetItemBackgroundImage. Layout calls are meant to be paired: suspend
 * a control, apply resources and names, then resume it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using HCollector.DataSturct;
using SingleSurvey.Controls;

namespace SingleSurvey {
	public partial class SurveyMainForm : Survey.BaseForm {
		/// <summary>
		/// Margin is the spacing around the item inside its ToolStrip, so changing it shifts the
		/// neighbouring items too.
		/// </summary>
		internal static void SetItemMargin(object item, Padding margin) {
			((ToolStripItem)item).Margin = margin;
		}
		/// <summary>
		/// Returns the resource typed as object, so a caller must cast it back to Image, as
		/// SetItemBackgroundImage does, before using it as one.
		/// </summary>
		internal static object GetImage01() {
			return Properties.Resources.Image01;
		}
		/// <summary>
		/// The cast to Image fails unless the argument is an Image or null, which holds for values
		/// returned by the GetImage helpers.
		/// </summary>
		internal static void SetItemBackgroundImage(object item, object image) {
			((ToolStripItem)item).BackgroundImage = (Image)image;
		}
		internal static void SetItemBackgroundImageLayout(object item, ImageLayout layout) {
			((ToolStripItem)item).BackgroundImageLayout = layout;
		}
		/// <summary>
		/// Pending layout work waits until ResumeControlLayout or ResumeControlLayout2 is called on
		/// the same control, so every call here needs one of those after it.
		/// </summary>
		internal static void SuspendControlLayout(object control) {
			((Control)control).SuspendLayout();
		}
		/// <summary>
		/// Does the same as SuspendControlLayout; either resume helper can close it.
		/// </summary>
		internal static void SuspendControlLayout2(object control) {
			((Control)control).SuspendLayout();
		}
		/// <summary>
		/// ComponentResourceManager.ApplyResources copies onto target every resource whose key
		/// starts with name followed by a dot, such as "button1.Text" for name "button1".
		/// </summary>
		internal static void ApplyResource(object manager, object target, object name) {
			((ComponentResourceManager)manager).ApplyResources(target, (string)name);
		}
		internal static void SetControlName(object control, object name) {
			((Control)control).Name = (string)name;
		}
		/// <summary>
		/// SetChildIndex sets z-order, and with docking it sets the order in which controls claim
		/// space; index 0 is the front, and the child must already belong to this collection.
		/// </summary>
		internal static void SetControlChildIndex(object controls, object child, int index) {
			((Control.ControlCollection)controls).SetChildIndex((Control)child, index);
		}
		/// <summary>
		/// With performLayout true, layout work held back since the matching suspend runs at once;
		/// with false it waits for the next layout event.
		/// </summary>
		internal static void ResumeControlLayout(object control, bool performLayout) {
			((Control)control).ResumeLayout(performLayout);
		}
		internal static void ResumeControlLayout2(object control, bool performLayout) {
			((Control)control).ResumeLayout(performLayout);
		}
		/// <summary>
		/// Reads the system colour each call, so it follows the current Windows theme rather than a
		/// fixed value.
		/// </summary>
		internal static Color GetControlTextColor() {
			return SystemColors.ControlText;
		}
		internal static Color GetMagentaColor() {
			return Color.Magenta;
		}
		/// <summary>
		/// Pixels of this colour in the item's image are drawn transparent; it pairs with
		/// GetMagentaColor below.
		/// </summary>
		internal static void SetItemTransparentColor(object item, Color color) {
			((ToolStripItem)item).ImageTransparentColor = color;
		}
		internal static void SetItemName(object item, object name) {
			((ToolStripItem)item).Name = (string)name;
		}
		/// <summary>
		/// Alignment of the text inside the item's bounds; how it sits beside the image is set by
		/// SetItemTextImageRelation.
		/// </summary>
		internal static void SetItemTextAlign(object item, ContentAlignment align) {
			((ToolStripItem)item).TextAlign = align;
		}
		internal static void SetItemTextImageRelation(object item, TextImageRelation relation) {
			((ToolStripItem)item).TextImageRelation = relation;
		}
		internal static object GetImage02() {
			return Properties.Resources.Image02;
		}
		internal static object GetImage03() {
			return Properties.Resources.Image03;
		}
		internal static object GetImage04() {
			return Properties.Resources.Image04;
		}
		internal static object GetImage05() {
			return Properties.Resources.Image05;
		}
		internal static object GetImage06() {
			return Properties.Resources.Image06;
		}
		internal static object GetImage07() {
			return Properties.Resources.Image07;
		}
		internal static object GetImage08() {
			return Properties.Resources.Image08;
		}
		internal static object GetImage09() {
			return Properties.Resources.Image09;
		}
		internal static object GetImage10() {
			return Properties.Resources.Image10;
		}
		internal static object GetImage11() {
			return Properties.Resources.Image11;
		}
		internal static object GetImage12() {
			return Properties.Resources.Image12;
		}
		internal static object GetImage13() {
			return Properties.Resources.Image13;
		}
		internal static object GetImage14() {
			return Properties.Resources.Image14;
		}
		internal static object GetImage15() {
			return Properties.Resources.Image15;
		}
		internal static object GetImage16() {
			return Properties.Resources.Image16;
		}
		internal static object GetImage17() {
			return Properties.Resources.Image17;
		}
		internal static object GetImage18() {
			return Properties.Resources.Image18;
		}
		/// <summary>
		/// Returns the position at which ToolStripItemCollection.Add placed the item, which is the
		/// last index.
		/// </summary>
		internal static int AddToolStripItem(object items, object item) {
			return ((ToolStripItemCollection)items).Add((ToolStripItem)item);
		}
		/// <summary>
		/// Each call adds another subscription, so calling it twice with the same handler makes the
		/// handler run twice per event.
		/// </summary>
		internal static void AddItemMouseEnter(object item, object handler) {
			((ToolStripItem)item).MouseEnter += (EventHandler)handler;
		}
		internal static void AddItemMouseLeave(object item, object handler) {
			((ToolStripItem)item).MouseLeave += (EventHandler)handler;
		}
		internal static object GetImage19() {
			return Properties.Resources.Image19;
		}
		/// <summary>
		/// Returned as object; a caller needing text must cast it to string.
		/// </summary>
		internal static object GetItemToolTipText(object item) {
			return ((ToolStripItem)item).ToolTipText;
		}
		internal static object GetImage20() {
			return Properties.Resources.Image20;
		}
		/// <summary>
		/// Reads Button_backcolor from the theme object, so the colour changes when a different
		/// theme instance is passed.
		/// </summary>
		internal static Color GetButtonBackColor(object theme) {
			return ((HCollector.Controls.ThemeStyle)theme).Button_backcolor;
		}
		internal static object GetImage21() {
			return Properties.Resources.Image21;
		}
		internal static object GetImage22() {
			return Properties.Resources.Image22;
		}
		internal static object GetImage23() {
			return Properties.Resources.Image23;
		}
		internal static object GetImage24() {
			return Properties.Resources.Image24;
		}
		internal static object GetImage25() {
			return Properties.Resources.Image25;
		}
		internal static object GetImage26() {
			return Properties.Resources.Image26;
		}
		internal static object GetImage27() {
			return Properties.Resources.Image27;
		}
		internal static object GetImage28() {
			return Properties.Resources.Image28;
		}
		internal static object GetImage29() {
			return Properties.Resources.Image29;
		}
		internal static object GetImage30() {
			return Properties.Resources.Image30;
		}
		internal static object GetImage31() {
			return Properties.Resources.Image31;
		}
		internal static object GetImage32() {
			return Properties.Resources.Image32;
		}
		internal static object GetImage33() {
			return Properties.Resources.Image33;
		}
		internal static object GetImage34() {
			return Properties.Resources.Image34;
		}
		internal static object GetImage35() {
			return Properties.Resources.Image35;
		}
		internal static object GetImage36() {
			return Properties.Resources.Image36;
		}
		internal static object GetImage37() {
			return Properties.Resources.Image37;
		}
		internal static object GetImage38() {
			return Properties.Resources.Image38;
		}
		internal static object GetImage39() {
			return Properties.Resources.Image39;
		}
		internal static object GetImage40() {
			return Properties.Resources.Image40;
		}
		internal static object GetImage41() {
			return Properties.Resources.Image41;
		}
		internal static object GetImage42() {
			return Properties.Resources.Image42;
		}
		internal static object GetImage43() {
			return Properties.Resources.Image43;
		}
		internal static object GetImage44() {
			return Properties.Resources.Image44;
		}
		internal static object GetImage45() {
			return Properties.Resources.Image45;
		}
		internal static object GetImage46() {
			return Properties.Resources.Image46;
		}
		internal static object GetImage47() {
			return Properties.Resources.Image47;
		}
		/// <summary>
		/// The index must lie between 0 and the item count, or the collection throws
		/// ArgumentOutOfRangeException.
		/// </summary>
		internal static void InsertToolStripItem(object items, int index, object item) {
			((ToolStripItemCollection)items).Insert(index, (ToolStripItem)item);
		}
		/// <summary>
		/// Returns -1 when the item is not in the collection, which callers should check before
		/// inserting relative to it.
		/// </summary>
		internal static int IndexOfToolStripItem(object items, object item) {
			return ((ToolStripItemCollection)items).IndexOf((ToolStripItem)item);
		}
		/// <summary>
		/// The handler must be a plain EventHandler; OperationEnd pairs with the OperationStart
		/// subscription below.
		/// </summary>
		internal static void AddOperationEnd(object viewer, object handler) {
			((ControlLib.LayerViewer)viewer).OperationEnd += (EventHandler)handler;
		}
		/// <summary>
		/// The handler must be a MouseEventHandler; passing a plain EventHandler fails the cast,
		/// unlike the event helpers further down.
		/// </summary>
		internal static void AddMouseMove(object control, object handler) {
			((Control)control).MouseMove += (MouseEventHandler)handler;
		}
		internal static void AddMouseDoubleClick(object control, object handler) {
			((Control)control).MouseDoubleClick += (MouseEventHandler)handler;
		}
		internal static void AddMouseDown(object control, object handler) {
			((Control)control).MouseDown += (MouseEventHandler)handler;
		}
		internal static void AddMouseUp(object control, object handler) {
			((Control)control).MouseUp += (MouseEventHandler)handler;
		}
		internal static void AddOperationStart(object viewer, object handler) {
			((ControlLib.LayerViewer)viewer).OperationStart += (EventHandler)handler;
		}
		internal static void SetControlTag(object control, object tag) {
			((Control)control).Tag = tag;
		}
		/// <summary>
		/// With topMost true the form stays above all windows that are not topmost.
		/// </summary>
		internal static void SetFormTopMost(object form, bool topMost) {
			((Form)form).TopMost = topMost;
		}
		internal static void AddSizeChanged(object control, object handler) {
			((Control)control).SizeChanged += (EventHandler)handler;
		}
		internal static void AddShown(object form, object handler) {
			((Form)form).Shown += (EventHandler)handler;
		}
		internal static void AddVisibleChanged(object control, object handler) {
			((Control)control).VisibleChanged += (EventHandler)handler;
		}
		internal static void AddLocationChanged(object control, object handler) {
			((Control)control).LocationChanged += (EventHandler)handler;
		}
		/// <summary>
		/// Both sounder handlers in TrackEventScope route through this call to raise the change on
		/// the survey info.
		/// </summary>
		internal static void NotifySingleSounderChanged(object surveyInfo) {
			((SingleSurveyLib.SingleSurveyInfo)surveyInfo).OnSingleSounderChanged();
		}
		/// <summary>
		/// Each of these Call helpers runs one set-up step on the given form; the order callers use
		/// them in sets which parts exist when the next one runs.
		/// </summary>
		internal static void CallSurveyInit(object form) {
			((SurveyMainForm)form).SurveyInit();
		}
		internal static void CallInitDevices(object form) {
			((SurveyMainForm)form).InitDevices();
		}
		/// <summary>
		/// The cast to DisplayConfig fails unless display is one or null.
		/// </summary>
		internal static void SetCurrentDisplay(object persistor, object display) {
			((HCollector.FunctionClass.LayoutPersistor)persistor).CurDisplay = (DisplayConfig)display;
		}
		/// <summary>
		/// A null handler casts to null and Invoke then throws NullReferenceException, so a
		/// subscriber must be present before calling.
		/// </summary>
		internal static void InvokeLayoutShowAsXml(object handler) {
			((SurveyMainForm.LayoutShowAsXMLEventHandler)handler).Invoke();
		}
		internal static void CallInitViewerCursor(object form) {
			((SurveyMainForm)form).InitViewerCursor();
		}
		internal static void CallChartMapInit(object form) {
			((SurveyMainForm)form).ChartMapInit();
		}
		internal static void CallMarkToolInit(object form) {
			((SurveyMainForm)form).MarkToolInit();
		}
		/// <summary>
		/// Loads the manager's marks in place and returns nothing, so results are read from the
		/// manager afterwards.
		/// </summary>
		internal static void LoadMarks(object markManager) {
			((SurveyLib.MarkManager)markManager).Load();
		}
		internal static void CallPlanLineInit(object form) {
			((SurveyMainForm)form).PlanLineInit();
		}
		/// <summary>
		/// The handler is added to the coordinate layer's own ScaleChanged event, not to a control
		/// event.
		/// </summary>
		internal static void AddScaleChanged(object layer, object handler) {
			((Collector.CoordinateLayer)layer).ScaleChanged += (EventHandler)handler;
		}
		/// <summary>
		/// Returns DatumPar typed as object; callers cast it back to its real type.
		/// </summary>
		internal static object GetDatumParameters(object coord) {
			return ((HCollector.FunctionClass.CoordConvert)coord).DatumPar;
		}

		private sealed partial class TrackEventScope {
			/// <summary>
			/// The form whose survey info, sentences, output formats and line manager the handlers
			/// below read.
			/// </summary>
			public SurveyMainForm owner;
			/// <summary>
			/// The track point passed along with each sentence that OnTrackRecordEvent sends.
			/// </summary>
			public TrackRecord trackPos;
			public GPSInfo newGpsInfo;
			public string[] alarmInfo;
			public bool bMarkEvent;
			public SingleRecord lastRecord;
			/// <summary>
			/// Ignores sender and e and relays the event as a sounder change on the owner's survey
			/// info.
			/// </summary>
			internal void OnSounderEvent(object sender, EventArgs e) {
				NotifySingleSounderChanged(owner.SurveyInfo);
			}
			/// <summary>
			/// Handles status events the same way as OnSounderEvent, so both kinds of event end in
			/// one notification.
			/// </summary>
			internal void OnSounderStatusEvent(object sender, EventArgs e) {
				NotifySingleSounderChanged(owner.SurveyInfo);
			}
			/// <summary>
			/// Sends the track point to the outputs with the GGA sentence, then once more with the RMC
			/// sentence, if one has come, when an output format has IsUseRMC set. The number passed is
			/// MarkNumber + 1, so the first record while no line is logged carries 1.
			/// </summary>
			internal void OnTrackRecordEvent(object sender, EventArgs e) {
				// No GGA sentence has arrived yet, so the send is skipped, but the RMC check below
				// still runs.
				if (owner.lastGgaSentence != null)
					owner.SendOutputData(owner.lastGgaSentence, owner.surveyLineManager.MarkNumber + 1, trackPos);
				// The using block disposes the enumerator; if outPortFormats changes during the
				// loop, the List enumerator throws InvalidOperationException on the next MoveNext.
				using (List<OutPortFormat>.Enumerator enumerator = owner.outPortFormats.GetEnumerator()) {
					while (enumerator.MoveNext()) {
						// Only the first format with IsUseRMC matters: with three formats where
						// the second and third set it, the loop stops at the second and sends one
						// RMC copy.
						if (enumerator.Current.IsUseRMC) {
							if (owner.lastRmcSentence != null)
								owner.SendOutputData(owner.lastRmcSentence, owner.surveyLineManager.MarkNumber + 1, trackPos);
							// The break runs even when no RMC sentence is stored, so a null
							// lastRmcSentence ends the loop with nothing sent and RMC goes out at
							// most once per event.
							break;
						}
					}
				}
			}
		}
	}
}
