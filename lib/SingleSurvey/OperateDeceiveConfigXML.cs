using System.IO;

namespace SingleSurvey
{
    public partial class OperateDeceiveConfigXML
    {
        /// <summary>Reads the device offsets of the datum a portable system names (its configuration file).</summary>
        public void getRecvDatumDatas(string datumPoint)
        {
            if (!string.IsNullOrEmpty(datumPoint) && File.Exists(datumPoint))
            {
                ReadXML(datumPoint);
            }
        }
    }
}
