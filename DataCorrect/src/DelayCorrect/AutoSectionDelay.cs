using System;
using System.Collections.Generic;
using System.Drawing;
using System.ComponentModel;

namespace DataCorrect.DelayCorrect
{
    public class AutoSectionDelay
    {
        private RectangleF selectRect;    //选框范围矩形
        private List<AutoDelayStruct> selectData;   //所选范围内的求延迟的数据
        private List<DelayDataStruct> goData;    //去程数据
        private List<DelayDataStruct> backData;    //返程数据
        private List<AutoCorrelationStruct> correlationData;    //相关度数据列表

        public int Radius;    //检测半径
        public double DelayValue;    //延迟时间

        public RectangleF SelectRectangle
        {
            set { selectRect = value; }
        }
        public AutoDelayStruct[] SelectData
        {
            get{ return selectData.ToArray(); }
        }
        public DelayDataStruct[] GoLineData
        {
            set 
            { 
                goData = new List<DelayDataStruct>(value);
                // The rectangle must be set before the go data, because the selection is taken
                // immediately in this setter. Changing the rectangle afterwards does not reselect
                // the points.
                SelectGoData();
            }
        }
        public DelayDataStruct[] BackLineData
        {
            set { backData = new List<DelayDataStruct>(value); }
        }
        public AutoCorrelationStruct[] CorrelationData
        {
            get { return correlationData.ToArray(); }
        }

        /// <summary>
        /// 获得选框范围内的去程数据
        /// </summary>
        private void SelectGoData()
        {
            // AutoDelayStruct is added by value, so reusing one variable still stores independent
            // copies.
            AutoDelayStruct horsse = new AutoDelayStruct();
            selectData = new List<AutoDelayStruct>();
            foreach (DelayDataStruct item in goData)
            {
                // X is mileage and Y is depth. Values are narrowed to float, so points near the
                // border may fall on either side.
                if (selectRect.Contains((float)item.Mileage, (float)item.Depth))
                {
                    horsse.Mileage = item.Mileage;
                    horsse.Time = item.Time;
                    horsse.North = item.North;
                    horsse.East = item.East;
                    horsse.GoDepth = item.Depth;
                    selectData.Add(horsse);
                }
            }
        }

