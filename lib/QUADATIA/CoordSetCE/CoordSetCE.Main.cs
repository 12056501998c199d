using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using QUADATIA.CoordLib;

namespace QUADATIA.CoordSetCE
{
    /// <summary>
    /// The lost main piece of the coordinate-system control, written from the uses in the other
    /// pieces: the constructor, the fields and controls, InitializeComponent and the small
    /// helpers the pieces call. Load fills the lists and shows the current system.
    /// </summary>
    public partial class CoordSetCE : UserControl
    {
        #region Fields

        private QUADATIADatumPar datumPar;
        private QUADATIATempPar tempPar;
        private TruckPoint truckPoint = new TruckPoint();
        private double ChartDatumHeight;
        private bool isSaved = true;
        private string datumName = "";
        private string geoPath = Application.StartupPath;
        private string sysPath = Application.StartupPath;
        private string projPath = "";
        /// <summary>Name of the system last picked from the menu or the file box.</summary>
        private string pickedDatumName = "";
        /// <summary>Set while an overwrite question was answered with Cancel.</summary>
        private bool overwriteCancelled;
        /// <summary>Set when SaveDatumFromUI stopped early (illegal name or cancelled overwrite).</summary>
        private bool saveStopped;
        /// <summary>Row of the projection list being edited.</summary>
        private int projectionEditRow = -1;
        /// <summary>Row last shown in the plane or height list editor.</summary>
        private int lastEditRow = -1;
        /// <summary>Row of the plane list being edited.</summary>
        private int planeEditRow = -1;
        /// <summary>Row of the height list being edited.</summary>
        private int heightEditRow = -1;
        /// <summary>The form shown in the tide page.</summary>
        private Form tideForm;
        private IContainer components;

        /// <summary>Raised after a system has been loaded from the menu or the file box.</summary>
        public event EventHandler DatumLoaded;

        /// <summary>Raised when the control is shown or hidden.</summary>
        public event EventHandler VisibilityChanged;

        // Captions of the plane parameter rows.
        private const string NDFourDX = "DX";
        private const string NDFourDY = "DY";
        private const string NDFourK = "K";
        private const string NDFourT = "T";
        private const string N3DOffset = "DX";
        private const string N3DOffset2 = "DY";
        private const string NDScale = "K";
        private const string NDKEY = "T";
        private const string NDx0 = "X0";
        private const string NDy0 = "Y0";
        private const string NDGridFile = "File";
        private const string NDMinB = "Min B";
        private const string NDMaxB = "Max B";
        private const string NDMinL = "Min L";
        private const string NDMaxL = "Max L";
        private const string NDStepB = "Step B";
        private const string NDStepL = "Step L";
        private const string NDRows = "Rows";
        private const string NDCols = "Columns";

        #endregion

        #region Controls

