/*
 * Lets the user correct water heights and speed corrections for one survey result file at a time.
 * When the form loads, it lists the result files in the project's data folder. Opening a row reads
 * that result file and its speed file, merges them into correction entries, and loads the entries
 * into three linked editors. Smoothing or a fixed offset replaces the height editor's data. Save
 * copies the edits back into the kept file objects, moves outlying speed points to a neighbour
 * midpoint and writes both files. ResPath, BookMarkDataPath, CurrentResFile, CurrentSpeedCurve and
 * CurrentSelectedIndex are set together by OpenFileAccess, and the save, smooth and offset
 * handlers do nothing until a file has been opened.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using HCollector.DataSturct;
using System.IO;
using DataCorrect.Controls;
using DataCorrect.Properties;
using HCollector;
using SCollector.FunctionClass;
namespace DataCorrect
{
	/// <summary>
	/// Form for correcting one survey file at a time. Three linked curve editors show height, depth
	/// and speed, and edits are written back to the result file and its speed file.
	/// </summary>
	public class HeightCorrectFrm : System.Windows.Forms.Form
	{
		/// <summary>
		/// 当前数据文件
		/// </summary>
		private string ResPath="";
		/// <summary>
		/// 对应的速度文件路径
		/// </summary>
		private string BookMarkDataPath="";

		/// <summary>
		/// -1 means no file has been opened yet. Otherwise it is the list row whose highlight must
		/// be cleared when another file is opened.
		/// </summary>
		private int CurrentSelectedIndex=-1;

		/// <summary>
		/// Both are kept from the last successful open and are changed in place by SaveBtn_click
		/// before being written.
		/// </summary>
		private ResFileInfo CurrentResFile=null;
		private TempPointData[] CurrentSpeedCurve=null;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Panel panSpeedCurve;
		private System.Windows.Forms.ListView lstDataFiles;
		private System.Windows.Forms.Button btnOpen;
		private System.Windows.Forms.Button SaveBtn;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ComboBox cmbSmoothType;
		private System.Windows.Forms.GroupBox grpParameter;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.GroupBox grpCorrect;
		private System.Windows.Forms.NumericUpDown numCorrect;
		private System.Windows.Forms.Panel panContainer;
		private DataCorrect.Controls.UserHeightEdit uheHeightChoose;
		private System.Windows.Forms.ComboBox cmbSmooth;
		private System.Windows.Forms.Button btnSmooth;
		private System.Windows.Forms.ToolStrip toolStripButtons;
		private System.Windows.Forms.ToolStripButton toolStripButton_Zout;
		private System.Windows.Forms.ToolStripButton toolStripButton_Zin;
		private System.Windows.Forms.ToolStripButton toolStripButton_HZin;
		private System.Windows.Forms.ToolStripButton toolStripButton_HZout;
		private System.Windows.Forms.ToolStripButton toolStripButton2;
		private System.Windows.Forms.Button btnCorrect;
		private System.Windows.Forms.Label CheckLabel;
		private System.Windows.Forms.StatusStrip CheckStrip;
		private System.Windows.Forms.ToolStripStatusLabel CheckLabel1;
		private System.Windows.Forms.ToolStripButton toolStripButton_Depthset;
		private System.Windows.Forms.ToolStripButton toolStripButton_RulerDown;
		private System.Windows.Forms.ToolStripButton toolStripButton_RulerUp;
		private System.Windows.Forms.ToolStripButton toolStripButton_Rulerout;
		private DataCorrect.Controls.UserHeightEdit uheDepthChoose;
		private System.Windows.Forms.SplitContainer container_nav;
		private System.Windows.Forms.SplitContainer split1;
		private DataCorrect.Controls.UserHeightEdit uheSpeedChoose;
		private System.Windows.Forms.ToolStripButton ShowControlBtn;

		/// <summary>
		/// Runs the designer setup first, because every line below touches controls that
		/// InitializeComponent creates.
		/// </summary>
		public HeightCorrectFrm()
		{

			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Both combos start on their first entry, so SmoothModifyHeight always finds a
			// selected method and a count text to parse.
			this.cmbSmoothType.SelectedIndex=0;
			this.cmbSmooth.SelectedIndex=0;
			// toolStripButton2 has CheckedChanged wired to ZoonTime_Click, so this change from
			// unchecked to checked turns on vertical lines in all three editors.
			this.toolStripButton2.Checked=true;
			// The speed editor lives in split1.Panel1, so hiding that panel hides only the speed
			// curve. ShowControlBtn_Click toggles it back.
			this.split1.Panel1.Hide();
			// With the speed panel hidden, the height and depth editors each take half of the
			// height.
			this.container_nav.SplitterDistance=this.container_nav.Height/2;
			// A distance of 0 gives split1's whole area to the depth editor.
			this.split1.SplitterDistance=0;

			//event handle
			//source dest
			this.uheDepthChoose.SetVal+=new DataCorrect.Controls.UserHeightEdit.SetValue(this.uheHeightChoose.SetStartNum);
			this.uheDepthChoose.SetVal+=new DataCorrect.Controls.UserHeightEdit.SetValue(this.uheSpeedChoose.SetStartNum);
			this.uheHeightChoose.SetVal+=new DataCorrect.Controls.UserHeightEdit.SetValue(this.uheDepthChoose.SetStartNum);
			this.uheHeightChoose.SetVal+=new DataCorrect.Controls.UserHeightEdit.SetValue(this.uheSpeedChoose.SetStartNum);
			this.uheSpeedChoose.SetVal+=new DataCorrect.Controls.UserHeightEdit.SetValue(this.uheHeightChoose.SetStartNum);
			this.uheSpeedChoose.SetVal+=new DataCorrect.Controls.UserHeightEdit.SetValue(this.uheDepthChoose.SetStartNum);
			this.uheHeightChoose.send+=new DataCorrect.Controls.UserHeightEdit.Send(this.uheDepthChoose.DrawCross);
			this.uheHeightChoose.send+=new DataCorrect.Controls.UserHeightEdit.Send(this.uheSpeedChoose.DrawCross);
			this.uheDepthChoose.send+=new DataCorrect.Controls.UserHeightEdit.Send(this.uheHeightChoose.DrawCross);
			this.uheDepthChoose.send+=new DataCorrect.Controls.UserHeightEdit.Send(this.uheSpeedChoose.DrawCross);
			this.uheSpeedChoose.send+=new DataCorrect.Controls.UserHeightEdit.Send(this.uheHeightChoose.DrawCross);
			this.uheSpeedChoose.send+=new DataCorrect.Controls.UserHeightEdit.Send(this.uheDepthChoose.DrawCross);
		}
		/// <summary>
		/// 初始化文件列表
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void InitListData(object sender,System.EventArgs e)
		{
			// Only the file head is read here, which is enough for the checked state and record
			// time. Files whose head cannot be read are left out of the list.
			ResFileInfo ResFile=null;
			//数据文件路径
			System.IO.DirectoryInfo _dirInfo=new DirectoryInfo(System.IO.Path.GetDirectoryName(HiMaxSys.CurrentProjectPath)+Resources.Content_262);

			// GetFiles with a pattern searches only this folder, not its subfolders.
			FileInfo[] _fileData=_dirInfo.GetFiles(Resources.FileType_WBin_All);

			for(int i=0;i<_fileData.Length;i++)
			{
				// The head is enough for the state column and record time, and the full read is
				// left to OpenFileAccess.
				ResFile=(ResFileInfo)ProjectMapFileEx.ReadResFileHead(_fileData[i].FullName);
				if(ResFile==null)
					continue;

				// Column order matters: SubItems[1] is the state text that OpenFileAccess and
				// SaveBtn_click later overwrite, and SubItems[2] is the record time.
				ListViewItem fileitem=lstDataFiles.Items.Add(System.IO.Path.GetFileNameWithoutExtension(_fileData[i].Name));
				//标记修改过的文件
				if(ResFile.bHeightCorrect)
					fileitem.SubItems.Add(Resources.DataChecked);
				else
					fileitem.SubItems.Add(Resources.DataUnChecked);
				fileitem.SubItems.Add(ResFile.RecordTime);

				// The full path is stored in Tag, because the visible text has neither directory
				// nor extension.
				fileitem.Tag=_fileData[i].FullName;
			}	
			// Sorting happens after all rows are added, so row indices are only final from this
			// point on.
			lstDataFiles.ListViewItemSorter=new ListViewSorter.DictionaryOrder();
			// After sorting, item.Index is the sorted position. OpenFileAccess stores that
			// position in CurrentSelectedIndex.
			lstDataFiles.Sort();

		}

		/// <summary>
		/// Builds one entry per result point, carrying its height, depth and height correction.
		/// Speed and speed correction are copied from the speed point with exactly the same time.
		/// If no time matches, the speed fields keep their defaults. Speeds are also written back
		/// into SpeedPoints, so the caller's array is changed.
		/// </summary>
		private DataCorrect.Controls.HeightDepthCorrection[]ResFileChangeToHeightPoints(ResPointData[]RaWDependedPointsArr,TempPointData[]SpeedPoints)
		{
			//实时速度结果
			HeightDepthCorrection[] HiSpeedResults=new HeightDepthCorrection[SpeedPoints.Length];
			//实时速度内部遍历索引
			int _inSpeed=0;
			System.TimeSpan h_timeSpan;
			// First pass: one entry per speed point. It serves only as a time lookup for the
			// second pass and is not returned. OpenFileAccess calls this method three times with
			// the same array, so the same speeds are recomputed and written back each time.
			for(_inSpeed=0;_inSpeed<HiSpeedResults.Length; _inSpeed++)
			{
				HiSpeedResults[_inSpeed]=new HeightDepthCorrection();
				HiSpeedResults[_inSpeed].Number=_inSpeed;
				HiSpeedResults[_inSpeed].OriginalDatas=SpeedPoints[_inSpeed].OrgData;
				HiSpeedResults[_inSpeed].SpeedCorrection=SpeedPoints[_inSpeed].SpeedCorrect;
				// Number is the position in the speed array, while RecordNumber comes from the
				// original record.
				HiSpeedResults[_inSpeed].RecordNumber=SpeedPoints[_inSpeed].OrgData.RecordNumber;
				// Index 0 has no previous point; its speed is filled in when index 1 is processed.
				if(_inSpeed<=0)
					continue;

				// Speed is planar distance over elapsed time between consecutive speed points.
				// Example: an east step of 3 and a north step of 4 over 2 s gives 5 / 2 = 2.5.
				h_timeSpan=SpeedPoints[_inSpeed].OrgData.Time.Subtract(SpeedPoints[_inSpeed-1].OrgData.Time);
				// Two points with the same time would divide by zero, so the previous speed is
				// reused instead.
				if(h_timeSpan.TotalSeconds==0)
				{
					// If index 1 has the same time as index 0, this copies index 0's still-unset
					// speed. The copy back at index 1 below then leaves both unset.
					HiSpeedResults[_inSpeed].Speed=HiSpeedResults[_inSpeed-1].Speed;
					SpeedPoints[_inSpeed].Speed=SpeedPoints[_inSpeed-1].Speed;
				}
				else
				{
					HiSpeedResults[_inSpeed].Speed=Math.Sqrt(Math.Pow(SpeedPoints[_inSpeed].OrgData.SampleEast-
						SpeedPoints[_inSpeed-1].OrgData.SampleEast,2)+Math.Pow(SpeedPoints[_inSpeed].OrgData.SampleNorth-
						SpeedPoints[_inSpeed-1].OrgData.SampleNorth,2))/h_timeSpan.TotalSeconds;
					// The write-back narrows the value to float, while the returned entry keeps
					// the unnarrowed value.
					SpeedPoints[_inSpeed].Speed=(float)HiSpeedResults[_inSpeed].Speed;
				}
				// The first point has no predecessor, so once the second speed exists it is copied
				// back to index 0. A single-point array keeps its default speed.
				if(_inSpeed==1)
				{
					HiSpeedResults[0].Speed=HiSpeedResults[1].Speed;
					SpeedPoints[0].Speed=SpeedPoints[1].Speed;
				}
			}

			//结果水深数据
			DataCorrect.Controls.HeightDepthCorrection[]DepthDataArr=new DataCorrect.Controls.HeightDepthCorrection[RaWDependedPointsArr.Length];
			//水深遍历索引
			int _inDepth=0;
			//循环所有原始测站
			for(_inDepth=0;_inDepth<DepthDataArr.Length;_inDepth++)
			{				
				// Second pass: one entry per result point. Number is its index in the result
				// array, which the editors and SaveBtn_click use to pair entries with
				// CurrentResFile.Points.
				DepthDataArr[_inDepth]=new DataCorrect.Controls.HeightDepthCorrection();

				DepthDataArr[_inDepth].Number=_inDepth;
				DepthDataArr[_inDepth].Height=RaWDependedPointsArr[_inDepth].OrgData.WaterHeight;
				DepthDataArr[_inDepth].Depth=RaWDependedPointsArr[_inDepth].OrgData.SampleDepthH;
				DepthDataArr[_inDepth].HeightCorrection=RaWDependedPointsArr[_inDepth].HeightCorrect;
				DepthDataArr[_inDepth].OriginalDatas=RaWDependedPointsArr[_inDepth].OrgData;
				DepthDataArr[_inDepth].RecordNumber=RaWDependedPointsArr[_inDepth].OrgData.RecordNumber;

				//循环速度测站
				for(_inSpeed=0;_inSpeed<HiSpeedResults.Length;_inSpeed++)
				{
					// The first speed point with an equal time wins, and later duplicates are
					// ignored.
					if(HiSpeedResults[_inSpeed].OriginalDatas.Time==DepthDataArr[_inDepth].OriginalDatas.Time)
					{
						DepthDataArr[_inDepth].Speed=HiSpeedResults[_inSpeed].Speed;
						DepthDataArr[_inDepth].SpeedCorrection=HiSpeedResults[_inSpeed].SpeedCorrection;
						break;
					}
				}
			}
			// Entries with no time match keep the speed and speed correction of a fresh
			// HeightDepthCorrection.
			return DepthDataArr;
		}
		
		/// <summary>
		/// Returns true when the height or speed editor differs from what is stored on disk.
		/// Form1_Closing uses it to decide whether to offer a save. The depth editor is not
		/// compared.
		/// </summary>
		private bool CheckDataResultWith()
		{
			// Without an opened file there is nothing to compare, so the form closes without
			// asking.
			if(ResPath=="")
				return false;
			//如果已打开文件
			if(CurrentResFile==null)
				return false;

			// The saved state is re-read from disk and compared with the editors. A result file
			// that cannot be read counts as modified.
			ResFileInfo _res=(ResFileInfo)ProjectMapFileEx.ReadResFile(ResPath);
			TempPointData[] _speed=(TempPointData[])ProjectMapFileEx.ReadTempFile(BookMarkDataPath);
			if(_res==null)
				return true;

			HeightDepthCorrection[] heightPoints=this.uheHeightChoose.PointsData;
			HeightDepthCorrection[] speedPoints=this.uheSpeedChoose.PointsData;

			// A different point count counts as modified, and so does any height correction
			// differing by more than 0.001.
			if(heightPoints.Length!=_res.Points.Length)
				return true;
			// Comparing index by index relies on the equal lengths checked just above. Example: a
			// stored 0.120 against an edited 0.1205 differs by 0.0005 and counts as unchanged.
			for(int i=0;i<_res.Points.Length;i++)
			{
				if(Math.Abs(_res.Points[i].HeightCorrect-heightPoints[i].HeightCorrection)>0.001)
					return true;
			}

			// Speed corrections are matched by time. Speed points without a time match in the file
			// are not compared.
			for(int i=0;i<speedPoints.Length;i++)
			{
				for(int j=0;j<_speed.Length;j++)
				{
					// A time match within tolerance does not stop the inner loop, so a later speed
					// point with the same time is still compared.
					if(speedPoints[i].OriginalDatas.Time==_speed[j].OrgData.Time
						&& Math.Abs(_speed[j].SpeedCorrect-speedPoints[i].SpeedCorrection)>0.001)
						return true;
				}
			}

			return false;

		}

		/// <summary>
		/// Wired to btnOpen, and lstDataFiles_DoubleClick reaches it through PerformClick.
		/// MultiSelect is off, so at most one row is selected.
		/// </summary>
		private void OpenFileAccess(object sender,System.EventArgs e)
		{
			if(this.lstDataFiles.SelectedItems.Count>0)
			{
				ListViewItem item=this.lstDataFiles.SelectedItems[0];
				//取第一个选择，取出水深文件信息
				string _ResPath=(string)item.Tag;
				string _fileName=System.IO.Path.GetFileName(_ResPath);
				// The speed file name is the prefix, plus the part of the result file name before
				// its last '-', plus the extension. Example: "Line3-01.x" gives prefix + "Line3" +
				// ext.
				string _speedPath=System.IO.Path.GetDirectoryName(_ResPath)+Resources.TempFile_Prefix
					+_fileName.Substring(0,_fileName.LastIndexOf('-'))+Resources.TempFile_Ext;

				ResFileInfo _res=(ResFileInfo)ProjectMapFileEx.ReadResFile(_ResPath);
				TempPointData[] _speed=(TempPointData[])ProjectMapFileEx.ReadTempFile(_speedPath);
				if(_res!=null)
				{
					// The three editors get equal data. They differ only in drawWaterDepthLine2,
					// set on the depth editor, and drawSpeedLine2, set on the speed editor.
					this.uheHeightChoose.ResetScroll();
					this.uheDepthChoose.ResetScroll();
					this.uheSpeedChoose.ResetScroll();
					this.uheHeightChoose.HeightCorrect=true;
					this.uheDepthChoose.HeightCorrect=true;
					this.uheSpeedChoose.HeightCorrect=true;
					this.uheDepthChoose.drawWaterDepthLine2=true;
					this.uheSpeedChoose.drawSpeedLine2=true;
					// Each editor gets its own array from a separate call, so the three do not
					// share entry objects.
					this.uheHeightChoose.PointsData=this.ResFileChangeToHeightPoints(_res.Points,_speed);
					this.uheDepthChoose.PointsData=this.ResFileChangeToHeightPoints(_res.Points,_speed);
					this.uheSpeedChoose.PointsData=this.ResFileChangeToHeightPoints(_res.Points,_speed);
				}
				else
				{
					// A failed read clears the height and depth curves but leaves the speed curve
					// as it was. The failed file still becomes the current file below.
					item.SubItems[1].Text=Resources.ReadFileFailed;
					this.uheHeightChoose.PointsData=new DataCorrect.Controls.HeightDepthCorrection[0];
					this.uheDepthChoose.PointsData=new DataCorrect.Controls.HeightDepthCorrection[0];
				}

				//恢复上次选择的颜色
				if(this.CurrentSelectedIndex>=0 && this.CurrentSelectedIndex<this.lstDataFiles.Items.Count)
					this.lstDataFiles.Items[this.CurrentSelectedIndex].BackColor=this.lstDataFiles.BackColor;
				item.BackColor=Color.LightBlue;

				// State is updated even when _res is null, which makes save and the close check do
				// nothing for this file.
				CurrentResFile=_res;
				CurrentSpeedCurve=_speed;
				BookMarkDataPath=_speedPath;
				this.ResPath=_ResPath;
				//当前选择索引
				this.CurrentSelectedIndex=item.Index;
			}
		}

		/// <summary>
		/// Wired to FormClosing. It never sets e.Cancel, so the form closes whatever the user
		/// answers. Answering No discards the unsaved edits.
		/// </summary>
		private void Form1_Closing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			if(CheckDataResultWith())
			{
				// The question is asked only when CheckDataResultWith reports a difference.
				if(System.Windows.Forms.MessageBox.Show(Resources.Msg_SaveModified,Resources.Msg_Caption,
					MessageBoxButtons.YesNo, MessageBoxIcon.Question)==DialogResult.Yes)
				{
					// The handlers are detached only after the user chooses to save.
					SaveBtn_click(this,new EventArgs());

					//source dest
					this.uheDepthChoose.SetVal-=new DataCorrect.Controls.UserHeightEdit.SetValue(this.uheHeightChoose.SetStartNum);
					this.uheDepthChoose.SetVal-=new DataCorrect.Controls.UserHeightEdit.SetValue(this.uheSpeedChoose.SetStartNum);
					this.uheHeightChoose.SetVal-=new DataCorrect.Controls.UserHeightEdit.SetValue(this.uheDepthChoose.SetStartNum);
					this.uheHeightChoose.SetVal-=new DataCorrect.Controls.UserHeightEdit.SetValue(this.uheSpeedChoose.SetStartNum);
					this.uheSpeedChoose.SetVal-=new DataCorrect.Controls.UserHeightEdit.SetValue(this.uheHeightChoose.SetStartNum);
					this.uheSpeedChoose.SetVal-=new DataCorrect.Controls.UserHeightEdit.SetValue(this.uheDepthChoose.SetStartNum);
					this.uheHeightChoose.send-=new DataCorrect.Controls.UserHeightEdit.Send(this.uheDepthChoose.DrawCross);
					this.uheHeightChoose.send-=new DataCorrect.Controls.UserHeightEdit.Send(this.uheSpeedChoose.DrawCross);
					this.uheDepthChoose.send-=new DataCorrect.Controls.UserHeightEdit.Send(this.uheHeightChoose.DrawCross);
					this.uheDepthChoose.send-=new DataCorrect.Controls.UserHeightEdit.Send(this.uheSpeedChoose.DrawCross);
					this.uheSpeedChoose.send-=new DataCorrect.Controls.UserHeightEdit.Send(this.uheHeightChoose.DrawCross);
					this.uheSpeedChoose.send-=new DataCorrect.Controls.UserHeightEdit.Send(this.uheDepthChoose.DrawCross);
				}
			}
		}

		private void uheHeightChoose_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Shows the editor value under the cursor with two decimals. Example: 2.456 is shown
			// as "2.46" between the coordinate text and the metre unit.
			this.CheckLabel1.Text = Resources.ToolText_CurrentCoordinate+ uheHeightChoose.GetHeight(e.Location).ToString("f2")
			+ Resources.ToolText_Unit_Meter;
		}

		private void uheDepthChoose_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			this.CheckLabel1.Text = Resources.ToolText_CurrentCoordinate+ uheDepthChoose.GetHeight(e.Location).ToString("f2")
			+ Resources.ToolText_Unit_Meter;
		}

		private void uheSpeedChoose_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Same as the other two handlers, but with the speed caption and speed unit.
			this.CheckLabel1.Text = Resources.ToolText_CurrentSpeed+ uheSpeedChoose.GetHeight(e.Location).ToString("f2")
			+ Resources.ToolText_Unit_Speed;
		}

		private void RulerUp_Click(object sender, EventArgs e)
		{
			// Ruler moves affect only the depth editor.
			this.uheDepthChoose.DepthUp();
		}

		private void RulerDown_Click(object sender, EventArgs e)
		{
			this.uheDepthChoose.DepthDown();
		}

		private void SetRuleUD_Click(object sender, EventArgs e)
		{
			UPandDownForm UPandDownFormInstance=new UPandDownForm();
			// The depth range changes only when the dialog returns OK. Cancel leaves the editor
			// untouched.
			if(UPandDownFormInstance.ShowDialog()==DialogResult.OK)
				this.uheDepthChoose.DepthChange(UPandDownFormInstance.DownRange,UPandDownFormInstance.RangeNum);
		}

		private void lstDataFiles_DoubleClick(object sender, EventArgs e)
		{
			// PerformClick sends the double-click through btnOpen's Click handler, so both ways of
			// opening run OpenFileAccess.
			this.btnOpen.PerformClick();
		}

		/// <summary>
		/// When hidden, the height and depth editors split the height in half and the splitter is
		/// locked. When shown, the height editor takes a third and the speed editor takes a third
		/// of container_nav's height from the top of split1. Example: at 600 pixels both get 200
		/// and the depth editor gets what is left.
		/// </summary>
		private void ShowControlBtn_Click(object sender, EventArgs e)
		{
			if(split1.Panel1.Visible)
			{
				this.split1.Panel1.Hide();
				this.container_nav.SplitterDistance=this.container_nav.Height/2;
				this.split1.SplitterDistance=0;
				this.split1.IsSplitterFixed=true;
			}
			else
			{
				this.split1.Panel1.Show();
				this.container_nav.SplitterDistance=this.container_nav.Height/3;
				this.split1.SplitterDistance=this.container_nav.Height/3;
				this.split1.IsSplitterFixed=false;
			}
		}


		/// <summary>
		/// Needs a successfully opened file. The edits go into CurrentResFile and CurrentSpeedCurve
		/// themselves, so the kept objects already hold the changes before anything is written.
		/// </summary>
		private void SaveBtn_click(object sender,System.EventArgs e)
		{
			if(CurrentResFile==null)
				return;
			if(ResPath=="")
				return;

			HeightDepthCorrection[] heightPoints=uheHeightChoose.PointsData;
			HeightDepthCorrection[] speedPoints=uheSpeedChoose.PointsData;
			// Stays false when the height count does not match, so both the list row and the
			// message then report failure.
			bool bSaved=false;

			//速度改正量写回速度曲线
			if(speedPoints.Length==CurrentResFile.Points.Length)
			{
				for(int i=0; i<speedPoints.Length; i++)
				{
					if(speedPoints[i].SpeedCorrection==0)
						continue;
					for(int j=0; j<CurrentSpeedCurve.Length; j++)
					{
						if(CurrentSpeedCurve[j].OrgData.Time==speedPoints[i].OriginalDatas.Time)
						{
							// The first curve point with an equal time receives the value,
							// narrowed to float.
							CurrentSpeedCurve[j].SpeedCorrect=(float)speedPoints[i].SpeedCorrection;
							break;
						}
					}
				}
			}

			// Height corrections overwrite every point, including zeros. Nothing is written to
			// disk unless the counts match.
			if(heightPoints.Length==CurrentResFile.Points.Length)
			{
				for(int i=0; i<CurrentResFile.Points.Length; i++)
				{
					CurrentResFile.Points[i].HeightCorrect=(float)heightPoints[i].HeightCorrection;
					// Position smoothing is tried only for points after the first one that carry a
					// speed correction. This indexes speedPoints by i, which relies on it having
					// the same length as heightPoints.
					if(i<=0 || speedPoints[i].SpeedCorrection==0)
						continue;

					// j starts at 2 and stops before the last index, so j-2, j-1 and j+1 are
					// always valid. The tested point is j-1, the one whose time equals the result
					// point.
					for(int j=2; j<CurrentSpeedCurve.Length-1; j++)
					{
						// The loop does not break after a match, so every curve position whose j-1
						// time equals the result point is tested.
						if(CurrentSpeedCurve[j-1].OrgData.Time!=CurrentResFile.Points[i].OrgData.Time)
							continue;

						//速度异常判断
						// Of three speeds, none lies more than 2/sqrt(3) sample deviations from their
						// mean, so the bound is one deviation: the tested speed then lies more than
						// 2.1 sample deviations of the other two from their mean.
						float average=(CurrentSpeedCurve[j-1].Speed+CurrentSpeedCurve[j].Speed+CurrentSpeedCurve[j+1].Speed)/3f;
						float deviation=(float)Math.Sqrt(0.5*(Math.Pow(CurrentSpeedCurve[j-1].Speed-average,2)
							+Math.Pow(CurrentSpeedCurve[j].Speed-average,2)+Math.Pow(CurrentSpeedCurve[j+1].Speed-average,2)));
						// Example: the speeds 6, 2 and 2 have a mean of 3.333 and a deviation of
						// sqrt(0.5 × 10.667) = 2.309. Since |6 − 3.333| = 2.667 is larger, the
						// first point is treated as an outlier.
						if(!(Math.Abs(CurrentSpeedCurve[j-1].Speed-average)>deviation))
							continue;
						// Only fixes of GPS or DGPS quality are repositioned.
						if(speedPoints[i].OriginalDatas.GpsQuality!=HCollector.DataSturct.GPSInfo.GPSQuality.DGPS
							&& speedPoints[i].OriginalDatas.GpsQuality!=HCollector.DataSturct.GPSInfo.GPSQuality.GPS)
							continue;

						//用前后点内插位置
						CurrentSpeedCurve[j-1].OrgData.SampleB=(CurrentSpeedCurve[j].OrgData.SampleB+CurrentSpeedCurve[j-2].OrgData.SampleB)*0.5;
						CurrentSpeedCurve[j-1].OrgData.SampleL=(CurrentSpeedCurve[j].OrgData.SampleL+CurrentSpeedCurve[j-2].OrgData.SampleL)*0.5;
						CurrentSpeedCurve[j-1].OrgData.SampleNorth=(CurrentSpeedCurve[j].OrgData.SampleNorth+CurrentSpeedCurve[j-2].OrgData.SampleNorth)*0.5;
						CurrentSpeedCurve[j-1].OrgData.SampleEast=(CurrentSpeedCurve[j].OrgData.SampleEast+CurrentSpeedCurve[j-2].OrgData.SampleEast)*0.5;
						// The result point gets the curve point's new position, so both files hold
						// matching coordinates for that time.
						CurrentResFile.Points[i].OrgData.SampleB=CurrentSpeedCurve[j-1].OrgData.SampleB;
						CurrentResFile.Points[i].OrgData.SampleL=CurrentSpeedCurve[j-1].OrgData.SampleL;
						CurrentResFile.Points[i].OrgData.SampleNorth=CurrentSpeedCurve[j-1].OrgData.SampleNorth;
						CurrentResFile.Points[i].OrgData.SampleEast=CurrentSpeedCurve[j-1].OrgData.SampleEast;
					}
				}

				// The flag is set before writing, so a successful write marks the file as
				// height-corrected. The speed file is written whatever the result-file write
				// returns, and its outcome is not reported.
				CurrentResFile.bHeightCorrect=true;
				//保存水深
				bSaved=ProjectMapFileEx.WriteResFile(ResPath,CurrentResFile);
				//保存速度
				ProjectMapFileEx.WriteTempFile(BookMarkDataPath,CurrentSpeedCurve);
			}

			//文件列表
			if(CurrentSelectedIndex>=0 && CurrentSelectedIndex<this.lstDataFiles.Items.Count)
				this.lstDataFiles.Items[CurrentSelectedIndex].SubItems[1].Text=bSaved?Resources.DataCorrected:Resources.SaveFailed;

			if(bSaved)
				MessageBox.Show(Resources.SaveSucceeded);
			else
				MessageBox.Show(Resources.SaveFailed);
		}

		private void IncreaseBtn_Click(object sender, System.EventArgs e)
		{
			// Only the height and depth editors have Index stepped, while all three zoom with
			// false. Wired to the HZin toolbar button.
			uheHeightChoose.Index++;
			uheDepthChoose.Index++;
			uheHeightChoose.ZoomIn(false);
			uheDepthChoose.ZoomIn(false);
			uheSpeedChoose.ZoomIn(false);
		}

		private void ReduceBtn_Click(object sender, System.EventArgs e)
		{
			// The reverse of IncreaseBtn_Click, wired to the HZout toolbar button.
			uheHeightChoose.Index--;
			uheDepthChoose.Index--;
			uheHeightChoose.ZoomOut(false);
			uheDepthChoose.ZoomOut(false);
			uheSpeedChoose.ZoomOut(false);
		}

		private void Zoom_In_Click(object sender, System.EventArgs e)
		{
			// Zooms all three editors with true, keeping the linked views at the same scale.
			uheHeightChoose.ZoomIn(true);
			uheDepthChoose.ZoomIn(true);
			uheSpeedChoose.ZoomIn(true);
		}

		private void Zoom_Out_Click(object sender, System.EventArgs e)
		{
			uheHeightChoose.ZoomOut(true);
			uheDepthChoose.ZoomOut(true);
			uheSpeedChoose.ZoomOut(true);
		}

		private void ZoonTime_Click(object sender, System.EventArgs e)
		{
			// Wired to toolStripButton2's CheckedChanged, so the checked state is copied to all
			// three editors.
			this.uheHeightChoose.DrawVerticalLine=this.toolStripButton2.Checked;
			this.uheDepthChoose.DrawVerticalLine=this.toolStripButton2.Checked;
			this.uheSpeedChoose.DrawVerticalLine=this.toolStripButton2.Checked;
		}

		private void RulerLine_Click(object sender, System.EventArgs e)
		{
			// Wired to CheckedChanged of toolStripButton_Depthset, the same way as ZoonTime_Click.
			this.uheHeightChoose.DrawRulurRangeLine=this.toolStripButton_Depthset.Checked;
			this.uheDepthChoose.DrawRulurRangeLine=this.toolStripButton_Depthset.Checked;
			this.uheSpeedChoose.DrawRulurRangeLine=this.toolStripButton_Depthset.Checked;
		}

		/// <summary>
		/// 平滑改正
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void SmoothModifyHeight(object sender,System.EventArgs e)
		{
			// Without an opened file there are no raw heights to smooth.
			if(CurrentResFile==null)
				return;

			// Smoothing always starts from the raw water heights, so earlier smoothing or fixed
			// corrections are replaced rather than added to.
			double[] data = new double[CurrentResFile.Points.Length];
			for(int i=0;i!=data.Length;++i)
			{
				data[i] = CurrentResFile.Points[i].OrgData.WaterHeight;
			}
			// The chosen filter fills val through ref. It has the same length as data, so index i
			// pairs with result point i.
			double[] val = new double[data.Length];
			
			//进行平滑
			int sensival = int.Parse(this.cmbSmooth.Text);

			// Index 0 calls midfilter, index 1 WeightedAverage and index 2 StatisticMethod, in the
			// order of cmbSmoothType's items.
			switch(this.cmbSmoothType.SelectedIndex)
			{
				case 0:
				{
					HCollector.FunctionClass.CurveFit.midfilter(data,sensival,ref val);
					break;
				}
				case 1:
				{
					HCollector.FunctionClass.CurveFit.WeightedAverage(data,sensival,ref val);
					break;
				}
				case 2:
				{
					// Unlike the other two methods, this one also takes a fixed factor of 1.7.
					HCollector.FunctionClass.CurveFit.StatisticMethod(data,sensival,1.7f,ref val);
					break;
				}
				// An unknown method leaves val at zero, so every correction becomes the negative
				// of the height.
				default:
				{
					break;
				}
			}

			//做平滑后数据结果
			HeightDepthCorrection[] newdata=new HeightDepthCorrection[CurrentResFile.Points.Length];
			for(int i=0;i<newdata.Length;i++)
			{
				newdata[i]=new HeightDepthCorrection();
				newdata[i].Number=i;
				newdata[i].Height=CurrentResFile.Points[i].OrgData.WaterHeight;
				newdata[i].Depth=CurrentResFile.Points[i].OrgData.SampleDepthH;
				// Stored as a correction, not as a new height. Example: a raw height of 2.40
				// smoothed to 2.35 gives -0.05.
				newdata[i].HeightCorrection=val[i]-newdata[i].Height;
				newdata[i].OriginalDatas=CurrentResFile.Points[i].OrgData;
			}
			// Only the height editor receives the new entries. They carry no speed or
			// RecordNumber, and the depth and speed editors keep their earlier data.
			uheHeightChoose.PointsData=newdata;
		}

		/// <summary>
		/// 固定值改正
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void CorrectBtn_Click(object sender, System.EventArgs e)
		{
			if(CurrentResFile==null)
				return;

			// The decimal value is converted to double for the correction field.
			double correction=(double)this.numCorrect.Value;
			// The same offset is set on every point and replaces any earlier correction rather
			// than adding to it.
			DataCorrect.Controls.HeightDepthCorrection[] HeightData=new HeightDepthCorrection[CurrentResFile.Points.Length];

			for(int i=0;i<HeightData.Length;i++)
			{
				HeightData[i]=new DataCorrect.Controls.HeightDepthCorrection();
				HeightData[i].Number=i;
				HeightData[i].Height=CurrentResFile.Points[i].OrgData.WaterHeight;
				HeightData[i].Depth=CurrentResFile.Points[i].OrgData.SampleDepthH;
				// numCorrect allows -4000 to 4000 with three decimals.
				HeightData[i].HeightCorrection=correction;
				HeightData[i].OriginalDatas=CurrentResFile.Points[i].OrgData;
			}
			// As with smoothing, only the height editor is replaced, and SaveBtn_click later reads
			// its HeightCorrection values.
			uheHeightChoose.PointsData=HeightData;
		}

		/// <summary>
		/// Disposes the designer's component container, if any, before the base form releases its
		/// own resources.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing && components!=null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer-generated layout. The event wiring that matters: Load runs InitListData,
		/// FormClosing runs Form1_Closing, and each toolbar button, mouse move and list
		/// double-click is routed to its handler. numCorrect allows three decimals, steps by 0.1
		/// and spans ±4000.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HeightCorrectFrm));
            this.container_nav = new System.Windows.Forms.SplitContainer();
            this.uheHeightChoose = new DataCorrect.Controls.UserHeightEdit();
            this.split1 = new System.Windows.Forms.SplitContainer();
            this.uheSpeedChoose = new DataCorrect.Controls.UserHeightEdit();
            this.uheDepthChoose = new DataCorrect.Controls.UserHeightEdit();
            this.panSpeedCurve = new System.Windows.Forms.Panel();
            this.toolStripButtons = new System.Windows.Forms.ToolStrip();
            this.toolStripButton_Zout = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_Zin = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_HZin = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_HZout = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton2 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_Depthset = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_RulerUp = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_RulerDown = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_Rulerout = new System.Windows.Forms.ToolStripButton();
            this.ShowControlBtn = new System.Windows.Forms.ToolStripButton();
            this.CheckStrip = new System.Windows.Forms.StatusStrip();
            this.CheckLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.lstDataFiles = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.btnOpen = new System.Windows.Forms.Button();
            this.SaveBtn = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.cmbSmoothType = new System.Windows.Forms.ComboBox();
            this.grpParameter = new System.Windows.Forms.GroupBox();
            this.btnSmooth = new System.Windows.Forms.Button();
            this.cmbSmooth = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.grpCorrect = new System.Windows.Forms.GroupBox();
            this.CheckLabel = new System.Windows.Forms.Label();
            this.btnCorrect = new System.Windows.Forms.Button();
            this.numCorrect = new System.Windows.Forms.NumericUpDown();
            this.panContainer = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.container_nav)).BeginInit();
            this.container_nav.Panel1.SuspendLayout();
            this.container_nav.Panel2.SuspendLayout();
            this.container_nav.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.split1)).BeginInit();
            this.split1.Panel1.SuspendLayout();
            this.split1.Panel2.SuspendLayout();
            this.split1.SuspendLayout();
            this.panSpeedCurve.SuspendLayout();
            this.toolStripButtons.SuspendLayout();
            this.CheckStrip.SuspendLayout();
            this.grpParameter.SuspendLayout();
            this.grpCorrect.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numCorrect)).BeginInit();
            this.panContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // container_nav
            // 
            this.container_nav.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.container_nav, "container_nav");
            this.container_nav.Name = "container_nav";
            // 
            // container_nav.Panel1
            // 
            this.container_nav.Panel1.Controls.Add(this.uheHeightChoose);
            // 
            // container_nav.Panel2
            // 
            this.container_nav.Panel2.Controls.Add(this.split1);
            // 
            // uheHeightChoose
            // 
            this.uheHeightChoose.DataType = DataCorrect.Controls.DataType.DataInt;
            resources.ApplyResources(this.uheHeightChoose, "uheHeightChoose");
            this.uheHeightChoose.DrawRulurRangeLine = false;
            this.uheHeightChoose.DrawVerticalLine = false;
            this.uheHeightChoose.EditEnable = true;
            this.uheHeightChoose.HorizontalScale = 20D;
            this.uheHeightChoose.Name = "uheHeightChoose";
            this.uheHeightChoose.PointsData = new DataCorrect.Controls.HeightDepthCorrection[0];
            this.uheHeightChoose.Proportion = 1;
            this.uheHeightChoose.ShowHeightBar = true;
            this.uheHeightChoose.ShowHoriBar = true;
            this.uheHeightChoose.WaveLen = 0;
            this.uheHeightChoose.MouseMove += new System.Windows.Forms.MouseEventHandler(this.uheHeightChoose_MouseMove);
            // 
            // split1
            // 
            this.split1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.split1, "split1");
            this.split1.Name = "split1";
            // 
            // split1.Panel1
            // 
            this.split1.Panel1.Controls.Add(this.uheSpeedChoose);
            // 
            // split1.Panel2
            // 
            this.split1.Panel2.Controls.Add(this.uheDepthChoose);
            // 
            // uheSpeedChoose
            // 
            this.uheSpeedChoose.DataType = DataCorrect.Controls.DataType.DataInt;
            resources.ApplyResources(this.uheSpeedChoose, "uheSpeedChoose");
            this.uheSpeedChoose.DrawRulurRangeLine = false;
            this.uheSpeedChoose.DrawVerticalLine = false;
            this.uheSpeedChoose.EditEnable = true;
            this.uheSpeedChoose.HorizontalScale = 20D;
            this.uheSpeedChoose.Name = "uheSpeedChoose";
            this.uheSpeedChoose.PointsData = new DataCorrect.Controls.HeightDepthCorrection[0];
            this.uheSpeedChoose.Proportion = 1;
            this.uheSpeedChoose.ShowHeightBar = true;
            this.uheSpeedChoose.ShowHoriBar = true;
            this.uheSpeedChoose.WaveLen = 0;
            this.uheSpeedChoose.MouseMove += new System.Windows.Forms.MouseEventHandler(this.uheSpeedChoose_MouseMove);
            // 
            // uheDepthChoose
            // 
            this.uheDepthChoose.DataType = DataCorrect.Controls.DataType.DataInt;
            resources.ApplyResources(this.uheDepthChoose, "uheDepthChoose");
            this.uheDepthChoose.DrawRulurRangeLine = false;
            this.uheDepthChoose.DrawVerticalLine = false;
            this.uheDepthChoose.EditEnable = true;
            this.uheDepthChoose.HorizontalScale = 20D;
            this.uheDepthChoose.Name = "uheDepthChoose";
            this.uheDepthChoose.PointsData = new DataCorrect.Controls.HeightDepthCorrection[0];
            this.uheDepthChoose.Proportion = 1;
            this.uheDepthChoose.ShowHeightBar = true;
            this.uheDepthChoose.ShowHoriBar = true;
            this.uheDepthChoose.WaveLen = 0;
            this.uheDepthChoose.MouseMove += new System.Windows.Forms.MouseEventHandler(this.uheDepthChoose_MouseMove);
            // 
            // panSpeedCurve
            // 
            this.panSpeedCurve.Controls.Add(this.container_nav);
            this.panSpeedCurve.Controls.Add(this.toolStripButtons);
            this.panSpeedCurve.Controls.Add(this.CheckStrip);
            resources.ApplyResources(this.panSpeedCurve, "panSpeedCurve");
            this.panSpeedCurve.Name = "panSpeedCurve";
            // 
            // toolStripButtons
            // 
            resources.ApplyResources(this.toolStripButtons, "toolStripButtons");
            this.toolStripButtons.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButton_Zout,
            this.toolStripButton_Zin,
            this.toolStripButton_HZin,
            this.toolStripButton_HZout,
            this.toolStripButton2,
            this.toolStripButton_Depthset,
            this.toolStripButton_RulerUp,
            this.toolStripButton_RulerDown,
            this.toolStripButton_Rulerout,
            this.ShowControlBtn});
            this.toolStripButtons.Name = "toolStripButtons";
            // 
            // toolStripButton_Zout
            // 
            resources.ApplyResources(this.toolStripButton_Zout, "toolStripButton_Zout");
            this.toolStripButton_Zout.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_Zout.Image = global::DataCorrect.Properties.Resources.Zoom_Out;
            this.toolStripButton_Zout.Name = "toolStripButton_Zout";
            this.toolStripButton_Zout.Click += new System.EventHandler(this.Zoom_Out_Click);
            // 
            // toolStripButton_Zin
            // 
            resources.ApplyResources(this.toolStripButton_Zin, "toolStripButton_Zin");
            this.toolStripButton_Zin.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_Zin.Image = global::DataCorrect.Properties.Resources.Zoom_In;
            this.toolStripButton_Zin.Name = "toolStripButton_Zin";
            this.toolStripButton_Zin.Click += new System.EventHandler(this.Zoom_In_Click);
            // 
            // toolStripButton_HZin
            // 
            resources.ApplyResources(this.toolStripButton_HZin, "toolStripButton_HZin");
            this.toolStripButton_HZin.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_HZin.Image = global::DataCorrect.Properties.Resources.HZoom_In;
            this.toolStripButton_HZin.Name = "toolStripButton_HZin";
            this.toolStripButton_HZin.Click += new System.EventHandler(this.IncreaseBtn_Click);
            // 
            // toolStripButton_HZout
            // 
            resources.ApplyResources(this.toolStripButton_HZout, "toolStripButton_HZout");
            this.toolStripButton_HZout.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_HZout.Image = global::DataCorrect.Properties.Resources.HZoom_Out;
            this.toolStripButton_HZout.Name = "toolStripButton_HZout";
            this.toolStripButton_HZout.Click += new System.EventHandler(this.ReduceBtn_Click);
            // 
            // toolStripButton2
            // 
            resources.ApplyResources(this.toolStripButton2, "toolStripButton2");
            this.toolStripButton2.CheckOnClick = true;
            this.toolStripButton2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton2.Image = global::DataCorrect.Properties.Resources.ZoonTime;
            this.toolStripButton2.Name = "toolStripButton2";
            this.toolStripButton2.CheckedChanged += new System.EventHandler(this.ZoonTime_Click);
            // 
            // toolStripButton_Depthset
            // 
            resources.ApplyResources(this.toolStripButton_Depthset, "toolStripButton_Depthset");
            this.toolStripButton_Depthset.CheckOnClick = true;
            this.toolStripButton_Depthset.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_Depthset.Image = global::DataCorrect.Properties.Resources.Range_Line;
            this.toolStripButton_Depthset.Name = "toolStripButton_Depthset";
            this.toolStripButton_Depthset.CheckedChanged += new System.EventHandler(this.RulerLine_Click);
            // 
            // toolStripButton_RulerUp
            // 
            this.toolStripButton_RulerUp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_RulerUp.DoubleClickEnabled = true;
            resources.ApplyResources(this.toolStripButton_RulerUp, "toolStripButton_RulerUp");
            this.toolStripButton_RulerUp.Name = "toolStripButton_RulerUp";
            this.toolStripButton_RulerUp.Click += new System.EventHandler(this.RulerUp_Click);
            // 
            // toolStripButton_RulerDown
            // 
            this.toolStripButton_RulerDown.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButton_RulerDown, "toolStripButton_RulerDown");
            this.toolStripButton_RulerDown.Name = "toolStripButton_RulerDown";
            this.toolStripButton_RulerDown.Click += new System.EventHandler(this.RulerDown_Click);
            // 
            // toolStripButton_Rulerout
            // 
            this.toolStripButton_Rulerout.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButton_Rulerout, "toolStripButton_Rulerout");
            this.toolStripButton_Rulerout.Name = "toolStripButton_Rulerout";
            this.toolStripButton_Rulerout.Click += new System.EventHandler(this.SetRuleUD_Click);
            // 
            // ShowControlBtn
            // 
            this.ShowControlBtn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.ShowControlBtn, "ShowControlBtn");
            this.ShowControlBtn.Name = "ShowControlBtn";
            this.ShowControlBtn.Click += new System.EventHandler(this.ShowControlBtn_Click);
            // 
            // CheckStrip
            // 
            this.CheckStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.CheckLabel1});
            resources.ApplyResources(this.CheckStrip, "CheckStrip");
            this.CheckStrip.Name = "CheckStrip";
            // 
            // CheckLabel1
            // 
            this.CheckLabel1.ForeColor = System.Drawing.Color.Black;
            this.CheckLabel1.Name = "CheckLabel1";
            resources.ApplyResources(this.CheckLabel1, "CheckLabel1");
            // 
            // lstDataFiles
            // 
            this.lstDataFiles.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3});
            this.lstDataFiles.FullRowSelect = true;
            this.lstDataFiles.HideSelection = false;
            resources.ApplyResources(this.lstDataFiles, "lstDataFiles");
            this.lstDataFiles.MultiSelect = false;
            this.lstDataFiles.Name = "lstDataFiles";
            this.lstDataFiles.UseCompatibleStateImageBehavior = false;
            this.lstDataFiles.View = System.Windows.Forms.View.Details;
            this.lstDataFiles.DoubleClick += new System.EventHandler(this.lstDataFiles_DoubleClick);
            // 
            // columnHeader1
            // 
            resources.ApplyResources(this.columnHeader1, "columnHeader1");
            // 
            // columnHeader2
            // 
            resources.ApplyResources(this.columnHeader2, "columnHeader2");
            // 
            // columnHeader3
            // 
            resources.ApplyResources(this.columnHeader3, "columnHeader3");
            // 
            // btnOpen
            // 
            resources.ApplyResources(this.btnOpen, "btnOpen");
            this.btnOpen.Name = "btnOpen";
            this.btnOpen.UseVisualStyleBackColor = true;
            this.btnOpen.Click += new System.EventHandler(this.OpenFileAccess);
            // 
            // SaveBtn
            // 
            resources.ApplyResources(this.SaveBtn, "SaveBtn");
            this.SaveBtn.Name = "SaveBtn";
            this.SaveBtn.UseVisualStyleBackColor = true;
            this.SaveBtn.Click += new System.EventHandler(this.SaveBtn_click);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // cmbSmoothType
            // 
            this.cmbSmoothType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSmoothType.FormattingEnabled = true;
            this.cmbSmoothType.Items.AddRange(new object[] {
            resources.GetString("cmbSmoothType.Items"),
            resources.GetString("cmbSmoothType.Items1"),
            resources.GetString("cmbSmoothType.Items2")});
            resources.ApplyResources(this.cmbSmoothType, "cmbSmoothType");
            this.cmbSmoothType.Name = "cmbSmoothType";
            // 
            // grpParameter
            // 
            this.grpParameter.Controls.Add(this.btnSmooth);
            this.grpParameter.Controls.Add(this.cmbSmooth);
            this.grpParameter.Controls.Add(this.cmbSmoothType);
            this.grpParameter.Controls.Add(this.label2);
            this.grpParameter.Controls.Add(this.label1);
            resources.ApplyResources(this.grpParameter, "grpParameter");
            this.grpParameter.Name = "grpParameter";
            this.grpParameter.TabStop = false;
            // 
            // btnSmooth
            // 
            resources.ApplyResources(this.btnSmooth, "btnSmooth");
            this.btnSmooth.Name = "btnSmooth";
            this.btnSmooth.UseVisualStyleBackColor = true;
            this.btnSmooth.Click += new System.EventHandler(this.SmoothModifyHeight);
            // 
            // cmbSmooth
            // 
            this.cmbSmooth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cmbSmooth, "cmbSmooth");
            this.cmbSmooth.FormattingEnabled = true;
            this.cmbSmooth.Items.AddRange(new object[] {
            resources.GetString("cmbSmooth.Items"),
            resources.GetString("cmbSmooth.Items1"),
            resources.GetString("cmbSmooth.Items2"),
            resources.GetString("cmbSmooth.Items3"),
            resources.GetString("cmbSmooth.Items4"),
            resources.GetString("cmbSmooth.Items5"),
            resources.GetString("cmbSmooth.Items6"),
            resources.GetString("cmbSmooth.Items7"),
            resources.GetString("cmbSmooth.Items8"),
            resources.GetString("cmbSmooth.Items9")});
            this.cmbSmooth.Name = "cmbSmooth";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // grpCorrect
            // 
            this.grpCorrect.Controls.Add(this.CheckLabel);
            this.grpCorrect.Controls.Add(this.btnCorrect);
            this.grpCorrect.Controls.Add(this.numCorrect);
            this.grpCorrect.Controls.Add(this.label3);
            resources.ApplyResources(this.grpCorrect, "grpCorrect");
            this.grpCorrect.Name = "grpCorrect";
            this.grpCorrect.TabStop = false;
            // 
            // CheckLabel
            // 
            resources.ApplyResources(this.CheckLabel, "CheckLabel");
            this.CheckLabel.Name = "CheckLabel";
            // 
            // btnCorrect
            // 
            resources.ApplyResources(this.btnCorrect, "btnCorrect");
            this.btnCorrect.Name = "btnCorrect";
            this.btnCorrect.UseVisualStyleBackColor = true;
            this.btnCorrect.Click += new System.EventHandler(this.CorrectBtn_Click);
            // 
            // numCorrect
            // 
            this.numCorrect.DecimalPlaces = 3;
            this.numCorrect.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            resources.ApplyResources(this.numCorrect, "numCorrect");
            this.numCorrect.Maximum = new decimal(new int[] {
            4000,
            0,
            0,
            0});
            this.numCorrect.Minimum = new decimal(new int[] {
            4000,
            0,
            0,
            -2147483648});
            this.numCorrect.Name = "numCorrect";
            // 
            // panContainer
            // 
            this.panContainer.Controls.Add(this.grpCorrect);
            this.panContainer.Controls.Add(this.panSpeedCurve);
            this.panContainer.Controls.Add(this.grpParameter);
            this.panContainer.Controls.Add(this.lstDataFiles);
            this.panContainer.Controls.Add(this.SaveBtn);
            this.panContainer.Controls.Add(this.btnOpen);
            resources.ApplyResources(this.panContainer, "panContainer");
            this.panContainer.Name = "panContainer";
            // 
            // HeightCorrectFrm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.panContainer);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Name = "HeightCorrectFrm";
            this.ShowInTaskbar = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_Closing);
            this.Load += new System.EventHandler(this.InitListData);
            this.container_nav.Panel1.ResumeLayout(false);
            this.container_nav.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.container_nav)).EndInit();
            this.container_nav.ResumeLayout(false);
            this.split1.Panel1.ResumeLayout(false);
            this.split1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.split1)).EndInit();
            this.split1.ResumeLayout(false);
            this.panSpeedCurve.ResumeLayout(false);
            this.panSpeedCurve.PerformLayout();
            this.toolStripButtons.ResumeLayout(false);
            this.toolStripButtons.PerformLayout();
            this.CheckStrip.ResumeLayout(false);
            this.CheckStrip.PerformLayout();
            this.grpParameter.ResumeLayout(false);
            this.grpParameter.PerformLayout();
            this.grpCorrect.ResumeLayout(false);
            this.grpCorrect.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numCorrect)).EndInit();
            this.panContainer.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
