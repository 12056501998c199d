/*
 * Shows the points of a line in a read-only grid and, on OK, extends that line at its start and
 * end, either by ratio or by length, after writing the chosen width and colour to the line and its
 * base line. The constructor fills the width and colour fields from the base line, then
 * initBaseLines builds two parallel point lists: the stored values and their converted projection.
 * Radio buttons in the base-line group switch between ratio entry (text boxes) and length entry
 * (up-downs). Radio buttons in the edit group switch the grid between the two lists, and the
 * CellFormatting handler formats each view. Nothing is written to the line or base line until OK
 * is pressed, and Cancel only closes the dialog.
 */
using HCollector.DataSturct;
using Survey;
using SurveyLib;
using System;
using System.Windows.Forms;

namespace SingleSurvey.Controls
{

    public class CatchLineEditForm : Form
    {
        /// <summary>
        /// Line whose points are listed. OK overwrites its LineWidth and extends it.
        /// </summary>
        private Line m_editLine;
        /// <summary>
        /// Base line that OK updates with the chosen colour and width. For line types 4, 2 and 5 it
        /// must be a ParrCrossBaseLine, because switchBaseLine casts it to that type.
        /// </summary>
        private BaseLine m_baseLine;

        /// <summary>
        /// Stored point values, filled by initBaseLines. Entry i describes the same point as entry
        /// i of m_LinesXY.
        /// </summary>
        System.Collections.Generic.List<CoordDataBL> m_LinesBL = new System.Collections.Generic.List<CoordDataBL>( );
        /// <summary>
        /// Converted (projected) values, one per entry of m_LinesBL and in the same order.
        /// </summary>
        System.Collections.Generic.List<CoordDataXY> m_LinesXY = new System.Collections.Generic.List<CoordDataXY>( );

        /// <summary>
        /// View over m_LinesBL. DplyChange replaces it each time the BL view is chosen.
        /// </summary>
        System.ComponentModel.BindingList<CoordDataBL> m_DLinesBL;
        System.ComponentModel.BindingList<CoordDataXY> m_DLinesXY;

        #region 窗体预定义
        private System.ComponentModel.IContainer components;
        private GroupBox grBaseLine;
        private Label labSR;
        private Label labDP;
        private Label labNO;
        private Label labNA;
        private NumericUpDown numLineSR;
        private NumericUpDown numLineNO;
        private GroupBox grPril;
        private Button cmdZX;
        private Button cmdGB;
        private RadioButton rdbPri;
        private RadioButton rdbLength;
        private TextBox txtLength;
        private TextBox txtPri;
        private GroupBox grEditLine;
        private Label labNEditLineNum;
        private Label labTotal;
        private Label labSREdit;
        /// <summary>
        /// Limited to 1 to 10 and starting at 1. Its value becomes the width written by OK.
        /// </summary>
        private NumericUpDown numEditLineSR;
        /// <summary>
        /// The designer default of red is replaced by the base line's colour in switchBaseLine.
        /// </summary>
        private HCollector.Controls.ColorPicker picColorEditLine;
        private Label labColor;
        private RadioButton rdbEditLength;
        private RadioButton rdbAllLength;
        /// <summary>
        /// Adding and deleting rows are disabled and the grid is read-only, so rows come only from
        /// the bound lists.
        /// </summary>
        private DataGridView dgvPoints;
        #endregion


        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="baseline"></param>
        /// <param name="editLine"></param>
        public CatchLineEditForm( BaseLine baseline, Line editLine )
        {
            // Must run first, because every later step reads or sets controls that it creates.
            InitializeComponent();
            // Checking this fires changeRdBtnSR, which only toggles controls, so it is safe to run
            // before the line and base line are stored. It starts the dialog in ratio mode with
            // the text boxes shown.
            this.rdbPri.Checked = true;
            // m_baseLine has to be set before switchBaseLine runs, since that method tests the
            // argument's lineType but casts the field.
            this.m_editLine = editLine;
            this.m_baseLine = baseline;
            // totalNum is shown one-based, so a totalNum of 0 displays as "1".
            this.labNEditLineNum.Text = (m_editLine.totalNum + 1).ToString( );
            // The width and colour fields start from the base line's settings, not from the edited
            // line's.
            switchBaseLine( baseline );
            // This is attached after InitializeComponent, so rows bound from here on get a
            // one-based header number.
            dgvPoints.RowStateChanged += new DataGridViewRowStateChangedEventHandler( this.showRowNumber );
            // rdbAllLength is unchecked by default, so the grid first shows the projected (XY)
            // list.
            initBaseLines( );
        }