        private TabControl tabControl;
        private TabPage pageEllipsoid;
        private TabPage pageProjection;
        private TabPage pageTransform;
        private TabPage pagePlane;
        private TabPage pageHeight;
        private TabPage pageTide;
        private TextBox txtDatumName;
        private TextBox txtDatumFile;
        private Button buttonRead;
        private Button buttonChooseCol;
        private Button buttonSave;
        private TextBox txtTruckDx;
        private TextBox txtTruckDy;
        private TextBox txtTruckDh;
        private ComboBox cmbSourceEllipsoid;
        private ComboBox cmbLocalEllipsoid;
        private TextBox txtSourceAxis;
        private TextBox txtSourceOblate;
        private TextBox txtLocalAxis;
        private TextBox txtLocalOblate;
        private ComboBox cmbProjection;
        private ListView lvProjection;
        private TextBox txtEditBox;
        private ComboBox cmbEditBox;
        private ComboBox cmbTransMode;
        private ctlParaSevenEditor ctlSevenEditor;
        private ctlParaPolyRegressionEditor ctlPolyRegressionEditor;
        private GroupBox groupHelmert;
        private RadioButton rbHelmert0;
        private RadioButton rbHelmert1;
        private GroupBox groupE2;
        private RadioButton rbE2Formula0;
        private RadioButton rbE2Formula1;
        private CheckBox chkProcessingMode;
        private CheckBox chkEncrypted;
        private ComboBox cmbPlaneMode;
        private ListView lvPlanePar;
        private TextBox txtPlaneEdit;
        private ctlParaPolyFitEditor ctlPolyFitEditor;
        private Label lblXYGrid;
        private ComboBox cmbXYGridFile;
        private ComboBox cmbXYGridFile2;
        private ComboBox cmbBGridFile;
        private ComboBox cmbLGridFile;
        private CheckBox chkXYGrid2;
        private CheckBox chkBGrid;
        private CheckBox chkLGrid;
        private GroupBox groupExpand;
        private RadioButton rbExpandFourPara;
        private RadioButton rbExpandGaussDirect;
        private RadioButton rbExpandDirect;
        private RadioButton rbExpandNone;
        private ComboBox cmbHeightType;
        private Label lblHFix;
        private ComboBox cmbHFix;
        private ComboBox cmbHFixGridFile;
        private ListView lvHeightPar;
        private TextBox txtHeightEdit;

        #endregion

        public CoordSetCE()
        {
            InitializeComponent();
            tempPar = new QUADATIATempPar();
            datumPar = new QUADATIADatumPar();
        }

        #region Properties

        /// <summary>Folder of the coordinate system files.</summary>
        public string GeoPath
        {
            get { return geoPath; }
            set { geoPath = value; }
        }

        /// <summary>Folder of the grid and correction files listed by the control.</summary>
        public string SysPath
        {
            get { return sysPath; }
            set { sysPath = value; }
        }

        /// <summary>Project folder that every saved system is copied to (empty: none).</summary>
        public string ProjPath
        {
            get { return projPath; }
            set { projPath = value; }
        }

        /// <summary>Name of the system shown.</summary>
        public string DatumName
        {
            get { return datumName; }
            set { datumName = value; }
        }

        /// <summary>False once the shown system was changed and not saved.</summary>
        public bool IsSaved
        {
            get { return isSaved; }
            set { isSaved = value; }
        }

        /// <summary>When set, SaveDatumFromUI overwrites an existing file without asking.</summary>
        public bool IsReadOnlyDatumName { get; set; }

        /// <summary>The parameters shown.</summary>
        public QUADATIADatumPar DatumPar
        {
            get { return datumPar; }
        }

        /// <summary>Offset of the ship's reference point.</summary>
        public TruckPoint TruckPoint
        {
            get { return truckPoint; }
            set { truckPoint = value; }
        }

        #endregion

        #region Helpers the pieces call

        /// <summary>Fills the lists from the current parameters and shows the system named (or the current one).</summary>
        private void LoadListsAndDatum(string szDatumName)
        {
            CoordSetCE_Load();
            LoadEllipsoidList();
            LoadProjectionList();
            LoadFileLists();
            try
            {
                LoadHeightFileLists();
            }
            catch (ArgumentException)
            {
                // Its file patterns come from the hidden resource table and hold no text; Mono
                // refuses an empty pattern, so the height grid file list stays empty.
            }
            LoadOptionList();
            cmbEditBox.Items.Clear();
            cmbEditBox.Items.Add(bool.TrueString);
            cmbEditBox.Items.Add(bool.FalseString);
            if (szDatumName == "" || !LoadDatum(szDatumName))
            {
                ShowDatum();
            }
            IsSaved = true;
        }

