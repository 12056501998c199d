/*
 * Holds a snapshot of vessel state: mode, two general messages, home-mode settings, heading points
 * and scalar readings. Clone returns a copy with its own heading-point array.
 */
using System;

namespace SounderCollection._2.DataStructs.USVDataStuct
{
    public class USVData:ICloneable
    {
        public MODE_TYPE ModeType;
        public GeneralMessage geMeassage;
        public HomeModeSetMessage homeSetParam;
        public GeneralMessage homeMeassage;
        public HeadingPointData[] HeadingPoints;
        public float VoltageValue;
        public float SpeedValue;
        public ushort HeadingPointNumber;
        public byte Result;
        /// <summary>
        /// The three message fields are copied as references, so the clone shares those objects
        /// with the original. Only HeadingPoints gets a new array, filled from the original's
        /// elements.
        /// </summary>
        public object Clone()
        {
            USVData newObj = new USVData();
            newObj.ModeType = ModeType;
            newObj.geMeassage = geMeassage;
            newObj.homeMeassage = homeMeassage;
            newObj.homeSetParam = homeSetParam;
            newObj.HeadingPoints = new HeadingPointData[HeadingPoints.Length];
            Array.Copy(HeadingPoints, newObj.HeadingPoints, HeadingPoints.Length);
            newObj.VoltageValue = VoltageValue;
            newObj.SpeedValue = SpeedValue;
            newObj.HeadingPointNumber = HeadingPointNumber;
            newObj.Result = Result;
            return newObj;
        }
        public USVData()
        {
            geMeassage = new GeneralMessage();
            homeMeassage = new GeneralMessage();
            // Starting with an empty array lets Clone read HeadingPoints.Length without a null
            // check.
            HeadingPoints = new HeadingPointData[0];
            homeSetParam = new HomeModeSetMessage();
        }
    }
}
