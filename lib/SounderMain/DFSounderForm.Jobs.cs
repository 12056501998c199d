using System;
using System.Threading;
using System.Windows.Forms;
using HCollector.Controls;
using QUADATIA.TalsaTec.SounderCollection;
using RendaTo;
using static SounderMain.SounderForm;

namespace SounderMain
{
    /// <summary>
    /// DFSounderForm's handlers that no part holds: the serial mark line, the hot-key start and stop,
    /// the model and range updates, the data thread, and the print window's commands and print thread.
    /// </summary>
    public partial class DFSounderForm : SkinForm
    {
        /// <summary>
        /// A mark line read from the serial output port: as in SounderForm, the output format picks the
        /// parser (2 and 3 the static-pressure line, 7 the echo-overlay line), and the mark waits for the
        /// next sounding.
        /// </summary>
        private void ApplyMarkString(string markText)
        {
            if (StringEquals(markText, ""))
                return;
            currentMark = new MarkStruct();
            switch (GetOutputFormat(SounderConfig.Outputprm))
            {
                case 2:
                case 3:
                    currentMark = (MarkStruct)LookupFirst(dataFusionUnit, markText);
                    hasPendingUpdate = true;
                    break;
                case 7:
                    if (StringContains(markText, GetLocalizedText(2058)))
                    {
                        currentMark = (MarkStruct)LookupSecond(dataFusionUnit, markText);
                        hasPendingUpdate = true;
                    }
                    else
                    {
                        currentMark = null;
                    }
                    break;
            }
        }

        // Hot keys 109 and 110 press the first two toolbar buttons, as SounderForm's do.
        private void OnPlayClick(object sender, EventArgs e) { PerformItemClick(playButton2); }
        private void OnStopClick(object sender, EventArgs e) { PerformItemClick(playButton); }

        /// <summary>The channel model changed: the channels shown follow it.</summary>
        private void HandleModelEvent(object sender, EventArgs e) { UpdateSplitterLayout(); }

        /// <summary>The range changed in auto range: the range box shows the new one.</summary>
        private void OnGainChanged(object sender, EventArgs e) { commandComboBox.Text = GetRange(SounderConfig.DFControlCMD0).ToString(); }

        /// <summary>
        /// The data thread: waits for the sounder's data connection; tells the user when the data port
        /// can't be listened on.
        /// </summary>
        private void CheckServerConnection()
        {
            if (!ListenTcp(dfTCPServer))
            {
                ShowMessageBox(GetResourceFour(), GetMessageCaption(), MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
            }
        }

        /// <summary>
        /// The print window's commands: connect opens the USB printer, disconnect closes it and keeps its
        /// data for a reprint, start prints, cancel ends printing.
        /// </summary>
        private void UpdateConnectState()
        {
            switch (GetPrintCmd(printForm))
            {
                case ConnectCMD.Connect:
                    if (!OpenPrinter(highEchoDisplay.printDataFusion))
                    {
                        ShowMessageBox(GetResourceObject3(), GetMessageCaption(), MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
                        return;
                    }
                    SetPrintFormIsConnect(printForm, true);
                    RunPrintLoop();
                    break;
                case ConnectCMD.Disconnect:
                    ClosePrinter(highEchoDisplay.printDataFusion);
                    CompletePrinting();
                    break;
                case ConnectCMD.StartPrint:
                    ResumePrinting();
                    break;
                case ConnectCMD.CancelPrint:
                    MarkPrintReady();
                    break;
            }
        }

        /// <summary>
        /// The print thread: starts the printer's row building, then writes the queued rows while printing
        /// or its end text runs.
        /// </summary>
        private void UpdatePrintState()
        {
            try
            {
                PrinterInit(highEchoDisplay.printDataFusion);
                while (Printstaus == PrintStatus.Printing || Printstaus == PrintStatus.WaitingStop)
                {
                    PrinterPrint(highEchoDisplay.printDataFusion);
                    Thread.Sleep(20);
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
