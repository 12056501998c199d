/*
 * Picks which one of four panels the update form shows, based on the current update-check result.
 */
using RalreDor.DataStruct;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace RalreDor.Controls
{
	public partial class AutoUpdateOL : Form
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ShowStatusPanel()
		{
			CheckStatus status = GetUpdateInfo().CurStatus.CheckResult;

			// The four in-progress statuses, including an aborted download, all share the progress
			// panel.
			bool showProgress = status == CheckStatus.DownloadAbort
				|| status == CheckStatus.Download
				|| status == CheckStatus.Updating
				|| status == CheckStatus.Valiading;
			bool showLatest = status == CheckStatus.CurIsNew;
			bool showNewVersion = status == CheckStatus.FindANew;
			// Any other status falls back to the message panel, so exactly one of the four flags
			// is true.
			bool showMessage = !showProgress && !showLatest && !showNewVersion;

			SetControlVisible(PnlTitle, showMessage);
			SetControlVisible(PnlHistory, showLatest);
			SetControlVisible(PnlProgress, showProgress);
			SetControlVisible(PnlContent, showNewVersion);
		}
	}
}