        /// <summary>
        /// 设置为基线
        /// </summary>
        /// <param name="e"></param>
        private void switchBaseLine( BaseLine e )
        {
            // Line types 4, 2 and 5 are read through ParrCrossBaseLine. Type 4 takes the parallel
            // settings, and types 2 and 5 take the cross settings.
            PlanLine.FunctionClass.ParrCrossBaseLine baseLine;

            //获取基线是否为平行或交叉基线类型,不是则按默认设置
            if ( e.lineType == 4 || e.lineType == 2 || e.lineType == 5 )
            {
                //将基线转为交叉或平行基线类型
                baseLine = this.m_baseLine as PlanLine.FunctionClass.ParrCrossBaseLine;

                //根据所选基线类型,设置交/平行扫描线距离
                if ( e.lineType == 4 )
                {
                    numEditLineSR.Text = baseLine.ParallPar.LineWidth.ToString( );
                    this.picColorEditLine.Color = HCollector.FunctionClass.ConvertTools.RgbToColor( baseLine.ParallPar.LineColor );
                }
                else
                {
                    numEditLineSR.Text = baseLine.CrossPar.LineWidth.ToString( );
                    this.picColorEditLine.Color = HCollector.FunctionClass.ConvertTools.RgbToColor( baseLine.CrossPar.LineColor );
                }
            }
            else
            {
                // Other line types read width and colour straight from the base line. The width is
                // written into numEditLineSR as text.
                numEditLineSR.Text = e.LineWidth.ToString( );
                //设置颜色
                this.picColorEditLine.Color = HCollector.FunctionClass.ConvertTools.RgbToColor( e.LineColor );
            }
        }

        /// <summary>
        /// Switches to length entry by showing the up-downs. It runs on every CheckedChanged of
        /// rdbLength and does not check which way the state changed.
        /// </summary>
        private void changeRdBtnState( object sender, EventArgs e )
        {
            numLineNO.Visible = true;
            numLineSR.Visible = true;
            txtPri.Visible = false;
            txtLength.Visible = false;
            labDP.Text = "距离";
            labSR.Text = "距离";
        }

        /// <summary>
        /// Switches to ratio entry by showing the text boxes and blanking both labels. Like
        /// changeRdBtnState, it ignores whether the button was checked or unchecked.
        /// </summary>
        private void changeRdBtnSR( object sender, EventArgs e )
        {
            numLineNO.Visible = false;
            numLineSR.Visible = false;
            txtPri.Visible = true;
            txtLength.Visible = true;
            labDP.Text = "";
            labSR.Text = "";
        }

