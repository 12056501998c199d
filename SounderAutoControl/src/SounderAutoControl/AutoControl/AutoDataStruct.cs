/*
 * Splits one ping's samples into runs of consecutive depths, labels each run, and derives a mean
 * hardness and a noise count. Assigning OriginalData is what runs the analysis. SinglePingCheck
 * fills ListUpDown and a raw hardness sum, GatherEstimate sets EchoNunber on those runs, and
 * DataFilter counts noise and turns the sum into a mean. UpDownEcho_Struct holds one run, while
 * MemoryDepth_Struct and SinglePing_Struct are holders whose list and nested objects are created
 * in their constructors.
 */
using System;
using System.Collections.Generic;
using QUADATIA.TalsaTec.SounderCollection;

namespace SounderAutoControl.AutoControl
{
    /// <summary>
    /// ListUpDown, NoiseCount, TotalWidth and MeanHardress are rebuilt on each assignment of
    /// OriginalData, so they always describe the most recently assigned ping.
    /// </summary>
    public class AutoDataStruct
    {
        private GatherData _OriginalData;
        private double _NoiseThreshold;
        /// <summary>
        /// One entry per run of samples whose depths rise by exactly 1, kept in sample order.
        /// </summary>
        public List<UpDownEcho_Struct> ListUpDown;
        public int BestPulseIndex;
        public int NoiseCount;
        public long TotalWidth;
        /// <summary>
        /// Holds the raw hardness sum while SinglePingCheck runs and becomes a mean per depth unit
        /// only after DataFilter divides it; if TotalWidth is 0 the raw sum is left in place.
        /// </summary>
        public long MeanHardress;
        public long MaxTotalHardress;
        /// <summary>
        /// There is no getter, so the only way to start the analysis is to assign this property.
        /// </summary>
        public GatherData OriginalData
        {
            set
            {
                _OriginalData = value;
                // The order matters: SinglePingCheck builds the runs and the raw hardness sum,
                // GatherEstimate labels them, and DataFilter then turns that sum into a mean using
                // the widths.
                SinglePingCheck();
                GatherEstimate();
                DataFilter();
            }
        }
        public double NoiseThreshold
        {
            get { return _NoiseThreshold; }
            set { _NoiseThreshold = value; }
        }

        public AutoDataStruct()
        {
            _OriginalData = new GatherData();
            // Default noise threshold.
            _NoiseThreshold = 0.7;
            ListUpDown = new List<UpDownEcho_Struct>();
        }

