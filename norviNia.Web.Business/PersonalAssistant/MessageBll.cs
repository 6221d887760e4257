using System;
using norviNia.Core;

namespace norviNia.Web.Business.PersonalAssistant
{
    /// <summary>
    /// 个人消息
    /// </summary>
    public partial class MessageBll
    {
        /// <summary>
        /// 取用户所在部门的完整路径
        /// </summary>
        public string GetFullUserDepNameByOid(long userOid)
        {
            string[] nameAndDeptPath = PublicAssistant.GetUserNameAndDeptPath(userOid, false);
            return nameAndDeptPath == null ? "" : nameAndDeptPath[1];
        }
    }
}
