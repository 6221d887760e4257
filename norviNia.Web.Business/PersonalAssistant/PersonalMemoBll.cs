using System.Data;
using norviNia.Web.DALFactory.PersonalAssistant;

namespace norviNia.Web.Business.PersonalAssistant
{
    /// <summary>
    /// 个人备忘
    /// </summary>
    public partial class PersonalMemoBll
    {
        /// <summary>登录时要提醒的备忘</summary>
        public DataTable GetRemindMemoListOnLogin(long userOid)
        {
            return PersonalMemoFactory.CreateInstance().GetRemindMemoListOnLogin(userOid);
        }
    }
}