        //将每个Ping的测量数据分类（有效信号）
        private void SinglePingCheck()
        {
            // Each outer pass starts a run at Index_Up, and the inner loop extends it while each
            // depth step is exactly 1; at the first gap the run is emitted and the next pass
            // starts after the gap. For example, depths 5,6,7,10,11 with hardness 10,30,20,40,50
            // give one run with Up 5, Down 7, total 60, average 20 and best depth 6, then a run
            // with Up 10, Down 11, total 90 and average 45.
            int Index_Up, Index_Down;
            int temp, max_t, min_t;
            long BestDepth;
            // With fewer than two samples the outer loop never runs and ListUpDown stays empty.
            int DataLength = _OriginalData.Data.GetLength(0);
            UpDownEcho_Struct UDEStruct_Temp;
            MeanHardress = 0;
            ListUpDown.Clear();
            for (Index_Up = 0; Index_Up < DataLength - 1; Index_Up++)
            {
                // Hardness is summed only for runs that do not start at sample 0, so the first run
                // stays out of MeanHardress, just as DataFilter leaves it out of TotalWidth.
                if (Index_Up != 0)
                    MeanHardress += _OriginalData.Data[Index_Up].Hardness;
                // temp starts with the run's first sample, so TotalHardness covers every sample
                // from Up to Down.
                temp = _OriginalData.Data[Index_Up].Hardness;
                min_t = _OriginalData.Data[Index_Up].Hardness;
                max_t = _OriginalData.Data[Index_Up].Hardness;
                BestDepth = _OriginalData.Data[Index_Up].Depth;
                //寻找上升沿和下降沿
                for (Index_Down = Index_Up + 1; Index_Down < DataLength; Index_Down++)
                {
                    if (Index_Up != 0 && _OriginalData.Data[Index_Down].Depth - _OriginalData.Data[Index_Down - 1].Depth == 1)
                        MeanHardress += _OriginalData.Data[Index_Down].Hardness;
                    //回波已达到最大深度
                    if (Index_Down == DataLength - 1)
                    {
                        // A gap just before the final sample closes the current run at the
                        // previous sample and restarts at the final sample. The code below then
                        // emits that sample as a run of width 1.
                        if (_OriginalData.Data[Index_Down].Depth - _OriginalData.Data[Index_Down - 1].Depth != 1)
                        {
                            UDEStruct_Temp = new UpDownEcho_Struct();
                            UDEStruct_Temp.Up = _OriginalData.Data[Index_Up].Depth;
                            UDEStruct_Temp.Down = _OriginalData.Data[Index_Down - 1].Depth;
                            UDEStruct_Temp.EchoWidth = UDEStruct_Temp.Down - UDEStruct_Temp.Up + 1;
                            UDEStruct_Temp.TotalHardness = temp;
                            UDEStruct_Temp.AverageHardness = (int)Math.Round((double)temp / (double)UDEStruct_Temp.EchoWidth);
                            UDEStruct_Temp.MinHardness = min_t;
                            UDEStruct_Temp.MaxHardness = max_t;
                            UDEStruct_Temp.BestDepth = BestDepth;
                            ListUpDown.Add(UDEStruct_Temp);
                            MeanHardress += _OriginalData.Data[Index_Down].Hardness;
                            Index_Up = Index_Down;
                            temp = 0;
                            min_t = _OriginalData.Data[Index_Down].Hardness;
                            max_t = _OriginalData.Data[Index_Down].Hardness;
                            BestDepth = _OriginalData.Data[Index_Down].Depth;
                        }
                        // The final sample's hardness is added to the total whether or not it
                        // started a new run.
                        temp += _OriginalData.Data[Index_Down].Hardness;
                        UDEStruct_Temp = new UpDownEcho_Struct();
                        UDEStruct_Temp.Up = _OriginalData.Data[Index_Up].Depth;
                        UDEStruct_Temp.Down = _OriginalData.Data[Index_Down].Depth;
                        UDEStruct_Temp.EchoWidth = UDEStruct_Temp.Down - UDEStruct_Temp.Up + 1;
                        UDEStruct_Temp.TotalHardness = temp;
                        UDEStruct_Temp.AverageHardness = (int)Math.Round((double)temp / (double)UDEStruct_Temp.EchoWidth);
                        UDEStruct_Temp.MinHardness = min_t;
                        UDEStruct_Temp.MaxHardness = max_t;
                        UDEStruct_Temp.BestDepth = BestDepth;
                        ListUpDown.Add(UDEStruct_Temp);
                        // The outer loop's increment then moves Index_Up onto Index_Down, the
                        // first sample of the next run.
                        Index_Up = Index_Down - 1;
                        break;
                    }
                    // Any step other than exactly 1, including a repeated or falling depth, ends
                    // the run.
                    long DepthDiff = _OriginalData.Data[Index_Down].Depth - _OriginalData.Data[Index_Down - 1].Depth;
                    if (DepthDiff == 1)
                    {
                        //统计上升沿和下降沿之间的内容
                        temp += _OriginalData.Data[Index_Down].Hardness;
                        if (min_t > _OriginalData.Data[Index_Down].Hardness) min_t = _OriginalData.Data[Index_Down].Hardness;
                        // Strict comparison, so BestDepth keeps the first depth at which the
                        // maximum hardness occurs.
                        if (max_t < _OriginalData.Data[Index_Down].Hardness)
                        {
                            max_t = _OriginalData.Data[Index_Down].Hardness;
                            BestDepth = _OriginalData.Data[Index_Down].Depth;
                        }
                        continue;
                    }
                    UDEStruct_Temp = new UpDownEcho_Struct();
                    UDEStruct_Temp.Up = _OriginalData.Data[Index_Up].Depth;
                    UDEStruct_Temp.Down = _OriginalData.Data[Index_Down - 1].Depth;
                    // Width counts depth units inclusively: Up 5 and Down 7 give width 3.
                    UDEStruct_Temp.EchoWidth = UDEStruct_Temp.Down - UDEStruct_Temp.Up + 1;
                    UDEStruct_Temp.TotalHardness = temp;
                    // Math.Round rounds halves to even by default, so a total of 5 over width 2
                    // gives 2, not 3.
                    UDEStruct_Temp.AverageHardness = (int)Math.Round((double)temp / (double)UDEStruct_Temp.EchoWidth);
                    UDEStruct_Temp.MinHardness = min_t;
                    UDEStruct_Temp.MaxHardness = max_t;
                    UDEStruct_Temp.BestDepth = BestDepth;
                    ListUpDown.Add(UDEStruct_Temp);
                    // This sets Index_Up one below the sample that followed the gap, so the outer
                    // loop's increment starts the next run on that sample.
                    Index_Up = Index_Down - 1;
                    break;
                }
            }
        }
        //合并相邻的信号（有效回波信号判断）
        private void GatherEstimate()
        {
            // Sets EchoNunber on each run: -1 for a run starting at depth 1, 0 for noise, 1 for a
            // primary echo, and 2 to 4 for a run whose start depth is near that multiple of an
            // earlier run's start.
            int index, index_last, index_pre;
            double ratio;
            index_last = 0;
            // With no runs nothing is labelled, and DataFilter later sees an empty list.
            if (ListUpDown.Count == 0)
                return;
            if (ListUpDown[0].Up == 1)
            {
                ListUpDown[0].EchoNunber = -1;
                // index_last is the number of leading runs that are labelled here and skipped by
                // the loop below.
                index_last = 1;
            }
            else if (ListUpDown.Count > 1 && ListUpDown[1].Up == 1)
            {
                // The first run is not assigned in this case, so it keeps the field's default of
                // 0.
                ListUpDown[1].EchoNunber = -1;
                index_last = 2;
            }
            else if (ListUpDown[0].Up < 10)
            {
                // The run gets the same label as noise, but DataFilter starts at index 1, so it is
                // not counted in NoiseCount.
                ListUpDown[0].EchoNunber = 0;
                index_last = 1;
            }
            // Runs are walked from the deepest down to index_last, and runs before index_last keep
            // the labels set above.
            for (index = ListUpDown.Count - 1; index > index_last - 1; index--)
            {
                //干扰噪声
                if (ListUpDown.Count > 2 && ListUpDown[index].EchoWidth < 6)
                {
                    // With more than two runs, any run narrower than 6 depth units is labelled
                    // noise before the multiple-echo tests; with two or fewer runs the width is
                    // not checked.
                    ListUpDown[index].EchoNunber = 0;
                    continue;
                }
                if (index - index_last == 0)
                {
                    // The shallowest run the loop reaches has nothing earlier to compare with, so
                    // it is taken as the primary echo.
                    ListUpDown[index].EchoNunber = 1;
                    continue;
                }
                // Every pass assigns EchoNunber, so the value that remains is the one from the
                // comparison with run 1.
                for (index_pre = index - index_last; index_pre > 0; index_pre--)
                {
                    // The tolerance uses integer division: an earlier width of 50 allows a
                    // difference of 10.
                    if (ListUpDown[index_pre].EchoWidth < 30 ||
                        Math.Abs(ListUpDown[index].EchoWidth - ListUpDown[index_pre].EchoWidth) > (ListUpDown[index_pre].EchoWidth / 5))
                    {
                        // This continue only moves on to the next earlier run, so a later pass can
                        // still overwrite this label.
                        ListUpDown[index].EchoNunber = 1;
                        continue;
                    }
                    ratio = (double)ListUpDown[index].Up / (double)ListUpDown[index_pre].Up;
                    // The ratio must be within 0.2 of a whole number. For example, Up 41 against
                    // 20 gives 2.05, which is labelled 2.
                    if (ratio - Math.Floor(ratio) < 0.2 || ratio - Math.Floor(ratio) > 0.8)
                    {
                        // Only rounded ratios of 2, 3 or 4 become echo numbers; any other rounded
                        // ratio, such as 1 or 5, is labelled 1.
                        if ((int)Math.Round(ratio) == 2)
                        {
                            ListUpDown[index].EchoNunber = (int)Math.Round(ratio);
                        }
                        else
                        {
                            if ((int)Math.Round(ratio) == 3)
                            {
                                ListUpDown[index].EchoNunber = (int)Math.Round(ratio);
                            }
                            else
                            {
                                if ((int)Math.Round(ratio) == 4)
                                {
                                    ListUpDown[index].EchoNunber = (int)Math.Round(ratio);
                                }
                                else
                                {
                                    ListUpDown[index].EchoNunber = 1;
                                }
                            }
                        }
                    }
                    else
                    {
                        ListUpDown[index].EchoNunber = 1;
                    }
                }
            }
        }

