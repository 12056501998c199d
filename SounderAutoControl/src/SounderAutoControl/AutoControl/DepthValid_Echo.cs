/*
 * Holds one depth sample with its echo strength and a validity flag. A new instance starts at zero
 * and marked invalid.
 */
using System;
using System.Diagnostics.Contracts;

namespace SounderAutoControl.AutoControl
{
    public class DepthValid_Echo
    {
        public Double Depth;//水深值
        public Double Value;//声强值
        public Boolean IsValid;//区间深度是否有效
        public DepthValid_Echo()
        {//设置默认值
            DepthValid_Echo m_Info = this;
            m_Info.Depth = new Double();
            m_Info.Value = new Double();
            m_Info.IsValid = false;
        }
    }
}
