namespace QUADATIA.CoordSetCE
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    using QUADATIA.CoordLib;

/// <summary>
/// CoordSet参数多项式拟合编辑控件
/// </summary>
public class ctlParaPolyRegressionEditor : UserControl
{
        /// <summary>
        /// Null until PolyRegression is set, and both Show2UI and SaveFromUI read the coefficient
        /// groups through it.
        /// </summary>
        private ParaPolyRegression m_PolyRegression;
        private IContainer components;
        private Label label1;
        /// <summary>
        /// Each box is named after the group and term it edits (m_txtE10 pairs with E.A10), and
        /// Show2UI and SaveFromUI keep that pairing box by box.
        /// </summary>
        private TextBox m_txtN00;
        private Label label18;
        private TextBox m_txtN01;
        private Label label17;
        private TextBox m_txtN10;
        private Label label16;
        private TextBox m_txtN11;
        private Label label15;
        private TextBox m_txtE00;
        private Label label14;
        private TextBox m_txtE01;
        private Label label13;
        private TextBox m_txtE10;
        private Label label12;
        private TextBox m_txtE11;
        private Label label11;
        private TextBox m_txtU00;
        private Label label10;
        private TextBox m_txtU01;
        private Label label9;
        private TextBox m_txtU10;
        private Label label8;
        private TextBox m_txtU11;

    /// <summary>
    /// This holds a reference, not a copy, so SaveFromUI edits the caller's object directly.
    /// </summary>
    public ParaPolyRegression PolyRegression
    {
        get { return this.m_PolyRegression; }
        // Setting a new object does not refresh the text boxes, so call Show2UI afterwards to
        // display its values.
        set { this.m_PolyRegression = value; }
    }

    public ctlParaPolyRegressionEditor()
    {
        //
        // 必需的设计器支持
        //
        this.InitializeComponent();
    }

    /// <summary>
    /// Fields are written in order N, E, U. If one entry fails to parse, the fields before it
    /// already hold new values and the rest keep their old ones. The exception goes on to the
    /// caller, whose save then returns false. A null PolyRegression is caught here, and nothing is
    /// saved.
    /// </summary>
    public void SaveFromUI()
    {
        try
        {
            this.m_PolyRegression.N.A00 = this.ToDouble(this.m_txtN00.Text);
            this.m_PolyRegression.N.A01 = this.ToDouble(this.m_txtN01.Text);
            this.m_PolyRegression.N.A10 = this.ToDouble(this.m_txtN10.Text);
            this.m_PolyRegression.N.A11 = this.ToDouble(this.m_txtN11.Text);
            this.m_PolyRegression.E.A00 = this.ToDouble(this.m_txtE00.Text);
            this.m_PolyRegression.E.A01 = this.ToDouble(this.m_txtE01.Text);
            this.m_PolyRegression.E.A10 = this.ToDouble(this.m_txtE10.Text);
            this.m_PolyRegression.E.A11 = this.ToDouble(this.m_txtE11.Text);
            this.m_PolyRegression.U.A00 = this.ToDouble(this.m_txtU00.Text);
            this.m_PolyRegression.U.A01 = this.ToDouble(this.m_txtU01.Text);
            this.m_PolyRegression.U.A10 = this.ToDouble(this.m_txtU10.Text);
            this.m_PolyRegression.U.A11 = this.ToDouble(this.m_txtU11.Text);
        }
        catch (NullReferenceException)
        {
        }
    }

