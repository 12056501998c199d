namespace DataCorrect.FunctionClass
{
    /// <summary>
    /// 聲速剖面類型定義
    /// </summary>
    public enum SVPType : int
    {
        /// <summary>
        /// Caris的VPF剖面類型
        /// </summary>
        VPF,
        /// <summary>
        /// Caris的SVP聲速剖面類型
        /// </summary>
        CarisSVP,
        /// <summary>
        /// MiniSVP的XML類型
        /// </summary>
        MiniSVP,
        /// <summary>
        /// Valeport的VP2型號的,內容格式為VPD
        /// </summary>
        ValeportVP2VPD,
        /// <summary>
        /// SeaCastCSV文件
        /// </summary>
        SeaCastCSV,
        /// <summary>
        /// ValePortCSV文件
        /// </summary>
        ValePortCSV,
        /// <summary>
        /// Hypack的形式文件
        /// </summary>
        HypackVEL,
        /// <summary>
        /// Kongsberg的ASVP文件
        /// </summary>
        KongsbergASVP,
    }
}
