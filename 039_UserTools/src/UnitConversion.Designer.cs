using System.ComponentModel;
using System.Windows.Forms;
using HCollector.Controls;

namespace UserTools;
public partial class UnitConversion : Form
{
    private IContainer components;

    private Button Calculate;

    private Label labelControl1;

    private ComboBox Type_value;

    private Label labelControl2;

    private ComboBox From_value;

    private Label labelControl3;

    private Label labelControl5;

    private ComboBox To_value;

    private Label labelControl6;

    private CoordTextBox SourceCoord;

    private CoordTextBox ResultCoord;

    private NumericUpDown SourceValue;

    private NumericUpDown ResultValue;
}