    public void Show2UI()
    {
        // Nothing here catches a null PolyRegression, unlike in SaveFromUI, so it must be set
        // before this is called.
        this.m_txtN00.Text = this.m_PolyRegression.N.A00.ToString();
        this.m_txtN01.Text = this.m_PolyRegression.N.A01.ToString();
        this.m_txtN10.Text = this.m_PolyRegression.N.A10.ToString();
        this.m_txtN11.Text = this.m_PolyRegression.N.A11.ToString();
        this.m_txtE00.Text = this.m_PolyRegression.E.A00.ToString();
        this.m_txtE01.Text = this.m_PolyRegression.E.A01.ToString();
        this.m_txtE10.Text = this.m_PolyRegression.E.A10.ToString();
        this.m_txtE11.Text = this.m_PolyRegression.E.A11.ToString();
        this.m_txtU00.Text = this.m_PolyRegression.U.A00.ToString();
        this.m_txtU01.Text = this.m_PolyRegression.U.A01.ToString();
        this.m_txtU10.Text = this.m_PolyRegression.U.A10.ToString();
        this.m_txtU11.Text = this.m_PolyRegression.U.A11.ToString();
    }

    /// <summary>
    /// Only an exactly empty string counts as zero. Whitespace or other text goes to double.Parse,
    /// which throws on invalid input. For example, "1,5" reads as 1.5 under a comma-decimal
    /// culture.
    /// </summary>
    private double ToDouble(string s)
    {
        // The comparison is exact, so a box the user has cleared saves as 0 rather than throwing.
        if (s == "")
        {
            return 0.0;
        }
        else
        {
            return double.Parse(s);
        }
    }

