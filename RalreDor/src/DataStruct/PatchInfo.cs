/*
 * Carries the metadata for one upgrade package, from its type and size through its checksum,
 * download address and local path, as a value that can be copied. The constructor sets most fields
 * to empty, zero or default values, but fetches Version and SN by numeric id through GetString.
 * Clone copies all ten fields into a default instance and returns it boxed.
 */
using System;

namespace RalreDor.DataStruct
{
    public struct PatchInfo : ICloneable
    {
        ///<summary>升级包类型。</summary>
        public UpgradeFileType FileType;

        ///<summary>文件的名称。</summary>
        public string FileName;

        ///<summary>文件大小。</summary>
        public long FileSize;

        ///<summary>软件版本。</summary>
        public string Version;

        ///<summary>本次升级包的序列号。</summary>
        public string SN;

        ///<summary>升级内容。</summary>
        public string Note;

        ///<summary>发布时间。</summary>
        public DateTime ReleaseTime;

        ///<summary>SHA1校验码。</summary>
        public string SHA1;

        ///<summary>下载地址。</summary>
        public string Url;

        ///<summary>文件路径。</summary>
        public string FilePath;

        ///<summary>用指定补丁信息指定补丁的新实例，并有选择地对其进行初始化。</summary>
        ///<param name="init">是否对其进行初始化。</param>
        public PatchInfo(bool init = true)
        {
            FileType=UpgradeFileType.ExecuteFile;
            FileName="";
            FileSize=0;
            // Version and SN take their starting values from the string lookup by id rather than
            // being left empty like the other text fields.
            Version=(string)GetString(7794);
            SN=(string)GetString(7812);
            Note="";
            SHA1="";
            ReleaseTime=default(DateTime);
            Url="";
            FilePath="";
        }

        ///<summary>创建当前实例的副本。</summary>
        ///<returns>与当前实例相同的副本。</returns>
        public object Clone()
        {
            // Starting from default is enough because every field is assigned below before the
            // return.
            PatchInfo patchInfo=default(PatchInfo);
            patchInfo.FileType=FileType;
            patchInfo.FileName=FileName;
            patchInfo.FileSize=FileSize;
            patchInfo.Version=Version;
            patchInfo.SN=SN;
            patchInfo.Note=Note;
            patchInfo.SHA1=SHA1;
            patchInfo.ReleaseTime=ReleaseTime;
            patchInfo.Url=Url;
            patchInfo.FilePath=FilePath;
            return patchInfo;
        }
        /// <summary>
        /// Returns whatever UpdaterStrings.Get yields for the id as object, so the constructor
        /// casts the result to string.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetString(int id)
        {
            return RalreDor.UpdaterStrings.Get(id);
        }
    }
}
