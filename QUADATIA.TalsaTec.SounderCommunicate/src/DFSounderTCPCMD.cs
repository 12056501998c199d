/*
 * Turns three fixed command texts into ASCII byte arrays. Each call encodes the text again, so
 * each caller gets its own array and no state is kept between calls.
 */
using System.Text;

namespace QUADATIA.TalsaTec.SounderCommunicate
{
    /// <summary>
    /// DFSounder Tcp命令
    /// </summary>
    public class DFSounderTCPCMD
    {
        /// <summary>
        /// 开始请求波形命令
        /// </summary>
        public byte[] BeginRequstWaveCMD()
        {
            return Encoding.ASCII.GetBytes("GPSetIP192.168.1.161");
        }

        /// <summary>
        /// 结束请求波形命令
        /// </summary>
        public byte[] EndRequstWaveCMD()
        {
            return Encoding.ASCII.GetBytes("GPSetIP192.168.2.161");
        }

        /// <summary>
        /// 请求状态命令
        /// </summary>
        public byte[] RequstStatusCMD()
        {
            return Encoding.ASCII.GetBytes("GPSetIP192.168.3.161");
        }

    }
}
