using System.Data;
using norviNia.Web.DALFactory.PersonalAssistant;
using norviNia.Web.DataEntity.PersonalAssistant;

namespace norviNia.Web.Business.PersonalAssistant
{
    /// <summary>
    /// 个人信息、岗位、办公用语与登录历史
    /// </summary>
    public class PersonalInfoBll
    {
        /// <summary>用户的个人信息填入 model；没有这个用户时返回 null</summary>
        public PersonalInfoData GetPersonalInfo(long oid, PersonalInfoData model)
        {
            return PersonalInfoFactory.CreateInstance().GetPersonalInfo(oid, model);
        }

        public bool UpdatePersonalInfo(PersonalInfoData model)
        {
            return PersonalInfoFactory.CreateInstance().UpdatePersonalInfo(model);
        }

        /// <summary>用户所在的全部岗位</summary>
        public DataTable GetUserAllActualPost(long oid)
        {
            return PersonalInfoFactory.CreateInstance().GetUserAllActualPost(oid);
        }

        public DataTable GetUserLoginHistoryForPage(int pIndex, string filter, int pSize, ref int pCount, ref int totalCount)
        {
            return PersonalInfoFactory.CreateInstance().GetUserLoginHistoryForPage(pIndex, filter, pSize, ref pCount, ref totalCount);
        }

        public DataTable GetOfficeLangSchemaTable()
        {
            return PersonalInfoFactory.CreateInstance().GetOfficeLangGeSchemaTable();
        }

        public DataTable GetOfficeLanguage(long userOid)
        {
            return PersonalInfoFactory.CreateInstance().GetOfficeLanguage(userOid);
        }

        /// <summary>成功返回 0</summary>
        public int AddOfficeLanguage(long userOid, string language, int sort)
        {
            return PersonalInfoFactory.CreateInstance().AddOfficeLanguage(userOid, language, sort);
        }

        /// <summary>成功返回 0</summary>
        public int UpdateOfficeLanguage(long oid, string language, int sort)
        {
            return PersonalInfoFactory.CreateInstance().UpdateOfficeLanguage(oid, language, sort);
        }

        /// <summary>成功返回 0</summary>
        public int DelOfficeLanguage(long oid)
        {
            return PersonalInfoFactory.CreateInstance().DelOfficeLanguage(oid);
        }
    }
}