        private void pressOk( object sender, EventArgs e )
        {
            // sBLRatio is the start value and eBLRatio the end value. They are passed to the
            // extend call in that order.
            double eBLRatio, sBLRatio;
            // If neither mode button is checked, no branch runs and OK only closes the dialog.
            if ( rdbPri.Checked )
            {
                eBLRatio = 0.0;
                sBLRatio = 0.0;
                try
                {
                    // If either text box is empty or not a number, the handler returns and the
                    // dialog stays open without extending the line.
                    eBLRatio = Convert.ToDouble( this.txtLength.Text );
                    sBLRatio = Convert.ToDouble( this.txtPri.Text );
                    // Width and colour are written only after both numbers parse, so a bad entry
                    // leaves the line and base line unchanged.
                    m_editLine.LineWidth = (int)this.numEditLineSR.Value;
                    this.m_baseLine.UpdateColor( System.Drawing.ColorTranslator.ToWin32( this.picColorEditLine.Color ) );
                    this.m_baseLine.UpdateLineWidth( (int)this.numEditLineSR.Value );
                }
                catch { return; }

                //整理线
                if ( m_editLine.Container == m_baseLine )
                {
                    // When the edited line belongs to this base line, the extension is applied to
                    // the line that CatchLine returns for the edited line's addNum, not to
                    // m_editLine directly.
                    this.m_baseLine.CatchLine( m_editLine.addNum ).ExtendLineByRate( sBLRatio, eBLRatio );
                }
                else
                {
                    m_editLine.ExtendLineByRate( sBLRatio, eBLRatio );
                }
            }
            else if ( rdbLength.Checked )
            {
                eBLRatio = 0.0;
                sBLRatio = 0.0;
                // Unlike ratio mode, an exception here is swallowed and the extension below still
                // runs, with 0.0 for any value not yet read.
                try
                {
                    // Both up-downs are limited to 0 to 100000, so these conversions read in-range
                    // decimals. numLineNO gives the start length and numLineSR the end length.
                    eBLRatio = Convert.ToDouble( this.numLineSR.Value );
                    sBLRatio = Convert.ToDouble( this.numLineNO.Value );
                    m_editLine.LineWidth = (int)this.numEditLineSR.Value;
                    this.m_baseLine.UpdateColor( System.Drawing.ColorTranslator.ToWin32( this.picColorEditLine.Color ) );
                    this.m_baseLine.UpdateLineWidth( (int)this.numEditLineSR.Value );
                }
                catch { }

                //整理线
                if ( m_editLine.Container == m_baseLine )
                {
                    // Uses the same ownership test as ratio mode to choose which line object gets
                    // extended.
                    this.m_baseLine.CatchLine( m_editLine.addNum ).ExtendLineByLength( sBLRatio, eBLRatio );
                }
                else
                {
                    m_editLine.ExtendLineByLength( sBLRatio, eBLRatio );
                }
            }

            // When OK completes, the dialog closes without setting a DialogResult.
            this.Close();
        }

        private void showRowNumber( object sender, DataGridViewRowStateChangedEventArgs e )
        {
            // RowStateChanged also fires for changes such as selection, so a row's header value
            // can be rewritten several times.
            try
            {
                // Row headers show a one-based index. Any failure while setting one is ignored.
                e.Row.HeaderCell.Value = string.Format( "{0}", e.Row.Index + 1 );
            }
            catch
            {

            }

        }

        /// <summary>
        /// Rebuilds both point lists from m_editLine and then binds the grid to the list matching
        /// the current view choice.
        /// </summary>
        private void initBaseLines( )
        {
            Collector.PointXY[] linepoints;
            int i;
            Collector.PointXY xy, bl;

            // Clearing first keeps a second run from appending duplicate points.
            this.m_LinesBL.Clear( );
            this.m_LinesXY.Clear( );
            // The cast requires LinePoints to hold a PointXY array.
            linepoints = (Collector.PointXY[])m_editLine.LinePoints;

            // An empty point array leaves both lists empty and the grid with no rows.
            for ( i = 0; i < linepoints.Length; i++ )
            {
                xy = linepoints[i];
                // A fresh point for each index, so no converted values carry over from the
                // previous point.
                bl = new Collector.PointXY( );
                // The stored dNorth/dEast go into the BL list as B/L. The values converted from
                // them go into the XY list as E/N, so both lists keep the same point order.
                HCollector.DataSturct.HiMaxSys.CurrentCoord.BLtoxy( xy.dNorth, xy.dEast, ref bl.dNorth, ref bl.dEast );
                this.m_LinesBL.Add( new CoordDataBL( ) { L = xy.dEast, B = xy.dNorth } );
                this.m_LinesXY.Add( new CoordDataXY( ) { E = bl.dEast, N = bl.dNorth } );
            }

            // Each BindingList wraps its backing list, so both views show the same points in the
            // same order.
            this.m_DLinesBL = new System.ComponentModel.BindingList<CoordDataBL>( this.m_LinesBL );
            this.m_DLinesXY = new System.ComponentModel.BindingList<CoordDataXY>( this.m_LinesXY );

            // The BL list is shown only when rdbAllLength is checked, and the XY list otherwise.
            if ( this.rdbAllLength.Checked )
                this.dgvPoints.DataSource = this.m_DLinesBL;
            else
                this.dgvPoints.DataSource = this.m_DLinesXY;
        }

