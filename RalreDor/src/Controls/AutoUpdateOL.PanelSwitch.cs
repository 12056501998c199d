using RalreDor.DataStruct;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace RalreDor.Controls
{
	public partial class AutoUpdateOL : Form
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void gZefEgBlWQ()
		{
			CheckStatus status = dB1A16oqPULHi29jFBA().CurStatus.CheckResult;

			// DownloadAbort shows the progress panel too, not the message panel.
			bool showProgress = status == CheckStatus.DownloadAbort
				|| status == CheckStatus.Download
				|| status == CheckStatus.Updating
				|| status == CheckStatus.Valiading;
			bool showLatest = status == CheckStatus.CurIsNew;
			bool showNewVersion = status == CheckStatus.FindANew;
			// Exactly one of the four flags is true, so only one panel is shown; any status not
			// listed above, including errors, falls through to the message panel.
			bool showMessage = !showProgress && !showLatest && !showNewVersion;

			dVM70XoQ2ElWnEbtB0j(PnlTitle, showMessage);
			dVM70XoQ2ElWnEbtB0j(PnlHistory, showLatest);
			dVM70XoQ2ElWnEbtB0j(PnlProgress, showProgress);
			dVM70XoQ2ElWnEbtB0j(PnlContent, showNewVersion);
		}
	}
}
