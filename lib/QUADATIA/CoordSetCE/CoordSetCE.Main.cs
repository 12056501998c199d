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
        private string pkUSdo0c7y = "";
        /// <summary>Set while an overwrite question was answered with Cancel.</summary>
        private bool cT3SLB55Vn;
        /// <summary>Set when SaveDatumFromUI stopped early (illegal name or cancelled overwrite).</summary>
        private bool yb4SYAhQFG;
        /// <summary>Row of the projection list being edited.</summary>
        private int rxkSPgvn95 = -1;
        /// <summary>Row last shown in the plane or height list editor.</summary>
        private int pNrSgYyP4P = -1;
        /// <summary>Row of the plane list being edited.</summary>
        private int j2gS7vsVxp = -1;
        /// <summary>Row of the height list being edited.</summary>
        private int adwSsq4Jmb = -1;
        /// <summary>The form shown in the tide page.</summary>
        private Form MQqSxGNrqv;
        private IContainer w8WSX0IVSd;

        /// <summary>Raised after a system has been loaded from the menu or the file box.</summary>
        public event EventHandler cQWSax5LmC;

        /// <summary>Raised when the control is shown or hidden.</summary>
        public event EventHandler XcuSH4cuLq;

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

        private TabControl WHJSMMUV84;
        private TabPage pageEllipsoid;
        private TabPage pageProjection;
        private TabPage pageTransform;
        private TabPage pagePlane;
        private TabPage pageHeight;
        private TabPage fm4HFc2LeV;
        private TextBox fvfHHZu2Nb;
        private TextBox WpAHCFXDxj;
        private Button buttonRead;
        private Button buttonChooseCol;
        private Button buttonSave;
        private TextBox AGFHcWKdt3;
        private TextBox cLQHGrmM6g;
        private TextBox L94HEKxPVH;
        private ComboBox fcLS5VUBug;
        private ComboBox hm6SyGgTdZ;
        private TextBox c1YSE6AeYF;
        private TextBox I2KSt7jZJq;
        private TextBox EsOSR1809s;
        private TextBox kMfSeIGDt8;
        private ComboBox z9LSGUydxD;
        private ListView ClZSNaMOaB;
        private TextBox giRSvNkFkX;
        private ComboBox eRDHSjk12c;
        private ComboBox XYqSctUhxP;
        private ctlParaSevenEditor cJsH1Yetud;
        private ctlParaPolyRegressionEditor flFHwMfdU9;
        private GroupBox groupHelmert;
        private RadioButton jFLHDBdQmX;
        private RadioButton HobHWrdm9F;
        private GroupBox groupE2;
        private RadioButton qiBHpvdPEV;
        private RadioButton SXOHKQDQqM;
        private CheckBox iwQHP07vv3;
        private CheckBox LNkHXf6UG5;
        private ComboBox bPjSn0pW7P;
        private ListView jp0SBByASw;
        private TextBox UwKSJjt1it;
        private ctlParaPolyFitEditor AEuH58HAFm;
        private Label ariSuIdwHA;
        private ComboBox JBPS0DX2YG;
        private ComboBox LBmHYlo3RX;
        private ComboBox rMPHQX2KYW;
        private ComboBox v9kHRU43dU;
        private CheckBox iXpHLj1STd;
        private CheckBox udSHeIw1pf;
        private CheckBox RoHHobgNjN;
        private GroupBox groupExpand;
        private RadioButton Wm4H9QeVVK;
        private RadioButton Oo8HbsCv53;
        private RadioButton GvTHlME2lZ;
        private RadioButton zG3HrlKjYA;
        private ComboBox UqlSUPldNn;
        private Label tPYSjMMlVp;
        private ComboBox V46SfZ5EhM;
        private ComboBox AjUSZRSD9e;
        private ListView tS1SOhhuHw;
        private TextBox G4bSVLcjyt;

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
        private void LNKSqB8cu(string szDatumName)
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
            eRDHSjk12c.Items.Clear();
            eRDHSjk12c.Items.Add(bool.TrueString);
            eRDHSjk12c.Items.Add(bool.FalseString);
            if (szDatumName == "" || !LoadDatum(szDatumName))
            {
                ShowDatum();
            }
            IsSaved = true;
        }

        /// <summary>Takes what the editors hold into the parameters before saving.</summary>
        private void EnterValue()
        {
            LW6sZ6kVA();
            oncLSkkG2();
            SaveEditors();
            AEuH58HAFm.SaveFromUI();
            datumPar.helmertformula = HobHWrdm9F.Checked ? 1 : 0;
            datumPar.e2formula = SXOHKQDQqM.Checked ? 1 : 0;
            datumPar.processingmode = iwQHP07vv3.Checked ? 1 : 0;
            datumPar.IsEncrypted = LNkHXf6UG5.Checked ? 1 : 0;
            datumPar.IsEnable2ndXYGrid = iXpHLj1STd.Checked ? 1 : 0;
            datumPar.IsEnableBGrid = udSHeIw1pf.Checked ? 1 : 0;
            datumPar.IsEnableLGrid = RoHHobgNjN.Checked ? 1 : 0;
            TruckPoint.dx = ToDouble(AGFHcWKdt3.Text);
            TruckPoint.dy = ToDouble(cLQHGrmM6g.Text);
            TruckPoint.dh = ToDouble(L94HEKxPVH.Text);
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
            cJsH1Yetud.SPara7 = datumPar.SPs;
            cJsH1Yetud.Show2UI();
            flFHwMfdU9.PolyRegression = datumPar.PolyRegression;
            flFHwMfdU9.Show2UI();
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
        private void UvpmVeedU()
        {
            ShowHFixGridPara();
        }

        /// <summary>Hides the projection list editors.</summary>
        private void Ikt71DHuL()
        {
            giRSvNkFkX.Visible = false;
            eRDHSjk12c.Visible = false;
        }

        /// <summary>Hides and clears the plane list editor.</summary>
        private void oERY5UHWk()
        {
            UwKSJjt1it.Visible = false;
            UwKSJjt1it.Text = "";
        }

        /// <summary>Hides and clears the height list editor.</summary>
        private void ResetInput()
        {
            G4bSVLcjyt.Visible = false;
            G4bSVLcjyt.Text = "";
        }

        /// <summary>Commits the projection list editor.</summary>
        private void LW6sZ6kVA()
        {
            CommitProjectionEdit();
        }

        /// <summary>Commits the plane and height list editors.</summary>
        private void oncLSkkG2()
        {
            ApplyEditedValue();
            lvDatumPar_endEdit();
        }

        /// <summary>A file can be written for the system only under a legal name.</summary>
        private bool dqhaqn2Kd()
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

        // Row captions of the projection and plane editors under their obfuscated names: a hidden
        // table, no text.
        private static string O8p6bNRKAQcDoW1IDF4() { return ""; }
        private static string ktj7TnRYq4vBQrF1pT0() { return ""; }
        private static string BveO9tRAgExxL8WosKZ() { return ""; }
        private static string KWU9iERlIUKUV31h4A6() { return ""; }
        private static string WxWMV9RbniRUmM3K1F0() { return ""; }
        private static string DbFHc6R22n8QjBi896a() { return ""; }
        private static string cB78SFRE6PyHgPu4xvH() { return ""; }
        private static string g1qEEPRPdpjJ9fjPckL() { return ""; }
        private static string zntCSMRg28SpoYMAZct() { return ""; }
        private static string b9kDpHR59SmZOBvf7v8() { return ""; }
        private static string yVR40WRWmLiDiOnPpmN() { return ""; }
        private static string gFyUaeRDfWBFX954OMX() { return ""; }
        private static string TwB6itRrQOd9DTfYZ4E() { return ""; }
        private static string uacyTERFj1Z3hPxLdIW() { return ""; }
        private static string MG6iwaRUkQdNV6GaG6w() { return ""; }
        private static string RTMq8dRjS4M2ARLWx3m() { return ""; }
        private static string l0XyPhR9mCrV2sy5Vha() { return ""; }
        private static string xWRkQIR3WPQWSYf4LFy() { return ""; }
        private static string IFkHMpRzInBRPFtckUZ() { return ""; }
        private static string wTx0mMGTfX6H66G3PYA() { return ""; }
        private static string T7PnEFGRCyhotlRVb0L() { return ""; }
        private static string Ecb7i5GG7TLeVUK71MF() { return ""; }
        private static string AsH2FGGaGAAQQwFNH29() { return ""; }
        private static string wBB5TJGCOXI0I8yFpDH() { return ""; }

        // Call forwarders under the names the pieces use.
        internal static double bcQwyM4EJ(object text) { return double.Parse((string)text); }
        internal static void EB0eUTRRv6QvVUQwusA(object listView) { ((ListView)listView).Refresh(); }
        internal static void hfbEYHRSdPDBqhCjEtM(object par, int projection) { ((QUADATIADatumPar)par).ProjModel = projection; }
        internal static void OFWL44RJ9NqCNLKH6VD(object editor) { ((ctlParaSevenEditor)editor).SaveFromUI(); }
        internal static void Kap7AqRyQmkoVu97vG2(object editor) { ((ctlParaSevenEditor)editor).Show2UI(); }
        internal static QUADATIASevenPar VNPbU8aTjLCHIx6SnNH(object editor) { return ((ctlParaSevenEditor)editor).SPara7; }
        internal static void skNvk7RH085wSkuBZOO(object editor) { ((ctlParaPolyRegressionEditor)editor).SaveFromUI(); }
        internal static void lIQ9nTRqmgwpmlB8Imq(object editor) { ((ctlParaPolyRegressionEditor)editor).Show2UI(); }
        internal static ParaPolyRegression wMjdbDaRyYPiROnmlAB(object editor) { return ((ctlParaPolyRegressionEditor)editor).PolyRegression; }
        private void beEvA0aGQqM7Eoug44w(int kind, string text, bool raise) { CheckInput(kind, text, raise); }

        /// <summary>Commits the projection row being edited, then opens the editor of the row now selected.</summary>
        private void ClZSNaMOaB_SelectedIndexChanged(object sender, EventArgs e)
        {
            CommitProjectionEdit();
            if (ClZSNaMOaB.SelectedIndices.Count == 0)
            {
                return;
            }
            rxkSPgvn95 = ClZSNaMOaB.SelectedIndices[0];
            ListViewItem item = ClZSNaMOaB.Items[rxkSPgvn95];
            Point location = new Point(ClZSNaMOaB.Location.X + ClZSNaMOaB.Columns[0].Width + 7, ClZSNaMOaB.Location.Y + item.Bounds.Y + 4);
            // The last three rows are the yes/no settings.
            if (rxkSPgvn95 >= ClZSNaMOaB.Items.Count - 3)
            {
                eRDHSjk12c.Location = location;
                eRDHSjk12c.Width = ClZSNaMOaB.Columns[1].Width - 5;
                eRDHSjk12c.SelectedIndex = item.SubItems[1].Text == bool.TrueString ? 0 : 1;
                eRDHSjk12c.Visible = true;
                eRDHSjk12c.BringToFront();
            }
            else
            {
                giRSvNkFkX.Location = location;
                giRSvNkFkX.Width = ClZSNaMOaB.Columns[1].Width - 5;
                giRSvNkFkX.Text = item.SubItems[1].Text;
                giRSvNkFkX.Visible = true;
                giRSvNkFkX.BringToFront();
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
            w8WSX0IVSd = new Container();
            SuspendLayout();

            fvfHHZu2Nb = Place(new TextBox(), "fvfHHZu2Nb", 70, 6, 150);
            WpAHCFXDxj = Place(new TextBox(), "WpAHCFXDxj", 70, 32, 150);
            buttonRead = Place(new Button(), "buttonRead", 226, 31, 60);
            buttonRead.Text = "Read";
            buttonChooseCol = Place(new Button(), "buttonChooseCol", 290, 31, 60);
            buttonChooseCol.Text = "...";
            buttonSave = Place(new Button(), "buttonSave", 226, 5, 60);
            buttonSave.Text = "Save";
            AGFHcWKdt3 = Place(new TextBox(), "AGFHcWKdt3", 70, 58, 90);
            cLQHGrmM6g = Place(new TextBox(), "cLQHGrmM6g", 166, 58, 90);
            L94HEKxPVH = Place(new TextBox(), "L94HEKxPVH", 262, 58, 90);

            WHJSMMUV84 = new TabControl();
            WHJSMMUV84.Name = "WHJSMMUV84";
            WHJSMMUV84.Location = new Point(4, 86);
            WHJSMMUV84.Size = new Size(372, 330);
            WHJSMMUV84.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            pageEllipsoid = new TabPage("Ellipsoid");
            pageProjection = new TabPage("Projection");
            pageTransform = new TabPage("Datum");
            pagePlane = new TabPage("Plane");
            pageHeight = new TabPage("Height");
            fm4HFc2LeV = new TabPage("Tide");
            WHJSMMUV84.TabPages.AddRange(new TabPage[] { pageEllipsoid, pageProjection, pageTransform, pagePlane, pageHeight, fm4HFc2LeV });

            // Ellipsoids
            fcLS5VUBug = NewList("fcLS5VUBug", 90, 8, 160);
            c1YSE6AeYF = Place(new TextBox(), "c1YSE6AeYF", 90, 36, 160);
            I2KSt7jZJq = Place(new TextBox(), "I2KSt7jZJq", 90, 62, 160);
            hm6SyGgTdZ = NewList("hm6SyGgTdZ", 90, 100, 160);
            EsOSR1809s = Place(new TextBox(), "EsOSR1809s", 90, 128, 160);
            kMfSeIGDt8 = Place(new TextBox(), "kMfSeIGDt8", 90, 154, 160);
            c1YSE6AeYF.ReadOnly = I2KSt7jZJq.ReadOnly = EsOSR1809s.ReadOnly = kMfSeIGDt8.ReadOnly = true;
            pageEllipsoid.Controls.AddRange(new Control[]
            {
                NewLabel("Source", 8, 8), fcLS5VUBug, NewLabel("a", 8, 36), c1YSE6AeYF, NewLabel("1/f", 8, 62), I2KSt7jZJq,
                NewLabel("Local", 8, 100), hm6SyGgTdZ, NewLabel("a", 8, 128), EsOSR1809s, NewLabel("1/f", 8, 154), kMfSeIGDt8
            });

            // Projection
            z9LSGUydxD = NewList("z9LSGUydxD", 8, 8, 330);
            ClZSNaMOaB = NewParameterList("ClZSNaMOaB", new Point(8, 36));
            giRSvNkFkX = Place(new TextBox(), "giRSvNkFkX", 0, 0, 180);
            giRSvNkFkX.Visible = false;
            eRDHSjk12c = NewList("eRDHSjk12c", 0, 0, 180);
            eRDHSjk12c.Visible = false;
            pageProjection.Controls.AddRange(new Control[] { giRSvNkFkX, eRDHSjk12c, z9LSGUydxD, ClZSNaMOaB });

            // Datum transformation: the method's editor below the list, the options under the taller editor
            XYqSctUhxP = NewList("XYqSctUhxP", 8, 8, 330);
            cJsH1Yetud = new ctlParaSevenEditor();
            cJsH1Yetud.Name = "cJsH1Yetud";
            cJsH1Yetud.Location = new Point(8, 36);
            cJsH1Yetud.Visible = false;
            flFHwMfdU9 = new ctlParaPolyRegressionEditor();
            flFHwMfdU9.Name = "flFHwMfdU9";
            flFHwMfdU9.Location = new Point(8, 36);
            flFHwMfdU9.Visible = false;
            groupHelmert = new GroupBox();
            groupHelmert.Location = new Point(8, 232);
            groupHelmert.Size = new Size(110, 64);
            jFLHDBdQmX = Place(new RadioButton(), "jFLHDBdQmX", 6, 16, 90);
            jFLHDBdQmX.Text = "Helmert 0";
            HobHWrdm9F = Place(new RadioButton(), "HobHWrdm9F", 6, 38, 90);
            HobHWrdm9F.Text = "Helmert 1";
            groupHelmert.Controls.AddRange(new Control[] { jFLHDBdQmX, HobHWrdm9F });
            groupE2 = new GroupBox();
            groupE2.Location = new Point(124, 232);
            groupE2.Size = new Size(110, 64);
            qiBHpvdPEV = Place(new RadioButton(), "qiBHpvdPEV", 6, 16, 90);
            qiBHpvdPEV.Text = "e² 0";
            SXOHKQDQqM = Place(new RadioButton(), "SXOHKQDQqM", 6, 38, 90);
            SXOHKQDQqM.Text = "e² 1";
            groupE2.Controls.AddRange(new Control[] { qiBHpvdPEV, SXOHKQDQqM });
            iwQHP07vv3 = Place(new CheckBox(), "iwQHP07vv3", 240, 240, 110);
            iwQHP07vv3.Text = "Processing";
            LNkHXf6UG5 = Place(new CheckBox(), "LNkHXf6UG5", 240, 264, 110);
            LNkHXf6UG5.Text = "Encrypted";
            pageTransform.Controls.AddRange(new Control[] { XYqSctUhxP, cJsH1Yetud, flFHwMfdU9, groupHelmert, groupE2, iwQHP07vv3, LNkHXf6UG5 });

            // Plane correction
            bPjSn0pW7P = NewList("bPjSn0pW7P", 8, 8, 330);
            jp0SBByASw = NewParameterList("jp0SBByASw", new Point(8, 36));
            jp0SBByASw.Height = 150;
            UwKSJjt1it = Place(new TextBox(), "UwKSJjt1it", 0, 0, 180);
            UwKSJjt1it.Visible = false;
            AEuH58HAFm = new ctlParaPolyFitEditor();
            AEuH58HAFm.Name = "AEuH58HAFm";
            AEuH58HAFm.Location = new Point(8, 36);
            AEuH58HAFm.Visible = false;
            ariSuIdwHA = NewLabel("Grid", 8, 190);
            ariSuIdwHA.Name = "ariSuIdwHA";
            JBPS0DX2YG = NewList("JBPS0DX2YG", 60, 190, 278);
            LBmHYlo3RX = NewList("LBmHYlo3RX", 60, 216, 150);
            rMPHQX2KYW = NewList("rMPHQX2KYW", 60, 242, 150);
            v9kHRU43dU = NewList("v9kHRU43dU", 60, 268, 150);
            iXpHLj1STd = Place(new CheckBox(), "iXpHLj1STd", 8, 216, 50);
            iXpHLj1STd.Text = "XY";
            udSHeIw1pf = Place(new CheckBox(), "udSHeIw1pf", 8, 242, 50);
            udSHeIw1pf.Text = "B";
            RoHHobgNjN = Place(new CheckBox(), "RoHHobgNjN", 8, 268, 50);
            RoHHobgNjN.Text = "L";
            groupExpand = new GroupBox();
            groupExpand.Location = new Point(216, 214);
            groupExpand.Size = new Size(130, 88);
            Wm4H9QeVVK = Place(new RadioButton(), "Wm4H9QeVVK", 6, 14, 110);
            Wm4H9QeVVK.Text = "Method 1";
            GvTHlME2lZ = Place(new RadioButton(), "GvTHlME2lZ", 6, 31, 110);
            GvTHlME2lZ.Text = "Method 2";
            Oo8HbsCv53 = Place(new RadioButton(), "Oo8HbsCv53", 6, 48, 110);
            Oo8HbsCv53.Text = "Method 3";
            zG3HrlKjYA = Place(new RadioButton(), "zG3HrlKjYA", 6, 65, 110);
            zG3HrlKjYA.Text = "None";
            groupExpand.Controls.AddRange(new Control[] { Wm4H9QeVVK, GvTHlME2lZ, Oo8HbsCv53, zG3HrlKjYA });
            pagePlane.Controls.AddRange(new Control[]
            {
                UwKSJjt1it, bPjSn0pW7P, jp0SBByASw, AEuH58HAFm, ariSuIdwHA, JBPS0DX2YG, LBmHYlo3RX, rMPHQX2KYW, v9kHRU43dU,
                iXpHLj1STd, udSHeIw1pf, RoHHobgNjN, groupExpand
            });

            // Height
            UqlSUPldNn = NewList("UqlSUPldNn", 8, 8, 330);
            tPYSjMMlVp = NewLabel("Fitting", 8, 36);
            tPYSjMMlVp.Name = "tPYSjMMlVp";
            V46SfZ5EhM = NewList("V46SfZ5EhM", 70, 36, 268);
            AjUSZRSD9e = NewList("AjUSZRSD9e", 70, 64, 268);
            tS1SOhhuHw = NewParameterList("tS1SOhhuHw", new Point(8, 92));
            tS1SOhhuHw.Height = 200;
            G4bSVLcjyt = Place(new TextBox(), "G4bSVLcjyt", 0, 0, 180);
            G4bSVLcjyt.Visible = false;
            pageHeight.Controls.AddRange(new Control[] { G4bSVLcjyt, UqlSUPldNn, tPYSjMMlVp, V46SfZ5EhM, AjUSZRSD9e, tS1SOhhuHw });

            Controls.AddRange(new Control[]
            {
                NewLabel("Name", 4, 6), fvfHHZu2Nb, buttonSave, NewLabel("File", 4, 32), WpAHCFXDxj, buttonRead, buttonChooseCol,
                NewLabel("dx/dy/dh", 4, 58), AGFHcWKdt3, cLQHGrmM6g, L94HEKxPVH, WHJSMMUV84
            });
            Name = "CoordSetCE";
            Size = new Size(380, 420);

            fcLS5VUBug.SelectedIndexChanged += new EventHandler(comboSourceDatumType_SelectedIndexChanged);
            hm6SyGgTdZ.SelectedIndexChanged += new EventHandler(comboLocalDatumType_SelectedIndexChanged);
            z9LSGUydxD.SelectedIndexChanged += new EventHandler(cmbProjection_SelectedIndexChanged);
            ClZSNaMOaB.SelectedIndexChanged += new EventHandler(ClZSNaMOaB_SelectedIndexChanged);
            giRSvNkFkX.TextChanged += new EventHandler(txtEditBox_TextChanged);
            giRSvNkFkX.KeyDown += new KeyEventHandler(PassIDDirectKeyDown);
            giRSvNkFkX.MouseWheel += new MouseEventHandler(PassIDDirectMouseWheel);
            XYqSctUhxP.SelectedIndexChanged += new EventHandler(cmbTransMode_SelectedIndexChanged);
            jFLHDBdQmX.CheckedChanged += new EventHandler(LReferRadioButton_CheckedChanged);
            qiBHpvdPEV.CheckedChanged += new EventHandler(LReferRadioButton_CheckedChanged);
            bPjSn0pW7P.SelectedIndexChanged += new EventHandler(Initialize);
            jp0SBByASw.SelectedIndexChanged += new EventHandler(ListView_SelectedIndexChanged);
            JBPS0DX2YG.SelectedIndexChanged += new EventHandler(XYGridChanged);
            LBmHYlo3RX.SelectedIndexChanged += new EventHandler(XYGridFile2_SelectedIndexChanged);
            rMPHQX2KYW.SelectedIndexChanged += new EventHandler(Bgrids_SelectedIndexChanged);
            v9kHRU43dU.SelectedIndexChanged += new EventHandler(Lgrids_SelectedIndexChanged);
            Wm4H9QeVVK.CheckedChanged += new EventHandler(ExpandMethod_SelectedIndexChanged);
            GvTHlME2lZ.CheckedChanged += new EventHandler(ExpandMethod_SelectedIndexChanged);
            Oo8HbsCv53.CheckedChanged += new EventHandler(ExpandMethod_SelectedIndexChanged);
            zG3HrlKjYA.CheckedChanged += new EventHandler(ExpandMethod_SelectedIndexChanged);
            UqlSUPldNn.SelectedIndexChanged += new EventHandler(HighTypeChanged);
            V46SfZ5EhM.SelectedIndexChanged += new EventHandler(HFixChanged);
            AjUSZRSD9e.SelectedIndexChanged += new EventHandler(OnGridFileChanged);
            tS1SOhhuHw.SelectedIndexChanged += new EventHandler(OnListSelectedIndexChanged);
            WHJSMMUV84.SelectedIndexChanged += new EventHandler(tabControl_SelectedIndexChanged);
            WHJSMMUV84.Selecting += new TabControlCancelEventHandler(TabControl1_Selected);
            fvfHHZu2Nb.TextChanged += new EventHandler(ESaveTextBox_TextChanged);
            AGFHcWKdt3.TextChanged += new EventHandler(TN_Sava_TextChanged);
            cLQHGrmM6g.TextChanged += new EventHandler(TE_Save_TextChanged);
            L94HEKxPVH.TextChanged += new EventHandler(TChartPoint_TextChanged);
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