        /// <summary>Takes what the editors hold into the parameters before saving.</summary>
        private void EnterValue()
        {
            EndProjectionEdit();
            EndListEdits();
            SaveEditors();
            ctlPolyFitEditor.SaveFromUI();
            datumPar.helmertformula = rbHelmert1.Checked ? 1 : 0;
            datumPar.e2formula = rbE2Formula1.Checked ? 1 : 0;
            datumPar.processingmode = chkProcessingMode.Checked ? 1 : 0;
            datumPar.IsEncrypted = chkEncrypted.Checked ? 1 : 0;
            datumPar.IsEnable2ndXYGrid = chkXYGrid2.Checked ? 1 : 0;
            datumPar.IsEnableBGrid = chkBGrid.Checked ? 1 : 0;
            datumPar.IsEnableLGrid = chkLGrid.Checked ? 1 : 0;
            TruckPoint.dx = ToDouble(txtTruckDx.Text);
            TruckPoint.dy = ToDouble(txtTruckDy.Text);
            TruckPoint.dh = ToDouble(txtTruckDh.Text);
        }

        private static int DatumPara2Index(QUADATIADatumPar par)
        {
            return par.ProjModel;
        }

        private static int ApproxMethodPara2Index(QUADATIADatumPar par)
        {
            return par.ConvertModel;
        }

        private static int ProjectionPara2Index(QUADATIADatumPar par)
        {
            return par.PaneModel;
        }

        private static string DateTimeMethodPara2Index(QUADATIADatumPar par)
        {
            return par.XYGridFile;
        }

        private static int XYPara2Index(QUADATIADatumPar par)
        {
            return par.HeightModel;
        }

        private static int HeightPara2Index(QUADATIADatumPar par)
        {
            return par.HFixModel;
        }

        /// <summary>Points both transformation editors at the parameters shown, then shows the selected one.</summary>
        private void ApproxMethodSetVisable()
        {
            ctlSevenEditor.SPara7 = datumPar.SPs;
            ctlSevenEditor.Show2UI();
            ctlPolyRegressionEditor.PolyRegression = datumPar.PolyRegression;
            ctlPolyRegressionEditor.Show2UI();
            cmbTransMode_SelectedIndexChanged(this, EventArgs.Empty);
        }

        private void ProjectionSetVisiable()
        {
            Initialize(this, EventArgs.Empty);
        }

        private void HeightSetVisiable()
        {
            ShowHeightFixPara();
        }

        private void comboBox5_SelectedIndexChanged(object sender, EventArgs e)
        {
            cmbProjection_SelectedIndexChanged(sender, e);
        }

        private void comboBox7_SelectedIndexChanged(object sender, EventArgs e)
        {
            HighTypeChanged(sender, e);
        }

        private void HFixGridChanged(object sender, EventArgs e)
        {
            OnGridFileChanged(sender, e);
        }

        private void SetReadOnlyState(bool readOnly)
        {
            SetReadOnly(readOnly);
        }

        private void UpdateXYGridInfo()
        {
            ShowXYGridPara();
        }

        /// <summary>Shows the header of the height grid file.</summary>
        private void UpdateHFixGridInfo()
        {
            ShowHFixGridPara();
        }

        /// <summary>Hides the projection list editors.</summary>
        private void HideProjectionEditors()
        {
            txtEditBox.Visible = false;
            cmbEditBox.Visible = false;
        }

        /// <summary>Hides and clears the plane list editor.</summary>
        private void ResetPlaneInput()
        {
            txtPlaneEdit.Visible = false;
            txtPlaneEdit.Text = "";
        }

        /// <summary>Hides and clears the height list editor.</summary>
        private void ResetInput()
        {
            txtHeightEdit.Visible = false;
            txtHeightEdit.Text = "";
        }

        /// <summary>Commits the projection list editor.</summary>
        private void EndProjectionEdit()
        {
            CommitProjectionEdit();
        }

        /// <summary>Commits the plane and height list editors.</summary>
        private void EndListEdits()
        {
            ApplyEditedValue();
            lvDatumPar_endEdit();
        }

        /// <summary>A file can be written for the system only under a legal name.</summary>
        private bool HasLegalDatumName()
        {
            return IsDatumNameLegal(DatumName);
        }

