/*
 * Defines the enumerations used across the updater: check and update progress states, display
 * modes, button kinds, product types and upgrade file categories. They hold no logic or state of
 * their own.
 */
namespace RalreDor.DataStruct
{
    public enum CheckStatus
    {
        Checking,
        FindANew,
        CurIsNew,
        NetDisable,
        ServeceErr,
        UnknowErr,
        Download,
        DownloadErr,
        /// <summary>
        /// Set explicitly to 15 so that the members after it restart at 8 and run from 8 to 14
        /// without clashing. ContinueUpdate then takes 16.
        /// </summary>
        DownloadAbort = 15,

        Valiading = 8,
        ValidErr,

        Updating,
        UpdatingErr,
        UpdateCancel,
        UpdateContinue,
        Updated,
        ContinueUpdate = 16
    }

    //显示模式
    public enum ShowType
    {
        Init = 0,
        UpdateOL = 1,
        Update = 2,
        Modify = 3,
        Detect = 4,
        Available = 5,
        Download = 6
    }
    //按键类型
    public enum ButtonType
    {
        Close = 0,
        ReCheck,
        OK,
        Cancel,
        Redownload,
        Continue,
        Restart
    }

    //需要更新的软件类型
    public enum SorftwareType
    {
        iFlow = 0,
        iFlowH,
        iPost_Processing,
        HiMAX_Sounder,
        HiMAX_SingleSurvey,
        HiMAX_Multibeam,
        HiMAX_UnderPosition,
        HiMAX_Construction,
        HiMAX_iBeam
    }

    /// <summary>
    /// 更新文件类型
    /// </summary>
    public enum UpgradeFileType
    {
        /// <summary>
        /// Values 0 to 7 are fixed explicitly, so each number stays the same even if members are
        /// reordered.
        /// </summary>
        ExecuteFile =0,
        LibraryFile =1 ,
        ResourceFile =2 ,
        ConfigFile =3 ,
        DataFile =4 ,
        DocumentFile =5 ,
        UpgradeFile =6,
        OtherFile = 7
    }
}
