/*
 * Small holder classes carry data into handlers with the (object, EventArgs) signature, so a
 * handler can later act on the main form using values stored in its fields. Each class keeps a
 * reference to the form, or an owner that has one, plus a payload. When called, a handler either
 * copies its payload into a form field or sends the form's latest GGA and RMC sentences through
 * SendOutputData. Those sends pass MarkNumber + 1 and either a survey record or a track point.
 */
using System;
using System.IO.Ports;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using HCollector.Controls;
using HCollector.FunctionClass;
using SingleSurvey.Controls;
using SingleSurveyLib;
using HCollector.DataSturct;
using Collector;
using QUADATIA.CommunicationLibrary;
using SurveyLib;
using Survey;
using DeviceDriver;

namespace SingleSurvey
{
    public partial class SurveyMainForm : BaseForm
    {
        /// <summary>
        /// The caller must set owner, with its form, before SendRecord runs, because the handler
        /// reads owner.form first.
        /// </summary>
        private sealed class RecordSender
        {
            public SingleRecord record;
            public SurveyMainForm.RecordSenderOwner owner;

            internal void SendRecord(object sender, EventArgs e)
            {
                SurveyMainForm form = owner.form;
                // The second argument is the line manager's MarkNumber plus one, so a MarkNumber
                // of 4 is sent as 5.
                if (form.lastGgaSentence != null)
                    form.SendOutputData(form.lastGgaSentence, ((SingleSurveyLineManager)form.surveyLineManager).MarkNumber + 1, record);
                // One RMC pass, whatever the number of output formats with IsUseRMC set: each pass
                // goes to every output.
                foreach (OutPortFormat s in form.outPortFormats)
                {
                    if (s.IsUseRMC)
                    {
                        // lastRmcSentence does not change inside the loop, so when it is null
                        // every format with IsUseRMC is skipped and no RMC data goes out.
                        if (form.lastRmcSentence == null)
                            continue;
                        form.SendOutputData(form.lastRmcSentence, ((SingleSurveyLineManager)form.surveyLineManager).MarkNumber + 1, record);
                        break;
                    }
                }
            }
        }

        private sealed class WaveUpdater
        {
            public SurveyMainForm form;
            public byte[] commData;

            internal void WaveChanged(object sender, EventArgs e)
            {
                // Only the array reference is assigned, so later writes to commData show up in
                // form.waveData.
                form.waveData = commData;
            }
        }

        private sealed class UsvUpdater
        {
            public SurveyMainForm form;
            public byte[] commData;

            internal void USVChanged(object sender, EventArgs e)
            {
                form.usvData = commData;
            }
        }

        private sealed partial class TrackSender
        {
            public SurveyMainForm form;
            public TrackRecord trackPos;
            public GPSInfo newGpsInfo;
            public string[] alarmInfo;
            public bool bMarkEvent;
            public SingleRecord lastRecord;

            /// <summary>
            /// Handlers A, B and C do the same thing: each passes the form's current SurveyInfo to
            /// NotifyHeadingChanged.
            /// </summary>
            internal void SurveyInfoHandlerA(object sender, EventArgs e)
            {
                NotifyHeadingChanged(form.SurveyInfo);
            }

            internal void SurveyInfoHandlerB(object sender, EventArgs e)
            {
                NotifyHeadingChanged(form.SurveyInfo);
            }

            internal void SurveyInfoHandlerC(object sender, EventArgs e)
            {
                NotifyHeadingChanged(form.SurveyInfo);
            }

            /// <summary>
            /// Follows the same GGA-then-single-RMC order as SendRecord, but sends trackPos instead
            /// of a SingleRecord.
            /// </summary>
            internal void SendTrack(object sender, EventArgs e)
            {
                if (form.lastGgaSentence != null)
                    form.SendOutputData(form.lastGgaSentence, ((SingleSurveyLineManager)form.surveyLineManager).MarkNumber + 1, trackPos);
                foreach (OutPortFormat m in form.outPortFormats)
                {
                    if (m.IsUseRMC)
                    {
                        if (form.lastRmcSentence == null)
                            continue;
                        form.SendOutputData(form.lastRmcSentence, ((SingleSurveyLineManager)form.surveyLineManager).MarkNumber + 1, trackPos);
                        break;
                    }
                }
            }
        }
    }

}