        //过滤噪音
        private void DataFilter()
        {
            // Both counters are reset here, so repeated assignments of OriginalData do not
            // accumulate.
            NoiseCount = 0;
            TotalWidth = 0;
            // The loop starts at index 1, so the first run's label and width stay out of
            // NoiseCount and TotalWidth.
            for (int index = 1; index < ListUpDown.Count; index++)
            {
                //干扰噪声
                if (ListUpDown[index].EchoNunber == 0)
                {
                    NoiseCount++;
                }
                TotalWidth += ListUpDown[index].EchoWidth;
            }
            // For example, a summed hardness of 600 over a total width of 12 gives a mean of 50.
            if (TotalWidth != 0)
                MeanHardress = (int)Math.Round((double)MeanHardress / TotalWidth);
        }
    }
    /// <summary>
    /// One run of consecutive depths. Up and Down are its inclusive depth bounds, the hardness
    /// fields summarise its samples, BestDepth is where the maximum first occurs, and EchoNunber is
    /// the label set by GatherEstimate.
    /// </summary>
    public class UpDownEcho_Struct
    {
        public long Up;
        public long Down;
        public int AverageHardness;
        public int TotalHardness;
        public int MinHardness;
        public int MaxHardness;
        public long BestDepth;
        public long EchoWidth;
        public int EchoNunber;
    }
    /// <summary>
    /// ListMaxCount is only a stored value; this class never checks it when ListMemoryDepth grows.
    /// </summary>
    public class MemoryDepth_Struct
    {
        public List<SinglePing_Struct> ListMemoryDepth;
        public int ListMaxCount;
        public long AvrageShockWidth;
        public double Slope;
        public MemoryDepth_Struct()
        {
            ListMemoryDepth = new List<SinglePing_Struct>();
            ListMaxCount = 300;
        }
    }
    /// <summary>
    /// The constructor creates both DepthValid_Echo members, so Depth and EchoWidth are not null on
    /// a new instance.
    /// </summary>
    public class SinglePing_Struct
    {
        public DepthValid_Echo Depth;
        public DepthValid_Echo EchoWidth;
        public int EchoHardness;
        public long NoiseWidth;
        public int NoiseHardness;
        public long ShockWidth;
        public SinglePing_Struct()
        {
            Depth = new DepthValid_Echo();
            EchoWidth = new DepthValid_Echo();
        }
    }

}