    /// <summary>
    /// Attached to ParentChanged of label18, label14 and label10 in InitializeComponent, so
    /// deleting this method also requires deleting those three subscriptions.
    /// </summary>
    private void label_ParentChanged(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// Subscribed to this control's own Click at the end of InitializeComponent, so that line must
    /// go if this method is removed.
    /// </summary>
    private void ctlParaPolyRegressionEditor_Click(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// Subscribed only to label12's Click, and its body is empty, so clicking that label has no
    /// effect.
    /// </summary>
    private void label12_Click(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// 清理所有正在使用的资源。
    /// </summary>
    /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
    protected override void Dispose(bool disposing)
    {
        // The components container is only created when the designer adds components, so it may be
        // null.
        if (disposing && (this.components != null))
        {
            this.components.Dispose();
        }
        // The base class must still release the control's handle and child controls.
        base.Dispose(disposing);
    }

    /// <summary>
    /// 设计器支持所需的方法 - 不要
    /// 使用代码编辑器修改此方法的内容。
    /// </summary>
    private void InitializeComponent()
    {
        ComponentResourceManager resources = new ComponentResourceManager(typeof(ctlParaPolyRegressionEditor));
        this.label1 = new Label();
        this.m_txtN00 = new TextBox();
        this.label18 = new Label();
        this.m_txtN01 = new TextBox();
        this.label17 = new Label();
        this.m_txtN10 = new TextBox();
        this.label16 = new Label();
        this.m_txtN11 = new TextBox();
        this.label15 = new Label();
        this.m_txtE00 = new TextBox();
        this.label14 = new Label();
        this.m_txtE01 = new TextBox();
        this.label13 = new Label();
        this.m_txtE10 = new TextBox();
        this.label12 = new Label();
        this.m_txtE11 = new TextBox();
        this.label11 = new Label();
        this.m_txtU00 = new TextBox();
        this.label10 = new Label();
        this.m_txtU01 = new TextBox();
        this.label9 = new Label();
        this.m_txtU10 = new TextBox();
        this.label8 = new Label();
        this.m_txtU11 = new TextBox();
        this.SuspendLayout();
        // 
        // label1
        // 
        this.label1.AccessibleDescription = null;
        this.label1.AccessibleName = null;
        resources.ApplyResources(this.label1, "label1");
        this.label1.Name = "label1";
        // 
        // m_txtN00
        // 
        this.m_txtN00.AccessibleDescription = null;
        this.m_txtN00.AccessibleName = null;
        resources.ApplyResources(this.m_txtN00, "m_txtN00");
        this.m_txtN00.BackgroundImage = null;
        this.m_txtN00.Name = "m_txtN00";
        // 
        // label18
        // 
        this.label18.AccessibleDescription = null;
        this.label18.AccessibleName = null;
        resources.ApplyResources(this.label18, "label18");
        this.label18.Name = "label18";
        this.label18.ParentChanged += new EventHandler(label_ParentChanged);
        // 
        // m_txtN01
        // 
        this.m_txtN01.AccessibleDescription = null;
        this.m_txtN01.AccessibleName = null;
        resources.ApplyResources(this.m_txtN01, "m_txtN01");
        this.m_txtN01.BackgroundImage = null;
        this.m_txtN01.Name = "m_txtN01";
        // 
        // label17
        // 
        this.label17.AccessibleDescription = null;
        this.label17.AccessibleName = null;
        resources.ApplyResources(this.label17, "label17");
        this.label17.Name = "label17";
        // 
        // m_txtN10
        // 
        this.m_txtN10.AccessibleDescription = null;
        this.m_txtN10.AccessibleName = null;
        resources.ApplyResources(this.m_txtN10, "m_txtN10");
        this.m_txtN10.BackgroundImage = null;
        this.m_txtN10.Name = "m_txtN10";
        // 
        // label16
        // 
        this.label16.AccessibleDescription = null;
        this.label16.AccessibleName = null;
        resources.ApplyResources(this.label16, "label16");
        this.label16.Name = "label16";
        // 
        // m_txtN11
        // 
        this.m_txtN11.AccessibleDescription = null;
        this.m_txtN11.AccessibleName = null;
        resources.ApplyResources(this.m_txtN11, "m_txtN11");
        this.m_txtN11.BackgroundImage = null;
        this.m_txtN11.Name = "m_txtN11";
        // 
        // label15
        // 
        this.label15.AccessibleDescription = null;
        this.label15.AccessibleName = null;
        resources.ApplyResources(this.label15, "label15");
        this.label15.Name = "label15";
        // 
        // m_txtE00
        // 
        this.m_txtE00.AccessibleDescription = null;
        this.m_txtE00.AccessibleName = null;
        resources.ApplyResources(this.m_txtE00, "m_txtE00");
        this.m_txtE00.BackgroundImage = null;
        this.m_txtE00.Name = "m_txtE00";
        // 
        // label14
        // 
        this.label14.AccessibleDescription = null;
        this.label14.AccessibleName = null;
        resources.ApplyResources(this.label14, "label14");
        this.label14.Name = "label14";
        this.label14.ParentChanged += new EventHandler(label_ParentChanged);
        // 
        // m_txtE01
        // 
        this.m_txtE01.AccessibleDescription = null;
        this.m_txtE01.AccessibleName = null;
        resources.ApplyResources(this.m_txtE01, "m_txtE01");
        this.m_txtE01.BackgroundImage = null;
        this.m_txtE01.Name = "m_txtE01";
        // 
        // label13
        // 
        this.label13.AccessibleDescription = null;
        this.label13.AccessibleName = null;
        resources.ApplyResources(this.label13, "label13");
        this.label13.Name = "label13";
        // 
        // m_txtE10
        // 
        this.m_txtE10.AccessibleDescription = null;
        this.m_txtE10.AccessibleName = null;
        resources.ApplyResources(this.m_txtE10, "m_txtE10");
        this.m_txtE10.BackgroundImage = null;
        this.m_txtE10.Name = "m_txtE10";
        // 
        // label12
        // 
        this.label12.AccessibleDescription = null;
        this.label12.AccessibleName = null;
        resources.ApplyResources(this.label12, "label12");
        this.label12.Name = "label12";
        this.label12.Click += new EventHandler(label12_Click);
        // 
        // m_txtE11
        // 
        this.m_txtE11.AccessibleDescription = null;
        this.m_txtE11.AccessibleName = null;
        resources.ApplyResources(this.m_txtE11, "m_txtE11");
        this.m_txtE11.BackgroundImage = null;
        this.m_txtE11.Name = "m_txtE11";
        // 
        // label11
        // 
        this.label11.AccessibleDescription = null;
        this.label11.AccessibleName = null;
        resources.ApplyResources(this.label11, "label11");
        this.label11.Name = "label11";
        // 
        // m_txtU00
        // 
        this.m_txtU00.AccessibleDescription = null;
        this.m_txtU00.AccessibleName = null;
        resources.ApplyResources(this.m_txtU00, "m_txtU00");
        this.m_txtU00.BackgroundImage = null;
        this.m_txtU00.Name = "m_txtU00";
        // 
        // label10
        // 
        this.label10.AccessibleDescription = null;
        this.label10.AccessibleName = null;
        resources.ApplyResources(this.label10, "label10");
        this.label10.Name = "label10";
        this.label10.ParentChanged += new EventHandler(label_ParentChanged);
        // 
        // m_txtU01
        // 
        this.m_txtU01.AccessibleDescription = null;
        this.m_txtU01.AccessibleName = null;
        resources.ApplyResources(this.m_txtU01, "m_txtU01");
        this.m_txtU01.BackgroundImage = null;
        this.m_txtU01.Name = "m_txtU01";
        // 
        // label9
        // 
        this.label9.AccessibleDescription = null;
        this.label9.AccessibleName = null;
        resources.ApplyResources(this.label9, "label9");
        this.label9.Name = "label9";
        // 
        // m_txtU10
        // 
        this.m_txtU10.AccessibleDescription = null;
        this.m_txtU10.AccessibleName = null;
        resources.ApplyResources(this.m_txtU10, "m_txtU10");
        this.m_txtU10.BackgroundImage = null;
        this.m_txtU10.Name = "m_txtU10";
        // 
        // label8
        // 
        this.label8.AccessibleDescription = null;
        this.label8.AccessibleName = null;
        resources.ApplyResources(this.label8, "label8");
        this.label8.Name = "label8";
        // 
        // m_txtU11
        // 
        this.m_txtU11.AccessibleDescription = null;
        this.m_txtU11.AccessibleName = null;
        resources.ApplyResources(this.m_txtU11, "m_txtU11");
        this.m_txtU11.BackgroundImage = null;
        this.m_txtU11.Name = "m_txtU11";
        // 
        // ctlParaPolyRegressionEditor
        // 
        this.AccessibleDescription = null;
        this.AccessibleName = null;
        resources.ApplyResources(this, "$this");
        this.AutoScaleMode = AutoScaleMode.Dpi;
        this.BackgroundImage = null;
        this.Controls.Add(this.m_txtU11);
        this.Controls.Add(this.m_txtE11);
        this.Controls.Add(this.m_txtN11);
        this.Controls.Add(this.label8);
        this.Controls.Add(this.label12);
        this.Controls.Add(this.label16);
        this.Controls.Add(this.m_txtU10);
        this.Controls.Add(this.m_txtE10);
        this.Controls.Add(this.m_txtN10);
        this.Controls.Add(this.label9);
        this.Controls.Add(this.label13);
        this.Controls.Add(this.label17);
        this.Controls.Add(this.m_txtU01);
        this.Controls.Add(this.m_txtE01);
        this.Controls.Add(this.m_txtN01);
        this.Controls.Add(this.label10);
        this.Controls.Add(this.label14);
        this.Controls.Add(this.label18);
        this.Controls.Add(this.m_txtU00);
        this.Controls.Add(this.label11);
        this.Controls.Add(this.m_txtE00);
        this.Controls.Add(this.label15);
        this.Controls.Add(this.m_txtN00);
        this.Controls.Add(this.label1);
        this.Name = "ctlParaPolyRegressionEditor";
        this.Click += new EventHandler(ctlParaPolyRegressionEditor_Click);
        this.ResumeLayout(false);
        PerformLayout();
    }
}
}
