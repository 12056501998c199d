/*
 * Groups DXF group-code/value pairs into named block definitions. GetBlocks walks the pairs in
 * order. A start-block pair opens a new DXFBlockElement, and header pairs before its first entity
 * fill in the name, layer and base point. Each entity-type pair begins a fresh chunk that is
 * handed to ReadBlockData. The end-block pair flushes the last chunk and stores the block by name.
 * Every block receives the shared layer list, so LayerList should be set before GetBlocks runs.
 */
#region

using System;
using System.Collections.Generic;
using System.Globalization;

#endregion

namespace DXFReader.BLOCKS
{
    public class DXFBlockAssemble
    {
        /// <summary>
        /// Each block gets this reference as it is created, so reassigning LayerList later does not
        /// reach blocks already built.
        /// </summary>
        private List<DXFLayer> _layerList;

        /// <summary>
        ///     所有块定义
        /// </summary>
        private Dictionary<string, DXFBlockElement> _Blocks;

        /// <summary>
        ///     当前块
        /// </summary>
        private DXFBlockElement _block;


        /// <summary>
        /// These are filled in the constructor from the string table, and GetBlocks itself does not
        /// read any of these three flags.
        /// </summary>
        public string[] Flag_StartSection;
        public string[] Flag_StartBlocks;
        public string[] Flag_EndSection;

        /// <summary>
        ///     块列表 key:块名称
        /// </summary>
        public Dictionary<string, DXFBlockElement> Blocks
        {
            get => _Blocks;
            set => _Blocks = value;
        }

        public List<DXFLayer> LayerList
        {
            get => _layerList;
            set => _layerList = value;
        }

        /// <summary>
        /// Replaces Blocks with a new dictionary on every call and always returns true; a number
        /// that cannot be parsed throws instead.
        /// </summary>
        public bool GetBlocks(List<string[]> strData)
        {
            var ret = true;

            _Blocks = new Dictionary<string, DXFBlockElement>();

            // A block must exist before the loop because the start and end checks read their flags
            // from the current block.
            _block = new DXFBlockElement();
            _block.LayerList = _layerList;

            List<string[]> blockData = null;
            var blockSign = false;
            var blockDetailSign = false;

            foreach (var s in strData)
            {
                // Each s is a pair, with s[0] holding the group code and s[1] its value.
                if (s[0] == _block.Flag_StartBlock[0] && s[1] == _block.Flag_StartBlock[1])
                {
                    _block = new DXFBlockElement();
                    _block.LayerList = _layerList;
                    blockSign = true;
                    blockDetailSign = false;
                    continue;
                }

                if (s[0] == _block.Flag_EndBlock[0] && s[1] == _block.Flag_EndBlock[1])
                {
                    // Flushes the chunk of the last entity, which no later entity-type pair has
                    // closed.
                    if (blockData != null && blockData.Count > 0)
                    {
                        _block.ReadBlockData(blockData);
                        blockData = null;
                    }

                    // A block whose name is already present is not stored, so the first definition
                    // with that name is kept.
                    if (!_Blocks.ContainsKey(_block.BlockName))
                    {
                        _Blocks.Add(_block.BlockName, _block);
                        blockSign = false;
                        blockDetailSign = false;
                    }

                    continue;
                }

                // Header fields are matched by group code only until the first entity of the block
                // starts.
                if (blockSign && !blockDetailSign)
                {
                    if (s[0] == _block.Flag_BlockName[0])
                    {
                        _block.BlockName = s[1];
                        continue;
                    }

                    if (s[0] == _block.Flag_LayerName[0])
                    {
                        _block.LayerName = s[1];
                        continue;
                    }

                    if (s[0] == _block.Flag_PositionX[0])
                    {
                        // double.Parse uses the invariant culture and throws on text it cannot
                        // parse.
                        _block.BasePosition.X = double.Parse(s[1], CultureInfo.InvariantCulture);
                        continue;
                    }

                    if (s[0] == _block.Flag_PositionY[0])
                    {
                        _block.BasePosition.Y = double.Parse(s[1], CultureInfo.InvariantCulture);
                        continue;
                    }

                    if (s[0] == _block.Flag_PositionZ[0])
                    {
                        _block.BasePosition.Z = double.Parse(s[1], CultureInfo.InvariantCulture);
                        continue;
                    }
                }

                // An entity-type value both closes the previous chunk and opens a new one, and the
                // type pair itself is then added below, so each chunk starts with it. If LINE and
                // CIRCLE are listed in BlockDataType, the pairs (0,LINE),(8,L1),(0,CIRCLE) give a
                // first chunk of [(0,LINE),(8,L1)].
                if (Array.IndexOf(_block.BlockDataType, s[1]) != -1)
                {
                    if (blockData != null)
                    {
                        _block.ReadBlockData(blockData);
                    }

                    blockData = new List<string[]>();
                    blockDetailSign = true;
                }

                if (blockDetailSign & blockSign)
                {
                    if (blockData != null) blockData.Add(s);
                }
            }

            return ret;
        }

        public DXFBlockAssemble()
        {
            Flag_StartSection = new[] {(string)ResolveString(174), (string)ResolveString(16)};
            Flag_StartBlocks = new[] {(string)ResolveString(174), (string)ResolveString(66)};
            Flag_EndSection = new[] {(string)ResolveString(174), (string)ResolveString(138)};
            _layerList = new List<DXFLayer>();
        }

        /// <summary>
        /// Looks up a string by index in the shared string table and returns it as object, so
        /// callers cast it.
        /// </summary>
        internal static object ResolveString(int index)
        {
            return StringTable.BoxingHelper.GetString(index);
        }
    }
}
