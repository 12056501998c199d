/*
 * Shows tide areas in a borderless form as a checkbox list view, one row per area with its name, a
 * model label and its station names. The constructor adds one row for each given area, stores the
 * area in the row's Tag and checks the row. SelectedAreas later reads those Tags back from the
 * rows that are still checked.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TideCorrect.FunctionClass;
using TideCorrect.Properties;
namespace TideCorrect.Controls
{
	public class TideAreasFrm : Form
	{
		private IContainer components;
		private ListView lvwList;
		private ColumnHeader colName;
		private ColumnHeader colModel;
		private ColumnHeader colStations;
		public TideArea[] SelectedAreas
		{
			get
			{
				// Builds a new array on each read, in list order; it is empty when no row is
				// checked.
				List<TideArea> list = new List<TideArea>();
				foreach (ListViewItem listViewItem in lvwList.Items)
				{
					if (listViewItem.Checked)
					{
						list.Add((TideArea)listViewItem.Tag);
					}
				}
				return list.ToArray();
			}
		}
		public TideAreasFrm(TideArea[] areas)
		{
			InitializeComponent();
			TideArea[] array = areas;
			for (var num = 0; num < array.Length; num++)
			{
				TideArea tideArea = array[num];
				ListViewItem listViewItem = new ListViewItem(BuildItemTexts(tideArea));
				listViewItem.Tag = tideArea;
				// Because rows start checked, SelectedAreas returns every area passed in until the
				// user clears a box.
				listViewItem.Checked = true;
				lvwList.Items.Add(listViewItem);
			}
		}
		private string[] BuildItemTexts(TideArea a)
		{
			var array = new string[3];
			array[0] = a.Name;
			switch (a.Model)
			{
				case AreaModel.OneStation:
					array[1] = Resources.OrclmT8MPF();
					break;
				case AreaModel.TwoStationCJ:
					array[1] = Resources.dHylw4gS7N();
					break;
				case AreaModel.ThreeStation:
					array[1] = Resources.nMllSsp0T2();
					break;
				case AreaModel.TwoStation:
					array[1] = Resources.vjole3jZk2();
					break;
				case AreaModel.MultiStation:
					array[1] = Resources.bxxRilY61M();
					break;
				// Models outside these five cases get an empty label.
				default:
					array[1] = "";
					break;
			}
			array[2] = "";
			var tideFiles = a.TideFiles;
			for (var num = 0; num < tideFiles.Length; num++)
			{
				TideFile tideFile = tideFiles[num];
				// The separator is added only before the second and later names, so stations A and
				// B give A, separator, B, and an area with no files leaves the column empty.
				array[2] = array[2] + ((array[2] == "") ? "" : ResourceHost.StringTable.GetString(0)) + tideFile.StationName;
			}
			return array;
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
			ComponentResourceManager componentResourceManager;
			lvwList = new ListView();
			colName = new ColumnHeader();
			colModel = new ColumnHeader();
			colStations = new ColumnHeader();
			SuspendLayout();
			componentResourceManager = new ComponentResourceManager(typeof(TideAreasFrm));
			lvwList.AccessibleDescription = null;
			lvwList.AccessibleName = null;
			componentResourceManager.ApplyResources(lvwList, "lvwList");
			lvwList.BackgroundImage = null;
			lvwList.CheckBoxes = true;
			lvwList.Columns.AddRange(new ColumnHeader[]
			{
				colName,
				colModel,
				colStations
			});
			lvwList.FullRowSelect = true;
			lvwList.GridLines = true;
			lvwList.MultiSelect = false;
			lvwList.Name = ResourceHost.StringTable.GetString(122);
			lvwList.UseCompatibleStateImageBehavior = false;
			lvwList.View = View.Details;
			componentResourceManager.ApplyResources(colName, ResourceHost.StringTable.GetString(150));
			componentResourceManager.ApplyResources(colModel, ResourceHost.StringTable.GetString(180));
			componentResourceManager.ApplyResources(colStations, ResourceHost.StringTable.GetString(210));
			AccessibleDescription = null;
			AccessibleName = null;
			AutoScaleMode = AutoScaleMode.None;
			componentResourceManager.ApplyResources(this, ResourceHost.StringTable.GetString(808));
			BackgroundImage = null;
			base.Controls.Add(lvwList);
			base.Icon = null;
			FormBorderStyle = FormBorderStyle.None;
			Name = ResourceHost.StringTable.GetString(9392);
			ShowInTaskbar = false;
			ResumeLayout(false);
		}
	}
}
