using System;

namespace norviNia.Core.Meta.Objects
{
    public partial class AttachedFile
    {
        /// <summary>上传人、其岗位与所用的工作项</summary>
        public long UploadUserOID { get; set; }
        public long UploadUserPostOID { get; set; }
        public long UploadAssignOID { get; set; }
        public DateTime UploadTime { get; set; }
        /// <summary>上传时所在环节的名称</summary>
        public string UploadActivityName { get; set; }
        /// <summary>附件只读（上传时未选“公开”的附件在其后的环节中只读）</summary>
        public bool IsReadOnly { get; set; }

        /// <summary>文件名：标题加扩展名</summary>
        public string FileName
        {
            // Joined with no separator, so any dot must already be part of FileExt. A null Title
            // or FileExt acts as an empty string.
            get { return Title + FileExt; }
        }
    }
}
