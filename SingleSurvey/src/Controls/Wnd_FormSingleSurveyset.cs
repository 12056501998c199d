/*
 * Settings form that starts the shared position input when created and stops it when closed. It
 * applies the theme through its three tool strips. It keeps latest-data fields filled by the same
 * kind of handlers as the status window, each of which only stores a reference taken from the
 * shared survey object. OnClosing calls PositionClose before detaching the five handlers and then
 * lets the base class finish closing.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using HCollector.Controls;
using HCollector.FunctionClass;
using HCollector.DataSturct;
using SurveyLib;
using System.IO.Ports;
using SingleSurveyLib;

namespace SingleSurvey.Controls
{
    public partial class Wnd_FormSingleSurveyset : Form
    {
        #region Constructor
        public Wnd_FormSingleSurveyset()
        {
            InitializeComponent();
            
            // The skin engine comes from a shared getter, and PositionRun starts position input on
            // the shared survey object, creating that object on first access.
            skinEngine1 = GlobalVariable.GetSkinEngine;
            GlobalData.SingleSurveyInfo.PositionRun();
        }
        #endregion
        #region FormClosing
        protected override void OnClosing(CancelEventArgs e)
        {
            GlobalData.SingleSurveyInfo.PositionClose();
            GlobalData.SingleSurveyInfo.PositionChanged -= new EventHandler(SurveyInfo_PositionChanged);
            GlobalData.SingleSurveyInfo.SingleSounderChanged -= new EventHandler(SingleSounder_Changed);
            GlobalData.SingleSurveyInfo.HeadingChanged -= new EventHandler(SurveyInfo_HeadingChanged);
            GlobalData.SingleSurveyInfo.RPHChanged -= new EventHandler(SurveyInfo_RPHChanged);
            GlobalData.SingleSurveyInfo.PPSChanged -= new EventHandler(SurveyInfo_PPSChanged);
            base.OnClosing(e);
        }
        #endregion
        #region ToolWind Style
        void ToolWind_Style(ThemeStyle stl)
        {
            tsMain.Refresh(stl);
            tsMenu.Refresh(stl);
            tsSingleSurvey.Refresh(stl);
        }
        #endregion
        #region Refresh

        public POS PosParams;
        public POS PPS;
        public SIMRADDepthData DepParams;
        public ADSDepthData ADSParams;
        public MultibeamData MultibeamParams;

        void SurveyInfo_PositionChanged(object sender, EventArgs e)
        {
            PosParams = (sender as BaseSurveyInfo).Position;
        }

        void SingleSounder_Changed(object sender, EventArgs e)
        {
            // HTY_HSD100 and EA_MT share one data slot; other sounder values leave every field
            // unchanged.
            switch ((sender as SingleSurveyInfo).SingleSounder)
            {
                case SurveySounder.HTY_HSD100:
                case SurveySounder.EA_MT:
                    DepParams = (sender as SingleSurveyInfo).SimradDepthData;
                    break;
                case SurveySounder.ADS100:
                    ADSParams = (sender as SingleSurveyInfo).ADSDepthData;
                    break;
                case SurveySounder.PhaseSonar:
                    MultibeamParams = (sender as SingleSurveyInfo).MultibeamData;
                    break;
            }
        }

        void SurveyInfo_HeadingChanged(object sender, EventArgs e)
        {
            // Heading, RPH and PPS events all store the same PPS reference, so the last event
            // wins.
            PPS = (sender as BaseSurveyInfo).PPS;
        }

        void SurveyInfo_RPHChanged(object sender, EventArgs e)
        {
            PPS = (sender as BaseSurveyInfo).PPS;
        }

        void SurveyInfo_PPSChanged(object sender, EventArgs e)
        {
            PPS = (sender as BaseSurveyInfo).PPS;
        }

        private Tool_DrawPoint tool_point;
        #endregion

        #region Navigation
        private Tool_DrawLine tool_line;
        #endregion

        #region Timer
        private int CurrentTime = 0;
        #endregion
    }
}
