/*
 * Holds a notice's title, body text and release time as a copyable value. The constructor blanks
 * both text fields and sets the time to DateTime's default. Clone builds a fresh instance through
 * that constructor and then copies all three fields into it.
 */
using System;

namespace RalreDor.DataStruct
{
    public struct InformInfo : ICloneable
    {
        ///<summary>标题。</summary>
        public string Title;

        ///<summary>通告内容。</summary>
        public string Content;

        ///<summary>发布时间。</summary>
        public DateTime ReleaseDate;

        ///<summary>初始化通告信息的新实例，并有选择地对其进行初始化。</summary>
        ///<param name="init">是否对其进行初始化。</param>
        public InformInfo(bool init = true)
        {
            Title="";
            Content="";
            ReleaseDate=default(DateTime);
        }

        ///<summary>创建当前实例的副本。</summary>
        ///<returns>与当前实例相同的副本。</returns>
        public object Clone()
        {
            // The constructor is used so the copy starts initialized before each field is
            // overwritten; the result comes back boxed as object.
            InformInfo informInfo=new InformInfo(init: true);
            informInfo.Title=Title;
            informInfo.Content=Content;
            informInfo.ReleaseDate=ReleaseDate;
            return informInfo;
        }
    }
}
