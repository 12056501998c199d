/*
 * Declares delegate types nested in the partial form class, so events and handlers can share one
 * fixed signature per notification kind.
 */
using System.Collections.Concurrent;
using System.Net.Sockets;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using HCollector.DataSturct;

namespace SingleSurvey
{
    public partial class SurveyMainForm : Survey.BaseForm
    {
        public delegate void DogEventHandler(bool sender);
        public delegate void LayoutShowAsXMLEventHandler();
        public delegate void MyOwn();
        public delegate void ResetMapImportEventHandler();
        public delegate void SurveyEventHandler(SingleSurveyLib.SingleSurveyInfo sender);
        /// <summary>
        /// Only this delegate takes a sender object plus an argument object, the usual .NET event
        /// pattern.
        /// </summary>
        public delegate void TrackRecordHandler(object sender, TrackRecord e);
        public delegate void YawEventHandler(DataStruct.YawData sender);
    }
}
