/*
 * Extends IntegratedInfo with a GetNewData event, which OnGetNewData raises with this object
 * itself as the info. Reset returns the navigation values, counts and status fields to zero, false
 * or 未知.
 */
namespace DeviceDriver.IntegratedDriver
{
    using System;
    using QUADATIA.CommunicationLibrary;
    using HCollector.DataSturct;

    public class IntegratedProtocol : IntegratedInfo, IDataType
    {
        /// <summary>
        /// 当解析到有效数据时触发,提供给服务器获取解算数据
        /// </summary>
        public event GetNewDataHandle GetNewData;

        public delegate void GetNewDataHandle(IntegratedInfo Info);

        public void OnGetNewData()
        {
            if (this.GetNewData != null)
            {
                // Subscribers receive this same instance, so a later Reset or update changes what
                // they see.
                this.GetNewData(this);
            }
        }

        public virtual void Reset()
        {
            this.Longitude = this.Latitude = this.Heigh = this.Vn = this.Ve = this.Vu = this.Heading = this.Pitch = this.Roll = this.Heave = this.Age = this.GpsTime = 0d;
            this.GINSStatus = IntegratedQuality.未知;
            this.AlignStatusQuality = AlignStatus.未知;
            this.GpsHeadingStatus = GPSHeadingStatus.未知;
            this.VodoStatus = OdoStatus.未知;
            this.Warning = WarningStatus.未知;
            this.Nsv = 0;
            this.HeadingValid = false;
            this.GPSVelStatus = GPSVelStatus;
            this.Quality = RPHQuality.未知;

            this.GpsWeek = 0;
            // A default DateTime, which is DateTime.MinValue.
            this.Time = new DateTime();

            this.Flag = 0;
        }
    }
}
