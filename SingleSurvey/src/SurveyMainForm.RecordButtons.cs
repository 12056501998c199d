/*
 * Handles the survey main form's toolbar and menu clicks for chart orientation and for recording
 * survey lines. Orientation is kept in the shared IsNorthUp and IsLineUp flags and in the
 * renderer's IsHeadUp flag. Entering north-up rotates the chart view by zero or by the azimuth
 * offset, and line-up first requires a caught plan line. The record button asks for a line name,
 * may re-catch the plan line, and sets SurveyInfo.Recording; pressing it again while recording or
 * paused asks for confirmation and finishes the line through the line manager. The stop button
 * pauses and resumes that flag, and the switch-line button requests a new name and re-catches the
 * plan line while leaving Recording unchanged.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Collector;
using PlanLine;
using SurveyLib;
using WeifenLuo.WinFormsUI.Docking;
using System.Drawing;
using HCollector.DataSturct;
using SounderCollection;
using HCollector;
using SCollector;
using HCollector.Controls;
using Crom.Controls.Docking;
using ControlLib;
using DeviceDriver;
using Crom.Controls;
using SingleSurveyLib;
using HCameraFuction;
using Survey;
namespace SingleSurvey
{
    /// <summary>
    /// 外业采集主窗体
    /// </summary>
    public partial class SurveyMainForm : BaseForm
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        #region 菜单与工具栏 事件
        protected void toolStripMeauItemHeadUp_Click(object sender, EventArgs e)
        {
          // Head-up clears both other mode flags so only the renderer's IsHeadUp is set; no chart
          // rotation is applied in this handler.
          IsNorthUp = false;
          IsLineUp = false;
          DataStruct.NaviRender.IsHeadUp = true;
          CheckMenuItem(this.toolStripMenuItemHeadUp, sender);
          // The up-mode button's Tag holds the active menu item, so the button reflects the last
          // chosen mode.
          toolStripButtonUpMode.Tag = toolStripMenuItemHeadUp;
          SetItemImage(this.toolStripButtonUpMode, GetHeadUpImage());
          SetItemText(this.toolStripButtonUpMode, GetHeadUpText());
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected void toolStripMeauItemLineUp_Click(object sender, EventArgs e)
        {
          // Line-up needs a caught plan line to orient to; without one the user is told and every
          // flag stays as it was.
          if (this.CatchPlanLine == null)
          {
              ShowMessage(GetNoCatchLineMessage());
              return;
          }
          IsNorthUp = false;
          IsLineUp = true;
          // Line-up and head-up are exclusive here, so the renderer's head-up flag is turned off.
          DataStruct.NaviRender.IsHeadUp = false;
          CheckMenuItem(this.toolStripMenuItemLineUp, sender);
          toolStripButtonUpMode.Tag = toolStripMenuItemLineUp;
          SetItemImage(this.toolStripButtonUpMode, GetLineUpImage());
          SetItemText(this.toolStripButtonUpMode, GetLineUpText());
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected void toolStripButtonUp_Click(object sender, EventArgs e)
        {
          // sender is cast directly, so this handler assumes it is wired only to a
          // ToolStripButton.
          ToolStripButton sts;
          sts =(ToolStripButton)sender;
          double angle;
          // angle stays zero for any north type other than TrueNorth.
          angle = 0;
          // The button toggles: from head-up or line-up it switches to north-up, and from north-up
          // back to head-up.
          if (!IsNorthUp)
          {
              IsNorthUp = true;
              // The line-up button is enabled while north-up is active and disabled once head-up
              // takes over.
              SetItemEnabled(this.toolStripButtonLineUp, true);
              SetItemImage(sts, GetNorthUpImage());
              // For software types other than HiSSur, an extra suffix string is appended to the
              // mode text.
              if (HiMaxSys.SoftwareType != HiMaxType.HiSSur)
              {
                  SetItemText(sts, string.Concat(GetNorthUpText(), DecryptString(472)));
              }
              else
              {
                  SetItemText(sts, GetNorthUpText());
              }
              if (HiMaxSys.CurrentDisplayConfig.NorthType == NorthType.TrueNorth)
              {
                  // Degrees to radians: an azimuthOffset of 90 gives 90 / 180 * π ≈ 1.571 rad.
                  angle = azimuthOffset / 180d * Math.PI;
              }
              // The view is rotated around its current center only when entering north-up; leaving
              // north-up sets no rotation here.
              RotateChartView(chartLayersViewer, angle, GetChartViewCenter(chartLayersViewer));
          }
          else
          {
              this.IsNorthUp = false;
              // Leaving north-up clears line-up too, so head-up is the resulting mode.
              IsLineUp = false;
              SetItemEnabled(this.toolStripButtonLineUp, false);
              SetItemImage(sts, GetHeadUpImage());
              if (HiMaxSys.SoftwareType != HiMaxType.HiSSur)
              {
                  SetItemText(sts, string.Concat(GetHeadUpText(), DecryptString(472)));
              }
              else
              {
                  SetItemText(sts, GetHeadUpText());
              }
          }
          // After either branch, the renderer's head-up flag follows the new mode.
          DataStruct.NaviRender.IsHeadUp = !IsNorthUp;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected void toolStripButtonLineUp_Click(object sender, EventArgs e)
        {
          ToolStripButton sts;
          sts =(ToolStripButton)sender;
          double angle;
          angle = 0;
          // Checked before the toggle so the mode never changes without a caught line; unlike the
          // up button, this handler never touches the renderer's head-up flag.
          if (CatchPlanLine == null)
          {
              ShowMessage(GetNoCatchLineMessage());
              return;
          }
          // Mirrors the up button: from a non-north mode it switches to north-up, otherwise to
          // line-up.
          if (!IsNorthUp)
          {
              IsNorthUp = true;
              this.IsLineUp = false;
              // The plain up button is re-enabled in north-up and disabled in line-up.
              SetItemEnabled(this.toolStripButtonUp, true);
              SetItemText(this.toolStripButtonLineUp, GetNorthUpText());
              SetItemImage(sts, GetNorthUpLineImage());
              if (HiMaxSys.SoftwareType != HiMaxType.HiSSur)
              {
                  SetItemText(sts, string.Concat(GetNorthUpText(), DecryptString(486)));
              }
              else
              {
                  SetItemText(sts, GetNorthUpText());
              }
              if (HiMaxSys.CurrentDisplayConfig.NorthType == NorthType.TrueNorth)
              {
                  angle = azimuthOffset / 180d * Math.PI;
              }
              RotateChartView(chartLayersViewer, angle, GetChartViewCenter(chartLayersViewer));
          }
          else
          {
              IsNorthUp = false;
              IsLineUp = true;
              SetItemEnabled(this.toolStripButtonUp, false);
              SetItemImage(sts, GetLineUpImage());
              if (HiMaxSys.SoftwareType != HiMaxType.HiSSur)
              {
                  SetItemText(sts, string.Concat(GetLineUpText(), DecryptString(486)));
              }
              else
              {
                  SetItemText(sts, GetLineUpText());
              }
          }
        }


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected void toolStripButtonRecord_Click(object sender, EventArgs e)
        {
          ToolStripButton sts;
          // The record button is used directly rather than the sender, so the handler acts on that
          // button whatever raised the click.
          sts =toolStripButtonRecord;

          // A paused line shows the resume text on the stop button while Recording is false, so
          // this test treats both recording and paused as an open line that the click should end.
          if (SurveyInfo.Recording || GetItemText(this.toolStripButtonStop) == GetResumeText())
          {
              if (MessageBox.Show(GetStopRecordPrompt(), GetPromptCaption(), MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) != DialogResult.Yes)
              {
                  // Declining keeps the line open; the stop button stays enabled so pausing and
                  // resuming still work.
                  isCancelRecord = true;
                  SetItemEnabled(this.toolStripButtonStop, true);
                  return;
              }
              this.SurveyInfo.Recording = false;
              ppsFlag = true;
              FinishSurveyLine((SingleSurveyLineManager)surveyLineManager);
              SetItemImage(sts, GetRecordImage());
              SetItemText(sts, GetRecordText());
              SetButtonForeColor(sts, GetThemeForeColor(HiMaxSys.themestyle));
              SetItemText(this.tsslRecordStatus, GetNotRecordingStatusText());
              SetLabelForeColor(this.tsslRecordStatus, GetNotRecordingColor());
              // The old font is read before the new one is set and then disposed, so each swap
              // frees the previous Font.
              Font currentFont;
              currentFont = GetItemFont(sts);
              ((Collector.ChartLayer)this.surveyLineLayer).Tag = true;
              SetItemFont(sts, new Font(DecryptString(500), 9f, FontStyle.Regular));
              DisposeFont(currentFont);
              // recordedDistance restarts at zero for the next line.
              recordedDistance = 0;
              this.isCancelRecord = false;
              // With no open line, switch-line and stop are disabled, and the stop button is reset
              // to its pause look for the next recording.
              SetItemEnabled(this.toolStripButtonSwitchLine, false);
              SetItemEnabled(this.toolStripButtonStop, false);
              SetItemImage(this.toolStripButtonStop, GetPauseImage());
              SetItemText(this.toolStripButtonStop, GetPauseText());
              return;
          }

          int catchLine;
          // -1 means no plan line; it is taken from the caught line only when AutoCatchLine is on,
          // and GetRecordName may change it through ref.
          catchLine = -1;
          if (CatchPlanLine != null && HiMaxSys.CurrentDisplayConfig.AutoCatchLine)
          {
              catchLine = (int)CatchPlanLine.LineNumber;
          }

          string name;
          name = GetRecordName(ref catchLine, false);
          // A null or empty name cancels the start, leaving every flag and button untouched.
          if (name == null || name == string.Empty)
          {
              return;
          }
          // A failed name check only warns; recording still starts with that name.
          if (!CheckSurveyLineName((SingleSurveyLineManager)surveyLineManager, name))
          {
              ShowMessage(string.Concat(DecryptString(514), name, DecryptString(520), GetLineNameMessage()));
          }

          if (HiMaxSys.CurrentDisplayConfig.AutoCatchLine)
          {
              SurveyLib.BaseLine baseLine;
              // The sub-lines of the plan line at catchLine are scanned for the one whose totalNum
              // equals catchLine - 1, so catchLine 5 matches totalNum 4; if none matches,
              // CatchPlanLine stays as it was.
              baseLine = (SurveyLib.BaseLine)GetPlanLineAt(GetPlanLines(planLineLayer), catchLine);
              if (baseLine != null)
              {
                  SurveyLib.Line[] lines;
                  lines = (SurveyLib.Line[])GetBaseLineLines(baseLine);
                  for (int index = 0; index < lines.Length; index++)
                  {
                      SurveyLib.Line line = lines[index];
                      if ((int)line.totalNum == catchLine - 1)
                      {
                          CatchPlanLine = line;
                          // Only this start path passes the newly caught line to the layer through
                          // SetCatchLine.
                          SetCatchLine(planLineLayer, CatchPlanLine);
                          break;
                      }
                  }
              }
          }

          // State then switches to recording: the flag is set, and the button and status label
          // show the recording image, text and colour.
          isNormalOnlineRecord = true;
          this.SurveyInfo.Recording = true;
          SetItemImage(sts, GetRecordingImage());
          SetItemText(sts, GetRecordingText());
          SetButtonForeColor(sts, GetRecordingColor());
          SetItemText(this.tsslRecordStatus, GetRecordingStatusText());
          SetLabelForeColor(this.tsslRecordStatus, GetRecordingColor());
          // Stop is enabled so the line can be paused, and switch-line is enabled for changing
          // lines mid-recording.
          SetItemEnabled(this.toolStripButtonStop, true);
          ((Collector.ChartLayer)this.surveyLineLayer).Tag = false;
          Font oldFont;
          oldFont = GetItemFont(sts);
          SetItemFont(sts, new Font(DecryptString(500), 9f, FontStyle.Bold));
          DisposeFont(oldFont);
          SetItemEnabled(this.toolStripButtonSwitchLine, true);
          SetItemVisible(this.tsslRecordStatus, true);
        }


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected void toolStripButtonStop_Click(object sender, EventArgs e)
        {
          // Pausing only clears Recording and swaps the stop button to resume; the line stays open
          // and the record button is unchanged.
          if (SurveyInfo.Recording)
          {
              SurveyInfo.Recording = false;
              SetItemImage(this.toolStripButtonStop, GetResumeImage());
              SetItemText(this.toolStripButtonStop, GetResumeText());
              SetItemText(this.tsslRecordStatus, GetNotRecordingStatusText());
              SetLabelForeColor(this.tsslRecordStatus, GetNotRecordingColor());
              return;
          }
          // Resume happens only while a line is open (the switch-line button is on), so a line that
          // was already finished is never resumed.
          if (IsLineSwitchStatus())
          {
              SurveyInfo.Recording = true;
              SetItemImage(this.toolStripButtonStop, GetPauseImage());
              SetItemText(this.toolStripButtonStop, GetPauseText());
              SetItemText(this.tsslRecordStatus, GetRecordingStatusText());
              SetLabelForeColor(this.tsslRecordStatus, GetRecordingColor());
          }
        }
        
        #endregion


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected void toolStripButtonSwitchLine_Click(object sender, EventArgs e)
        {
          // ppsFlag is set first, even if the name prompt is then cancelled.
          ppsFlag = true;

          int catchLine;
          catchLine = -1;
          if (CatchPlanLine != null && HiMaxSys.CurrentDisplayConfig.AutoCatchLine)
          {
              catchLine = (int)CatchPlanLine.LineNumber;
          }

          string name;
          // The true argument marks this as a switch request to GetRecordName.
          name = GetRecordName(ref catchLine, true);
          // Only null cancels here; unlike starting a record, an empty name is not rejected.
          if(name == null)
          {
              return;
          }
          if (!CheckSurveyLineName((SingleSurveyLineManager)surveyLineManager, name))
          {
              ShowMessage(string.Concat(DecryptString(514), name, DecryptString(520), GetLineNameMessage()));
          }

          // Same sub-line match as the record handler (totalNum equals catchLine - 1), but
          // SetCatchLine is not called, so the layer is not updated.
          if (HiMaxSys.CurrentDisplayConfig.AutoCatchLine)
          {
              //原始航线
              SurveyLib.BaseLine baseLine;
              baseLine =(SurveyLib.BaseLine)GetPlanLineAt(GetPlanLines(planLineLayer), catchLine);
              if (baseLine != null)
              {
                  SurveyLib.Line[] lines;
                  lines = (SurveyLib.Line[])GetBaseLineLines(baseLine);
                  int k;
                  k=0;
                  while(k < lines.Length)
                  {
                      SurveyLib.Line line=lines[k];
                      if((int)line.totalNum == catchLine-1)
                      {
                          CatchPlanLine = line;
                          break;
                      }
                      k=k+1;
                  }
              }
          }

          // recordedDistance restarts at zero for the new line, while Recording is left as it was.
          recordedDistance = 0;
        }
    }
}
