/*
 * Builds a sound-velocity correction table from a Hypack VEL profile and applies it to single-beam
 * result files. ReadFile clears the shared tableVelocity, loads profile nodes into it, then sorts
 * it by depth and fills each row's Correction against a reference speed of 1480. Only after that
 * does soundervelocity(filePath) give meaningful values, since it interpolates each point's sample
 * depth against that table and writes the results back to the file. The info field holds the first
 * node of the current load, so ReadFile resets it before reloading.
 */
using System;
using System.Collections.Generic;
using DataCorrect.FunctionClass;

namespace IntelligentProcess.DataStruct
{
    public class Sounder
    {
        /// <summary>
        /// One profile row holding a depth, a measured sound speed and the correction that
        /// getCorrectInf derives from them.
        /// </summary>
        public class VelosityTable
        {
            public double Deepth;
            public double Velosity;
            public double Correction;
        }
        public List<VelosityTable> tableVelocity;
        /// <summary>
        /// First node accepted by the current load; later nodes shallower than it are dropped.
        /// </summary>
        private VelosityTable info;
        /// <summary>
        /// Reference sound speed the corrections are measured against, set to 1480 by the
        /// constructor and not changed elsewhere in this class.
        /// </summary>
        private double Velocity;

        public Sounder()
        {
            tableVelocity = new List<VelosityTable>();
            Velocity = 1480;
        }

