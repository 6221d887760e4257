using System.Data;

namespace norviNia.Web.IDAL.PersonalAssistant
{
    /// <summary>
    /// Personal settings contract. GetPersonalInfo takes an entity as well as an OID and returns an
    /// entity of the same type. The office-language methods return affected-row counts, so 0 means
    /// no row matched.
    /// </summary>
    public interface IPersonalInfo
    {
        /// <summary>
        /// 获取个人信息
        /// </summary>
        /// <param name="OID"></param>
        /// <param name="model"></param>
        /// <returns></returns>
        norviNia.Web.DataEntity.PersonalAssistant.PersonalInfoData GetPersonalInfo(long OID, norviNia.Web.DataEntity.PersonalAssistant.PersonalInfoData model);

        /// <summary>
        /// 个更新个人信息
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        bool UpdatePersonalInfo(norviNia.Web.DataEntity.PersonalAssistant.PersonalInfoData model);

        /// <summary>
        /// 更新办公语言设置信息
        /// </summary>
        /// <param name="OID"></param>
        /// <param name="language"></param>
        /// <param name="sort"></param>
        /// <returns></returns>
        int UpdateOfficeLanguage(long OID, string language, int sort);

        /// <summary>
        /// 增加办公语言设置
        /// </summary>
        /// <param name="OID"></param>
        /// <param name="language"></param>
        /// <param name="sort"></param>
        /// <returns></returns>
        int AddOfficeLanguage(long OID, string language, int sort);

        /// <summary>
        /// 获取语言设置详细信息
        /// </summary>
        /// <param name="OID"></param>
        /// <returns></returns>
        DataTable GetOfficeLanguage(long OID);
        /// <summary>
        /// 删除用户办公语言设置
        /// </summary>
        /// <param name="OID"></param>
        /// <returns></returns>
        int DelOfficeLanguage(long OID);

        /// <summary>
        /// Returns a table schema for the office-language rows rather than data.
        /// </summary>
        DataTable GetOfficeLangGeSchemaTable();

        /// <summary>
        /// 获得用户一般岗位信息
        /// </summary>
        /// <param name="OID"></param>
        /// <returns></returns>
        DataTable GetUserActualPost(long OID);

        /// <summary>
        /// 获得用户所有岗位信息
        /// </summary>
        /// <param name="OID"></param>
        /// <returns></returns>
        DataTable GetUserAllActualPost(long OID);

        /// <summary>
        /// 获取用户登录历史
        /// </summary>
        /// <param name="pIndex"></param>
        /// <param name="filter"></param>
        /// <param name="pSize"></param>
        /// <param name="pCount"></param>
        /// <param name="totalCount"></param>
        /// <returns></returns>
        DataTable GetUserLoginHistoryForPage(int pIndex, string filter, int pSize, ref int pCount,ref int totalCount);
    }
}
