namespace RegisterRelateLib
{
    /// <summary>
    /// 注册结果 (CRegister.Register)
    /// </summary>
    public enum RegisterResult
    {
        /// <summary>注册成功</summary>
        RegisterOk,
        /// <summary>注册号不是16位</summary>
        RegisterNumErr,
        /// <summary>没有加密狗</summary>
        RegisterNoDog,
        /// <summary>注册号校验失败</summary>
        RegisterNoVerify,
        /// <summary>注册号日期早于原有注册号</summary>
        RegisterTimeOut,
        /// <summary>读写加密狗失败</summary>
        RegisterOtherErr,
    }
}
