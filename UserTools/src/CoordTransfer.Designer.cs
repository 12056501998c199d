using System;
using System.Windows.Forms;
using QUADATIA.CoordLib;
using HCollector.DataSturct;
using HCollector.FunctionClass;
namespace UserTools
{
    public class CoordTransfer : Form
    {
        #region "程序主体"

        /// <summary>
        /// 初始化控件
        /// </summary>
        public CoordTransfer()
        {
            InitializeComponent();
            localHeightNumeric.Maximum = decimal.MaxValue;
            localNorthNumeric.Maximum = decimal.MaxValue;
            localEastNumeric.Maximum = decimal.MaxValue;
            sourceHeightNumeric.Maximum = decimal.MaxValue;
            sourceNorthNumeric.Maximum = decimal.MaxValue;
            sourceEastNumeric.Maximum = decimal.MaxValue;
            localHeightNumeric.Minimum = decimal.MinValue;
            localNorthNumeric.Minimum = decimal.MinValue;
            localEastNumeric.Minimum = decimal.MinValue;
            sourceHeightNumeric.Minimum = decimal.MinValue;
            sourceNorthNumeric.Minimum = decimal.MinValue;
            sourceEastNumeric.Minimum = decimal.MinValue;
        }
        /// <summary>
        /// 刷新坐标系统个参数。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void CoordTransfer_Load(object sender, EventArgs e)
        {
            if (CurrentDatum.SouceEllips >= ((QUADATIATempPar)HiMaxSys.CurrentCoord.TempPar).pEllipser.Length)
                return;

            datumPar = CurrentDatum;
            tempPar = (QUADATIATempPar)HiMaxSys.CurrentCoord.TempPar;
            projection = CurrentProjection;
            sourceSemiMajorAxis = SourceEllipser.A;
            sourceFlattening = SourceEllipser.F;
            projPars = CurrentDatum.PPs;
            localSemiMajorAxis = LocalEllipser.A;
            localFlattening = LocalEllipser.F;

            Btoxy(SourceEllipser.A, SourceEllipser.F, CurrentProjection, CurrentDatum.PPs, 0, 0, 0, ref sourcePoint);

            double north = 0, east = 0, height = 0;
            HiMaxSys.CurrentCoord.BLHtoxyh(0, 0, 0, ref north, ref east, ref height);
            xtoB(LocalEllipser.A, LocalEllipser.F, CurrentProjection, CurrentDatum.PPs, north, east, height, ref localPoint);

            sourceLatitudeBox.Value = sourcePoint.Latitude * 180 / System.Math.PI;
            sourceLongitudeBox.Value = sourcePoint.Longitude * 180 / System.Math.PI;
            sourceHeightNumeric.Text = sourcePoint.Height.ToString();
            localLatitudeBox.Value = localPoint.Latitude * 180 / System.Math.PI;
            localLongitudeBox.Value = localPoint.Longitude * 180 / System.Math.PI;
            localHeightNumeric.Text = localPoint.Height.ToString();
        }
        /// <summary>
        /// 源坐标的类型发生变化。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void SourceType_Click(object sender, EventArgs e)
        {
            if (((RadioButton)sender).Checked)
                return;

            if (sender == sourceGeodeticRadio)
            {
                if (sourceCartesianRadio.Checked)
                {
                    double x = System.Convert.ToDouble(sourceNorthNumeric.Value);
                    double y = System.Convert.ToDouble(sourceEastNumeric.Value);
                    double z = System.Convert.ToDouble(sourceHeightNumeric.Value);
                    if (System.Math.Abs(x - sourcePoint.X) >= 5e-05 || System.Math.Abs(y - sourcePoint.Y) >= 5e-05 || System.Math.Abs(z - sourcePoint.Z) >= 5e-05)
                        XtoB(SourceEllipser.A, SourceEllipser.F, CurrentProjection, CurrentDatum.PPs, x, y, z, ref sourcePoint);
                    sourceCartesianRadio.Checked = false;
                }
                else if (sourceProjectedRadio.Checked)
                {
                    double north = System.Convert.ToDouble(sourceNorthNumeric.Value);
                    double east = System.Convert.ToDouble(sourceEastNumeric.Value);
                    double elevation = System.Convert.ToDouble(sourceHeightNumeric.Value);
                    if (System.Math.Abs(north - sourcePoint.Northing) >= 5e-05 || System.Math.Abs(east - sourcePoint.Easting) >= 5e-05 || System.Math.Abs(elevation - sourcePoint.Elevation) >= 5e-05)
                        xtoB(SourceEllipser.A, SourceEllipser.F, CurrentProjection, CurrentDatum.PPs, north, east, elevation, ref sourcePoint);
                    sourceProjectedRadio.Checked = false;
                }
                sourceFirstLabel.Text = GetResourceString(1738);
                sourceSecondLabel.Text = GetResourceString(1746);
                sourceThirdLabel.Text = GetResourceString(1754);
                sourceEastNumeric.Visible = false;
                sourceNorthNumeric.Visible = false;
                sourceLatitudeBox.Visible = true;
                sourceLongitudeBox.Visible = true;
                sourceLatitudeBox.Value = sourcePoint.Latitude * 180 / System.Math.PI;
                sourceLongitudeBox.Value = sourcePoint.Longitude * 180 / System.Math.PI;
                sourceHeightNumeric.Text = sourcePoint.Height.ToString();
                sourceGeodeticRadio.Checked = true;
            }
            else if (sender == sourceCartesianRadio)
            {
                if (sourceGeodeticRadio.Checked)
                {
                    double latitude = sourceLatitudeBox.Value * System.Math.PI / 180;
                    double longitude = sourceLongitudeBox.Value * System.Math.PI / 180;
                    double height = System.Convert.ToDouble(sourceHeightNumeric.Value);
                    if (System.Math.Abs(latitude - sourcePoint.Latitude) >= 8.726646259971648e-08 || System.Math.Abs(longitude - sourcePoint.Longitude) >= 8.726646259971648e-08 || System.Math.Abs(height - sourcePoint.Height) >= 5e-05)
                        Btoxy(SourceEllipser.A, SourceEllipser.F, CurrentProjection, CurrentDatum.PPs, latitude, longitude, height, ref sourcePoint);
                    sourceGeodeticRadio.Checked = false;
                    sourceLatitudeBox.Visible = false;
                    sourceLongitudeBox.Visible = false;
                }
                else if (sourceProjectedRadio.Checked)
                {
                    double north = System.Convert.ToDouble(sourceNorthNumeric.Value);
                    double east = System.Convert.ToDouble(sourceEastNumeric.Value);
                    double elevation = System.Convert.ToDouble(sourceHeightNumeric.Value);
                    if (System.Math.Abs(north - sourcePoint.Northing) >= 5e-05 || System.Math.Abs(east - sourcePoint.Easting) >= 5e-05 || System.Math.Abs(elevation - sourcePoint.Elevation) >= 5e-05)
                        xtoB(SourceEllipser.A, SourceEllipser.F, CurrentProjection, CurrentDatum.PPs, north, east, elevation, ref sourcePoint);
                    sourceProjectedRadio.Checked = false;
                    sourceNorthNumeric.Visible = false;
                    sourceEastNumeric.Visible = false;
                }
                sourceFirstLabel.Text = GetResourceString(1762);
                sourceSecondLabel.Text = GetResourceString(1770);
                sourceThirdLabel.Text = GetResourceString(1778);
                sourceNorthNumeric.Visible = true;
                sourceEastNumeric.Visible = true;
                sourceNorthNumeric.Text = sourcePoint.X.ToString();
                sourceEastNumeric.Text = sourcePoint.Y.ToString();
                sourceHeightNumeric.Text = sourcePoint.Z.ToString();
                sourceCartesianRadio.Checked = true;
            }
            else if (sender == sourceProjectedRadio)
            {
                if (sourceGeodeticRadio.Checked)
                {
                    double latitude = sourceLatitudeBox.Value * System.Math.PI / 180;
                    double longitude = sourceLongitudeBox.Value * System.Math.PI / 180;
                    double height = System.Convert.ToDouble(sourceHeightNumeric.Value);
                    if (System.Math.Abs(latitude - sourcePoint.Latitude) >= 8.726646259971648e-08 || System.Math.Abs(longitude - sourcePoint.Longitude) >= 8.726646259971648e-08 || System.Math.Abs(height - sourcePoint.Height) >= 5e-05)
                        Btoxy(SourceEllipser.A, SourceEllipser.F, CurrentProjection, CurrentDatum.PPs, latitude, longitude, height, ref sourcePoint);
                    sourceGeodeticRadio.Checked = false;
                    sourceLatitudeBox.Visible = false;
                    sourceLongitudeBox.Visible = false;
                }
                else if (sourceCartesianRadio.Checked)
                {
                    double x = System.Convert.ToDouble(sourceNorthNumeric.Value);
                    double y = System.Convert.ToDouble(sourceEastNumeric.Value);
                    double z = System.Convert.ToDouble(sourceHeightNumeric.Value);
                    if (System.Math.Abs(x - sourcePoint.X) >= 5e-05 || System.Math.Abs(y - sourcePoint.Y) >= 5e-05 || System.Math.Abs(z - sourcePoint.Z) >= 5e-05)
                        XtoB(SourceEllipser.A, SourceEllipser.F, CurrentProjection, CurrentDatum.PPs, x, y, z, ref sourcePoint);
                    sourceCartesianRadio.Checked = false;
                    sourceNorthNumeric.Visible = false;
                    sourceEastNumeric.Visible = false;
                }
                sourceFirstLabel.Text = GetResourceString(1786);
                sourceSecondLabel.Text = GetResourceString(1794);
                sourceThirdLabel.Text = GetResourceString(1802);
                sourceNorthNumeric.Visible = true;
                sourceEastNumeric.Visible = true;
                sourceNorthNumeric.Text = sourcePoint.Northing.ToString();
                sourceEastNumeric.Text = sourcePoint.Easting.ToString();
                sourceHeightNumeric.Text = sourcePoint.Elevation.ToString();
                sourceProjectedRadio.Checked = true;
            }
        }
        /// <summary>
        /// 目标坐标的类型发生变化。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void LocalType_Click(object sender, EventArgs e)
        {
            if (sender == localGeodeticRadio)
            {
                if (localCartesianRadio.Checked)
                {
                    double x = System.Convert.ToDouble(localNorthNumeric.Value);
                    double y = System.Convert.ToDouble(localEastNumeric.Value);
                    double z = System.Convert.ToDouble(localHeightNumeric.Value);
                    if (System.Math.Abs(x - localPoint.X) >= 5e-05 || System.Math.Abs(y - localPoint.Y) >= 5e-05 || System.Math.Abs(z - localPoint.Z) >= 5e-05)
                        XtoB(LocalEllipser.A, LocalEllipser.F, CurrentProjection, CurrentDatum.PPs, x, y, z, ref localPoint);
                    localCartesianRadio.Checked = false;
                }
                else if (localProjectedRadio.Checked)
                {
                    double north = System.Convert.ToDouble(localNorthNumeric.Value);
                    double east = System.Convert.ToDouble(localEastNumeric.Value);
                    double elevation = System.Convert.ToDouble(localHeightNumeric.Value);
                    if (System.Math.Abs(north - localPoint.Northing) >= 5e-05 || System.Math.Abs(east - localPoint.Easting) >= 5e-05 || System.Math.Abs(elevation - localPoint.Elevation) >= 5e-05)
                        xtoB(LocalEllipser.A, LocalEllipser.F, CurrentProjection, CurrentDatum.PPs, north, east, elevation, ref localPoint);
                    localProjectedRadio.Checked = false;
                }
                localFirstLabel.Text = GetResourceString(1738);
                localSecondLabel.Text = GetResourceString(1746);
                localThirdLabel.Text = GetResourceString(1754);
                localEastNumeric.Visible = false;
                localNorthNumeric.Visible = false;
                localLatitudeBox.Visible = true;
                localLongitudeBox.Visible = true;
                localLatitudeBox.Value = localPoint.Latitude * 180 / System.Math.PI;
                localLongitudeBox.Value = localPoint.Longitude * 180 / System.Math.PI;
                localHeightNumeric.Text = localPoint.Height.ToString();
                localGeodeticRadio.Checked = true;
            }
            else if (sender == localCartesianRadio)
            {
                if (localGeodeticRadio.Checked)
                {
                    double latitude = localLatitudeBox.Value * System.Math.PI / 180;
                    double longitude = localLongitudeBox.Value * System.Math.PI / 180;
                    double height = System.Convert.ToDouble(localHeightNumeric.Value);
                    if (System.Math.Abs(latitude - localPoint.Latitude) >= 8.726646259971648e-08 || System.Math.Abs(longitude - localPoint.Longitude) >= 8.726646259971648e-08 || System.Math.Abs(height - localPoint.Height) >= 5e-05)
                        Btoxy(LocalEllipser.A, LocalEllipser.F, CurrentProjection, CurrentDatum.PPs, latitude, longitude, height, ref localPoint);
                    localGeodeticRadio.Checked = false;
                    localLatitudeBox.Visible = false;
                    localLongitudeBox.Visible = false;
                }
                else if (localProjectedRadio.Checked)
                {
                    double north = System.Convert.ToDouble(localNorthNumeric.Value);
                    double east = System.Convert.ToDouble(localEastNumeric.Value);
                    double elevation = System.Convert.ToDouble(localHeightNumeric.Value);
                    if (System.Math.Abs(north - localPoint.Northing) >= 5e-05 || System.Math.Abs(east - localPoint.Easting) >= 5e-05 || System.Math.Abs(elevation - localPoint.Elevation) >= 5e-05)
                        xtoB(LocalEllipser.A, LocalEllipser.F, CurrentProjection, CurrentDatum.PPs, north, east, elevation, ref localPoint);
                    localProjectedRadio.Checked = false;
                    localNorthNumeric.Visible = false;
                    localEastNumeric.Visible = false;
                }
                localFirstLabel.Text = GetResourceString(1762);
                localSecondLabel.Text = GetResourceString(1770);
                localThirdLabel.Text = GetResourceString(1778);
                localNorthNumeric.Visible = true;
                localEastNumeric.Visible = true;
                localNorthNumeric.Text = localPoint.X.ToString();
                localEastNumeric.Text = localPoint.Y.ToString();
                localHeightNumeric.Text = localPoint.Z.ToString();
                localCartesianRadio.Checked = true;
            }
            else if (sender == localProjectedRadio)
            {
                if (localGeodeticRadio.Checked)
                {
                    double latitude = localLatitudeBox.Value * System.Math.PI / 180;
                    double longitude = localLongitudeBox.Value * System.Math.PI / 180;
                    double height = System.Convert.ToDouble(localHeightNumeric.Value);
                    if (System.Math.Abs(latitude - localPoint.Latitude) >= 8.726646259971648e-08 || System.Math.Abs(longitude - localPoint.Longitude) >= 8.726646259971648e-08 || System.Math.Abs(height - localPoint.Height) >= 5e-05)
                        Btoxy(LocalEllipser.A, LocalEllipser.F, CurrentProjection, CurrentDatum.PPs, latitude, longitude, height, ref localPoint);
                    localGeodeticRadio.Checked = false;
                    localLatitudeBox.Visible = false;
                    localLongitudeBox.Visible = false;
                }
                else if (localCartesianRadio.Checked)
                {
                    double x = System.Convert.ToDouble(localNorthNumeric.Value);
                    double y = System.Convert.ToDouble(localEastNumeric.Value);
                    double z = System.Convert.ToDouble(localHeightNumeric.Value);
                    if (System.Math.Abs(x - localPoint.X) >= 5e-05 || System.Math.Abs(y - localPoint.Y) >= 5e-05 || System.Math.Abs(z - localPoint.Z) >= 5e-05)
                        XtoB(LocalEllipser.A, LocalEllipser.F, CurrentProjection, CurrentDatum.PPs, x, y, z, ref localPoint);
                    localCartesianRadio.Checked = false;
                    localNorthNumeric.Visible = false;
                    localEastNumeric.Visible = false;
                }
                localFirstLabel.Text = GetResourceString(1786);
                localSecondLabel.Text = GetResourceString(1794);
                localThirdLabel.Text = GetResourceString(1802);
                localNorthNumeric.Visible = true;
                localEastNumeric.Visible = true;
                localNorthNumeric.Text = localPoint.Northing.ToString();
                localEastNumeric.Text = localPoint.Easting.ToString();
                localHeightNumeric.Text = localPoint.Elevation.ToString();
                localProjectedRadio.Checked = true;
            }
        }
        /// <summary>
        /// 读取源坐标并计算其余的坐标形式。
        /// </summary>
        /// <returns></returns>
        bool ReadSourceCoord()
        {
            try
            {
                sourcePoint = new CoordState();
                if (sourceGeodeticRadio.Checked)
                {
                    sourcePoint.Latitude = sourceLatitudeBox.Value * System.Math.PI / 180;
                    sourcePoint.Longitude = sourceLongitudeBox.Value * System.Math.PI / 180;
                    sourcePoint.Height = System.Convert.ToDouble(sourceHeightNumeric.Value);
                    QUADATIA.CoordLib.Coord.Btox(projection, sourceSemiMajorAxis, sourceFlattening, projPars, sourcePoint.Latitude, sourcePoint.Longitude, ref sourcePoint.Elevation, ref sourcePoint.Northing, ref sourcePoint.Easting, projPars.North, projPars.Eath);
                    sourcePoint.Elevation = sourcePoint.Height;
                    QUADATIA.CoordLib.Coord.BtoX(sourceSemiMajorAxis, sourceFlattening, sourcePoint.Latitude, sourcePoint.Longitude, sourcePoint.Height, ref sourcePoint.X, ref sourcePoint.Y, ref sourcePoint.Z);
                }
                else if (sourceCartesianRadio.Checked)
                {
                    sourcePoint.X = System.Convert.ToDouble(sourceNorthNumeric.Value);
                    sourcePoint.Y = System.Convert.ToDouble(sourceEastNumeric.Value);
                    sourcePoint.Z = System.Convert.ToDouble(sourceHeightNumeric.Value);
                    QUADATIA.CoordLib.Coord.XtoB(sourceSemiMajorAxis, sourceFlattening, sourcePoint.X, sourcePoint.Y, sourcePoint.Z, ref sourcePoint.Latitude, ref sourcePoint.Longitude, ref sourcePoint.Height);
                    QUADATIA.CoordLib.Coord.Btox(projection, sourceSemiMajorAxis, sourceFlattening, projPars, sourcePoint.Latitude, sourcePoint.Longitude, ref sourcePoint.Elevation, ref sourcePoint.Northing, ref sourcePoint.Easting, projPars.North, projPars.Eath);
                    sourcePoint.Elevation = sourcePoint.Height;
                }
                else if (sourceProjectedRadio.Checked)
                {
                    sourcePoint.Northing = System.Convert.ToDouble(sourceNorthNumeric.Value);
                    sourcePoint.Easting = System.Convert.ToDouble(sourceEastNumeric.Value);
                    sourcePoint.Elevation = System.Convert.ToDouble(sourceHeightNumeric.Value);
                    QUADATIA.CoordLib.Coord.xtoB(projection, sourceSemiMajorAxis, sourceFlattening, projPars, sourcePoint.Northing, sourcePoint.Easting, sourcePoint.Elevation, ref sourcePoint.Latitude, ref sourcePoint.Longitude, ref sourcePoint.Height, projPars.North, projPars.Eath);
                    QUADATIA.CoordLib.Coord.BtoX(sourceSemiMajorAxis, sourceFlattening, sourcePoint.Latitude, sourcePoint.Longitude, sourcePoint.Height, ref sourcePoint.X, ref sourcePoint.Y, ref sourcePoint.Z);
                }
                return true;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// 读取目标坐标并计算其余的坐标形式。
        /// </summary>
        /// <returns></returns>
        bool ReadLocalCoord()
        {
            try
            {
                localPoint = new CoordState();
                if (localGeodeticRadio.Checked)
                {
                    localPoint.Latitude = localLatitudeBox.Value * System.Math.PI / 180;
                    localPoint.Longitude = localLongitudeBox.Value * System.Math.PI / 180;
                    localPoint.Height = System.Convert.ToDouble(localHeightNumeric.Value);
                    QUADATIA.CoordLib.Coord.Btox(projection, localSemiMajorAxis, localFlattening, projPars, localPoint.Latitude, localPoint.Longitude, ref localPoint.Elevation, ref localPoint.Northing, ref localPoint.Easting, projPars.North, projPars.Eath);
                    localPoint.Elevation = localPoint.Height;
                    QUADATIA.CoordLib.Coord.BtoX(localSemiMajorAxis, localFlattening, localPoint.Latitude, localPoint.Longitude, localPoint.Height, ref localPoint.X, ref localPoint.Y, ref localPoint.Z);
                }
                else if (localCartesianRadio.Checked)
                {
                    localPoint.X = System.Convert.ToDouble(localNorthNumeric.Value);
                    localPoint.Y = System.Convert.ToDouble(localEastNumeric.Value);
                    localPoint.Z = System.Convert.ToDouble(localHeightNumeric.Value);
                    QUADATIA.CoordLib.Coord.XtoB(localSemiMajorAxis, localFlattening, localPoint.X, localPoint.Y, localPoint.Z, ref localPoint.Latitude, ref localPoint.Longitude, ref localPoint.Height);
                    QUADATIA.CoordLib.Coord.Btox(projection, localSemiMajorAxis, localFlattening, projPars, localPoint.Latitude, localPoint.Longitude, ref localPoint.Elevation, ref localPoint.Northing, ref localPoint.Easting, projPars.North, projPars.Eath);
                    localPoint.Elevation = localPoint.Height;
                }
                else if (localProjectedRadio.Checked)
                {
                    localPoint.Northing = System.Convert.ToDouble(localNorthNumeric.Value);
                    localPoint.Easting = System.Convert.ToDouble(localEastNumeric.Value);
                    localPoint.Elevation = System.Convert.ToDouble(localHeightNumeric.Value);
                    QUADATIA.CoordLib.Coord.xtoB(projection, localSemiMajorAxis, localFlattening, projPars, localPoint.Northing, localPoint.Easting, localPoint.Elevation, ref localPoint.Latitude, ref localPoint.Longitude, ref localPoint.Height, projPars.North, projPars.Eath);
                    QUADATIA.CoordLib.Coord.BtoX(localSemiMajorAxis, localFlattening, localPoint.Latitude, localPoint.Longitude, localPoint.Height, ref localPoint.X, ref localPoint.Y, ref localPoint.Z);
                }
                return true;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// 由源坐标计算目标坐标。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void ToLocalButton_Click(object sender, EventArgs e)
        {
            if (!ReadSourceCoord())
            {
                MessageBox.Show(Properties.Resources.InvalidCoordMessage());
                return;
            }
            localPoint = new CoordState();
            QUADATIA.CoordLib.Coord.BLHtoxyh(datumPar, tempPar, sourcePoint.Latitude, sourcePoint.Longitude, sourcePoint.Height, ref localPoint.Northing, ref localPoint.Easting, ref localPoint.Elevation);
            localPoint.Northing = localPoint.Northing - HiMaxSys.ProjectTask.ProjectCoord.TruckX;
            localPoint.Easting = localPoint.Easting - HiMaxSys.ProjectTask.ProjectCoord.TruckY;
            localPoint.Elevation = localPoint.Elevation - HiMaxSys.ProjectTask.ProjectCoord.TruckH;
            QUADATIA.CoordLib.Coord.xtoB(projection, localSemiMajorAxis, localFlattening, projPars, localPoint.Northing, localPoint.Easting, localPoint.Elevation, ref localPoint.Latitude, ref localPoint.Longitude, ref localPoint.Height, projPars.North, projPars.Eath);
            localPoint.Height = localPoint.Elevation;
            QUADATIA.CoordLib.Coord.BtoX(localSemiMajorAxis, localFlattening, localPoint.Latitude, localPoint.Longitude, localPoint.Height, ref localPoint.X, ref localPoint.Y, ref localPoint.Z);
            if (localGeodeticRadio.Checked)
            {
                localLatitudeBox.Value = localPoint.Latitude * 180 / System.Math.PI;
                localLongitudeBox.Value = localPoint.Longitude * 180 / System.Math.PI;
                localHeightNumeric.Text = localPoint.Height.ToString();
            }
            else if (localCartesianRadio.Checked)
            {
                localNorthNumeric.Text = localPoint.X.ToString();
                localEastNumeric.Text = localPoint.Y.ToString();
                localHeightNumeric.Text = localPoint.Z.ToString();
            }
            else if (localProjectedRadio.Checked)
            {
                localNorthNumeric.Text = localPoint.Northing.ToString();
                localEastNumeric.Text = localPoint.Easting.ToString();
                localHeightNumeric.Text = localPoint.Elevation.ToString();
            }
        }
        /// <summary>
        /// 由目标坐标计算源坐标。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void ToSourceButton_Click(object sender, EventArgs e)
        {
            if (!ReadLocalCoord())
            {
                MessageBox.Show(Properties.Resources.InvalidCoordMessage());
                return;
            }
            sourcePoint = new CoordState();
            localPoint.Northing = localPoint.Northing + HiMaxSys.ProjectTask.ProjectCoord.TruckX;
            localPoint.Easting = localPoint.Easting + HiMaxSys.ProjectTask.ProjectCoord.TruckY;
            localPoint.Elevation = localPoint.Elevation + HiMaxSys.ProjectTask.ProjectCoord.TruckH;
            QUADATIA.CoordLib.Coord.xyhtoBLH(datumPar, tempPar, localPoint.Northing, localPoint.Easting, localPoint.Elevation, ref sourcePoint.Latitude, ref sourcePoint.Longitude, ref sourcePoint.Height);
            QUADATIA.CoordLib.Coord.Btox(projection, sourceSemiMajorAxis, sourceFlattening, projPars, sourcePoint.Latitude, sourcePoint.Longitude, ref sourcePoint.Elevation, ref sourcePoint.Northing, ref sourcePoint.Easting, projPars.North, projPars.Eath);
            sourcePoint.Elevation = sourcePoint.Height;
            QUADATIA.CoordLib.Coord.BtoX(sourceSemiMajorAxis, sourceFlattening, sourcePoint.Latitude, sourcePoint.Longitude, sourcePoint.Height, ref sourcePoint.X, ref sourcePoint.Y, ref sourcePoint.Z);
            if (sourceGeodeticRadio.Checked)
            {
                sourceLatitudeBox.Value = sourcePoint.Latitude * 180 / System.Math.PI;
                sourceLongitudeBox.Value = sourcePoint.Longitude * 180 / System.Math.PI;
                sourceHeightNumeric.Text = sourcePoint.Height.ToString();
            }
            else if (sourceCartesianRadio.Checked)
            {
                sourceNorthNumeric.Text = sourcePoint.X.ToString();
                sourceEastNumeric.Text = sourcePoint.Y.ToString();
                sourceHeightNumeric.Text = sourcePoint.Z.ToString();
            }
            else if (sourceProjectedRadio.Checked)
            {
                sourceNorthNumeric.Text = sourcePoint.Northing.ToString();
                sourceEastNumeric.Text = sourcePoint.Easting.ToString();
                sourceHeightNumeric.Text = sourcePoint.Elevation.ToString();
            }
        }
        #endregion

        #region "内部代码"
        CoordState sourcePoint;
        CoordState localPoint;
        double sourceSemiMajorAxis, sourceFlattening, localSemiMajorAxis, localFlattening;
        QUADATIADatumPar datumPar = new QUADATIADatumPar();
        QUADATIAProjPars projPars;
        QUADATIA.CoordLib.Coord.ProjectionEnum projection;
        QUADATIATempPar tempPar = new QUADATIATempPar();

        struct CoordState
        {
            public double Latitude;
            public double Longitude;
            public double Height;
            public double X;
            public double Y;
            public double Z;
            public double Northing;
            public double Easting;
            public double Elevation;
        }
        /// <summary>
        /// 当前坐标系统的基准参数。
        /// </summary>
        static QUADATIADatumPar CurrentDatum
        {
            get { return (QUADATIADatumPar)HiMaxSys.CurrentCoord.DatumPar; }
        }
        /// <summary>
        /// 当前坐标系统的投影方式。
        /// </summary>
        static QUADATIA.CoordLib.Coord.ProjectionEnum CurrentProjection
        {
            get { return (QUADATIA.CoordLib.Coord.ProjectionEnum)CurrentDatum.ProjModel; }
        }
        /// <summary>
        /// 当前坐标系统的源椭球。
        /// </summary>
        static QUADATIAEllipser SourceEllipser
        {
            get { return ((QUADATIATempPar)HiMaxSys.CurrentCoord.TempPar).pEllipser[CurrentDatum.SouceEllips]; }
        }
        /// <summary>
        /// 当前坐标系统的目标椭球。
        /// </summary>
        static QUADATIAEllipser LocalEllipser
        {
            get { return ((QUADATIATempPar)HiMaxSys.CurrentCoord.TempPar).pEllipser[CurrentDatum.LocalEllips]; }
        }
        static string GetResourceString(int index)
        {
            return StringResources.Default.GetString(index);
        }
        /// <summary>
        /// 由大地坐标计算空间直角坐标和平面坐标。
        /// </summary>
        private void Btoxy(double a, double f, QUADATIA.CoordLib.Coord.ProjectionEnum proj, QUADATIAProjPars pars, double latitude, double longitude, double height, ref CoordState point)
        {
            double H;
            point.Latitude = latitude;
            point.Longitude = longitude;
            point.Height = height;
            QUADATIA.CoordLib.Coord.BtoX(a, f, point.Latitude, point.Longitude, point.Height, ref point.X, ref point.Y, ref point.Z);
            H = point.Height;
            QUADATIA.CoordLib.Coord.Btox(proj, a, f, pars, point.Latitude, point.Longitude, ref H, ref point.Northing, ref point.Easting, pars.North, pars.Eath);
            point.Elevation = H;
        }
        /// <summary>
        /// 由空间直角坐标计算大地坐标和平面坐标。
        /// </summary>
        private void XtoB(double a, double f, QUADATIA.CoordLib.Coord.ProjectionEnum proj, QUADATIAProjPars pars, double x, double y, double z, ref CoordState point)
        {
            double H;
            point.X = x;
            point.Y = y;
            point.Z = z;
            QUADATIA.CoordLib.Coord.XtoB(a, f, point.X, point.Y, point.Z, ref point.Latitude, ref point.Longitude, ref point.Height);
            H = point.Height;
            QUADATIA.CoordLib.Coord.Btox(proj, a, f, pars, point.Latitude, point.Longitude, ref H, ref point.Northing, ref point.Easting, pars.North, pars.Eath);
            point.Elevation = H;
        }
        /// <summary>
        /// 由平面坐标计算大地坐标和空间直角坐标。
        /// </summary>
        private void xtoB(double a, double f, QUADATIA.CoordLib.Coord.ProjectionEnum proj, QUADATIAProjPars pars, double north, double east, double elevation, ref CoordState point)
        {
            point.Northing = north;
            point.Easting = east;
            point.Elevation = elevation;
            QUADATIA.CoordLib.Coord.xtoB(proj, a, f, pars, point.Northing, point.Easting, point.Elevation, ref point.Latitude, ref point.Longitude, ref point.Height, pars.North, pars.Eath);
            point.Height = point.Elevation;
            QUADATIA.CoordLib.Coord.BtoX(a, f, point.Latitude, point.Longitude, point.Height, ref point.X, ref point.Y, ref point.Z);
        }
        #region Windows 窗体设计器生成的代码
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// 初始化窗体。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CoordTransfer));
            this.sourceGroup = new System.Windows.Forms.GroupBox();
            this.sourceNorthNumeric = new System.Windows.Forms.NumericUpDown();
            this.sourceLatitudeBox = new HCollector.Controls.CoordTextBox();
            this.sourceHeightNumeric = new System.Windows.Forms.NumericUpDown();
            this.sourceThirdLabel = new System.Windows.Forms.Label();
            this.sourceSecondLabel = new System.Windows.Forms.Label();
            this.sourceFirstLabel = new System.Windows.Forms.Label();
            this.sourceEastNumeric = new System.Windows.Forms.NumericUpDown();
            this.sourceLongitudeBox = new HCollector.Controls.CoordTextBox();
            this.localGroup = new System.Windows.Forms.GroupBox();
            this.localHeightNumeric = new System.Windows.Forms.NumericUpDown();
            this.localThirdLabel = new System.Windows.Forms.Label();
            this.localSecondLabel = new System.Windows.Forms.Label();
            this.localFirstLabel = new System.Windows.Forms.Label();
            this.localNorthNumeric = new System.Windows.Forms.NumericUpDown();
            this.localEastNumeric = new System.Windows.Forms.NumericUpDown();
            this.localLongitudeBox = new HCollector.Controls.CoordTextBox();
            this.localLatitudeBox = new HCollector.Controls.CoordTextBox();
            this.sourceTypeGroup = new System.Windows.Forms.GroupBox();
            this.sourceProjectedRadio = new System.Windows.Forms.RadioButton();
            this.sourceCartesianRadio = new System.Windows.Forms.RadioButton();
            this.sourceGeodeticRadio = new System.Windows.Forms.RadioButton();
            this.localTypeGroup = new System.Windows.Forms.GroupBox();
            this.localProjectedRadio = new System.Windows.Forms.RadioButton();
            this.localCartesianRadio = new System.Windows.Forms.RadioButton();
            this.localGeodeticRadio = new System.Windows.Forms.RadioButton();
            this.toLocalButton = new System.Windows.Forms.Button();
            this.toSourceButton = new System.Windows.Forms.Button();
            this.sourceGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sourceNorthNumeric)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sourceHeightNumeric)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sourceEastNumeric)).BeginInit();
            this.localGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.localHeightNumeric)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.localNorthNumeric)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.localEastNumeric)).BeginInit();
            this.sourceTypeGroup.SuspendLayout();
            this.localTypeGroup.SuspendLayout();
            this.SuspendLayout();
            //
            // sourceGroup
            //
            resources.ApplyResources(this.sourceGroup, GetResourceString(1810));
            this.sourceGroup.Controls.Add(this.sourceNorthNumeric);
            this.sourceGroup.Controls.Add(this.sourceLatitudeBox);
            this.sourceGroup.Controls.Add(this.sourceHeightNumeric);
            this.sourceGroup.Controls.Add(this.sourceThirdLabel);
            this.sourceGroup.Controls.Add(this.sourceSecondLabel);
            this.sourceGroup.Controls.Add(this.sourceFirstLabel);
            this.sourceGroup.Controls.Add(this.sourceEastNumeric);
            this.sourceGroup.Controls.Add(this.sourceLongitudeBox);
            this.sourceGroup.ForeColor = System.Drawing.SystemColors.ControlText;
            this.sourceGroup.Name = GetResourceString(1810);
            this.sourceGroup.TabStop = false;
            //
            // sourceNorthNumeric
            //
            resources.ApplyResources(this.sourceNorthNumeric, GetResourceString(1840));
            this.sourceNorthNumeric.DecimalPlaces = 4;
            this.sourceNorthNumeric.Increment = new decimal(new int[] {
            1,
            0,
            0,
            262144});
            this.sourceNorthNumeric.Maximum = new decimal(new int[] {
            100000000,
            0,
            0,
            0});
            this.sourceNorthNumeric.Minimum = new decimal(new int[] {
            100000000,
            0,
            0,
            -2147483648});
            this.sourceNorthNumeric.Name = GetResourceString(1840);
            //
            // sourceLatitudeBox
            //
            resources.ApplyResources(this.sourceLatitudeBox, GetResourceString(1876));
            this.sourceLatitudeBox.AngleType = HCollector.Controls.AngleFormat.Latitude;
            this.sourceLatitudeBox.DecimalPlaces = 6;
            this.sourceLatitudeBox.Name = GetResourceString(1876);
            this.sourceLatitudeBox.UnitType = HCollector.Controls.UnitFormat.Meter3;
            this.sourceLatitudeBox.Value = 0D;
            //
            // sourceHeightNumeric
            //
            resources.ApplyResources(this.sourceHeightNumeric, GetResourceString(864));
            this.sourceHeightNumeric.DecimalPlaces = 4;
            this.sourceHeightNumeric.Increment = new decimal(new int[] {
            1,
            0,
            0,
            262144});
            this.sourceHeightNumeric.Maximum = new decimal(new int[] {
            100000000,
            0,
            0,
            0});
            this.sourceHeightNumeric.Minimum = new decimal(new int[] {
            100000000,
            0,
            0,
            -2147483648});
            this.sourceHeightNumeric.Name = GetResourceString(864);
            //
            // sourceThirdLabel
            //
            resources.ApplyResources(this.sourceThirdLabel, GetResourceString(642));
            this.sourceThirdLabel.Name = GetResourceString(642);
            //
            // sourceSecondLabel
            //
            resources.ApplyResources(this.sourceSecondLabel, GetResourceString(604));
            this.sourceSecondLabel.Name = GetResourceString(604);
            //
            // sourceFirstLabel
            //
            resources.ApplyResources(this.sourceFirstLabel, GetResourceString(568));
            this.sourceFirstLabel.Name = GetResourceString(568);
            //
            // sourceEastNumeric
            //
            resources.ApplyResources(this.sourceEastNumeric, GetResourceString(1922));
            this.sourceEastNumeric.DecimalPlaces = 4;
            this.sourceEastNumeric.Increment = new decimal(new int[] {
            1,
            0,
            0,
            262144});
            this.sourceEastNumeric.Maximum = new decimal(new int[] {
            100000000,
            0,
            0,
            0});
            this.sourceEastNumeric.Minimum = new decimal(new int[] {
            100000000,
            0,
            0,
            -2147483648});
            this.sourceEastNumeric.Name = GetResourceString(1922);
            //
            // sourceLongitudeBox
            //
            resources.ApplyResources(this.sourceLongitudeBox, GetResourceString(1960));
            this.sourceLongitudeBox.AngleType = HCollector.Controls.AngleFormat.Longitude;
            this.sourceLongitudeBox.DecimalPlaces = 6;
            this.sourceLongitudeBox.Name = GetResourceString(1960);
            this.sourceLongitudeBox.UnitType = HCollector.Controls.UnitFormat.Meter3;
            this.sourceLongitudeBox.Value = 0D;
            //
            // localGroup
            //
            resources.ApplyResources(this.localGroup, GetResourceString(2008));
            this.localGroup.Controls.Add(this.localHeightNumeric);
            this.localGroup.Controls.Add(this.localThirdLabel);
            this.localGroup.Controls.Add(this.localSecondLabel);
            this.localGroup.Controls.Add(this.localFirstLabel);
            this.localGroup.Controls.Add(this.localNorthNumeric);
            this.localGroup.Controls.Add(this.localEastNumeric);
            this.localGroup.Controls.Add(this.localLongitudeBox);
            this.localGroup.Controls.Add(this.localLatitudeBox);
            this.localGroup.ForeColor = System.Drawing.SystemColors.ControlText;
            this.localGroup.Name = GetResourceString(2008);
            this.localGroup.TabStop = false;
            //
            // localHeightNumeric
            //
            resources.ApplyResources(this.localHeightNumeric, GetResourceString(2038));
            this.localHeightNumeric.DecimalPlaces = 4;
            this.localHeightNumeric.Increment = new decimal(new int[] {
            1,
            0,
            0,
            262144});
            this.localHeightNumeric.Maximum = new decimal(new int[] {
            100000000,
            0,
            0,
            0});
            this.localHeightNumeric.Minimum = new decimal(new int[] {
            100000000,
            0,
            0,
            -2147483648});
            this.localHeightNumeric.Name = GetResourceString(2038);
            //
            // localThirdLabel
            //
            resources.ApplyResources(this.localThirdLabel, GetResourceString(2070));
            this.localThirdLabel.Name = GetResourceString(2070);
            //
            // localSecondLabel
            //
            resources.ApplyResources(this.localSecondLabel, GetResourceString(2102));
            this.localSecondLabel.Name = GetResourceString(2102);
            //
            // localFirstLabel
            //
            resources.ApplyResources(this.localFirstLabel, GetResourceString(2140));
            this.localFirstLabel.Name = GetResourceString(2140);
            //
            // localNorthNumeric
            //
            resources.ApplyResources(this.localNorthNumeric, GetResourceString(2176));
            this.localNorthNumeric.DecimalPlaces = 4;
            this.localNorthNumeric.Increment = new decimal(new int[] {
            1,
            0,
            0,
            262144});
            this.localNorthNumeric.Maximum = new decimal(new int[] {
            100000000,
            0,
            0,
            0});
            this.localNorthNumeric.Minimum = new decimal(new int[] {
            100000000,
            0,
            0,
            -2147483648});
            this.localNorthNumeric.Name = GetResourceString(2176);
            //
            // localEastNumeric
            //
            resources.ApplyResources(this.localEastNumeric, GetResourceString(2212));
            this.localEastNumeric.DecimalPlaces = 4;
            this.localEastNumeric.Increment = new decimal(new int[] {
            1,
            0,
            0,
            262144});
            this.localEastNumeric.Maximum = new decimal(new int[] {
            100000000,
            0,
            0,
            0});
            this.localEastNumeric.Minimum = new decimal(new int[] {
            100000000,
            0,
            0,
            -2147483648});
            this.localEastNumeric.Name = GetResourceString(2212);
            //
            // localLongitudeBox
            //
            resources.ApplyResources(this.localLongitudeBox, GetResourceString(2250));
            this.localLongitudeBox.AngleType = HCollector.Controls.AngleFormat.Longitude;
            this.localLongitudeBox.DecimalPlaces = 6;
            this.localLongitudeBox.Name = GetResourceString(2250);
            this.localLongitudeBox.UnitType = HCollector.Controls.UnitFormat.Meter3;
            this.localLongitudeBox.Value = 0D;
            //
            // localLatitudeBox
            //
            resources.ApplyResources(this.localLatitudeBox, GetResourceString(2298));
            this.localLatitudeBox.AngleType = HCollector.Controls.AngleFormat.Latitude;
            this.localLatitudeBox.DecimalPlaces = 6;
            this.localLatitudeBox.Name = GetResourceString(2298);
            this.localLatitudeBox.UnitType = HCollector.Controls.UnitFormat.Meter3;
            this.localLatitudeBox.Value = 0D;
            //
            // sourceTypeGroup
            //
            resources.ApplyResources(this.sourceTypeGroup, GetResourceString(1640));
            this.sourceTypeGroup.Controls.Add(this.sourceProjectedRadio);
            this.sourceTypeGroup.Controls.Add(this.sourceCartesianRadio);
            this.sourceTypeGroup.Controls.Add(this.sourceGeodeticRadio);
            this.sourceTypeGroup.ForeColor = System.Drawing.SystemColors.ControlText;
            this.sourceTypeGroup.Name = GetResourceString(1640);
            this.sourceTypeGroup.TabStop = false;
            //
            // sourceProjectedRadio
            //
            resources.ApplyResources(this.sourceProjectedRadio, GetResourceString(2344));
            this.sourceProjectedRadio.AutoCheck = false;
            this.sourceProjectedRadio.Name = GetResourceString(2344);
            this.sourceProjectedRadio.UseVisualStyleBackColor = true;
            this.sourceProjectedRadio.Click += new System.EventHandler(this.SourceType_Click);
            //
            // sourceCartesianRadio
            //
            resources.ApplyResources(this.sourceCartesianRadio, GetResourceString(2370));
            this.sourceCartesianRadio.AutoCheck = false;
            this.sourceCartesianRadio.Name = GetResourceString(2370);
            this.sourceCartesianRadio.UseVisualStyleBackColor = true;
            this.sourceCartesianRadio.Click += new System.EventHandler(this.SourceType_Click);
            //
            // sourceGeodeticRadio
            //
            resources.ApplyResources(this.sourceGeodeticRadio, GetResourceString(2396));
            this.sourceGeodeticRadio.AutoCheck = false;
            this.sourceGeodeticRadio.Checked = true;
            this.sourceGeodeticRadio.Name = GetResourceString(2396);
            this.sourceGeodeticRadio.TabStop = true;
            this.sourceGeodeticRadio.UseVisualStyleBackColor = true;
            this.sourceGeodeticRadio.Click += new System.EventHandler(this.SourceType_Click);
            //
            // localTypeGroup
            //
            resources.ApplyResources(this.localTypeGroup, GetResourceString(1682));
            this.localTypeGroup.Controls.Add(this.localProjectedRadio);
            this.localTypeGroup.Controls.Add(this.localCartesianRadio);
            this.localTypeGroup.Controls.Add(this.localGeodeticRadio);
            this.localTypeGroup.ForeColor = System.Drawing.SystemColors.ControlText;
            this.localTypeGroup.Name = GetResourceString(1682);
            this.localTypeGroup.TabStop = false;
            //
            // localProjectedRadio
            //
            resources.ApplyResources(this.localProjectedRadio, GetResourceString(2422));
            this.localProjectedRadio.AutoCheck = false;
            this.localProjectedRadio.Name = GetResourceString(2422);
            this.localProjectedRadio.UseVisualStyleBackColor = true;
            this.localProjectedRadio.Click += new System.EventHandler(this.LocalType_Click);
            //
            // localCartesianRadio
            //
            resources.ApplyResources(this.localCartesianRadio, GetResourceString(2448));
            this.localCartesianRadio.AutoCheck = false;
            this.localCartesianRadio.Name = GetResourceString(2448);
            this.localCartesianRadio.UseVisualStyleBackColor = true;
            this.localCartesianRadio.Click += new System.EventHandler(this.LocalType_Click);
            //
            // localGeodeticRadio
            //
            resources.ApplyResources(this.localGeodeticRadio, GetResourceString(2474));
            this.localGeodeticRadio.AutoCheck = false;
            this.localGeodeticRadio.Checked = true;
            this.localGeodeticRadio.Name = GetResourceString(2474);
            this.localGeodeticRadio.TabStop = true;
            this.localGeodeticRadio.UseVisualStyleBackColor = true;
            this.localGeodeticRadio.Click += new System.EventHandler(this.LocalType_Click);
            //
            // toLocalButton
            //
            resources.ApplyResources(this.toLocalButton, GetResourceString(2500));
            this.toLocalButton.ForeColor = System.Drawing.SystemColors.ControlText;
            this.toLocalButton.Name = GetResourceString(2500);
            this.toLocalButton.UseVisualStyleBackColor = true;
            this.toLocalButton.Click += new System.EventHandler(this.ToLocalButton_Click);
            //
            // toSourceButton
            //
            resources.ApplyResources(this.toSourceButton, GetResourceString(2534));
            this.toSourceButton.ForeColor = System.Drawing.SystemColors.ControlText;
            this.toSourceButton.Name = GetResourceString(2534);
            this.toSourceButton.UseVisualStyleBackColor = true;
            this.toSourceButton.Click += new System.EventHandler(this.ToSourceButton_Click);
            //
            // CoordTransfer
            //
            resources.ApplyResources(this, GetResourceString(298));
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.toSourceButton);
            this.Controls.Add(this.toLocalButton);
            this.Controls.Add(this.localTypeGroup);
            this.Controls.Add(this.sourceTypeGroup);
            this.Controls.Add(this.localGroup);
            this.Controls.Add(this.sourceGroup);
            this.ForeColor = System.Drawing.SystemColors.ControlText;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = GetResourceString(2568);
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.CoordTransfer_Load);
            this.sourceGroup.ResumeLayout(false);
            this.sourceGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sourceNorthNumeric)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sourceHeightNumeric)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sourceEastNumeric)).EndInit();
            this.localGroup.ResumeLayout(false);
            this.localGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.localHeightNumeric)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.localNorthNumeric)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.localEastNumeric)).EndInit();
            this.sourceTypeGroup.ResumeLayout(false);
            this.sourceTypeGroup.PerformLayout();
            this.localTypeGroup.ResumeLayout(false);
            this.localTypeGroup.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        System.ComponentModel.IContainer components;
        System.Windows.Forms.GroupBox sourceGroup;
        HCollector.Controls.CoordTextBox sourceLongitudeBox;
        System.Windows.Forms.Label sourceThirdLabel;
        System.Windows.Forms.Label sourceSecondLabel;
        System.Windows.Forms.Label sourceFirstLabel;
        System.Windows.Forms.GroupBox localGroup;
        HCollector.Controls.CoordTextBox localLongitudeBox;
        HCollector.Controls.CoordTextBox localLatitudeBox;
        System.Windows.Forms.Label localThirdLabel;
        System.Windows.Forms.Label localSecondLabel;
        System.Windows.Forms.Label localFirstLabel;
        System.Windows.Forms.GroupBox sourceTypeGroup;
        System.Windows.Forms.RadioButton sourceProjectedRadio;
        System.Windows.Forms.RadioButton sourceCartesianRadio;
        System.Windows.Forms.RadioButton sourceGeodeticRadio;
        System.Windows.Forms.GroupBox localTypeGroup;
        System.Windows.Forms.RadioButton localProjectedRadio;
        System.Windows.Forms.RadioButton localCartesianRadio;
        System.Windows.Forms.RadioButton localGeodeticRadio;
        System.Windows.Forms.Button toLocalButton;
        System.Windows.Forms.Button toSourceButton;
        System.Windows.Forms.NumericUpDown localHeightNumeric;
        System.Windows.Forms.NumericUpDown sourceHeightNumeric;
        System.Windows.Forms.NumericUpDown sourceEastNumeric;
        System.Windows.Forms.NumericUpDown sourceNorthNumeric;
        System.Windows.Forms.NumericUpDown localEastNumeric;
        System.Windows.Forms.NumericUpDown localNorthNumeric;
        HCollector.Controls.CoordTextBox sourceLatitudeBox;
        #endregion
        #endregion
    }
}