        private double ParseValue(string text)
        {
            return double.Parse(text);
        }

        /// <summary>Checks text as an angle (kind 1) or a number; throws on bad text when raise is set.</summary>
        private bool CheckInput(int kind, string text, bool raise)
        {
            try
            {
                if (kind == 1)
                {
                    AngleText.Parse(text);
                }
                else
                {
                    ParseValue(text);
                }
                return true;
            }
            catch
            {
                if (raise)
                {
                    throw;
                }
                return false;
            }
        }

        private static string DefaultEntryText()
        {
            return "0";
        }

        private static string ErrorMessageText()
        {
            return ExceptionStr.ee;
        }

        private void ReportError(string text)
        {
            MessageBox.Show(text);
        }

        // Names of the plane parameter rows.
        private static string FPsDXName() { return NDFourDX; }
        private static string FPsDYName() { return NDFourDY; }
        private static string FPsKName() { return NDFourK; }
        private static string FPsSzTName() { return NDFourT; }
        private static string DXName() { return N3DOffset; }
        private static string DYName() { return N3DOffset2; }
        private static string KName() { return NDScale; }
        private static string SzTName() { return NDKEY; }
        private static string X0Name() { return NDx0; }
        private static string Y0Name() { return NDy0; }

        // Row captions of the projection and plane editors, named by the field each row edits: a hidden
        // table, no text.
        private static string LoCaption() { return ""; }
        private static string BoCaption() { return ""; }
        private static string BcCaption() { return ""; }
        private static string NFCaption() { return ""; }
        private static string EFCaption() { return ""; }
        private static string KoCaption() { return ""; }
        private static string B1Caption() { return ""; }
        private static string B2Caption() { return ""; }
        private static string B1AltCaption() { return ""; }
        private static string B2AltCaption() { return ""; }
        private static string PHCaption() { return ""; }
        private static string AddCaption() { return ""; }
        private static string NorthCaption() { return ""; }
        private static string EathCaption() { return ""; }
        private static string FPsDXCaption() { return ""; }
        private static string FPsDYCaption() { return ""; }
        private static string FPsKCaption() { return ""; }
        private static string FPsSzTCaption() { return ""; }
        private static string DXCaption() { return ""; }
        private static string DYCaption() { return ""; }
        private static string KCaption() { return ""; }
        private static string SzTCaption() { return ""; }
        private static string X0Caption() { return ""; }
        private static string Y0Caption() { return ""; }

        // Call forwarders under the names the pieces use.
        internal static double ParseDouble(object text) { return double.Parse((string)text); }
        internal static void RefreshList(object listView) { ((ListView)listView).Refresh(); }
        internal static void SetProjModel(object par, int projection) { ((QUADATIADatumPar)par).ProjModel = projection; }
        internal static void SaveSevenEditor(object editor) { ((ctlParaSevenEditor)editor).SaveFromUI(); }
        internal static void ShowSevenEditor(object editor) { ((ctlParaSevenEditor)editor).Show2UI(); }
        internal static QUADATIASevenPar GetSevenPar(object editor) { return ((ctlParaSevenEditor)editor).SPara7; }
        internal static void SavePolyRegressionEditor(object editor) { ((ctlParaPolyRegressionEditor)editor).SaveFromUI(); }
        internal static void ShowPolyRegressionEditor(object editor) { ((ctlParaPolyRegressionEditor)editor).Show2UI(); }
        internal static ParaPolyRegression GetPolyRegression(object editor) { return ((ctlParaPolyRegressionEditor)editor).PolyRegression; }
        private void ValidateInput(int kind, string text, bool raise) { CheckInput(kind, text, raise); }