        /// <summary>
        /// 按从小到大进行排序
        /// </summary>
        /// <param name="vol1"></param>
        /// <param name="vol2"></param>
        /// <returns></returns>
        public int CompareDist(VelosityTable vol1, VelosityTable vol2)
        {
            // Orders rows by ascending Deepth for List.Sort; equal depths compare as 0, so their
            // relative order after sorting is not guaranteed.
            if (vol1.Deepth > vol2.Deepth)
            {
                return 1;
            }
            else if (vol1.Deepth < vol2.Deepth)
            {
                return -1;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// 读取声速剖面
        /// </summary>
        /// <param name="path"></param>
        /// <param name="type"></param>
        private void soundervelocity(string path, SVPType type)
        {
            // Every profile in the file is flattened into the one shared table, in file order.
            ProfileStruct[] structs = SVPImportFunction.LoadSVP(path, type);

            for (int i = 0; i < structs.Length; i++)
            {
                ProfileNodeStruct[] nodeStruct = structs[i].Data;

                for (int j = 0; j < nodeStruct.Length; j++)
                {
                    try
                    {
                        VelosityTable vo = new VelosityTable();
                        // Depth and velocity go through strings; a node whose value fails to
                        // convert is skipped by the empty catch, and the rest of the load
                        // continues.
                        vo.Deepth = Convert.ToDouble(((ProfileNodeStruct[])nodeStruct)[j].Depth.ToString());
                        vo.Velosity = Convert.ToDouble(((ProfileNodeStruct[])nodeStruct)[j].Velocity.ToString());
                        if (info == null)
                        {
                            info = vo;
                        }
                        // Keeps only nodes at or below the first node's depth, so that first node
                        // sets the shallow limit for the whole load, including later profiles.
                        if (vo.Deepth >= info.Deepth)
                            tableVelocity.Add(vo);
                    }
                    catch
                    {
                    }
                }
            }
        }

        /// <summary>
        /// 读取声速文件（文本：首行文件头，其后每行“深度 声速”），并生成修正向量
        /// </summary>
        public bool ReadFile(string path)
        {
            // Needed because soundervelocity only appends, so a second ReadFile would otherwise
            // mix two profiles.
            tableVelocity.Clear();
            info = null;
            soundervelocity(path, SVPType.HypackVEL);
            // A file that yields no rows still returns true, with an empty table.
            return getCorrectInf(tableVelocity);
        }

        /// <summary>
        /// /得到修正向量
        /// </summary>
        /// <param name="tableVelocity"></param>
        /// <returns></returns>
        public bool getCorrectInf(List<VelosityTable> tableVelocity)
        {
            try
            {
                // Sorts the caller's list in place so getCalVelocity can scan it in depth order; a
                // null row makes the comparison throw and the method returns false.
                tableVelocity.Sort(CompareDist);
                for (int i = 0; i < tableVelocity.Count; i++)
                {
                    // Correction = depth × (v − 1480) / 1480; for example depth 10 at 1500 gives
                    // 10 × 20 / 1480 ≈ 0.135, and slower water gives a negative value.
                    tableVelocity[i].Correction = tableVelocity[i].Deepth * (tableVelocity[i].Velosity - Velocity) / Velocity;
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 单波束数据声速修正
        /// </summary>
        /// <param name="filePath">保存数据文件路径</param>
        /// <returns></returns>
        public void soundervelocity(string filePath)
        {
            // Overwrites every point's VelocityCorrect from the current table; if ReadFile was not
            // called first, every point gets 0.
            SCollector.FunctionClass.ResFileInfo resFile = SCollector.FunctionClass.ProjectMapFileEx.ReadResFile(filePath);
            for (int i = 0; i < resFile.Points.Length; i++)
            {
                double sampleH = resFile.Points[i].OrgData.SampleDepthH;//读取深度
                // Narrowed to float for storage in the point record.
                resFile.Points[i].VelocityCorrect = (float)getCalVelocity( sampleH, tableVelocity);
            }
            resFile.bVelocityCorrect = true; 
            // Success or failure of the write is only reported on the console; nothing is returned
            // to the caller.
            if (false == SCollector.FunctionClass.ProjectMapFileEx.WriteResFile(filePath, resFile))
            {
                Console.WriteLine(filePath + "声速修改标记失败.");
            }
            else
            {
                Console.WriteLine(filePath + "声速修改标记成功.");
            }
        }
        /// <summary>
        /// 计算声速改正值
        /// </summary>
        /// <param name="dept">深度</param>
        /// <param name="tableVelocity">声速改正表</param>
        /// <returns></returns>
        private double getCalVelocity(double dept, List<VelosityTable> tableVelocity)
        {
            // Stays 0 when the table is empty, since the loop never runs.
            double retVelocity = 0;
            for(int i = 0; i < tableVelocity.Count; i++)
            {
                if (dept == tableVelocity[i].Deepth)
                {
                    retVelocity = tableVelocity[i].Correction;
                    break;
                }
                else if (dept < tableVelocity[i].Deepth)
                {
                    // Shallower than the first row: the first row's correction is used without
                    // interpolation.
                    if (0 == i)
                    {
                        retVelocity = tableVelocity[i].Correction;
                        break;
                    }
                    double f1 = dept - tableVelocity[i - 1].Deepth;
                    double f2 = tableVelocity[i].Deepth - dept;
                    // Avoids dividing by almost zero when two neighbouring rows sit at nearly the
                    // same depth.
                    if (f1 + f2< 0.001) //同一个点，直接取当前概念数值
                    {
                        retVelocity = tableVelocity[i].Correction;
                        break;
                    }
                    // Each neighbour is weighted by the distance to the other one: rows at 10
                    // (0.1) and 20 (0.3) with dept 12 give f1 = 2, f2 = 8, so (2×0.3 + 8×0.1)/10 =
                    // 0.14.
                    retVelocity = (f1 * tableVelocity[i].Correction + f2 * tableVelocity[i - 1].Correction) / (f1 + f2);
                    break;
                    //如果深度大于最后一个深度时，直接选用最后一个深度值作为修改值
                }
                else if (i == tableVelocity.Count - 1)
                {
                    // Deeper than every row: the last row's correction is held constant.
                    retVelocity = tableVelocity[i].Correction;
                    break;
                }
            }
            return retVelocity;
        }
    }
}
