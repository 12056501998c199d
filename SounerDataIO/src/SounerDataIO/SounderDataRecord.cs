/*
 * Writes sounder wave data to one file: the constructor tries to open the file up to ten times,
 * and the Start, Stop and End methods then set Status while AddRecord writes data. AddRecord
 * passes data to the file whatever Status holds. StopRecord flushes the buffer and leaves the file
 * open, while EndRecord flushes it and then closes it.
 */
using QUADATIA.TalsaTec.SounderCollection;
using QUADATIA.TalsaTec.SounderDataIO;
using HCollector.FunctionClass;
using SounerDataIO.Properties;

namespace SounerDataIO
{
    namespace _1.DataRecord
    {
        /// <summary>
        /// 声纳原始数据记录类
        /// </summary>
        public class SounderDataRecord
        {
            /// <summary>
            /// 全局变量
            /// </summary>
            SounderDataFile m_SounderFile;
            /// <summary>
            /// 声纳数据文件
            /// </summary>
            public string DataPath { get; set; }
            /// <summary>
            /// 数据记录器状态
            /// </summary>
            public DataRecordStatus Status { get; private set; }
            /// <summary>
            /// 声纳数据文件
            /// </summary>
            /// <param name="fileName">声纳数据文件</param>
            /// <param name="mode">文件操作方式</param>
            public SounderDataRecord(string fileName, OpenMode mode)
            {
                DataPath = fileName;
                m_SounderFile = new SounderDataFile();
                // i is declared outside the loop so its final value can show after the loop
                // whether any open attempt succeeded.
                int i = 0;
                for (; i < 10; ++i)
                {
                    if (m_SounderFile.Open(DataPath, mode))
                        break;
                }
                // i reaches 10 only when all ten Open calls returned false; if the third attempt
                // succeeds, the break leaves i at 2 and no warning is shown.
                if (10 == i)
                {
                    System.Windows.Forms.MessageBox.Show(Resources.Warning_FileOpenFailed, Resources.Caption_Warning, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.MessageBoxOptions.DefaultDesktopOnly);
                }
                // Status is set to None even when every open failed, so the object is still built
                // and keeps the unopened file.
                Status = DataRecordStatus.None;
            }
            /// <summary>
            /// 启动声纳数据记录功能
            /// </summary>
            /// <returns>如果正确启动记录则返回真</returns>
            public bool StartRecord()
            {
                if (null == m_SounderFile)
                    return false;
                Status = DataRecordStatus.Recording;
                return true;
            }
            /// <summary>
            /// 添加一个数据记录
            /// </summary>
            /// <param name="data">波形数据</param>
            /// <returns>添加记录成功返回真值</returns>
            public bool AddRecord(WaveData data)
            {
                if (null == m_SounderFile)
                    return false;
                // The result comes straight from the file's Write call.
                return m_SounderFile.Write(data);
            }
            /// <summary>
            /// 停止数据记录器
            /// </summary>
            /// <returns>如果正确停止记录则返回真</returns>
            public bool StopRecord()
            {
                if (null == m_SounderFile)
                    return false;
                Status = DataRecordStatus.Stop;
                // Flushes without closing, so the same file can take more records later.
                m_SounderFile.FlushBuffer();
                return true;
            }
            /// <summary>
            /// 终止数据记录器
            /// </summary>
            /// <returns>如果正确终止记录则返回真</returns>
            public bool EndRecord()
            {
                if (null == m_SounderFile)
                    return false;
                Status = DataRecordStatus.End;
                // The flush runs before Close so it happens while the file is still open.
                m_SounderFile.FlushBuffer();
                m_SounderFile.Close();
                return true;
            }
        }
    }
}
