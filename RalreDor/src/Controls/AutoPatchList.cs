/*
 * Scans the upgrade root, stores the file infos on the shared UpdateInfoSys instance, then writes
 * them to the patch list file in that root.
 */
namespace RalreDor.Controls
{
  using DataStruct;
  using DataStruct.Patch;
  using Function;
  using System.Windows.Forms;

  public partial class AutoPatchList : Form
  {
    public AutoPatchList()
    {
      this.InitializeComponent();
    }

    private void GeneratePatchListFile()
    {
      string listPath = (string) UpdateInfoSys.Instance.UpgradeRootUrl + PatchList.PatchListFile;
      // Must run before writing, since the next line writes this stored list.
      UpdateInfoSys.Instance.PatchInfos = InfoDetection.GetCurPathFileInfo((string) UpdateInfoSys.Instance.UpgradeRootUrl);
      GenFileProcess.CreatePatchInfoFile(listPath, UpdateInfoSys.Instance.PatchInfos);
    }
  }
}
