/*
 * Holds the ordered entity list that WriteDxf walks to build its ENTITIES section.
 */
using System.Collections.Generic;

namespace DXFReader
{
    public class DocumentData
    {
        public System.Collections.Generic.List<DXFLayer> m_Layers = 
            new System.Collections.Generic.List<DXFLayer>();
    }
}