        /// <summary>
        /// 利用匹配数据算法获得返程数据
        /// </summary>
        /// <param name="delay">延迟时间</param>
        public void DataMatch(double delay)
        {
            AutoDelayStruct[] matchData = selectData.ToArray();

            for (int i = 0; i < matchData.Length; i++)
            {
                // j starts at 1 because the between-points branch reads backData[j - 1]. A go
                // point whose mileage is never bracketed gets no BackDepth, DepthErro or Distance,
                // so it keeps its earlier values.
                for (int j = 1; j < backData.Count; j++)
                {
                    double mileageDiff = matchData[i].Mileage - backData[j].Mileage;    //去程与返程的里程差
                    // Direction of the return pass is judged from its first and last mileage only;
                    // a pass that reverses partway is treated as monotonic.
                    bool isDescending = backData[0].Mileage - backData[backData.Count - 1].Mileage > 0;    //返程里程是否递减

                    if (mileageDiff == 0)    //里程数相同时，以该返程点按时间取值
                    {
                        double depth = backData[j].Depth;
                        DateTime backTime = backData[j].Time.AddSeconds(delay);    //延迟后的返程时间
                        if (delay > 0)    //延迟为正时，向后寻找
                        {
                            for (int k = j; k < backData.Count; k++)
                            {
                                int compare = DateTime.Compare(backData[k].Time, backTime);
                                if (compare == 0)
                                {
                                    depth = backData[k].Depth;
                                    break;
                                }
                                if (compare > 0)
                                {
                                    // Interpolates between the two return points around the
                                    // shifted backTime. If no return time reaches backTime, depth
                                    // stays the unshifted depth of point j.
                                    depth = GetWeightedDepth(backTime, k - 1, k);
                                    break;
                                }
                            }
                        }
                        else if (delay < 0)    //延迟为负时，向前寻找
                        {
                            for (int k = j; k > 0; k--)
                            {
                                int compare = DateTime.Compare(backData[k].Time, backTime);
                                if (compare == 0)
                                {
                                    depth = backData[k].Depth;
                                    break;
                                }
                                if (compare < 0)
                                {
                                    depth = GetWeightedDepth(backTime, k + 1, k);
                                    break;
                                }
                            }
                        }
                        matchData[i].BackDepth = depth;
                        matchData[i].DepthErro = matchData[i].GoDepth - matchData[i].BackDepth;
                        matchData[i].Distance = GetDistance(matchData[i], j);
                        break;
                    }

                    if (isDescending ? mileageDiff > 0 : mileageDiff < 0)    //去程点位于两个返程点之间
                    {
                        // Each weight is the mileage gap to the other point, so the nearer point
                        // gets the larger weight. For example, gaps of 1 m to j-1 and 3 m to j
                        // give depth (3*d[j-1] + 1*d[j]) / 4.
                        double prevWeight = Math.Abs(matchData[i].Mileage - backData[j].Mileage);
                        double nextWeight = Math.Abs(matchData[i].Mileage - backData[j - 1].Mileage);
                        double depth = backData[j].Depth;
                        // The return pass reached the go point's mileage between the two return
                        // times, in the ratio of the mileage gaps; the delay shifts that time.
                        DateTime backTime = backData[j - 1].Time.AddMilliseconds(nextWeight / (prevWeight + nextWeight) * (backData[j].Time - backData[j - 1].Time).TotalMilliseconds).AddSeconds(delay);    //延迟后的返程时间
                        if (delay == 0)    //延迟为0时，按去程里程插值
                        {
                            depth = (prevWeight * backData[j - 1].Depth + nextWeight * backData[j].Depth) / (prevWeight + nextWeight);
                        }
                        else if (delay > 0)    //延迟为正时，向后寻找
                        {
                            for (int k = j; k < backData.Count; k++)
                            {
                                int compare = DateTime.Compare(backData[k].Time, backTime);
                                if (compare == 0)
                                {
                                    depth = backData[k].Depth;
                                    break;
                                }
                                if (compare > 0)
                                {
                                    depth = GetWeightedDepth(backTime, k - 1, k);
                                    break;
                                }
                            }
                        }
                        else    //延迟为负时，向前寻找
                        {
                            for (int k = j; k > 0; k--)
                            {
                                int compare = DateTime.Compare(backData[k].Time, backTime);
                                if (compare == 0)
                                {
                                    depth = backData[k].Depth;
                                    break;
                                }
                                // The forward search stops at the first earlier return time, while
                                // the equal-mileage branch uses compare > 0. The loop stops at k =
                                // 1, so index 0 is never examined.
                                if (compare < 0)
                                {
                                    depth = GetWeightedDepth(backTime, k + 1, k);
                                    break;
                                }
                            }
                        }
                        matchData[i].BackDepth = depth;
                        matchData[i].DepthErro = matchData[i].GoDepth - matchData[i].BackDepth;
                        matchData[i].Distance = (prevWeight * GetDistance(matchData[i], j - 1) + nextWeight * GetDistance(matchData[i], j))
                            / (prevWeight + nextWeight);
                        break;
                    }
                }
            }
            // The matched copy replaces the selection; GetCorrelation and SelectData read the
            // result of the most recent match.
            selectData = new List<AutoDelayStruct>(matchData);
        }