        /// <summary>
        /// rdbEditLength has no handler of its own. Checking it unchecks rdbAllLength in the same
        /// group, which fires this handler and binds the XY list again.
        /// </summary>
        private void DplyChange( object sender, EventArgs e )
        {
            if ( this.rdbAllLength.Checked )
            {
                // A new BindingList over the same backing list is assigned, so the grid rebinds
                // and rebuilds its columns for the chosen coordinate type.
                this.m_DLinesBL = new System.ComponentModel.BindingList<CoordDataBL>( this.m_LinesBL );
                this.dgvPoints.DataSource = this.m_DLinesBL;
            }
            else
            {
                this.m_DLinesXY = new System.ComponentModel.BindingList<CoordDataXY>( this.m_LinesXY );
                this.dgvPoints.DataSource = this.m_DLinesXY;
            }
        }

        /// <summary>
        /// Only the displayed text changes. The doubles in the bound lists are left as they are.
        /// </summary>
        void dataGridView1_CellFormatting( object sender, DataGridViewCellFormattingEventArgs e )
        {
            double output;
            // Every formatted cell is expected to hold a boxed double. Any other type makes this
            // cast throw.
            output = (double)e.Value;
            if ( this.rdbAllLength.Checked )
            {
                // In the BL view, column 1 is formatted with flag false and column 0 with flag
                // true, in the configured coordinate unit.
                if ( e.ColumnIndex == 1 )
                {
                    e.Value = HCollector.DataSturct.Units.ToFormatCoord( output, HCollector.DataSturct.HiMaxSys.CurrentDisplayConfig.DisplayUnits.CoordUnit, false );
                }
                else if ( e.ColumnIndex == 0 )
                {
                    e.Value = HCollector.DataSturct.Units.ToFormatCoord( output, HCollector.DataSturct.HiMaxSys.CurrentDisplayConfig.DisplayUnits.CoordUnit, true );
                }
            }
            else if ( e.ColumnIndex == 0 )
            {
                // Projected coordinates are shown with five decimals. For example, 1234.5 displays
                // as "1234.50000".
                e.Value = output.ToString( "0.00000" );
            }
            else if ( e.ColumnIndex == 1 )
            {
                e.Value = output.ToString( "0.00000" );
            }
        }

        /// <summary>
        /// Nothing is written back, because only pressOk changes the line or the base line.
        /// </summary>
        private void pressCancel( object sender, EventArgs e )
        {
            this.Close();
        }

        /// <summary>
        /// Width changes are not applied live. pressOk reads numEditLineSR when OK is pressed.
        /// </summary>
        private void eidtLineWidthChanged( object sender, EventArgs e )
        {
        }

