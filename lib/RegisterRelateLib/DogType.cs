namespace RegisterRelateLib
{
    /// <summary>
    /// 软件类型: byte 0 of a decoded dongle record, the software number (CRegister.SoftNum is 1).
    /// </summary>
    public enum DogType
    {
        Unknown = 0,
        SingleSurver = 1,
        SingleSounder = 2,
        MultiSurvey = 3,
        USBL = 4,
        LOC = 5,
        ChannelSurvey = 6,
    }

    /// <summary>
    /// The software numbers DogInfo.ReadDogInfo tries, in order, as the key byte of a dongle record.
    /// </summary>
    public enum Seed
    {
        SingleSurver = (int)DogType.SingleSurver,
        SingleSounder = (int)DogType.SingleSounder,
        MultiSurvey = (int)DogType.MultiSurvey,
        USBL = (int)DogType.USBL,
        LOC = (int)DogType.LOC,
        ChannelSurvey = (int)DogType.ChannelSurvey,
    }
}