        /// <summary>Commits the projection row being edited, then opens the editor of the row now selected.</summary>
        private void ClZSNaMOaB_SelectedIndexChanged(object sender, EventArgs e)
        {
            CommitProjectionEdit();
            if (lvProjection.SelectedIndices.Count == 0)
            {
                return;
            }
            projectionEditRow = lvProjection.SelectedIndices[0];
            ListViewItem item = lvProjection.Items[projectionEditRow];
            Point location = new Point(lvProjection.Location.X + lvProjection.Columns[0].Width + 7, lvProjection.Location.Y + item.Bounds.Y + 4);
            // The last three rows are the yes/no settings.
            if (projectionEditRow >= lvProjection.Items.Count - 3)
            {
                cmbEditBox.Location = location;
                cmbEditBox.Width = lvProjection.Columns[1].Width - 5;
                cmbEditBox.SelectedIndex = item.SubItems[1].Text == bool.TrueString ? 0 : 1;
                cmbEditBox.Visible = true;
                cmbEditBox.BringToFront();
            }
            else
            {
                txtEditBox.Location = location;
                txtEditBox.Width = lvProjection.Columns[1].Width - 5;
                txtEditBox.Text = item.SubItems[1].Text;
                txtEditBox.Visible = true;
                txtEditBox.BringToFront();
            }
        }

        private void buttonSave_Click(object sender, EventArgs e)
        {
            SaveDatumFromUI();
        }

        #endregion

        #region InitializeComponent

        private static ListView NewParameterList(string name, Point location)
        {
            ListView list = new ListView();
            list.Name = name;
            list.Location = location;
            list.Size = new Size(330, 230);
            list.View = View.Details;
            list.FullRowSelect = true;
            list.GridLines = true;
            list.HideSelection = false;
            list.MultiSelect = false;
            list.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            list.Columns.Add("", 130);
            list.Columns.Add("", 190);
            return list;
        }

        private static T Place<T>(T control, string name, int x, int y, int width) where T : Control
        {
            control.Name = name;
            control.Location = new Point(x, y);
            control.Width = width;
            return control;
        }

        private static ComboBox NewList(string name, int x, int y, int width)
        {
            ComboBox box = Place(new ComboBox(), name, x, y, width);
            box.DropDownStyle = ComboBoxStyle.DropDownList;
            return box;
        }

        private static Label NewLabel(string text, int x, int y)
        {
            Label label = new Label();
            label.Text = text;
            label.Location = new Point(x, y + 3);
            label.AutoSize = true;
            return label;
        }

