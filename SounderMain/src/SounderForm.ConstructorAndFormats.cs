/*
 * Builds the sounder form: it sets up its body height and painting style, publishes status-change
 * and panel-size events through lock-free accessors, and exposes print and sounder status
 * properties. The print status setter treats stopping a running print on its own: it names the
 * output from the current data source. The other methods turn a SounderInfo into one or two text
 * lines in several fixed depth layouts. The XOR checksum helper serves only the "$CCDPT" layout.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using System.Text;


using Lookup;



using System.Threading;
using HCollector.DataSturct;

using QUADATIA.TalsaTec.SounderCollection;
using SounderMain._3.SettingForm;



using SounderCollection._3.FunctionClass;
using HCollector.Controls;
using static SounderMain.DFSounderForm;

namespace SounderMain
{
    public partial class SounderForm : SkinForm
    {
        public event SounderStatusChangedHandler SounderStatusChanged
        {
            add
            {
                // Lock-free subscription: read the current delegate and combine the new handler
                // into it. Swap only if the field still holds what was read; otherwise retry from
                // the newer value, so a concurrent add or remove is never lost.
                SounderStatusChangedHandler current = sounderStatusChangedDelegate;
                SounderStatusChangedHandler previous;
                do
                {
                    previous = current;
                    SounderStatusChangedHandler combined = (SounderStatusChangedHandler)Delegate.Combine(previous, value);
                    current = Interlocked.CompareExchange(ref sounderStatusChangedDelegate, combined, previous);
                } while (!ReferenceEquals(current, previous));
            }
            remove
            {
                // Same compare-and-swap retry as the add accessor, but using Delegate.Remove;
                // removing a handler that is not subscribed leaves the list unchanged.
                SounderStatusChangedHandler current = sounderStatusChangedDelegate;
                SounderStatusChangedHandler previous;
                do
                {
                    previous = current;
                    SounderStatusChangedHandler reduced = (SounderStatusChangedHandler)Delegate.Remove(previous, value);
                    current = Interlocked.CompareExchange(ref sounderStatusChangedDelegate, reduced, previous);
                } while (!ReferenceEquals(current, previous));
            }
        }

        public event PanelSizeChanged panelChanged
        {
            add
            {
                // Mirrors the status event accessors, applied to the panelSizeChanged field.
                PanelSizeChanged current = panelSizeChanged;
                PanelSizeChanged previous;
                do
                {
                    previous = current;
                    PanelSizeChanged combined = (PanelSizeChanged)Delegate.Combine(previous, value);
                    current = Interlocked.CompareExchange(ref panelSizeChanged, combined, previous);
                } while (!ReferenceEquals(current, previous));
            }
            remove
            {
                PanelSizeChanged current = panelSizeChanged;
                PanelSizeChanged previous;
                do
                {
                    previous = current;
                    PanelSizeChanged reduced = (PanelSizeChanged)Delegate.Remove(previous, value);
                    current = Interlocked.CompareExchange(ref panelSizeChanged, reduced, previous);
                } while (!ReferenceEquals(current, previous));
            }
        }

        public SounderForm(int height)
        {
            InitializeComponent();
            // Keeps ten units less than the requested height, e.g. 600 becomes 590.
            bodyHeight = height - 10;
            // UserPaint, AllPaintingInWmPaint and DoubleBuffer together make the form paint itself
            // in one WM_PAINT pass into an off-screen buffer, which reduces flicker.
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.DoubleBuffer, true);
            SetTheme();
            CreatePrintForm();
        }

        public RendaTo.PrintStatus Printstaus {
            get { return echoDisplay.printDataFusion.printStatus; }
            set
            {

                // Only a Printing-to-Stoping change with a record or an ioForm present is handled
                // here, and it returns without storing the new status. Every other value, or a
                // stop with neither source, is stored directly below.
                if (echoDisplay.printDataFusion.printStatus == RendaTo.PrintStatus.Printing
                    && value == RendaTo.PrintStatus.Stoping)
                {
                    string[] pathes;
                    string sFileName;
                    if (sounderRecord != null)
                    {
                        // Splitting on backslash and dot makes the second-to-last piece the bare
                        // file name, e.g. "D:\data\line1.rec" gives [D:, data, line1, rec] and so
                        // "line1".
                        pathes = sounderRecord.ToString().Split('\\', '.');

                        sFileName = GetLineNamePrefix() + pathes[pathes.Length - 2];
                        SetOutputString(echoDisplay.printDataFusion, sFileName);
                        return;
                    }

                    else if (ioForm != null)
                    {
                        // Here the third-from-last piece is taken, so text like
                        // "D:\data\line1.x.y" yields "line1".
                        pathes = ioForm.ToString().Split('\\', '.');

                        sFileName = GetLineNamePrefix() + pathes[pathes.Length - 3];
                        SetOutputString(echoDisplay.printDataFusion, sFileName);
                        return;
                    }
                }

                this.echoDisplay.printDataFusion.printStatus = value;
            }
        }

        public SounderStatus CurrentSounderStatus
        {
            get { return this.sounderStatus; }
            set
            {
                // Assigning the same value does nothing, so handlers fire only on a real change.
                if (this.sounderStatus != value)
                {
                    if (sounderStatusChangedDelegate != null)
                    {
                        // Handlers receive the old and new status before the field is updated, so
                        // reading CurrentSounderStatus inside a handler still returns the old
                        // value.
                        sounderStatusChangedDelegate(this.sounderStatus, value);
                    }
                    this.sounderStatus = value;
                }
            }
        }

        //BRIG原始回波格式
        protected string[] SetPriravan1500Format(SounderInfo info)
        {
            StringBuilder strBuilder = new StringBuilder();
            // Quality 1 writes a space and any other value writes "g"; depth 12.34 with quality 1
            // gives " h 12.3 180".
            strBuilder.Append(info.Quality[0] == 1 ? " " : "g");
            strBuilder.Append("h");
            strBuilder.Append(" ");
            strBuilder.Append(info.Depth[0].ToString("0.0"));
            strBuilder.Append(" ");
            strBuilder.Append("180");
            return new string[] { strBuilder.ToString() };
        }

        // EAT SU-90原始回波格式
        protected string[] SetEA500Format(SounderInfo info)
        {
            // Always returns two entries; the second stays empty unless the data type is
            // DifferenceDepth. Depth 5.2 gives "FF3B" plus the yyMMdd date plus ",5.20,200" and
            // CRLF.
            string[] strEA500 = new string[2];
            StringBuilder strBuilder = new StringBuilder();
            strBuilder.Append("FF3B");
            strBuilder.Append(info.Time.ToString("yyMMdd"));
            strBuilder.Append(",");
            strBuilder.Append(info.Depth[0].ToString("0.00"));
            strBuilder.Append(",200");
            strBuilder.Append("\r\n");
            strEA500[0] = strBuilder.ToString();

            strBuilder = new StringBuilder();
            if (info.Type == SounderInfo.SounderDataType.DifferenceDepth)
            {
                strBuilder.Append("FF3C");
                strBuilder.Append(info.Time.ToString("yyMMdd"));
                strBuilder.Append(",");
                strBuilder.Append(info.Depth[1].ToString("0.00"));
                strBuilder.Append(",200");
                strBuilder.Append("\r\n");
            }
            strEA500[1] = strBuilder.ToString();

            return strEA500;
        }

        



        //JALNOFEN_Echologger格式
        protected string[] SetEchologgerFormat(SounderInfo info)
        {
            StringBuilder strBuilder;

            // Single-depth data is written as the bare first depth with default number formatting.
            // Difference data gets a tab-separated prefix plus date, time and both depths.
            if (info.Type != SounderInfo.SounderDataType.DifferenceDepth)
            {
                strBuilder = new StringBuilder();
                strBuilder.Append(info.Depth[0]);
                strBuilder.Append(Environment.NewLine);
                return new string[] { strBuilder.ToString() };
            }

            // 对比回波
            strBuilder = new StringBuilder();
            strBuilder.Append("JALNOFEN\t");
            strBuilder.Append(info.Time.ToString("yyMMdd"));
            strBuilder.Append(",");
            strBuilder.Append(info.Time.ToString("HHmmss"));
            strBuilder.Append(",");
            strBuilder.Append(info.Depth[0]);
            strBuilder.Append(",");
            strBuilder.Append(info.Depth[1]);
            strBuilder.Append(Environment.NewLine);
            return new string[] { strBuilder.ToString() };
        }

        //JALNOFEN_Echotrac格式
        protected string[] SetEchotracFormat(SounderInfo info)
        {
            StringBuilder strBuilder = new StringBuilder();
            strBuilder.Append("B,V,");
            strBuilder.Append("D,");
            // The depth is scaled by 100, e.g. 3.5 is written as "350".
            strBuilder.Append((info.Depth[0] * 100).ToString());
            strBuilder.Append(Environment.NewLine);
            return new string[] { strBuilder.ToString() };
        }

        protected string[] SetEchotracE20Format(SounderInfo info)
        {
            StringBuilder strBuilder = new StringBuilder();
            strBuilder.Append("B,");
            strBuilder.Append("V,");

            // The depth is written with default formatting between the fixed "B,V," and ",2,2,E"
            // fields.
            strBuilder.Append(info.Depth[0]);

            strBuilder.Append(",2,2,E");

            return new string[] { strBuilder.ToString() };
        }

        /// <summary>
        /// DiHydroOneSmallSounder的格式化函数
        /// </summary>
        protected string[] SetElac4300Format(SounderInfo info)
        {
            StringBuilder strBuilder = new StringBuilder();
            // Fields are depth with two decimals, an empty field, "SS" and the quality, then "*".
            // Depth 3.96 with quality 1 gives "$CCDPT,3.96,,SS,1,*" before the checksum.
            strBuilder.Append("$CCDPT,");
            strBuilder.Append(info.Depth[0].ToString("0.00"));
            strBuilder.Append(",");
            strBuilder.Append(",");
            strBuilder.Append("SS");
            strBuilder.Append(",");
            strBuilder.Append(info.Quality[0].ToString() + ",");
            strBuilder.Append("*");

            //$CCDPT,3.96,-033.1,1C

            string crcResult = ComputeChecksum(strBuilder.ToString(1, strBuilder.Length - 2)).ToString("X2");
            // crcResult was computed over the text from index 1 with length Length-2, i.e.
            // everything between the leading "$" and the trailing "*". It is appended as two
            // uppercase hex digits, then CRLF.
            strBuilder.Append(crcResult);
            strBuilder.Append("\r\n");

            return new string[] { strBuilder.ToString() };
        }

        //JALNOFEN_odomZPLandDepth
        protected string[] SetOdomCV3Format(SounderInfo info)
        {
            // Returns a two-element array whose entries are both null.
            return new string[2];
        }

        /// <summary>
        /// 计算QCT校验值
        /// </summary>
        private byte ComputeChecksum(string text)
        {
            // An empty string yields 0.
            if (text.Length <= 0)
            {
                return 0;
            }

            // XORs the low byte of every character, e.g. "AB" gives 0x41 ^ 0x42 = 0x03.
            byte checksum = (byte)text[0];
            for (int i = 1; i < text.Length; i++)
            {
                checksum ^= (byte)text[i];
            }
            return checksum;
        }
    }
}
