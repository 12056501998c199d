/*
 * Keeps an editable list of navigation points, each holding a radius, north and east values and B
 * and L values, shown as numbered rows in a four-column list. The points are read from a
 * comma-separated file beside the current project when the form is built, and written back
 * whenever the form closes. Add and Change open a modeless NavigationForm on the shared
 * _DefaultUserEventArgs object, and the editor's FormClosing event then adds a row or refreshes
 * the selected one. Coordinates picked through ICoordPick are passed on to the open editor, and
 * the check box mirrors a display setting.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Globalization;
using Collector;
using HCollector.DataSturct;
using HCollector.FunctionClass;

namespace Survey.Controls
{
    public partial class NavigationExForm : Form, ICoordPick
    {
        /// <summary>
        /// The point handed to the editor. After loading it holds the last line read from the file,
        /// so the first Add starts from that point; after Change it is the selected row's own Tag
        /// object.
        /// </summary>
        UserEventArgs _DefaultUserEventArgs;
        NavigationForm _NavigationForm;
        List<UserEventArgs> NavigationCoord = new List<UserEventArgs>();
 

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void InitNavigationCoord()
        {
            UserEventArgs[] UserArgs = ReadFromFile();
            foreach (UserEventArgs userEvenrt in UserArgs)
            {
                AddD3(userEvenrt);
            }
        }
        /// <summary>
        /// Writes each row's number (column 0) into its point's Name, so names follow list
        /// position, such as "3" for the third row. Each point is the row's Tag object itself, so
        /// the stored points change too. Assigning nc back keeps the new Name whether CoordLib is a
        /// value or a reference type.
        /// </summary>
        public UserEventArgs[] AllData
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                NavigationCoord.Clear();
                foreach (ListViewItem lvi in listView1.Items)
                {
                    UserEventArgs e = lvi.Tag as UserEventArgs;
                    CoordLib nc = e.NavigationCoord;
                    nc.Name = lvi.SubItems[0].Text;
                    e.NavigationCoord= nc;
                    NavigationCoord.Add(e);
                }
                return NavigationCoord.ToArray();
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public NavigationExForm()
        {
            _DefaultUserEventArgs = new UserEventArgs();
            NavigationCoord = new List<UserEventArgs>();
            // InitializeComponent must run before InitNavigationCoord, because AddD3 adds rows to
            // listView1.
            InitializeComponent();
            InitNavigationCoord();
            AutoSetCoordBt.Checked = HiMaxSys.CurrentDisplayConfig.AutoCatchNaviCoordLib;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void AddBT_Click(object sender, EventArgs e)
        {
            // Add starts from a copy of the last point added or changed, so the editor never writes
            // into a row already in the list; the new row keeps a clone of what was entered.
            _DefaultUserEventArgs = (UserEventArgs)_DefaultUserEventArgs.Clone();
            // The editor is shown without waiting, so no row exists until it closes. Whenever it
            // closes, for any reason, _NavigationForm_FormClosing adds a row built from the edited
            // point.
            _NavigationForm = new NavigationForm(_DefaultUserEventArgs);

            _NavigationForm.IsNaviSetMode = false;
            _NavigationForm.Owner = this;
            _NavigationForm.FormClosing += new FormClosingEventHandler(_NavigationForm_FormClosing);
            _NavigationForm.Show();
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void AddD3(UserEventArgs e)
        {
            // A new row is numbered one past the current count, which only stays unique because
            // DeleteBT_Click renumbers. North and east use "N3" in the current culture, so 12345.6
            // shows as "12,345.600" where a comma is the group separator.
            ListViewItem lvi = new ListViewItem((listView1.Items.Count + 1).ToString());
            lvi.SubItems.Add((e.NavigationCoord.Coord.dNorth).ToString("N3"));
            lvi.SubItems.Add((e.NavigationCoord.Coord.dEast).ToString("N3"));
            lvi.SubItems.Add(e.Radius.ToString());
            // The row keeps a clone, so later edits to e do not reach it.
            lvi.Tag = e.Clone();
            listView1.Items.Add(lvi);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void DeleteBT_Click(object sender, EventArgs e)
        {
            if (listView1.SelectedItems.Count < 1)
            {
                return;
            }

            // MultiSelect is off, so there is at most one selected row.
            listView1.Items.Remove(listView1.SelectedItems[0]);
            // Renumber from 1 so that numbers, and therefore AllData names, stay consecutive.
            // Without this, deleting row 2 of 3 would leave 1 and 3, and the next Add would number
            // its row 3 again.
            foreach (ListViewItem lvi in listView1.Items)
            {
                lvi.SubItems[0].Text = (lvi.Index + 1).ToString();
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void _NavigationForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            AddD3(_DefaultUserEventArgs);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ChangeBT_Click(object sender, EventArgs e)
        {
            if (listView1.SelectedItems.Count < 1)
            {
                return;
            }
            // This is the row's stored object itself, not a copy, so the editor works directly on
            // the row's point. The closing handler only updates the displayed text.
            _DefaultUserEventArgs = listView1.SelectedItems[0].Tag as UserEventArgs;
            _NavigationForm = new NavigationForm(_DefaultUserEventArgs);
            _NavigationForm.IsNaviSetMode = false;

            _NavigationForm.Owner = this;
            _NavigationForm.FormClosing += new FormClosingEventHandler(this._NavigationForm_FormClosing_1);

            _NavigationForm.Show();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void _NavigationForm_FormClosing_1(object sender, FormClosingEventArgs e)
        {
            // It updates whichever row is selected when the editor closes; with no selection the
            // text is left as it is.
            if (listView1.SelectedItems.Count < 1)
            {
                return;
            }
            listView1.SelectedItems[0].SubItems[3].Text = _DefaultUserEventArgs.Radius.ToString();
            listView1.SelectedItems[0].SubItems[1].Text = (_DefaultUserEventArgs.NavigationCoord.Coord.dNorth).ToString("N3"); //1 is north
            listView1.SelectedItems[0].SubItems[2].Text = (_DefaultUserEventArgs.NavigationCoord.Coord.dEast).ToString("N3");
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        bool IsOpenNavi()
        {
            // Only the most recently created editor is tracked.
            return (_NavigationForm != null&&!_NavigationForm.IsDisposed);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Saving happens before base.OnFormClosing raises FormClosing, so the file is written
            // even if a handler then cancels the close.
            SaveToFile();
            base.OnFormClosing(e);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SaveToFile()
        {

            // The file is overwritten with one line per row, in row order: radius,north,east,B,L.
            // North and east are rounded to three decimals in invariant culture, so radius 5,
            // north 1234.5678 and east 20 give "5,1234.568,20.000," followed by B and L. Names are
            // not saved; AllData rebuilds them from position.
            using (StreamWriter writer = new StreamWriter(GetNaviCoordPath()))
            {
                string writeString;
                foreach (ListViewItem lvi in listView1.Items)
                {
                    UserEventArgs ue = lvi.Tag as UserEventArgs;
                    writeString = (ue.Radius) + "," + ue.NavigationCoord.Coord.dNorth.ToString("F3", CultureInfo.InvariantCulture) + "," + ue.NavigationCoord.Coord.dEast.ToString("F3", CultureInfo.InvariantCulture)+
                        "," + ue.NavigationCoord.B.ToString(CultureInfo.InvariantCulture) + "," + ue.NavigationCoord.L.ToString(CultureInfo.InvariantCulture)+"\n";


                    writer.Write(writeString);
                }
            }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        string GetNaviCoordPath()
        {
            // Uses the folder that holds the project path. For example, "X\Site\p.prj" gives
            // "X\Site\NaviCoord\NaviCoordFix.xml", and the NaviCoord folder is created if it is
            // missing, on reads as well as on saves.
            string NaviCoordAdd = HiMaxSys.CurrentProjectPath;
            string ProjectFolder = Path.GetDirectoryName(NaviCoordAdd);
            NaviCoordAdd = ProjectFolder + @"\NaviCoord";
            if (!Directory.Exists(NaviCoordAdd))
            {
                Directory.CreateDirectory(NaviCoordAdd);
            }
            NaviCoordAdd =NaviCoordAdd+ @"\NaviCoordFix.xml";
            return NaviCoordAdd;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public UserEventArgs[] ReadFromFile()
        {
            string CoordFile = GetNaviCoordPath();
            if (!File.Exists(CoordFile))
            {

                // With no file, the list starts empty.
                return new UserEventArgs[0];
            }
            List<UserEventArgs> ueList = new List<UserEventArgs>();
            using (StreamReader f = new StreamReader(CoordFile))
            {
                while (!f.EndOfStream)
                {
                    // Fields are read by position in the same order SaveToFile writes them. A line
                    // that is blank, has too few fields or holds a bad number becomes a default
                    // UserEventArgs rather than being skipped, so every line yields one row.
                    string[] CoordStr = f.ReadLine().Split(',');
                    try
                    {
                        _DefaultUserEventArgs = new UserEventArgs(new CoordLib()
                        {
                            Coord = new PointXY(Convert.ToDouble(CoordStr[1], CultureInfo.InvariantCulture), Convert.ToDouble(CoordStr[2], CultureInfo.InvariantCulture)),
                            B = Convert.ToDouble(CoordStr[3], CultureInfo.InvariantCulture),
                            L=Convert.ToDouble(CoordStr[4], CultureInfo.InvariantCulture)
                        }, Convert.ToInt32(CoordStr[0]));
                    }
                    catch { _DefaultUserEventArgs = new UserEventArgs(); }
                    ueList.Add(_DefaultUserEventArgs);

                }
            }
            return ueList.ToArray();


        }
        #region ICoordPick 成员

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SetPickCoord(PointXY pickCoord)
        {
            // A pick made while no editor is open is dropped.
            if (IsOpenNavi()==true)
            {
                _NavigationForm.SetPickCoord(pickCoord);
            }

        }





        #endregion

        private void AutoSetCoordBt_CheckedChanged(object sender, EventArgs e)
        {
            // Both branches only copy Checked into the setting that the constructor reads.
            if (!AutoSetCoordBt.Checked)
            {
                HiMaxSys.CurrentDisplayConfig.AutoCatchNaviCoordLib = false;
                return;
            }
            HiMaxSys.CurrentDisplayConfig.AutoCatchNaviCoordLib = true;
        }
    }
}
