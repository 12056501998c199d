/*
 * Lists result files with a chosen temp file for each, then estimates or applies a time delay
 * between the two kinds of data. The search concatenates the temp points of the checked temp files
 * and finds every place where two short track segments cross. It then picks the time shift that
 * makes the HighCorrect values at those crossings agree best. Applying the delay interpolates the
 * temp HighCorrect at each shifted result-point time, stores its difference from SampleDepthH in
 * DelayCorrect, and writes each file back. Both jobs run on background threads that share isBusy
 * and cancelRequested with the UI thread and update controls through Invoke.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Collector;
using DataCorrect.DelayCorrect;
using HCollector.Controls;
using HCollector.DataSturct;
using SCollector.FunctionClass;

namespace DataCorrect
{
	public class DelayCorrectFrm : Form
	{
		private const string ProjectDataFolder = "";

		private const string TempFilePattern = "";

		private const string ResFilePattern = "c_line*.res";

		private const string MissingTempMessageStart = "";

		private const string MissingTempMessageMiddle = "";

		/// <summary>
		/// The folder holding the project's temp and res files, derived once in the constructor;
		/// every file path below is built by appending to it.
		/// </summary>
		private string projectDataPath;

		/// <summary>
		/// Raised by a worker for the length of a search or apply. While it is true, the search and
		/// apply buttons request cancellation instead of starting work, and the form refuses to
		/// close.
		/// </summary>
		private bool isBusy;

		/// <summary>
		/// Cleared when a worker starts and set from the UI thread. Worker loops poll it and stop
		/// early, keeping whatever was already done.
		/// </summary>
		private bool cancelRequested;

		private IContainer components;
		private ProgressBar progressBar;
		private Button applyButton;
		private Button searchButton;
		private Label label1;
		private NumericUpDown delayNumericUpDown;
		private Label label2;
		private Label label3;
		private Panel mainPanel;
		private ListViewEx fileListView;
		private ColumnHeader resFileColumnHeader;
		private ColumnHeader tempFileColumnHeader;
		private ColumnHeader recordTimeColumnHeader;
		private ColumnHeader statusColumnHeader;
		private Button baseSectionButton;

		public DelayCorrectFrm()
		{
			InitializeComponent();
			projectDataPath = Path.GetDirectoryName(HiMaxSys.CurrentProjectPath) + ProjectDataFolder;
			fileListView.ListViewItemSorter = new Comparers.ListViewItemSorter();
		}

		private void DelayCorrectFrm_Load(object sender, EventArgs e)
		{
			DirectoryInfo directoryInfo = new DirectoryInfo(projectDataPath);
			FileInfo[] tempFiles = directoryInfo.GetFiles(TempFilePattern);
			List<string> tempNames = new List<string>();
			// Entry 0 is a resource string that stands for no temp file; both buttons compare
			// column 1 against it.
			tempNames.Add(Properties.Resources.REeDFfG9Ji);
			for (int i = 0; i < tempFiles.Length; i++)
			{
				tempNames.Add(Path.GetFileNameWithoutExtension(tempFiles[i].Name));
			}
			fileListView.AddSubItem = true;
			// Column 1 of every row becomes a combo box offering these names, so the user can pair
			// each res file with any temp file.
			fileListView.AddComboBoxCell(-1, 1, tempNames.ToArray());
			FileInfo[] resFiles = directoryInfo.GetFiles(ResFilePattern);
			for (int i = 0; i < resFiles.Length; i++)
			{
				FileInfo fileInfo = resFiles[i];
				ResFileInfo resFileInfo = ProjectMapFileEx.ReadResFileHead(fileInfo.FullName);
				// Files whose header cannot be read are left out of the list.
				if (resFileInfo == null)
				{
					continue;
				}
				string lineName = Path.GetFileNameWithoutExtension(fileInfo.Name);
				// A res file is paired by default with the temp file of the same base name,
				// otherwise with entry 0.
				string tempName = tempNames[0];
				foreach (string name in tempNames)
				{
					if (name == lineName)
					{
						tempName = lineName;
						break;
					}
				}
				ListViewItem listViewItem = new ListViewItem(lineName);
				listViewItem.SubItems.Add(tempName);
				listViewItem.SubItems.Add(resFileInfo.RecordTime);
				listViewItem.SubItems.Add(resFileInfo.bDelayCorrect ? Properties.Resources.yv1fzqQSBs : Properties.Resources.c2wgSyoXlf);
				listViewItem.Tag = fileInfo.FullName;
				fileListView.Items.Add(listViewItem);
			}
			fileListView.Sort();
		}

		private void SetProgress(int value)
		{
			// Invoke fails before the window handle exists, so progress is dropped until then; the
			// call blocks the worker until the UI thread has set the value.
			if (IsHandleCreated)
			{
				Invoke((MethodInvoker)delegate
				{
					progressBar.Value = value;
				});
			}
		}

		private void searchButton_Click(object sender, EventArgs e)
		{
			// While a worker runs, this button acts as cancel.
			if (isBusy)
			{
				cancelRequested = true;
				return;
			}
			if (fileListView.CheckedItems.Count == 0)
			{
				return;
			}
			// Keeps distinct temp names only, so a temp file shared by several rows is loaded
			// once. If every checked row uses entry 0 the list is empty, and the search ends with
			// the failure message.
			List<string> lineNames = new List<string>();
			foreach (ListViewItem checkedItem in fileListView.CheckedItems)
			{
				string name = checkedItem.SubItems[1].Text;
				if (name == Properties.Resources.REeDFfG9Ji)
				{
					continue;
				}
				if (lineNames.FindIndex(s => s == name) == -1)
				{
					lineNames.Add(name);
				}
			}
			Thread thread = new Thread((ThreadStart)delegate
			{
				SearchDelay(lineNames);
			});
			// The worker gets the UI thread's cultures so that resource strings and formatting
			// match.
			thread.CurrentCulture = Thread.CurrentThread.CurrentCulture;
			thread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
			thread.Start();
		}

		private void SearchDelay(List<string> lineNames)
		{
			// The busy state is lowered only after OnSearchFinished has run, because Invoke waits
			// for the UI thread.
			cancelRequested = false;
			isBusy = true;
			if (IsHandleCreated)
			{
				Invoke(new EventHandler(OnSearchStarted));
			}
			bool success = false;
			double delay = 0.0;
			RunDelaySearch(lineNames, ref success, ref delay);
			if (IsHandleCreated)
			{
				Invoke((MethodInvoker)delegate
				{
					OnSearchFinished(success, delay);
				});
			}
			isBusy = false;
		}

		/// <summary>
		/// Returns its outcome through success and delay in milliseconds. On cancel or a missing
		/// temp file it returns early with success still false, so OnSearchFinished shows the
		/// failure message.
		/// </summary>
		private void RunDelaySearch(List<string> lineNames, ref bool success, ref double delay)
		{
			// Points of all chosen temp files are joined in list order. The segment joining two
			// files is kept only if their times lie within 2 s.
			List<TempPointData> points = new List<TempPointData>();
			foreach (string lineName in lineNames)
			{
				if (cancelRequested)
				{
					return;
				}
				TempPointData[] tempPoints = ProjectMapFileEx.ReadTempFile(projectDataPath + Properties.Resources.qB4OwW2d70 + lineName + Properties.Resources.e9koWgivBw);
				if (tempPoints == null)
				{
					if (IsHandleCreated)
					{
						string missingName = lineName;
						Invoke((MethodInvoker)delegate
						{
							MessageBox.Show(MissingTempMessageStart + missingName + MissingTempMessageMiddle + Properties.Resources.FXMO9ZIYxa);
						});
					}
					return;
				}
				points.AddRange(tempPoints);
			}
			SetProgress(20);
			List<TrackCrossing> crossings = new List<TrackCrossing>();
			for (int first = 0; first < points.Count - 1; first++)
			{
				if (cancelRequested)
				{
					return;
				}
				// Progress moves from 20 to 80 across the outer loop in about 60 updates. With 600
				// points it updates every 10th index, and at first = 300 it shows 20 + 60*300/600
				// = 50. The Count > 60 test keeps the modulus divisor above zero.
				if (points.Count > 60 && first % (points.Count / 60) == 0)
				{
					SetProgress(20 + 60 * first / points.Count);
				}
				TimeSpan gap = points[first].OrgData.Time.Subtract(points[first + 1].OrgData.Time);
				// Only consecutive samples no more than 2 s apart form a segment; a larger gap is
				// a break in the track.
				if (Math.Abs(gap.TotalSeconds) > 2.0)
				{
					continue;
				}
				// Starting at first + 1 tests each unordered pair of segments once, adjacent ones
				// included; the cost grows with the square of the point count.
				for (int second = first + 1; second < points.Count - 1; second++)
				{
					if (cancelRequested)
					{
						return;
					}
					gap = points[second].OrgData.Time.Subtract(points[second + 1].OrgData.Time);
					if (Math.Abs(gap.TotalSeconds) > 2.0)
					{
						continue;
					}
					PointXY firstStart = new PointXY(points[first].OrgData.SampleNorth, points[first].OrgData.SampleEast);
					PointXY firstEnd = new PointXY(points[first + 1].OrgData.SampleNorth, points[first + 1].OrgData.SampleEast);
					PointXY secondStart = new PointXY(points[second].OrgData.SampleNorth, points[second].OrgData.SampleEast);
					PointXY secondEnd = new PointXY(points[second + 1].OrgData.SampleNorth, points[second + 1].OrgData.SampleEast);
					// SampleNorth is used as X and SampleEast as Y. A crossing records the start
					// index of each of its two segments.
					if (!AreaClip.LineCross(firstStart, firstEnd, secondStart, secondEnd))
					{
						continue;
					}
					TrackCrossing crossing = new TrackCrossing();
					crossing.FirstSegment = first;
					crossing.SecondSegment = second;
					crossings.Add(crossing);
				}
			}
			SetProgress(80);
			// At least four crossings are required; otherwise success stays false.
			if (crossings.Count > 3)
			{
				double bestSum = double.MaxValue;
				// Candidate shifts run from -800 ms to +790 ms in 10 ms steps (step * 10).
				for (int step = -80; step < 80; step++)
				{
					if (cancelRequested)
					{
						return;
					}
					double sum = 0.0;
					for (int c = 0; c < crossings.Count; c++)
					{
						byte found = 0;
						// These are the end points of both crossing segments. Bit k of found is
						// set when a shifted correction exists for indices[k], so 15 means all
						// four do.
						int[] indices = new int[] { crossings[c].FirstSegment, crossings[c].FirstSegment + 1, crossings[c].SecondSegment, crossings[c].SecondSegment + 1 };
						double[] corrections = new double[indices.Length];
						for (int k = 0; k < indices.Length; k++)
						{
							// A negative step walks forward to the first point at least -step*10
							// ms later; otherwise the walk goes backward. For step = -5 it takes
							// the first point 50 ms or more later, and if that point is 2000 ms or
							// more away the bit stays unset.
							if (step < 0)
							{
								for (int j = indices[k]; j < points.Count; j++)
								{
									double elapsed = points[j].OrgData.Time.Subtract(points[indices[k]].OrgData.Time).TotalMilliseconds;
									if (elapsed >= -step * 10)
									{
										if (elapsed < 2000.0)
										{
											corrections[k] = points[j].HighCorrect;
											found |= (byte)(1 << k);
										}
										break;
									}
								}
							}
							else
							{
								for (int j = indices[k]; j >= 0; j--)
								{
									double elapsed = points[indices[k]].OrgData.Time.Subtract(points[j].OrgData.Time).TotalMilliseconds;
									if (elapsed >= step * 10)
									{
										if (elapsed < 2000.0)
										{
											corrections[k] = points[j].HighCorrect;
											found |= (byte)(1 << k);
										}
										break;
									}
								}
							}
						}
						if (found == 15)
						{
							// Adds the first segment's two corrections minus the second's, twice
							// the difference of their means. Crossings missing any value add
							// nothing.
							sum += Math.Abs(corrections[0] + corrections[1] - corrections[2] - corrections[3]);
						}
					}
					// A sum of exactly zero is never taken as best, and ties keep the earliest
					// step because the test is strict. The delay stays in milliseconds: a best
					// step of 12 gives 120.
					if (sum > 0.0 && sum < bestSum)
					{
						bestSum = sum;
						delay = step * 10;
					}
				}
				// bestSum leaves MaxValue only when some step produced a positive sum.
				if (bestSum != double.MaxValue)
				{
					success = true;
				}
			}
			SetProgress(80);
		}

		/// <summary>
		/// Runs on the UI thread through Invoke and converts milliseconds to seconds for the
		/// up-down, so 120 becomes 0.12.
		/// </summary>
		private void OnSearchFinished(bool success, double delay)
		{
			progressBar.Visible = false;
			fileListView.Enabled = true;
			applyButton.Enabled = true;
			delayNumericUpDown.Enabled = true;
			searchButton.Text = Properties.Resources.MJWO6aaPFB;
			if (success)
			{
				delayNumericUpDown.Value = (decimal)(delay / 1000.0);
				MessageBox.Show(Properties.Resources.H32gdTrdh0);
			}
			else
			{
				MessageBox.Show(Properties.Resources.fQSOz4vADC);
			}
		}

		private void applyButton_Click(object sender, EventArgs e)
		{
			if (isBusy)
			{
				cancelRequested = true;
				return;
			}
			if (fileListView.CheckedItems.Count == 0)
			{
				return;
			}
			// Maps the res name from column 0 to the temp name from column 1; a res name already
			// present keeps its first pairing.
			Dictionary<string, string> files = new Dictionary<string, string>();
			foreach (ListViewItem checkedItem in fileListView.CheckedItems)
			{
				// Rows paired with entry 0 get a status message here but are still added to the
				// map below.
				if (checkedItem.SubItems[1].Text == Properties.Resources.REeDFfG9Ji)
				{
					checkedItem.SubItems[3].Text = Properties.Resources.xWqDz5Qeup;
				}
				string res = checkedItem.SubItems[0].Text;
				string line = checkedItem.SubItems[1].Text;
				if (!files.ContainsKey(res))
				{
					files.Add(res, line);
				}
			}
			if (files.Count == 0)
			{
				return;
			}
			// The up-down holds seconds; ApplyDelay works in milliseconds.
			double delay = (double)delayNumericUpDown.Value * 1000.0;
			Thread thread = new Thread((ThreadStart)delegate
			{
				ApplyDelay(files, delay);
			});
			thread.CurrentCulture = Thread.CurrentThread.CurrentCulture;
			thread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
			thread.Start();
		}

		/// <summary>
		/// Each file is handled inside its own try block, so one failing file does not stop the
		/// rest. Every outcome reaches that row's status cell as an exception message through
		/// ShowFileStatus.
		/// </summary>
		private void ApplyDelay(Dictionary<string, string> files, double delay)
		{
			cancelRequested = false;
			isBusy = true;
			if (IsHandleCreated)
			{
				Invoke(new EventHandler(OnApplyStarted));
			}
			foreach (string key in files.Keys)
			{
				string res = key;
				if (cancelRequested)
				{
					break;
				}
				try
				{
					ResFileInfo resFile = ProjectMapFileEx.ReadResFile(projectDataPath + Properties.Resources.qB4OwW2d70 + res + Properties.Resources.AOkyyfg3ev);
					if (resFile == null)
					{
						throw new Exception(Properties.Resources.QVtO8JWgwX);
					}
					TempPointData[] tempPoints = ProjectMapFileEx.ReadTempFile(projectDataPath + Properties.Resources.qB4OwW2d70 + files[res] + Properties.Resources.e9koWgivBw);
					if (tempPoints == null)
					{
						throw new Exception(Properties.Resources.n5mOjupTaF);
					}
					if (resFile.Points.Length == 0)
					{
						throw new Exception(Properties.Resources.IkjDnSnjjQ);
					}
					if (tempPoints.Length == 0)
					{
						throw new Exception(Properties.Resources.IkjDnSnjjQ);
					}
					// The res recording must lie wholly inside the temp time span. Only the first
					// and last points of each are compared.
					long resStart = resFile.Points[0].OrgData.Time.Ticks;
					long resEnd = resFile.Points[resFile.Points.Length - 1].OrgData.Time.Ticks;
					long tempStart = tempPoints[0].OrgData.Time.Ticks;
					long tempEnd = tempPoints[tempPoints.Length - 1].OrgData.Time.Ticks;
					if (resStart < tempStart)
					{
						throw new Exception(Properties.Resources.IkjDnSnjjQ);
					}
					if (resStart > tempEnd)
					{
						throw new Exception(Properties.Resources.IkjDnSnjjQ);
					}
					if (resEnd < tempStart)
					{
						throw new Exception(Properties.Resources.IkjDnSnjjQ);
					}
					if (resEnd > tempEnd)
					{
						throw new Exception(Properties.Resources.IkjDnSnjjQ);
					}
					ResPointData[] resPoints = resFile.Points;
					for (int i = 0; i < resPoints.Length; i++)
					{
						ResPointData resPoint = resPoints[i];
						if (cancelRequested)
						{
							break;
						}
						// Moves the res time back by the delay before the temp lookup; with a
						// delay of 120 ms, a res point at 500 ms reads the temp value at 380 ms.
						DateTime dateTime = resPoint.OrgData.Time.AddMilliseconds(-delay);
						int before = 0;
						int after = 0;
						// A point with no bracket keeps its previous DelayCorrect.
						if (!FindBracket(dateTime, tempPoints, ref before, ref after))
						{
							continue;
						}
						TimeSpan timeSpan = tempPoints[before].OrgData.Time.Subtract(tempPoints[after].OrgData.Time);
						// A bracket spanning 2 s or more is treated as a gap and skipped, matching
						// the segment rule in RunDelaySearch.
						if (!(Math.Abs(timeSpan.TotalSeconds) < 2.0))
						{
							continue;
						}
						long sinceBefore = dateTime.Ticks - tempPoints[before].OrgData.Time.Ticks;
						long untilAfter = tempPoints[after].OrgData.Time.Ticks - dateTime.Ticks;
						if (sinceBefore + untilAfter != 0L)
						{
							// Interpolates linearly by time. With before at 0, after at 1000 and
							// the lookup at 250, the weights are 250 and 750, giving a value a
							// quarter of the way from before toward after. The stored value is its
							// difference from SampleDepthH.
							resPoint.DelayCorrect = (float)((sinceBefore * tempPoints[after].HighCorrect + untilAfter * tempPoints[before].HighCorrect) / (sinceBefore + untilAfter) - resPoint.OrgData.SampleDepthH);
						}
						else
						{
							// A zero span means the time landed exactly on a sample where before
							// equals after; that sample's correction is taken as it is.
							resPoint.DelayCorrect = (float)(tempPoints[before].HighCorrect - resPoint.OrgData.SampleDepthH);
						}
					}
					// The flag is set and the file written once the loop ends, including when
					// cancellation broke out of it partway.
					resFile.bDelayCorrect = true;
					// Both write outcomes are reported by throwing, each with its own resource
					// message, so the catch block is the single place that updates the row status.
					if (ProjectMapFileEx.WriteResFile(projectDataPath + Properties.Resources.qB4OwW2d70 + res + Properties.Resources.AOkyyfg3ev, resFile))
					{
						throw new Exception(Properties.Resources.KhhDCiL5qR);
					}
					throw new Exception(Properties.Resources.eYnOXT2wwI);
				}
				catch (Exception ex)
				{
					// res is declared inside the loop, so each delegate reports the file of its
					// own iteration.
					if (IsHandleCreated)
					{
						Invoke((MethodInvoker)delegate
						{
							ShowFileStatus(res, ex.Message);
						});
					}
				}
			}
			if (IsHandleCreated)
			{
				Invoke(new EventHandler(OnApplyFinished));
			}
			isBusy = false;
		}

		/// <summary>
		/// Updates the status column of the first row whose column 0 equals res, and does nothing
		/// if none matches.
		/// </summary>
		private void ShowFileStatus(string res, string message)
		{
			foreach (ListViewItem item in fileListView.Items)
			{
				if (res == item.SubItems[0].Text)
				{
					item.SubItems[3].Text = message;
					return;
				}
			}
		}

		/// <summary>
		/// Binary search over points in ascending time order; the caller must pass a non-empty
		/// array. It returns false when time lies outside the first-to-last range. Otherwise before
		/// and after are adjacent indices around time, or the same index on an exact middle match
		/// or a one-point array.
		/// </summary>
		private bool FindBracket(DateTime time, TempPointData[] points, ref int before, ref int after)
		{
			int low = 0;
			int high = points.Length - 1;
			long ticks = time.Ticks;
			long firstTicks = points[low].OrgData.Time.Ticks;
			long lastTicks = points[high].OrgData.Time.Ticks;
			if (ticks < firstTicks)
			{
				return false;
			}
			if (ticks > lastTicks)
			{
				return false;
			}
			if (ticks == firstTicks)
			{
				before = after = low;
			}
			else if (ticks == lastTicks)
			{
				before = after = high;
			}
			// Keeps points[low] <= time <= points[high] until low and high are adjacent.
			while (Math.Abs(low - high) > 1)
			{
				int middle = (low + high) / 2;
				long middleTicks = points[middle].OrgData.Time.Ticks;
				if (ticks == middleTicks)
				{
					before = after = middle;
					return true;
				}
				if (ticks >= middleTicks)
				{
					low = middle;
				}
				else
				{
					high = middle;
				}
			}
			before = low;
			after = high;
			return true;
		}

		/// <summary>
		/// Closing is refused while a worker is busy, since that worker still calls Invoke on this
		/// form.
		/// </summary>
		private void DelayCorrectFrm_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (isBusy)
			{
				e.Cancel = true;
				MessageBox.Show(Properties.Resources.QP3DwtHXEi);
			}
		}

		private void baseSectionButton_Click(object sender, EventArgs e)
		{
			// Opens a modal dialog; any delay it sends through SendDelay goes straight into the
			// up-down without conversion.
			BaseSection baseSection = new BaseSection();
			baseSection.TopMost = true;
			baseSection.SendDelay += new BaseSection.SendDelayEventHandler(BaseSection_SendDelay);
			baseSection.StartPosition = FormStartPosition.CenterParent;
			baseSection.ShowDialog();
		}

		private void BaseSection_SendDelay(double delay)
		{
			delayNumericUpDown.Value = (decimal)delay;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(DelayCorrectFrm));
			progressBar = new ProgressBar();
			applyButton = new Button();
			searchButton = new Button();
			label1 = new Label();
			delayNumericUpDown = new NumericUpDown();
			label2 = new Label();
			label3 = new Label();
			mainPanel = new Panel();
			baseSectionButton = new Button();
			fileListView = new ListViewEx();
			resFileColumnHeader = new ColumnHeader();
			tempFileColumnHeader = new ColumnHeader();
			recordTimeColumnHeader = new ColumnHeader();
			statusColumnHeader = new ColumnHeader();
			((ISupportInitialize)delayNumericUpDown).BeginInit();
			mainPanel.SuspendLayout();
			SuspendLayout();
			componentResourceManager.ApplyResources(progressBar, "j9WiGZq6N");
			progressBar.Name = "j9WiGZq6N";
			componentResourceManager.ApplyResources(applyButton, "Hfx6awwjT");
			applyButton.Name = "Hfx6awwjT";
			applyButton.UseVisualStyleBackColor = true;
			applyButton.Click += new EventHandler(applyButton_Click);
			componentResourceManager.ApplyResources(searchButton, "iQ8QGX1D5");
			searchButton.Name = "iQ8QGX1D5";
			searchButton.UseVisualStyleBackColor = true;
			searchButton.Click += new EventHandler(searchButton_Click);
			componentResourceManager.ApplyResources(label1, "TwXEuosiv");
			label1.Name = "TwXEuosiv";
			delayNumericUpDown.DecimalPlaces = 3;
			componentResourceManager.ApplyResources(delayNumericUpDown, "QOfGJLf29");
			delayNumericUpDown.Increment = new decimal(new int[] { 1, 0, 0, 131072 });
			delayNumericUpDown.Maximum = new decimal(new int[] { 2, 0, 0, 0 });
			delayNumericUpDown.Minimum = new decimal(new int[] { 2, 0, 0, -2147483648 });
			delayNumericUpDown.Name = "QOfGJLf29";
			componentResourceManager.ApplyResources(label2, "rdPFy8xuT");
			label2.Name = "rdPFy8xuT";
			label3.BorderStyle = BorderStyle.FixedSingle;
			componentResourceManager.ApplyResources(label3, "Ajnp9lQm5");
			label3.Name = "Ajnp9lQm5";
			mainPanel.Controls.Add(baseSectionButton);
			mainPanel.Controls.Add(fileListView);
			mainPanel.Controls.Add(label3);
			mainPanel.Controls.Add(label2);
			mainPanel.Controls.Add(applyButton);
			mainPanel.Controls.Add(delayNumericUpDown);
			mainPanel.Controls.Add(progressBar);
			mainPanel.Controls.Add(label1);
			mainPanel.Controls.Add(searchButton);
			componentResourceManager.ApplyResources(mainPanel, "TIxzdLKSu");
			mainPanel.Name = "TIxzdLKSu";
			componentResourceManager.ApplyResources(baseSectionButton, "AMVdDm1iN4");
			baseSectionButton.Name = "AMVdDm1iN4";
			baseSectionButton.UseVisualStyleBackColor = true;
			baseSectionButton.Click += new EventHandler(baseSectionButton_Click);
			fileListView.CheckBoxes = true;
			fileListView.Columns.AddRange(new ColumnHeader[] { resFileColumnHeader, tempFileColumnHeader, recordTimeColumnHeader, statusColumnHeader });
			componentResourceManager.ApplyResources(fileListView, "kOudh0hudI");
			fileListView.FullRowSelect = true;
			fileListView.GridLines = true;
			fileListView.HideSelection = false;
			fileListView.Name = "kOudh0hudI";
			fileListView.UseCompatibleStateImageBehavior = false;
			fileListView.View = View.Details;
			componentResourceManager.ApplyResources(resFileColumnHeader, "todddOwtRR");
			componentResourceManager.ApplyResources(tempFileColumnHeader, "CAidxmX9HR");
			componentResourceManager.ApplyResources(recordTimeColumnHeader, "x2FdZWJbyy");
			componentResourceManager.ApplyResources(statusColumnHeader, "QVfdfaip54");
			AutoScaleMode = AutoScaleMode.None;
			componentResourceManager.ApplyResources(this, "$this");
			Controls.Add(mainPanel);
			FormBorderStyle = FormBorderStyle.None;
			Name = "DelayCorrectFrm";
			ShowInTaskbar = false;
			FormClosing += new FormClosingEventHandler(DelayCorrectFrm_FormClosing);
			Load += new EventHandler(DelayCorrectFrm_Load);
			((ISupportInitialize)delayNumericUpDown).EndInit();
			mainPanel.ResumeLayout(false);
			mainPanel.PerformLayout();
			ResumeLayout(false);
		}

		/// <summary>
		/// Called through Invoke from SearchDelay. During a search only the search button stays
		/// enabled, with new text, so it can serve as cancel.
		/// </summary>
		private void OnSearchStarted(object sender, EventArgs e)
		{
			progressBar.Visible = true;
			progressBar.Value = 5;
			fileListView.Enabled = false;
			applyButton.Enabled = false;
			delayNumericUpDown.Enabled = false;
			searchButton.Text = Properties.Resources.IGqOFotHkJ;
		}

		/// <summary>
		/// Called through Invoke from ApplyDelay. Only the apply button stays enabled, with new
		/// text, so it can serve as cancel.
		/// </summary>
		private void OnApplyStarted(object sender, EventArgs e)
		{
			progressBar.Visible = true;
			progressBar.Value = 5;
			fileListView.Enabled = false;
			searchButton.Enabled = false;
			delayNumericUpDown.Enabled = false;
			applyButton.Text = Properties.Resources.Pw9OEhP1HD;
		}

		/// <summary>
		/// Restores the controls after ApplyDelay; the results for each file are already in the
		/// status column.
		/// </summary>
		private void OnApplyFinished(object sender, EventArgs e)
		{
			progressBar.Visible = false;
			fileListView.Enabled = true;
			searchButton.Enabled = true;
			delayNumericUpDown.Enabled = true;
			applyButton.Text = Properties.Resources.PlBOkfIW8g;
			MessageBox.Show(Properties.Resources.aGxDuRgoKF);
		}
	}
}
