/*
 * Holds the drawing's extent as an AreaRect alongside the layer fields inherited from DXFLayer;
 * nothing in the class sets it except its public setter.
 */
using Collector;

namespace DXFReader.DataStruct
{
    /// <summary>
    /// DXF文件头解析
    /// </summary>
    public class DXFHeader : DXFLayer
    {
        /// <summary>
        /// 范围
        /// </summary>
        private AreaRect _dxfRect;

        /// <summary>
        /// DXFReader文件范围
        /// </summary>
        public AreaRect DXFRect
        {
            get
            {
                return _dxfRect;
            }

            set
            {
                _dxfRect = value;
            }
        }
    }
}
