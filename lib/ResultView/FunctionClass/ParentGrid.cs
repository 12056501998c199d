using Collector;

namespace ResultView.FunctionClass
{
    /// <summary>
    /// The whole extent of the measured points that GridFunction splits into child cells: BasePoint is its
    /// south-west corner, Height its north extent and Width its east extent.
    /// </summary>
    public class ParentGrid : Grid
    {
        public void AddData(GridData[] datas)
        {
            foreach (GridData data in datas)
            {
                if (m_IsNull)
                {
                    m_BasePoint = data.GPoint;
                    m_Width = 0;
                    m_Height = 0;
                }
                else
                {
                    double north = m_BasePoint.dNorth + m_Height;
                    double east = m_BasePoint.dEast + m_Width;
                    if (data.GPoint.dNorth < m_BasePoint.dNorth)
                        m_BasePoint.dNorth = data.GPoint.dNorth;
                    if (data.GPoint.dEast < m_BasePoint.dEast)
                        m_BasePoint.dEast = data.GPoint.dEast;
                    if (data.GPoint.dNorth > north)
                        north = data.GPoint.dNorth;
                    if (data.GPoint.dEast > east)
                        east = data.GPoint.dEast;
                    m_Height = north - m_BasePoint.dNorth;
                    m_Width = east - m_BasePoint.dEast;
                }
                m_Datas.Add(data);
                m_IsNull = false;
            }
        }
    }
}
