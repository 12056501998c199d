/*
 * Keeps the control's lifetime: disposes its components container, keeps a one-character selection
 * on the next digit or 'E' in the edit box as its text changes, and fills lists and datum on load.
 */
using System;
using System.Windows.Forms;

namespace QUADATIA.CoordSetCE
{ 
  public partial class CoordSetCE : UserControl
  {
    // 覆盖基类中的Dispose函数
    protected override void Dispose(bool disposing)
    {
      // Only the managed components container is released on explicit disposal.
      if (disposing)
      {
        if (components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose(disposing);
    }

    #region TextChanged
    // 设置txtEditBox坐标信息改变事件响应函数
    private void txtEditBox_TextChanged(object sender, EventArgs e)
    {
      int pos = txtEditBox.SelectionStart;
      // Scans forward from the caret; for text "N12" with the caret at 0, the '1' at index 1 is
      // selected.
      while (pos < txtEditBox.Text.Length)
      {
        char c = txtEditBox.Text[pos];
        if ((c >= '0' && c <= '9') || c == 'E')
        {
          txtEditBox.SelectionStart = pos;
          txtEditBox.SelectionLength = 1;
          break;
        }
        pos++;
      }
      // With no match from the caret onward, selection wraps to the first character.
      if (txtEditBox.SelectionStart >= txtEditBox.Text.Length)
      {
        txtEditBox.SelectionStart = 0;
        txtEditBox.SelectionLength = 1;
      }
    }

    #endregion

    private void CoordSetCE_Load(object sender, EventArgs e)
    {
      LoadListsAndDatum(string.Empty);
    }
  }
}
