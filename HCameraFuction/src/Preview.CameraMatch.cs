/*
 * Checks whether a camera configuration's DVR IP address exactly matches the IP selected in the
 * device combo box.
 */
using HCollector.DataSturct;
using HCollector.FunctionClass;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace HCameraFuction
{
	public partial class Preview : DockContent
	{
		private bool MatchesSelectedCamera(CamcraConfig o)
		{
			string text = o.DVRIPAddress;
			// With nothing selected, SelectedItem is null and this call throws.
			string b = this.deviceIpComboBox.SelectedItem.ToString();
			return text == b;
		}
	}
}