        /// <summary>
        /// Colour changes are not applied live either. pressOk reads picColorEditLine.Color.
        /// </summary>
        private void editLineColorChanged( object sender, EventArgs e )
        {
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose( bool disposing )
        {
            // The designer container is released only on managed disposal, when disposing is true.
            if ( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent( )
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( CatchLineEditForm ) );
            this.grBaseLine = new System.Windows.Forms.GroupBox();
            this.txtLength = new System.Windows.Forms.TextBox();
            this.txtPri = new System.Windows.Forms.TextBox();
            this.rdbPri = new System.Windows.Forms.RadioButton();
            this.rdbLength = new System.Windows.Forms.RadioButton();
            this.labSR = new System.Windows.Forms.Label();
            this.labDP = new System.Windows.Forms.Label();
            this.labNO = new System.Windows.Forms.Label();
            this.labNA = new System.Windows.Forms.Label();
            this.numLineSR = new System.Windows.Forms.NumericUpDown();
            this.numLineNO = new System.Windows.Forms.NumericUpDown();
            this.grPril = new System.Windows.Forms.GroupBox();
            this.picColorEditLine = new HCollector.Controls.ColorPicker();
            this.numEditLineSR = new System.Windows.Forms.NumericUpDown();
            this.labColor = new System.Windows.Forms.Label();
            this.labSREdit = new System.Windows.Forms.Label();
            this.cmdZX = new System.Windows.Forms.Button();
            this.cmdGB = new System.Windows.Forms.Button();
            this.grEditLine = new System.Windows.Forms.GroupBox();
            this.dgvPoints = new System.Windows.Forms.DataGridView();
            this.rdbEditLength = new System.Windows.Forms.RadioButton();
            this.rdbAllLength = new System.Windows.Forms.RadioButton();
            this.labNEditLineNum = new System.Windows.Forms.Label();
            this.labTotal = new System.Windows.Forms.Label();
            this.grBaseLine.SuspendLayout();
            ( (System.ComponentModel.ISupportInitialize)( this.numLineSR ) ).BeginInit();
            ( (System.ComponentModel.ISupportInitialize)( this.numLineNO ) ).BeginInit();
            this.grPril.SuspendLayout();
            ( (System.ComponentModel.ISupportInitialize)( this.numEditLineSR ) ).BeginInit();
            this.grEditLine.SuspendLayout();
            ( (System.ComponentModel.ISupportInitialize)( this.dgvPoints ) ).BeginInit();
            this.SuspendLayout();
            // 
            // grBaseLine
            // 
            this.grBaseLine.Controls.Add( this.txtLength );
            this.grBaseLine.Controls.Add( this.txtPri );
            this.grBaseLine.Controls.Add( this.rdbPri );
            this.grBaseLine.Controls.Add( this.rdbLength );
            this.grBaseLine.Controls.Add( this.labSR );
            this.grBaseLine.Controls.Add( this.labDP );
            this.grBaseLine.Controls.Add( this.labNO );
            this.grBaseLine.Controls.Add( this.labNA );
            this.grBaseLine.Controls.Add( this.numLineSR );
            this.grBaseLine.Controls.Add( this.numLineNO );
            resources.ApplyResources( this.grBaseLine, "grBaseLine" );
            this.grBaseLine.Name = "grBaseLine";
            this.grBaseLine.TabStop = false;
            // 
            // txtLength
            // 
            resources.ApplyResources( this.txtLength, "txtLength" );
            this.txtLength.Name = "txtLength";
            // 
            // txtPri
            // 
            resources.ApplyResources( this.txtPri, "txtPri" );
            this.txtPri.Name = "txtPri";
            // 
            // rdbPri
            // 
            resources.ApplyResources( this.rdbPri, "rdbPri" );
            this.rdbPri.ImageKey = SingleSurvey.Properties.Resources.DefaultImageKey;
            this.rdbPri.Name = "rdbPri";
            this.rdbPri.TabStop = true;
            this.rdbPri.UseVisualStyleBackColor = true;
            this.rdbPri.CheckedChanged += new System.EventHandler( this.changeRdBtnSR );
            // 
            // rdbLength
            // 
            resources.ApplyResources( this.rdbLength, "rdbLength" );
            this.rdbLength.ImageKey = SingleSurvey.Properties.Resources.DefaultImageKey;
            this.rdbLength.Name = "rdbLength";
            this.rdbLength.TabStop = true;
            this.rdbLength.UseVisualStyleBackColor = true;
            this.rdbLength.CheckedChanged += new System.EventHandler( this.changeRdBtnState );
            // 
            // labSR
            // 
            resources.ApplyResources( this.labSR, "labSR" );
            this.labSR.ImageKey = SingleSurvey.Properties.Resources.DefaultImageKey;
            this.labSR.Name = "labSR";
            // 
            // labDP
            // 
            resources.ApplyResources( this.labDP, "labDP" );
            this.labDP.ImageKey = SingleSurvey.Properties.Resources.DefaultImageKey;
            this.labDP.Name = "labDP";
            // 
            // labNO
            // 
            resources.ApplyResources( this.labNO, "labNO" );
            this.labNO.ImageKey = SingleSurvey.Properties.Resources.DefaultImageKey;
            this.labNO.Name = "labNO";
            // 
            // labNA
            // 
            resources.ApplyResources( this.labNA, "labNA" );
            this.labNA.ImageKey = SingleSurvey.Properties.Resources.DefaultImageKey;
            this.labNA.Name = "labNA";
            // 
            // numLineSR
            // 
            resources.ApplyResources( this.numLineSR, "numLineSR" );
            this.numLineSR.Maximum = new decimal( new int[] {
            100000,
            0,
            0,
            0} );
            this.numLineSR.Name = "numLineSR";
            // 
            // numLineNO
            // 
            resources.ApplyResources( this.numLineNO, "numLineNO" );
            this.numLineNO.Maximum = new decimal( new int[] {
            100000,
            0,
            0,
            0} );
            this.numLineNO.Name = "numLineNO";
            // 
            // grPril
            // 
            this.grPril.Controls.Add( this.picColorEditLine );
            this.grPril.Controls.Add( this.numEditLineSR );
            this.grPril.Controls.Add( this.labColor );
            this.grPril.Controls.Add( this.labSREdit );
            this.grPril.Controls.Add( this.cmdZX );
            this.grPril.Controls.Add( this.cmdGB );
            resources.ApplyResources( this.grPril, "grPril" );
            this.grPril.Name = "grPril";
            this.grPril.TabStop = false;
            // 
            // picColorEditLine
            // 
            this.picColorEditLine.Color = System.Drawing.Color.Red;
            this.picColorEditLine.EnableText = false;
            this.picColorEditLine.FormattingEnabled = true;
            resources.ApplyResources( this.picColorEditLine, "picColorEditLine" );
            this.picColorEditLine.Name = "picColorEditLine";
            this.picColorEditLine.SelectedIndexChanged += new System.EventHandler( this.editLineColorChanged );
            // 
            // numEditLineSR
            // 
            resources.ApplyResources( this.numEditLineSR, "numEditLineSR" );
            this.numEditLineSR.Maximum = new decimal( new int[] {
            10,
            0,
            0,
            0} );
            this.numEditLineSR.Minimum = new decimal( new int[] {
            1,
            0,
            0,
            0} );
            this.numEditLineSR.Name = "numEditLineSR";
            this.numEditLineSR.Value = new decimal( new int[] {
            1,
            0,
            0,
            0} );
            this.numEditLineSR.ValueChanged += new System.EventHandler( this.eidtLineWidthChanged );
            // 
            // labColor
            // 
            resources.ApplyResources( this.labColor, "labColor" );
            this.labColor.Name = "labColor";
            // 
            // labSREdit
            // 
            resources.ApplyResources( this.labSREdit, "labSREdit" );
            this.labSREdit.Name = "labSREdit";
            // 
            // cmdZX
            // 
            this.cmdZX.ImageKey = SingleSurvey.Properties.Resources.DefaultImageKey;
            resources.ApplyResources( this.cmdZX, "cmdZX" );
            this.cmdZX.Name = "cmdZX";
            this.cmdZX.UseVisualStyleBackColor = true;
            this.cmdZX.Click += new System.EventHandler( this.pressCancel );
            // 
            // cmdGB
            // 
            this.cmdGB.ImageKey = SingleSurvey.Properties.Resources.DefaultImageKey;
            resources.ApplyResources( this.cmdGB, "cmdGB" );
            this.cmdGB.Name = "cmdGB";
            this.cmdGB.UseVisualStyleBackColor = true;
            this.cmdGB.Click += new System.EventHandler( this.pressOk );
            // 
            // grEditLine
            // 
            this.grEditLine.Controls.Add( this.dgvPoints );
            this.grEditLine.Controls.Add( this.rdbEditLength );
            this.grEditLine.Controls.Add( this.rdbAllLength );
            this.grEditLine.Controls.Add( this.labNEditLineNum );
            this.grEditLine.Controls.Add( this.labTotal );
            resources.ApplyResources( this.grEditLine, "grEditLine" );
            this.grEditLine.Name = "grEditLine";
            this.grEditLine.TabStop = false;
            // 
            // dgvPoints
            // 
            this.dgvPoints.AllowUserToAddRows = false;
            this.dgvPoints.AllowUserToDeleteRows = false;
            resources.ApplyResources( this.dgvPoints, "dgvPoints" );
            this.dgvPoints.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvPoints.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvPoints.Name = "dgvPoints";
            this.dgvPoints.ReadOnly = true;
            this.dgvPoints.RowTemplate.Height = 23;
            this.dgvPoints.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvPoints.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler( this.dataGridView1_CellFormatting );
            // 
            // rdbEditLength
            // 
            resources.ApplyResources( this.rdbEditLength, "rdbEditLength" );
            this.rdbEditLength.Checked = true;
            this.rdbEditLength.Name = "rdbEditLength";
            this.rdbEditLength.TabStop = true;
            this.rdbEditLength.UseVisualStyleBackColor = true;
            // 
            // rdbAllLength
            // 
            resources.ApplyResources( this.rdbAllLength, "rdbAllLength" );
            this.rdbAllLength.Name = "rdbAllLength";
            this.rdbAllLength.UseVisualStyleBackColor = true;
            this.rdbAllLength.CheckedChanged += new System.EventHandler( this.DplyChange );
            // 
            // labNEditLineNum
            // 
            resources.ApplyResources( this.labNEditLineNum, "labNEditLineNum" );
            this.labNEditLineNum.ImageKey = SingleSurvey.Properties.Resources.DefaultImageKey;
            this.labNEditLineNum.Name = "labNEditLineNum";
            // 
            // labTotal
            // 
            resources.ApplyResources( this.labTotal, "labTotal" );
            this.labTotal.ImageKey = SingleSurvey.Properties.Resources.DefaultImageKey;
            this.labTotal.Name = "labTotal";
            // 
            // CatchLineEditForm
            // 
            resources.ApplyResources( this, "$this" );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add( this.grEditLine );
            this.Controls.Add( this.grPril );
            this.Controls.Add( this.grBaseLine );
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CatchLineEditForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.grBaseLine.ResumeLayout(false);
            this.grBaseLine.PerformLayout();
            ( (System.ComponentModel.ISupportInitialize)( this.numLineSR ) ).EndInit();
            ( (System.ComponentModel.ISupportInitialize)( this.numLineNO ) ).EndInit();
            this.grPril.ResumeLayout(false);
            this.grPril.PerformLayout();
            ( (System.ComponentModel.ISupportInitialize)( this.numEditLineSR ) ).EndInit();
            this.grEditLine.ResumeLayout(false);
            this.grEditLine.PerformLayout();
            ( (System.ComponentModel.ISupportInitialize)( this.dgvPoints ) ).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

    }

}
