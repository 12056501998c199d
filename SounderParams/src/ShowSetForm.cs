/*
 * Edits the shared SounderConfig display settings in place: line colours, visibility flags, scroll
 * speed, orientation and the echo colour scale. The constructor applies the theme colours to the
 * controls, and Load then fills them from the config through InitData. After that, each control's
 * handler writes its change straight back to SounderConfig.ShowSet or SounderConfig.ColorSet, so
 * edits take effect as soon as they are made. The picture box previews the colour scale. Paint
 * draws a 12-cell bar or a gradient strip depending on the current mode. Clicks, the three buttons
 * and the mode combo change ColorSet and invalidate the box so it redraws.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using HCollector.Controls;
using HCollector.DataSturct;
using SounderParams.Properties;
using QUADATIA.TalsaTec.SounderCollection;

namespace SounderParams;

/// <summary>
/// Apart from formSize and the controls, the form keeps no state of its own; every value it shows
/// is read from and written to SounderConfig.
/// </summary>
public class ShowSetForm : SkinForm
{
    /// <summary>
    /// Holds the form's size as recorded in the constructor, right after the designer layout is
    /// applied.
    /// </summary>
    private Size formSize;

    /// <summary>
    /// Dispose releases this container only when it has been set.
    /// </summary>
    private IContainer components = null;

    private Panel panel1;

    private GroupBox groupBox1;

    private CheckBox checkBox1;

    /// <summary>
    /// Label11 is the grid colour swatch, and clicking it opens the colour picker. Labels 2, 3, 4,
    /// 5 and 7 do the same for the wave, heave, draft, bottom-line and track-gate colours.
    /// </summary>
    private Label label11;

    private CheckBox checkBox5;

    private Label label5;

    private CheckBox checkBox3;

    private Label label7;

    private CheckBox checkBox9;

    private Label label4;

    private Label label2;

    private CheckBox checkBox2;

    private Label label3;

    private CheckBox checkBox6;

    private GroupBox groupBox2;

    private Button button2;

    private PictureBox pictureBox1;

    private Label label8;

    /// <summary>
    /// The selected index is cast directly to ColorScheme.ColorMode, and its handler is wired in
    /// InitData rather than here.
    /// </summary>
    private ComboBox comboBoxColorMode;

    /// <summary>
    /// Button3 picks the start colour of the custom ramp, which is entry 0. It is enabled only in
    /// the custom mode.
    /// </summary>
    private Button button3;

    /// <summary>
    /// Button4 picks the end colour of the custom ramp, which is entry 11. It is enabled only in
    /// the custom mode.
    /// </summary>
    private Button button4;

    private Label label1;

    /// <summary>
    /// Its five entries map, in order, to WaveVel values 1, 2, 4, -2 and -4.
    /// </summary>
    private ComboBox comboBoxSpeed;

    /// <summary>
    /// This has two entries, and index 0 stores IsAcross as true.
    /// </summary>
    private ComboBox comboBox2;

    private Label label6;

    /// <summary>
    /// This is standard WinForms disposal: owned components are released only when disposing is
    /// true, then the base form is disposed.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Builds the control tree and takes positions, texts and combo items from the form's
    /// resources, so the resource file decides the visible strings. It wires every handler except
    /// the colour-mode one. Layout is suspended while the tree is built and resumed innermost-last,
    /// so the controls lay out once at the end.
    /// </summary>
    private void InitializeComponent()
    {
        ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(ShowSetForm));
        panel1 = new Panel();
        groupBox1 = new GroupBox();
        comboBox2 = new ComboBox();
        label6 = new Label();
        comboBoxSpeed = new ComboBox();
        label1 = new Label();
        checkBox1 = new CheckBox();
        label11 = new Label();
        checkBox5 = new CheckBox();
        label5 = new Label();
        checkBox3 = new CheckBox();
        label7 = new Label();
        checkBox9 = new CheckBox();
        label4 = new Label();
        label2 = new Label();
        checkBox2 = new CheckBox();
        label3 = new Label();
        checkBox6 = new CheckBox();
        groupBox2 = new GroupBox();
        button2 = new Button();
        pictureBox1 = new PictureBox();
        label8 = new Label();
        comboBoxColorMode = new ComboBox();
        button3 = new Button();
        button4 = new Button();
        panel1.SuspendLayout();
        groupBox1.SuspendLayout();
        groupBox2.SuspendLayout();
        ((ISupportInitialize)pictureBox1).BeginInit();
        SuspendLayout();
        componentResourceManager.ApplyResources(panel1, "panel1");
        panel1.BackColor = SystemColors.Control;
        panel1.Controls.Add(groupBox1);
        panel1.Controls.Add(groupBox2);
        panel1.Name = "panel1";
        componentResourceManager.ApplyResources(groupBox1, "groupBox1");
        groupBox1.BackColor = SystemColors.Control;
        groupBox1.Controls.Add(comboBox2);
        groupBox1.Controls.Add(label6);
        groupBox1.Controls.Add(comboBoxSpeed);
        groupBox1.Controls.Add(label1);
        groupBox1.Controls.Add(checkBox1);
        groupBox1.Controls.Add(label11);
        groupBox1.Controls.Add(checkBox5);
        groupBox1.Controls.Add(label5);
        groupBox1.Controls.Add(checkBox3);
        groupBox1.Controls.Add(label7);
        groupBox1.Controls.Add(checkBox9);
        groupBox1.Controls.Add(label4);
        groupBox1.Controls.Add(label2);
        groupBox1.Controls.Add(checkBox2);
        groupBox1.Controls.Add(label3);
        groupBox1.Controls.Add(checkBox6);
        groupBox1.Name = "groupBox1";
        groupBox1.TabStop = false;
        componentResourceManager.ApplyResources(comboBox2, "comboBox2");
        comboBox2.DropDownStyle = ComboBoxStyle.DropDownList;
        comboBox2.FormattingEnabled = true;
        comboBox2.Items.AddRange(new object[2]
        {
            componentResourceManager.GetString("comboBox2.Items"),
            componentResourceManager.GetString("comboBox2.Items1")
        });
        comboBox2.Name = "comboBox2";
        comboBox2.SelectedIndexChanged += comboBox2_SelectedIndexChanged;
        componentResourceManager.ApplyResources(label6, "label6");
        label6.Name = "label6";
        componentResourceManager.ApplyResources(comboBoxSpeed, "comboBoxSpeed");
        comboBoxSpeed.DropDownStyle = ComboBoxStyle.DropDownList;
        comboBoxSpeed.FormattingEnabled = true;
        comboBoxSpeed.Items.AddRange(new object[5]
        {
            componentResourceManager.GetString("comboBoxSpeed.Items"),
            componentResourceManager.GetString("comboBoxSpeed.Items1"),
            componentResourceManager.GetString("comboBoxSpeed.Items2"),
            componentResourceManager.GetString("comboBoxSpeed.Items3"),
            componentResourceManager.GetString("comboBoxSpeed.Items4")
        });
        comboBoxSpeed.Name = "comboBoxSpeed";
        comboBoxSpeed.SelectedIndexChanged += comboBoxSpeed_SelectedIndexChanged;
        componentResourceManager.ApplyResources(label1, "label1");
        label1.Name = "label1";
        componentResourceManager.ApplyResources(checkBox1, "checkBox1");
        checkBox1.Name = "checkBox1";
        checkBox1.UseVisualStyleBackColor = true;
        checkBox1.CheckedChanged += checkBox_CheckedChanged;
        componentResourceManager.ApplyResources(label11, "label11");
        label11.BackColor = Color.Red;
        label11.Name = "label11";
        label11.Click += label11_Click;
        componentResourceManager.ApplyResources(checkBox5, "checkBox5");
        checkBox5.Name = "checkBox5";
        checkBox5.UseVisualStyleBackColor = true;
        checkBox5.CheckedChanged += checkBox_CheckedChanged;
        componentResourceManager.ApplyResources(label5, "label5");
        label5.BackColor = Color.Black;
        label5.Name = "label5";
        label5.Click += label5_Click;
        componentResourceManager.ApplyResources(checkBox3, "checkBox3");
        checkBox3.Name = "checkBox3";
        checkBox3.UseVisualStyleBackColor = true;
        checkBox3.CheckedChanged += checkBox_CheckedChanged;
        componentResourceManager.ApplyResources(label7, "label7");
        label7.BackColor = Color.Gray;
        label7.Name = "label7";
        label7.Click += label7_Click;
        componentResourceManager.ApplyResources(checkBox9, "checkBox9");
        checkBox9.Name = "checkBox9";
        checkBox9.UseVisualStyleBackColor = true;
        checkBox9.CheckedChanged += checkBox_CheckedChanged;
        componentResourceManager.ApplyResources(label4, "label4");
        label4.BackColor = Color.Brown;
        label4.Name = "label4";
        label4.Click += label4_Click;
        componentResourceManager.ApplyResources(label2, "label2");
        label2.BackColor = Color.Red;
        label2.Name = "label2";
        label2.Click += label2_Click;
        componentResourceManager.ApplyResources(checkBox2, "checkBox2");
        checkBox2.Name = "checkBox2";
        checkBox2.UseVisualStyleBackColor = true;
        checkBox2.CheckedChanged += checkBox_CheckedChanged;
        componentResourceManager.ApplyResources(label3, "label3");
        label3.BackColor = Color.DarkGreen;
        label3.Name = "label3";
        label3.Click += label3_Click;
        componentResourceManager.ApplyResources(checkBox6, "checkBox6");
        checkBox6.Name = "checkBox6";
        checkBox6.UseVisualStyleBackColor = true;
        checkBox6.CheckedChanged += checkBox_CheckedChanged;
        componentResourceManager.ApplyResources(groupBox2, "groupBox2");
        groupBox2.BackColor = SystemColors.Control;
        groupBox2.Controls.Add(button2);
        groupBox2.Controls.Add(pictureBox1);
        groupBox2.Controls.Add(label8);
        groupBox2.Controls.Add(comboBoxColorMode);
        groupBox2.Controls.Add(button3);
        groupBox2.Controls.Add(button4);
        groupBox2.Name = "groupBox2";
        groupBox2.TabStop = false;
        componentResourceManager.ApplyResources(button2, "button2");
        button2.Name = "button2";
        button2.UseVisualStyleBackColor = true;
        button2.Click += button2_Click;
        componentResourceManager.ApplyResources(pictureBox1, "pictureBox1");
        pictureBox1.Name = "pictureBox1";
        pictureBox1.TabStop = false;
        pictureBox1.Paint += pictureBox1_Paint;
        pictureBox1.MouseClick += pictureBox1_MouseClick;
        componentResourceManager.ApplyResources(label8, "label8");
        label8.Name = "label8";
        componentResourceManager.ApplyResources(comboBoxColorMode, "comboBoxColorMode");
        comboBoxColorMode.DropDownStyle = ComboBoxStyle.DropDownList;
        comboBoxColorMode.FormattingEnabled = true;
        comboBoxColorMode.Items.AddRange(new object[3]
        {
            componentResourceManager.GetString("comboBoxColorMode.Items"),
            componentResourceManager.GetString("comboBoxColorMode.Items1"),
            componentResourceManager.GetString("comboBoxColorMode.Items2")
        });
        comboBoxColorMode.Name = "comboBoxColorMode";
        componentResourceManager.ApplyResources(button3, "button3");
        button3.Name = "button3";
        button3.UseVisualStyleBackColor = true;
        button3.Click += button3_Click;
        componentResourceManager.ApplyResources(button4, "button4");
        button4.Name = "button4";
        button4.UseVisualStyleBackColor = true;
        button4.Click += button4_Click;
        componentResourceManager.ApplyResources(this, "$this");
        AutoScaleMode = AutoScaleMode.None;
        base.Controls.Add(panel1);
        FormBorderStyle = FormBorderStyle.None;
        Name = "ShowSetForm";
        ShowIcon = false;
        ShowInTaskbar = false;
        base.Load += ShowSetForm_Load;
        panel1.ResumeLayout(performLayout: false);
        groupBox1.ResumeLayout(performLayout: false);
        groupBox1.PerformLayout();
        groupBox2.ResumeLayout(performLayout: false);
        groupBox2.PerformLayout();
        ((ISupportInitialize)pictureBox1).EndInit();
        ResumeLayout(performLayout: false);
    }

    /// <summary>
    /// The theme is applied after InitializeComponent, because the designer code sets its own
    /// colours, which the theme then has to replace.
    /// </summary>
    public ShowSetForm()
    {
        InitializeComponent();
        // Double buffering with all painting in WM_PAINT reduces flicker when the form redraws.
        SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, value: true);
        formSize = Size;
        // The theme overrides the designer colours of every child, including the swatch labels.
        // InitData runs later, on Load, and puts the configured colours back on the swatches.
        foreach (Control control in groupBox1.Controls)
        {
            control.BackColor = HiMaxSys.themestyle.Backgroudcolor;
            control.ForeColor = HiMaxSys.themestyle.Text_forecolor;
        }
        foreach (Control control2 in groupBox2.Controls)
        {
            control2.BackColor = HiMaxSys.themestyle.Backgroudcolor;
            control2.ForeColor = HiMaxSys.themestyle.Text_forecolor;
        }
        // The loops above reach only the children of the group boxes, so the panel and both group
        // boxes are themed here.
        panel1.BackColor = HiMaxSys.themestyle.Backgroudcolor;
        groupBox1.BackColor = HiMaxSys.themestyle.Backgroudcolor;
        groupBox1.ForeColor = HiMaxSys.themestyle.Text_forecolor;
        groupBox2.BackColor = HiMaxSys.themestyle.Backgroudcolor;
        groupBox2.ForeColor = HiMaxSys.themestyle.Text_forecolor;
    }

    /// <summary>
    /// Copies the config into the controls and returns false if any step throws. Setting Checked
    /// and SelectedIndex raises the handlers that are already wired, and these write the same
    /// values back to the config. The speed fallback is the one case where the stored value
    /// changes.
    /// </summary>
    private bool InitData()
    {
        try
        {
            label2.BackColor = SounderConfig.ShowSet.WaveColor;
            checkBox2.Checked = SounderConfig.ShowSet.IsShowWave;
            label3.BackColor = SounderConfig.ShowSet.HeaveLineColor;
            checkBox6.Checked = SounderConfig.ShowSet.IsShowHeave;
            label4.BackColor = SounderConfig.ShowSet.DraftColor;
            checkBox9.Checked = SounderConfig.ShowSet.IsShowDraft;
            // The colour-mode handler is attached here, not in the designer code, and only after the
            // stored mode is selected, so loading keeps the stored ramp. Later changes of the mode
            // rebuild it: preset colours for the traditional and cool-warm modes, or a fresh blend
            // from entries 0 and 11 for the custom mode.
            // The combo item order must match the ColorScheme.ColorMode values, because the index
            // and the enum are cast into each other here and in the mode handler.
            comboBoxColorMode.SelectedIndex = (int)SounderConfig.ColorSet.ColorName;
            // Both range buttons are enabled only when the stored mode is the custom mode,
            // Colors2.
            button4.Enabled = SounderConfig.ColorSet.ColorName == ColorScheme.ColorMode.Colors2;
            button3.Enabled = button4.Enabled;
            comboBoxColorMode.SelectedIndexChanged += comboBoxColorMode_SelectedIndexChanged;
            label5.BackColor = SounderConfig.ShowSet.BottomLineColor;
            checkBox5.Checked = SounderConfig.ShowSet.IsShowBottomLine;
            label7.BackColor = SounderConfig.ShowSet.TrackGateColor;
            checkBox3.Checked = SounderConfig.ShowSet.IsShowTrack;
            label11.BackColor = SounderConfig.ShowSet.GridColor;
            checkBox1.Checked = SounderConfig.ShowSet.IsShowGrid;
            // Forces a repaint so the preview shows the loaded ColorSet.
            pictureBox1.Invalidate();
            // This raises the comboBox2 handler, which stores the same IsAcross value back.
            comboBox2.SelectedIndex = SounderConfig.ShowSet.IsAcross ? 0 : 1;
            // The speeds are compared exactly. Any value other than 2, 4, -2 or -4 selects index
            // 0, and the speed handler then stores 1.0 in its place.
            if (SounderConfig.ShowSet.WaveVel == 2.0)
            {
                comboBoxSpeed.SelectedIndex = 1;
            }
            else if (SounderConfig.ShowSet.WaveVel == 4.0)
            {
                comboBoxSpeed.SelectedIndex = 2;
            }
            else if (SounderConfig.ShowSet.WaveVel == -2.0)
            {
                comboBoxSpeed.SelectedIndex = 3;
            }
            else if (SounderConfig.ShowSet.WaveVel == -4.0)
            {
                comboBoxSpeed.SelectedIndex = 4;
            }
            else
            {
                comboBoxSpeed.SelectedIndex = 0;
            }
            return true;
        }
        catch
        {
            return false;
        }
    }

    /// <summary>
    /// The dialog result is ignored. On Cancel the dialog keeps the colour passed in, so the caller
    /// writes back the unchanged value.
    /// </summary>
    private Color GetColor(Color ColorName)
    {
        ColorDialog colorDialog = new ColorDialog();
        colorDialog.AllowFullOpen = true;
        colorDialog.FullOpen = true;
        colorDialog.ShowHelp = true;
        colorDialog.Color = ColorName;
        // ShowDialog blocks until the picker closes, so callers get the colour synchronously.
        colorDialog.ShowDialog();
        return colorDialog.Color;
    }

    /// <summary>
    /// The picker opens seeded with the current wave colour. The result goes to the config first
    /// and then to the swatch. The other swatch handlers below follow this pattern for their own
    /// settings.
    /// </summary>
    private void label2_Click(object sender, EventArgs e)
    {
        Color waveColor = GetColor(SounderConfig.ShowSet.WaveColor);
        SounderConfig.ShowSet.WaveColor = waveColor;
        label2.BackColor = waveColor;
    }

    private void label3_Click(object sender, EventArgs e)
    {
        Color heaveLineColor = GetColor(SounderConfig.ShowSet.HeaveLineColor);
        SounderConfig.ShowSet.HeaveLineColor = heaveLineColor;
        label3.BackColor = heaveLineColor;
    }

    private void label4_Click(object sender, EventArgs e)
    {
        Color draftColor = GetColor(SounderConfig.ShowSet.DraftColor);
        SounderConfig.ShowSet.DraftColor = draftColor;
        label4.BackColor = draftColor;
    }

    private void label5_Click(object sender, EventArgs e)
    {
        Color bottomLineColor = GetColor(SounderConfig.ShowSet.BottomLineColor);
        SounderConfig.ShowSet.BottomLineColor = bottomLineColor;
        label5.BackColor = bottomLineColor;
    }

    private void label7_Click(object sender, EventArgs e)
    {
        Color trackGateColor = GetColor(SounderConfig.ShowSet.TrackGateColor);
        SounderConfig.ShowSet.TrackGateColor = trackGateColor;
        label7.BackColor = trackGateColor;
    }

    private void label11_Click(object sender, EventArgs e)
    {
        Color gridColor = GetColor(SounderConfig.ShowSet.GridColor);
        SounderConfig.ShowSet.GridColor = gridColor;
        label11.BackColor = gridColor;
    }

    /// <summary>
    /// Paints entries 0 to 11 of ColorSingal as equal cells onto the picture box's device context,
    /// so the array must hold at least 12 colours. For example, a 240-pixel box gives 20-pixel
    /// cells at x = 0, 20, …, 220.
    /// </summary>
    private void DrawColorBar(IntPtr hdc)
    {
        // Float division keeps fractional widths. A 250-pixel box gives cells about 20.83 pixels
        // wide, so the last cell ends exactly at the right edge.
        float width = (float)pictureBox1.Width / 12f;
        float height = pictureBox1.Height;
        using (Bitmap image = new Bitmap(pictureBox1.Width, pictureBox1.Height))
        {
            using (Graphics graphics = Graphics.FromImage(image))
            {
                for (int i = 0; i < 12; i++)
                {
                    // The labels run from 8% to 96% in steps of 8.
                    int percent = (i + 1) * 8;
                    graphics.FillRectangle(new SolidBrush(SounderConfig.ColorSet.ColorSingal[i]), width * (float)i, 0f, width, height);
                    // The gray text is drawn 1 pixel to the right, under the black text, to give a
                    // shadow.
                    graphics.DrawString(percent.ToString() + Environment.NewLine + "%", new Font("SimSun", 12f), Brushes.Gray, width * (float)i + 1f, 0f);
                    graphics.DrawString(percent.ToString() + Environment.NewLine + "%", new Font("SimSun", 12f), Brushes.Black, width * (float)i, 0f);
                }
            }
            // The bar is drawn off-screen and copied in a single DrawImage, so the strip is not
            // seen half drawn.
            Graphics target = Graphics.FromHdc(hdc);
            // The target is cleared before the bitmap is copied over the whole box.
            target.Clear(Color.White);
            target.DrawImage(image, new Point(0, 0));
            // Only the Graphics made from the handle is disposed here; the handle itself is
            // released by the Paint handler.
            target.Dispose();
        }
    }

    /// <summary>
    /// Fills one horizontal gradient per pair of neighbouring GradientColorSingal entries. With
    /// fewer than two entries the loop does nothing and the box stays white.
    /// </summary>
    private void DrawGradientBar(IntPtr hdc)
    {
        // Each segment is a quarter of the strip. With a five-entry array, the four segments span
        // it exactly and are labelled 25, 50, 75 and 100%.
        float width = (float)pictureBox1.Width / 4f;
        float height = pictureBox1.Height;
        using (Bitmap image = new Bitmap(pictureBox1.Width, pictureBox1.Height))
        {
            using (Graphics graphics = Graphics.FromImage(image))
            {
                for (int i = 0; i < SounderConfig.ColorSet.GradientColorSingal.Length - 1; i++)
                {
                    // Integer division gives the segment's upper bound as a whole percentage.
                    int num = (i + 1) * 100 / (SounderConfig.ColorSet.GradientColorSingal.Length - 1);
                    RectangleF rectangleF = new RectangleF(width * (float)i, 0f, width, height);
                    // An angle of 0 runs the blend left to right, from entry i at the segment's
                    // left edge to entry i + 1 at its right edge.
                    using (LinearGradientBrush brush = new LinearGradientBrush(rectangleF, SounderConfig.ColorSet.GradientColorSingal[i], SounderConfig.ColorSet.GradientColorSingal[i + 1], 0f))
                    {
                        graphics.FillRectangle(brush, rectangleF);
                    }
                    StringFormat stringFormat = new StringFormat();
                    stringFormat.Alignment = StringAlignment.Center;
                    stringFormat.LineAlignment = StringAlignment.Center;
                    // Both strings are centred in the same rectangle, so the black text is drawn
                    // at the same spot as the gray text.
                    graphics.DrawString(num + "%", new Font("SimSun", 12f), Brushes.Gray, rectangleF, stringFormat);
                    graphics.DrawString(num + "%", new Font("SimSun", 12f), Brushes.Black, rectangleF, stringFormat);
                    stringFormat.Dispose();
                }
            }
            Graphics target = Graphics.FromHdc(hdc);
            target.Clear(Color.White);
            target.DrawImage(image, new Point(0, 0));
            target.Dispose();
        }
    }

    private void pictureBox1_MouseClick(object sender, MouseEventArgs e)
    {
        // Cells can be picked by clicking only in the traditional mode. With a 240-pixel strip
        // each cell is 20 pixels, so X = 45 picks cell 2. A click exactly on a boundary matches no
        // cell, because both comparisons are strict.
        if (SounderConfig.ColorSet.ColorName == ColorScheme.ColorMode.Colors)
        {
            int num = 0;
            while (true)
            {
                if (num < 12)
                {
                    // This uses the same cell width as DrawColorBar, so a click maps to the cell
                    // that is drawn under the pointer.
                    float num2 = (float)pictureBox1.Width / 12f;
                    if (num * num2 < (float)e.X && (float)e.X < (float)(num + 1) * num2)
                    {
                        // The picker is seeded with the clicked cell's colour. The result replaces
                        // that entry in the config array in place, and the box is repainted.
                        Color color = GetColor(SounderConfig.ColorSet.ColorSingal[num]);
                        SounderConfig.ColorSet.ColorSingal[num] = color;
                        pictureBox1.Invalidate();
                        break;
                    }
                    num++;
                    continue;
                }
                // This is reached when no cell contains the click, so nothing changes.
                return;
            }
        }
    }

    private void button2_Click(object sender, EventArgs e)
    {
        // Setting the index raises SelectedIndexChanged only when it actually changes. The reset
        // below therefore runs explicitly, so the defaults are restored even when index 0 was
        // already selected.
        comboBoxColorMode.SelectedIndex = 0;
        // A new ColorScheme supplies the default arrays, and its ColorSingal array becomes the
        // config's array.
        ColorScheme colorScheme = new ColorScheme();
        SounderConfig.ColorSet.ColorName = ColorScheme.ColorMode.Colors;
        SounderConfig.ColorSet.ColorSingal = colorScheme.ColorSingal;
        pictureBox1.Invalidate();
    }

    private void pictureBox1_Paint(object sender, PaintEventArgs e)
    {
        // Every mode other than cool-warm, including the custom mode, is drawn as the 12-cell bar
        // from ColorSingal.
        if (SounderConfig.ColorSet.ColorName != ColorScheme.ColorMode.GradientColor)
        {
            // GetHdc locks the paint Graphics until the ReleaseHdc call below, so the draw methods
            // work only through the handle.
            DrawColorBar(e.Graphics.GetHdc());
        }
        else
        {
            DrawGradientBar(e.Graphics.GetHdc());
        }
        // ReleaseHdc must follow GetHdc before the Graphics is used again or the paint ends.
        e.Graphics.ReleaseHdc();
    }

    /// <summary>
    /// Blends a straight line from entry 0 to entry 11. Each step is truncated toward zero, so the
    /// last entry can fall short of the chosen end colour. For example, R from 0 to 255 gives a
    /// step of 23, so entry 11 becomes 253. Channels stay within 0..255.
    /// </summary>
    private Color[] ColorSetMidNont()
    {
        Color[] array = new Color[12];
        int stepR = (SounderConfig.ColorSet.ColorSingal[11].R - SounderConfig.ColorSet.ColorSingal[0].R) / 11;
        int stepG = (SounderConfig.ColorSet.ColorSingal[11].G - SounderConfig.ColorSet.ColorSingal[0].G) / 11;
        int stepB = (SounderConfig.ColorSet.ColorSingal[11].B - SounderConfig.ColorSet.ColorSingal[0].B) / 11;
        for (int i = 0; i < 12; i++)
        {
            // Alpha is always 255, so the ramp is opaque even if the end colours were not. For
            // example, a start of (0,0,0) and an end of (100,50,0) give steps of 9 and 4, so entry
            // 11 becomes (99,44,0).
            array[i] = Color.FromArgb(255, SounderConfig.ColorSet.ColorSingal[0].R + stepR * i, SounderConfig.ColorSet.ColorSingal[0].G + stepG * i, SounderConfig.ColorSet.ColorSingal[0].B + stepB * i);
        }
        return array;
    }

    /// <summary>
    /// Stores the new mode, then reloads the colours that mode uses and sets the range buttons to
    /// match. An index that matches none of the three modes still stores the mode but leaves the
    /// colour arrays unchanged.
    /// </summary>
    private void comboBoxColorMode_SelectedIndexChanged(object sender, EventArgs e)
    {
        SounderConfig.ColorSet.ColorName = (ColorScheme.ColorMode)comboBoxColorMode.SelectedIndex;
        if (SounderConfig.ColorSet.ColorName == ColorScheme.ColorMode.Colors2)
        {
            button4.Enabled = true;
            button3.Enabled = true;
            // The blend reads entries 0 and 11 of the current ColorSingal. On a switch from the
            // traditional mode, these are that mode's end colours.
            SounderConfig.ColorSet.ColorSingal = ColorSetMidNont();
        }
        else if (SounderConfig.ColorSet.ColorName == ColorScheme.ColorMode.Colors)
        {
            // Switching to the traditional mode discards per-cell edits and reloads the
            // ColorScheme defaults.
            ColorScheme colorScheme = new ColorScheme();
            SounderConfig.ColorSet.ColorName = ColorScheme.ColorMode.Colors;
            SounderConfig.ColorSet.ColorSingal = colorScheme.ColorSingal;
            button4.Enabled = false;
            button3.Enabled = false;
        }
        else if (SounderConfig.ColorSet.ColorName == ColorScheme.ColorMode.GradientColor)
        {
            // The cool-warm mode reloads only GradientColorSingal and leaves ColorSingal as it
            // was.
            ColorScheme colorScheme2 = new ColorScheme();
            SounderConfig.ColorSet.ColorName = ColorScheme.ColorMode.GradientColor;
            SounderConfig.ColorSet.GradientColorSingal = colorScheme2.GradientColorSingal;
            button4.Enabled = false;
            button3.Enabled = false;
        }
        // The repaint picks the bar style from the mode just stored.
        pictureBox1.Invalidate();
    }

    private void button4_Click(object sender, EventArgs e)
    {
        // The endpoint is stored first because the blend reads entries 0 and 11 from the config.
        Color color = GetColor(SounderConfig.ColorSet.ColorSingal[11]);
        SounderConfig.ColorSet.ColorSingal[11] = color;
        SounderConfig.ColorSet.ColorSingal = ColorSetMidNont();
        pictureBox1.Invalidate();
    }

    /// <summary>
    /// This mirrors button4 for the start entry: entry 0 is stored before the blend, because the
    /// blend reads it from the config.
    /// </summary>
    private void button3_Click(object sender, EventArgs e)
    {
        Color color = GetColor(SounderConfig.ColorSet.ColorSingal[0]);
        SounderConfig.ColorSet.ColorSingal[0] = color;
        SounderConfig.ColorSet.ColorSingal = ColorSetMidNont();
        pictureBox1.Invalidate();
    }

    /// <summary>
    /// One handler serves all visibility boxes. The sender is matched by reference, and any other
    /// sender is ignored.
    /// </summary>
    private void checkBox_CheckedChanged(object sender, EventArgs e)
    {
        if (sender == checkBox2)
        {
            SounderConfig.ShowSet.IsShowWave = checkBox2.Checked;
        }
        else if (sender == checkBox6)
        {
            SounderConfig.ShowSet.IsShowHeave = checkBox6.Checked;
        }
        else if (sender == checkBox5)
        {
            SounderConfig.ShowSet.IsShowBottomLine = checkBox5.Checked;
        }
        else if (sender == checkBox3)
        {
            SounderConfig.ShowSet.IsShowTrack = checkBox3.Checked;
        }
        else if (sender == checkBox1)
        {
            SounderConfig.ShowSet.IsShowGrid = checkBox1.Checked;
        }
        else if (sender == checkBox9)
        {
            SounderConfig.ShowSet.IsShowDraft = checkBox9.Checked;
        }
    }

    /// <summary>
    /// Docks the form to fill its parent and then loads the config.
    /// </summary>
    private void ShowSetForm_Load(object sender, EventArgs e)
    {
        // The size is read before Dock is set and restored after it.
        Size size = Size;
        Dock = DockStyle.Fill;
        Size = size;
        // InitData catches every exception, so the fields set before the failure keep their new
        // values.
        if (!InitData())
        {
            // The message text comes from the project resources and is shown once, whatever field
            // failed.
            MessageBox.Show(Resources.GetLoadFailedMessage());
        }
    }

    private void comboBoxSpeed_SelectedIndexChanged(object sender, EventArgs e)
    {
        // These indices must stay in step with the mapping in InitData. The negative values are
        // the reversed scroll speeds.
        switch (comboBoxSpeed.SelectedIndex)
        {
            // Index 0 is also where InitData falls back for unmatched speeds, so that fallback
            // stores 1.0.
            case 0:
                SounderConfig.ShowSet.WaveVel = 1.0;
                break;
            case 1:
                SounderConfig.ShowSet.WaveVel = 2.0;
                break;
            case 2:
                SounderConfig.ShowSet.WaveVel = 4.0;
                break;
            case 3:
                SounderConfig.ShowSet.WaveVel = -2.0;
                break;
            case 4:
                SounderConfig.ShowSet.WaveVel = -4.0;
                break;
        }
    }

    private void comboBox2_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Index 0 means across, and any other index means not across.
        SounderConfig.ShowSet.IsAcross = comboBox2.SelectedIndex == 0;
    }
}
