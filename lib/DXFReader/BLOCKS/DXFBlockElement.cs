using System.Collections.Generic;

namespace DXFReader.BLOCKS
{
    /// <summary>
    /// One block definition of the blocks section: its name, layer and base point (read by DXFBlockAssemble
    /// from the pairs after the block start) and the entities it holds, which inserts draw at their position.
    /// Each Flag_ pair holds the group code in slot 0 and, for the start and end markers, the value in slot 1.
    /// </summary>
    public class DXFBlockElement : DXFLayer
    {
        public string[] Flag_StartBlock = { "0", "BLOCK" };
        public string[] Flag_EndBlock = { "0", "ENDBLK" };
        public string[] Flag_BlockName = { "2", "BlockName" };
        public string[] Flag_PositionX = { "10", "PositionX" };
        public string[] Flag_PositionY = { "20", "PositionY" };
        public string[] Flag_PositionZ = { "30", "PositionZ" };

        /// <summary>
        /// Entity type names that start the pairs of one entity inside the block.
        /// </summary>
        public string[] BlockDataType = { "POINT", "LINE", "ARC", "LWPOLYLINE", "POLYLINE", "HATCH", "DIMENSION" };

        private List<DXFLayer> _blockData = new List<DXFLayer>();

        /// <summary>
        /// 块名
        /// </summary>
        public string BlockName { get; set; }

        /// <summary>
        /// 块基点
        /// </summary>
        public PointD BasePosition { get; set; } = new PointD();

        /// <summary>
        /// The drawing's layers, for the colours of entities drawn by layer.
        /// </summary>
        public List<DXFLayer> LayerList { get; set; }

        /// <summary>
        /// 块内实体
        /// </summary>
        public DXFLayer[] BlockData
        {
            get { return _blockData.ToArray(); }
        }

        /// <summary>
        /// Reads the pairs of one entity (its type pair first) and adds what it gives to the block.
        /// </summary>
        public void ReadBlockData(List<string[]> data)
        {
            if (data == null || data.Count == 0)
                return;
            DXFDataReader reader = new DXFDataReader(string.Empty);
            if (LayerList != null)
                reader.pro_LayerList = LayerList.ToArray();
            _blockData.AddRange(reader.ReadBlockEntity(data));
        }
    }
}
