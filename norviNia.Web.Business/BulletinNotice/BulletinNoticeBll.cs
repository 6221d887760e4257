using System;
using norviNia.Core;
using norviNia.Web.Common.SysBizInfo;

namespace norviNia.Web.Business.BulletinNotice
{
    /// <summary>
    /// 通知公告
    /// </summary>
    public partial class BulletinNoticeBll
    {
        /// <summary>
        /// 取通知公告附件的文件路径：业务附件目录（按业务编号和日期）\标题+扩展名
        /// </summary>
        public string GetAttachFilePath(string processDate, string processOID, string title, string fileExt)
        {
            // long.Parse and DateTime.Parse throw on malformed processOID or processDate.
            string path = PublicAssistant.GetProcessAttachFilePath(SysBizString.Instance.FSConfigFilePath, long.Parse(processOID), DateTime.Parse(processDate));
            // fileExt is appended as is, so it carries its own dot; for example, "a" with ".doc"
            // gives "a.doc".
            return path + "\\" + title + fileExt;
        }
    }
}
