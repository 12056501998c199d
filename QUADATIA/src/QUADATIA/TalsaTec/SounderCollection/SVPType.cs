namespace QUADATIA.TalsaTec.SounderCollection
{
    /// <summary>
    /// 声速仪类型
    /// </summary>
    public enum SVPType
    {
        /// <summary>
        /// 不支持声速改正
        /// </summary>
        None = 0,
        /// <summary>
        /// AML声速剖面仪
        /// </summary>
        AML = 1,
        /// <summary>
        /// Valeport声速仪
        /// </summary>
        Valeport = 2,
        /// <summary>
        /// RESON7106声速仪
        /// </summary>
        RESON = 3,
        /// <summary>
        /// PSOS声速仪
        /// </summary>
        PSOS = 4,
        /// <summary>
        /// PRSOS声速仪
        /// </summary>
        PRSOS = 5,
        /// <summary>
        /// 自容式声速仪: one value a line, after a space
        /// </summary>
        Self_Control = 6,
        /// <summary>
        /// 实时声速仪(地址): one value a line, after a space
        /// </summary>
        Real_ADDR = 7,
        /// <summary>
        /// 实时声速仪: "$P..." sentences, value after '*'
        /// </summary>
        Real_CHN = 8,
        Real_FGP = 9,
    }
}