        /// <summary>
        /// 按与基准时间的时间差对两个返程点的深度加权
        /// </summary>
        /// <param name="baseTime">基准时间</param>
        /// <param name="first">第一个返程点的位置</param>
        /// <param name="second">第二个返程点的位置</param>
        /// <returns>加权后的深度</returns>
        private double GetWeightedDepth(DateTime baseTime, int first, int second)
        {
            double firstWeight = Math.Abs((baseTime - backData[second].Time).TotalMilliseconds);
            double secondWeight = Math.Abs((baseTime - backData[first].Time).TotalMilliseconds);
            // If both points have the same time as baseTime, both weights are 0 and the result is
            // NaN.
            return (firstWeight * backData[first].Depth + secondWeight * backData[second].Depth) / (firstWeight + secondWeight);
        }

        /// <summary>
        /// 去程数据点与指定返程数据点的距离
        /// </summary>
        /// <param name="point">去程数据点</param>
        /// <param name="index">返程数据点的位置</param>
        /// <returns>两点间的距离</returns>
        private double GetDistance(AutoDelayStruct point, int index)
        {
            return Math.Sqrt((point.North - backData[index].North) * (point.North - backData[index].North)
                + (point.East - backData[index].East) * (point.East - backData[index].East));
        }

        /// <summary>
        /// 计算当前匹配数据的相关度
        /// </summary>
        /// <returns>与无偏转时的相关系数</returns>
        private double GetCorrelation()
        {
            double GoAveDepth = 0;  //去程平均值
            foreach (AutoDelayStruct item in selectData)
            {
                GoAveDepth += item.GoDepth;
            }
            GoAveDepth /= selectData.Count;
            double BackAveDepth = 0;    //返程平均值
            foreach (AutoDelayStruct item in selectData)
            {
                BackAveDepth += item.BackDepth;
            }
            BackAveDepth /= selectData.Count;

            double GoToBack = 0;    //去程数据与返程数据的差值平方的和
            double GoVarSquare = 0; //去程数据与其平均值之差的平方和
            double BackVarSquare = 0;   //返程数据与其平均值之差的平方和
            foreach (AutoDelayStruct item in selectData)
            {
                GoToBack += (item.GoDepth - GoAveDepth) * (item.BackDepth - BackAveDepth);
                BackVarSquare += (item.BackDepth - BackAveDepth) * (item.BackDepth - BackAveDepth);
                GoVarSquare += (item.GoDepth - GoAveDepth) * (item.GoDepth - GoAveDepth);
            }

            // Pearson correlation of go and back depths over the selection. An empty selection or
            // a constant depth series gives a zero denominator, so the result is NaN. NaN is never
            // greater than max, so that delay cannot become the best.
            return GoToBack / Math.Sqrt(GoVarSquare * BackVarSquare);
        }

        /// <summary>
        /// 返回寻找最大相关度的延迟时间的信息
        /// </summary>
        /// <param name="step">延迟步长</param>
        /// <param name="startDelay">起始延迟时间</param>
        /// <param name="delayRegion">偏转时间范围</param>
        /// <returns>数据延迟和其相关度</returns>
        private AutoCorrelationStruct[] GetCorrelationList(double step, double startDelay, double delayRegion)
        {
            List<AutoCorrelationStruct> list = new List<AutoCorrelationStruct>();

            double delay = startDelay;

            // The 0.000001 slack keeps the last step from being dropped when repeated
            // floating-point addition of step lands just above the end; e.g. 0.1 added ten times
            // gives 0.9999999999999999, not 1.0.
            while (delay <= startDelay + delayRegion + 0.000001d)
            {
                AutoCorrelationStruct temp = new AutoCorrelationStruct();
                // The matcher is called with twice the candidate delay, while the list records the
                // undoubled value, so Delay in the results is half the time shift actually applied
                // to the return times.
                DataMatch(delay * 2);
                temp.Delay = delay;
                temp.Correlation = GetCorrelation();
                list.Add(temp);
                delay += step;
            }
            return list.ToArray();
        }