        private void InitializeComponent()
        {
            components = new Container();
            SuspendLayout();

            txtDatumName = Place(new TextBox(), "txtDatumName", 70, 6, 150);
            txtDatumFile = Place(new TextBox(), "txtDatumFile", 70, 32, 150);
            buttonRead = Place(new Button(), "buttonRead", 226, 31, 60);
            buttonRead.Text = "Read";
            buttonChooseCol = Place(new Button(), "buttonChooseCol", 290, 31, 60);
            buttonChooseCol.Text = "...";
            buttonSave = Place(new Button(), "buttonSave", 226, 5, 60);
            buttonSave.Text = "Save";
            txtTruckDx = Place(new TextBox(), "txtTruckDx", 70, 58, 90);
            txtTruckDy = Place(new TextBox(), "txtTruckDy", 166, 58, 90);
            txtTruckDh = Place(new TextBox(), "txtTruckDh", 262, 58, 90);

            tabControl = new TabControl();
            tabControl.Name = "tabControl";
            tabControl.Location = new Point(4, 86);
            tabControl.Size = new Size(372, 330);
            tabControl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            pageEllipsoid = new TabPage("Ellipsoid");
            pageProjection = new TabPage("Projection");
            pageTransform = new TabPage("Datum");
            pagePlane = new TabPage("Plane");
            pageHeight = new TabPage("Height");
            pageTide = new TabPage("Tide");
            tabControl.TabPages.AddRange(new TabPage[] { pageEllipsoid, pageProjection, pageTransform, pagePlane, pageHeight, pageTide });

            // Ellipsoids
            cmbSourceEllipsoid = NewList("cmbSourceEllipsoid", 90, 8, 160);
            txtSourceAxis = Place(new TextBox(), "txtSourceAxis", 90, 36, 160);
            txtSourceOblate = Place(new TextBox(), "txtSourceOblate", 90, 62, 160);
            cmbLocalEllipsoid = NewList("cmbLocalEllipsoid", 90, 100, 160);
            txtLocalAxis = Place(new TextBox(), "txtLocalAxis", 90, 128, 160);
            txtLocalOblate = Place(new TextBox(), "txtLocalOblate", 90, 154, 160);
            txtSourceAxis.ReadOnly = txtSourceOblate.ReadOnly = txtLocalAxis.ReadOnly = txtLocalOblate.ReadOnly = true;
            pageEllipsoid.Controls.AddRange(new Control[]
            {
                NewLabel("Source", 8, 8), cmbSourceEllipsoid, NewLabel("a", 8, 36), txtSourceAxis, NewLabel("1/f", 8, 62), txtSourceOblate,
                NewLabel("Local", 8, 100), cmbLocalEllipsoid, NewLabel("a", 8, 128), txtLocalAxis, NewLabel("1/f", 8, 154), txtLocalOblate
            });

            // Projection
            cmbProjection = NewList("cmbProjection", 8, 8, 330);
            lvProjection = NewParameterList("lvProjection", new Point(8, 36));
            txtEditBox = Place(new TextBox(), "txtEditBox", 0, 0, 180);
            txtEditBox.Visible = false;
            cmbEditBox = NewList("cmbEditBox", 0, 0, 180);
            cmbEditBox.Visible = false;
            pageProjection.Controls.AddRange(new Control[] { txtEditBox, cmbEditBox, cmbProjection, lvProjection });

            // Datum transformation: the method's editor below the list, the options under the taller editor
            cmbTransMode = NewList("cmbTransMode", 8, 8, 330);
            ctlSevenEditor = new ctlParaSevenEditor();
            ctlSevenEditor.Name = "ctlSevenEditor";
            ctlSevenEditor.Location = new Point(8, 36);
            ctlSevenEditor.Visible = false;
            ctlPolyRegressionEditor = new ctlParaPolyRegressionEditor();
            ctlPolyRegressionEditor.Name = "ctlPolyRegressionEditor";
            ctlPolyRegressionEditor.Location = new Point(8, 36);
            ctlPolyRegressionEditor.Visible = false;
            groupHelmert = new GroupBox();
            groupHelmert.Location = new Point(8, 232);
            groupHelmert.Size = new Size(110, 64);
            rbHelmert0 = Place(new RadioButton(), "rbHelmert0", 6, 16, 90);
            rbHelmert0.Text = "Helmert 0";
            rbHelmert1 = Place(new RadioButton(), "rbHelmert1", 6, 38, 90);
            rbHelmert1.Text = "Helmert 1";
            groupHelmert.Controls.AddRange(new Control[] { rbHelmert0, rbHelmert1 });
            groupE2 = new GroupBox();
            groupE2.Location = new Point(124, 232);
            groupE2.Size = new Size(110, 64);
            rbE2Formula0 = Place(new RadioButton(), "rbE2Formula0", 6, 16, 90);
            rbE2Formula0.Text = "e² 0";
            rbE2Formula1 = Place(new RadioButton(), "rbE2Formula1", 6, 38, 90);
            rbE2Formula1.Text = "e² 1";
            groupE2.Controls.AddRange(new Control[] { rbE2Formula0, rbE2Formula1 });
            chkProcessingMode = Place(new CheckBox(), "chkProcessingMode", 240, 240, 110);
            chkProcessingMode.Text = "Processing";
            chkEncrypted = Place(new CheckBox(), "chkEncrypted", 240, 264, 110);
            chkEncrypted.Text = "Encrypted";
            pageTransform.Controls.AddRange(new Control[] { cmbTransMode, ctlSevenEditor, ctlPolyRegressionEditor, groupHelmert, groupE2, chkProcessingMode, chkEncrypted });

            // Plane correction
            cmbPlaneMode = NewList("cmbPlaneMode", 8, 8, 330);
            lvPlanePar = NewParameterList("lvPlanePar", new Point(8, 36));
            lvPlanePar.Height = 150;
            txtPlaneEdit = Place(new TextBox(), "txtPlaneEdit", 0, 0, 180);
            txtPlaneEdit.Visible = false;
            ctlPolyFitEditor = new ctlParaPolyFitEditor();
            ctlPolyFitEditor.Name = "ctlPolyFitEditor";
            ctlPolyFitEditor.Location = new Point(8, 36);
            ctlPolyFitEditor.Visible = false;
            lblXYGrid = NewLabel("Grid", 8, 190);
            lblXYGrid.Name = "lblXYGrid";
            cmbXYGridFile = NewList("cmbXYGridFile", 60, 190, 278);
            cmbXYGridFile2 = NewList("cmbXYGridFile2", 60, 216, 150);
            cmbBGridFile = NewList("cmbBGridFile", 60, 242, 150);
            cmbLGridFile = NewList("cmbLGridFile", 60, 268, 150);
            chkXYGrid2 = Place(new CheckBox(), "chkXYGrid2", 8, 216, 50);
            chkXYGrid2.Text = "XY";
            chkBGrid = Place(new CheckBox(), "chkBGrid", 8, 242, 50);
            chkBGrid.Text = "B";
            chkLGrid = Place(new CheckBox(), "chkLGrid", 8, 268, 50);
            chkLGrid.Text = "L";
            groupExpand = new GroupBox();
            groupExpand.Location = new Point(216, 214);
            groupExpand.Size = new Size(130, 88);
            rbExpandFourPara = Place(new RadioButton(), "rbExpandFourPara", 6, 14, 110);
            rbExpandFourPara.Text = "Method 1";
            rbExpandDirect = Place(new RadioButton(), "rbExpandDirect", 6, 31, 110);
            rbExpandDirect.Text = "Method 2";
            rbExpandGaussDirect = Place(new RadioButton(), "rbExpandGaussDirect", 6, 48, 110);
            rbExpandGaussDirect.Text = "Method 3";
            rbExpandNone = Place(new RadioButton(), "rbExpandNone", 6, 65, 110);
            rbExpandNone.Text = "None";
            groupExpand.Controls.AddRange(new Control[] { rbExpandFourPara, rbExpandDirect, rbExpandGaussDirect, rbExpandNone });
            pagePlane.Controls.AddRange(new Control[]
            {
                txtPlaneEdit, cmbPlaneMode, lvPlanePar, ctlPolyFitEditor, lblXYGrid, cmbXYGridFile, cmbXYGridFile2, cmbBGridFile, cmbLGridFile,
                chkXYGrid2, chkBGrid, chkLGrid, groupExpand
            });

            // Height
            cmbHeightType = NewList("cmbHeightType", 8, 8, 330);
            lblHFix = NewLabel("Fitting", 8, 36);
            lblHFix.Name = "lblHFix";
            cmbHFix = NewList("cmbHFix", 70, 36, 268);
            cmbHFixGridFile = NewList("cmbHFixGridFile", 70, 64, 268);
            lvHeightPar = NewParameterList("lvHeightPar", new Point(8, 92));
            lvHeightPar.Height = 200;
            txtHeightEdit = Place(new TextBox(), "txtHeightEdit", 0, 0, 180);
            txtHeightEdit.Visible = false;
            pageHeight.Controls.AddRange(new Control[] { txtHeightEdit, cmbHeightType, lblHFix, cmbHFix, cmbHFixGridFile, lvHeightPar });

            Controls.AddRange(new Control[]
            {
                NewLabel("Name", 4, 6), txtDatumName, buttonSave, NewLabel("File", 4, 32), txtDatumFile, buttonRead, buttonChooseCol,
                NewLabel("dx/dy/dh", 4, 58), txtTruckDx, txtTruckDy, txtTruckDh, tabControl
            });
            Name = "CoordSetCE";
            Size = new Size(380, 420);

            cmbSourceEllipsoid.SelectedIndexChanged += new EventHandler(comboSourceDatumType_SelectedIndexChanged);
            cmbLocalEllipsoid.SelectedIndexChanged += new EventHandler(comboLocalDatumType_SelectedIndexChanged);
            cmbProjection.SelectedIndexChanged += new EventHandler(cmbProjection_SelectedIndexChanged);
            lvProjection.SelectedIndexChanged += new EventHandler(ClZSNaMOaB_SelectedIndexChanged);
            txtEditBox.TextChanged += new EventHandler(txtEditBox_TextChanged);
            txtEditBox.KeyDown += new KeyEventHandler(PassIDDirectKeyDown);
            txtEditBox.MouseWheel += new MouseEventHandler(PassIDDirectMouseWheel);
            cmbTransMode.SelectedIndexChanged += new EventHandler(cmbTransMode_SelectedIndexChanged);
            rbHelmert0.CheckedChanged += new EventHandler(LReferRadioButton_CheckedChanged);
            rbE2Formula0.CheckedChanged += new EventHandler(LReferRadioButton_CheckedChanged);
            cmbPlaneMode.SelectedIndexChanged += new EventHandler(Initialize);
            lvPlanePar.SelectedIndexChanged += new EventHandler(ListView_SelectedIndexChanged);
            cmbXYGridFile.SelectedIndexChanged += new EventHandler(XYGridChanged);
            cmbXYGridFile2.SelectedIndexChanged += new EventHandler(XYGridFile2_SelectedIndexChanged);
            cmbBGridFile.SelectedIndexChanged += new EventHandler(Bgrids_SelectedIndexChanged);
            cmbLGridFile.SelectedIndexChanged += new EventHandler(Lgrids_SelectedIndexChanged);
            rbExpandFourPara.CheckedChanged += new EventHandler(ExpandMethod_SelectedIndexChanged);
            rbExpandDirect.CheckedChanged += new EventHandler(ExpandMethod_SelectedIndexChanged);
            rbExpandGaussDirect.CheckedChanged += new EventHandler(ExpandMethod_SelectedIndexChanged);
            rbExpandNone.CheckedChanged += new EventHandler(ExpandMethod_SelectedIndexChanged);
            cmbHeightType.SelectedIndexChanged += new EventHandler(HighTypeChanged);
            cmbHFix.SelectedIndexChanged += new EventHandler(HFixChanged);
            cmbHFixGridFile.SelectedIndexChanged += new EventHandler(OnGridFileChanged);
            lvHeightPar.SelectedIndexChanged += new EventHandler(OnListSelectedIndexChanged);
            tabControl.SelectedIndexChanged += new EventHandler(tabControl_SelectedIndexChanged);
            tabControl.Selecting += new TabControlCancelEventHandler(TabControl1_Selected);
            txtDatumName.TextChanged += new EventHandler(ESaveTextBox_TextChanged);
            txtTruckDx.TextChanged += new EventHandler(TN_Sava_TextChanged);
            txtTruckDy.TextChanged += new EventHandler(TE_Save_TextChanged);
            txtTruckDh.TextChanged += new EventHandler(TChartPoint_TextChanged);
            buttonRead.Click += new EventHandler(ReadDatumParButton_Click);
            buttonChooseCol.Click += new EventHandler(ChooseColFile_Click);
            buttonSave.Click += new EventHandler(buttonSave_Click);
            Load += new EventHandler(CoordSetCE_Load);
            VisibleChanged += new EventHandler(CoordSetCE_VisibleChanged);
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
