/*
 * Holds the single SingleSurveyInfo shared across the program, built lazily on first read from
 * Survey.ini under GlobalVariable.ConfigPath.
 */
using HCollector.DataSturct;
using SingleSurvey.Properties;
using HCollector.Controls;
using System.Windows.Forms;
using HCollector.FunctionClass;

namespace SingleSurvey
{
    /// <summary>
    /// 系统进程中对全局变量的统一管理
    /// </summary>
    public class GlobalData
    {
        #region 三参数声明及变量
        private static SingleSurveyInfo m_singlesurveyinfo = null;
        /// <summary>
        /// 单点测量中的全局变量
        /// </summary>
        public static SingleSurveyInfo SingleSurveyInfo
        {
            set { m_singlesurveyinfo = value; }
            get
            {
                // After the setter stores null, the next read builds a fresh instance from the
                // same file; handlers attached to the old instance stay on the old one.
                if (m_singlesurveyinfo == null)
                {
                    m_singlesurveyinfo = new SingleSurveyInfo(GlobalVariable.ConfigPath + "Survey.ini");
                }
                return m_singlesurveyinfo;
            }
        }
        #endregion
    }
}