        /// <summary>
        /// 自动计算最大相关度的偏移量
        /// </summary>
        /// <param name="step">延迟步长</param>
        /// <param name="startDelay">起始延迟时间</param>
        /// <param name="delayRegion">偏转时间范围</param>
        /// <param name="bgWorker">进度条显示用变量</param>
        /// <returns>按时间顺序的数据点的相关度列表</returns>
        public AutoCorrelationStruct[] GetAutoDelay(double step, double startDelay, double delayRegion, BackgroundWorker bgWorker)
        {
            List<AutoCorrelationStruct> all = new List<AutoCorrelationStruct>();    //总数据列表

            // Starting at 0, a delay is only recorded as best if its correlation is positive; with
            // only non-positive correlations, delayOfMax stays the start delay, the first point.
            double max = 0; //最大相关度值
            double delayOfMax = startDelay;  //相关度最大时对应的偏移量
            double start = startDelay;    //本轮计算的起始延迟
            // The first round covers twice the requested range from the start delay, split into
            // ten steps.
            double region = delayRegion * 2;    //本轮计算的延迟范围
            double stepNow = region / 10;    //本轮计算的步长
            int maxIndex = 0;    //最大相关度在总数据列表中的位置

            //显示进度条
            double per = 0.05;
            bgWorker.ReportProgress((int)(per * 100), string.Format("{0}%", (int)(per * 100)));

            int allTime = 0;    //计算的轮数
            double regionTemp = delayRegion;
            // Estimates how many refinement rounds will run so progress can be spread over the
            // remaining 80%. Each round is counted as shrinking the range to one fifth, matching
            // region = step*2 = region/5.
            while (regionTemp >= step * 2)
            {
                allTime++;
                regionTemp *= 0.2;
            }
            double scale = 0.8 / allTime;
            //显示进度条
            per = 0.2;
            bgWorker.ReportProgress((int)(per * 100), string.Format("{0}%", (int)(per * 100)));

            do
            {
                int localIndex = 0;    //本轮最大相关度的位置
                AutoCorrelationStruct[] dataR = GetCorrelationList(stepNow, start, region);
                if (all.Count == 0)
                {
                    all.AddRange(dataR);
                }
                else    //以本轮细化的数据替换最大值附近的数据
                {
                    // Removes the maximum and its two neighbours from the previous round, which
                    // span the range the next round refines; a maximum at either end of the list
                    // has one neighbour, and the refined run reaches past that end.
                    int first = Math.Max(maxIndex - 1, 0);
                    all.RemoveRange(first, Math.Min(maxIndex + 2, all.Count) - first);
                    all.InsertRange(first, dataR);
                    // The refined run now starts at first, and its middle point is the old best
                    // delay, which stays the best unless this round finds a higher one.
                    maxIndex = first;
                    localIndex = dataR.Length / 2;
                }
                for (int i = 0; i < dataR.Length; i++)
                {
                    // A strict greater-than keeps the earliest delay when correlations tie, and
                    // max carries across rounds, so a round can leave localIndex where it was set.
                    if (dataR[i].Correlation > max)
                    {
                        max = dataR[i].Correlation;
                        delayOfMax = dataR[i].Delay;
                        localIndex = i;
                    }
                }
                // maxIndex stays the position of the best point in the merged list: the start of
                // this round's run in it plus the best point's place in the run.
                maxIndex += localIndex;

                // The next round spans one old step on each side of the best delay and is split
                // into ten steps. For example, a region of 2.0 gives a step of 0.2, then a region
                // of 0.4 with a step of 0.04.
                region = stepNow * 2;
                start = delayOfMax - stepNow;
                stepNow = region / 10;
                //显示进度条
                per += scale;
                bgWorker.ReportProgress((int)(per * 100), string.Format("{0}%", (int)(per * 100)));
            } while (stepNow >= step * 2);

            return all.ToArray();
        }

        /// <summary>
        /// 设置默认值的构造函数
        /// </summary>
        public AutoSectionDelay()
        {
            Radius = 100;
        }
    }
}
