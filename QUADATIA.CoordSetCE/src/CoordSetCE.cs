/*
 * Loads coordinate-system parameters into the control and fills its two ellipsoid lists.
 * LoadDamFile and ReadDatum both get datumPar from DatumReader.ReadDatumPar, set DatumName, clear
 * IsSaved and refill or reset TruckPoint. LoadDamFile also rescans the same file for a ship-point
 * block and a chart-height value. CoordSetCE_Load merges the ellipsoids named in datumPar into the
 * template list tempPar.pEllipser and loads that list into both combo boxes, so it reflects
 * whichever datum was read last.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using QUADATIA.CoordLib;

namespace QUADATIA.CoordSetCE
{
    public partial class CoordSetCE : UserControl
    {
        #region 方法
        /// <summary>
        /// 加载控件
        /// </summary>
        private void CoordSetCE_Load()
        {
            int i;
            bool bSourceFound;
            bool bLocalFound;

            // BeginUpdate suppresses redraws while the lists are cleared and refilled; the
            // matching EndUpdate calls run even when the version check skips the fill.
            cmbSourceEllipsoid.BeginUpdate();
            cmbLocalEllipsoid.BeginUpdate();
            cmbSourceEllipsoid.Items.Clear();
            cmbLocalEllipsoid.Items.Clear();
            bSourceFound = false;
            bLocalFound = false;

            // Only parameter sets at version 17 or above get ellipsoid entries; older ones leave
            // both combo boxes empty.
            if (datumPar.nVersion >= 17)
            {
                //1-------查找当前坐标椭球是否已在模版椭球中
                for (i = 0; i < tempPar.pEllipser.Length; i++)
                {
                    // The scan has no early exit; the flag only records whether any template entry
                    // matches.
                    if (tempPar.pEllipser[i].Elliper == datumPar.SourceEllipsoid)
                        bSourceFound = true;
                }
                for (i = 0; i < tempPar.pEllipser.Length; i++)
                {
                    if (tempPar.pEllipser[i].Elliper == datumPar.LocalEllipsoid)
                        bLocalFound = true;
                }

                //2.--------补充缺少的椭球（长轴、扁率）
                if (!bSourceFound)
                {
                    // The missing source ellipsoid is built from its identifier, then given the
                    // axis and flattening stored in datumPar, which replace anything FillEllipsoID
                    // filled in.
                    QUADATIAEllipser ell1 = new QUADATIAEllipser();
                    DatumLib.FillEllipsoID(ell1, datumPar.SourceEllipsoid);
                    ell1.Axis = datumPar.SEAxis;
                    ell1.Oblate = datumPar.SEOblate;
                    // Arrays cannot grow, so the template is copied to a list, extended by one and
                    // written back; tempPar keeps the added entry for later loads.
                    List<QUADATIAEllipser> lstSourceEllipser = new List<QUADATIAEllipser>();
                    for (i = 0; i < tempPar.pEllipser.Length; i++)
                    {
                        lstSourceEllipser.Add(tempPar.pEllipser[i]);
                    }
                    lstSourceEllipser.Add(ell1);
                    tempPar.pEllipser = lstSourceEllipser.ToArray();
                }
                // The equality check stops a second copy when source and local name the same
                // missing ellipsoid. Example: a template of 3 grows to 5 if both are missing and
                // different, and to 4 if they are equal.
                if (!bLocalFound && datumPar.LocalEllipsoid != datumPar.SourceEllipsoid)
                {
                    QUADATIAEllipser ell = new QUADATIAEllipser();
                    DatumLib.FillEllipsoID(ell, datumPar.LocalEllipsoid);
                    ell.Axis = datumPar.LEAxis;
                    ell.Oblate = datumPar.LEOblate;
                    List<QUADATIAEllipser> lstLocalEllipser = new List<QUADATIAEllipser>();
                    for (i = 0; i < tempPar.pEllipser.Length; i++)
                    {
                        lstLocalEllipser.Add(tempPar.pEllipser[i]);
                    }
                    lstLocalEllipser.Add(ell);
                    tempPar.pEllipser = lstLocalEllipser.ToArray();
                }

                //3.--------- 加载所有椭球并选中当前坐标椭球
                for (i = 0; i < tempPar.pEllipser.Length; i++)
                {
                    // Both lists receive the same entries in template order, including any just
                    // appended.
                    cmbSourceEllipsoid.Items.Add(tempPar.pEllipser[i].Elliper);
                    cmbLocalEllipsoid.Items.Add(tempPar.pEllipser[i].Elliper);
                }

                cmbSourceEllipsoid.Text = DatumLib.FindEllipsoidName(cmbSourceEllipsoid, datumPar.SourceEllipsoid);
                cmbLocalEllipsoid.Text = DatumLib.FindEllipsoidName(cmbLocalEllipsoid, datumPar.LocalEllipsoid);
            }

            cmbSourceEllipsoid.EndUpdate();
            cmbLocalEllipsoid.EndUpdate();
        }

        /// <summary>
        /// 从给定文件中读取坐标系统参数
        /// </summary>
        /// <param name="filePath">给定的文件全名（含路径）</param>
        /// <returns>读取成功返回true，否则返回false。</returns>
        public bool LoadDamFile(string filePath)
        {
            bool bRet = true;
            String szDamFileFullName;
            szDamFileFullName = filePath;

            // ReadDatumPar runs outside the try, so its exceptions reach the caller; its bRet is
            // returned even if the rescan below fails.
            datumPar = DatumReader.ReadDatumPar(szDamFileFullName, out bRet, GeoPath);
            try
            {
                using (StreamReader reader = new StreamReader(szDamFileFullName))
                {
                    try
                    {
                        while (!reader.EndOfStream)
                        {
                            if (reader.ReadLine().Equals("[船准点--1985年国家高程基准下的BM126之下的水尺面板高程值(m)]"))
                                break;
                        }
                        // The three lines after the header fill dx, dy and dh in order; a
                        // non-numeric line throws and the catch replaces TruckPoint, dropping any
                        // value already set.
                        TruckPoint.dx = Convert.ToDouble(reader.ReadLine());
                        TruckPoint.dy = Convert.ToDouble(reader.ReadLine());
                        TruckPoint.dh = Convert.ToDouble(reader.ReadLine());
                    }
                    catch
                    {
                        TruckPoint = new TruckPoint();
                    }
                    try
                    {
                        // This scan resumes where the first stopped, so the chart-height header
                        // must follow the ship-point block; if it is absent, ChartDatumHeight
                        // keeps its previous value.
                        while (!reader.EndOfStream)
                        {
                            if (reader.ReadLine().Equals("[由设计薄得到的图板面高程(m)]"))
                            {
                                ChartDatumHeight = Convert.ToDouble(reader.ReadLine());
                                break;
                            }
                        }
                    }
                    catch
                    {
                        ChartDatumHeight = 0;
                    }
                }

                DatumName = Path.GetFileNameWithoutExtension(filePath);
                IsSaved = false;
            }
            catch
            {
                // A failure opening or reading the file resets these three values, while DatumName
                // and IsSaved keep their prior state.
                datumPar = new QUADATIADatumPar();
                TruckPoint = new TruckPoint();
                ChartDatumHeight = 0;
            }
            return bRet;
        }

        /// <summary>
        /// 读取已计算的坐标系统
        /// </summary>
        /// <param name="szDatumName">坐标系统名称</param>
        /// <returns>读取成功返回true，否则返回false。</returns>
        public bool ReadDatum(string szDatumName)
        {
            bool bRet = true;
            String szDamFileFullName;
            try
            {
                // Example: name Site1 resolves to GeoPath followed by \Site1.dam.
                szDamFileFullName = GeoPath + @"\" + szDatumName + ".dam";
                datumPar = DatumReader.ReadDatumPar(szDamFileFullName, out bRet, GeoPath);
                DatumName = szDatumName;
                IsSaved = false;
            }
            catch
            {
                datumPar = new QUADATIADatumPar();
                // On failure DatumName and IsSaved are left unchanged.
                bRet = false;
            }
            // TruckPoint is reset on success and failure alike, since this path reads no
            // ship-point block.
            TruckPoint = new TruckPoint();
            return bRet;
        }
        #endregion
    }
}
