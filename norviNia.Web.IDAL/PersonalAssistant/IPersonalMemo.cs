using System.Data;
using norviNia.Web.DataEntity.PersonalAssistant;

namespace norviNia.Web.IDAL.PersonalAssistant
{
    /// <summary>
    /// Personal memo contract. Add, update and delete return row counts, so 0 means nothing
    /// changed. GetUserMemoListForPage returns its page count and total through ref parameters. Any
    /// failure message is left in GetLastError.
    /// </summary>
    public interface IPersonalMemo
    {
        /// <summary>
        /// 增加新的个人备忘
        /// </summary>
        /// <param name="data">个人备忘实体</param>
        /// <returns>增加行数</returns>
        int AddNewMemo(PersonalMemoData data);

        /// <summary>
        /// 获取个人备忘录
        /// </summary>
        /// <param name="userOid">个人Oid</param>
        /// <returns>个人备忘列表</returns>
        DataTable GetUserMemoList(long userOid);

        /// <summary>
        /// 根据过滤条件获取当前用户的备忘录
        /// </summary>
        /// <param name="userOid">用户OID</param>
        /// <param name="filter">过滤记忆条件</param>
        /// <returns>备忘记录</returns>
        DataTable GetUserMemoListForFilter(long userOid, string filter);


        /// <summary>
        /// Paged form of GetUserMemoListForFilter. Note the argument order: the page index comes
        /// before the filter, and the page size after it.
        /// </summary>
        DataTable GetUserMemoListForPage(long userOid, int pIndex, string filter, int pSize, ref int pCount, ref int totalCount);
        /// <summary>
        /// 获取指定OID的个人备忘记录
        /// </summary>
        /// <param name="MemoOid">备忘录OID</param>
        /// <returns>备忘记录table</returns>
        DataTable GetMemoByOId(long MemoOid);

        /// <summary>
        /// 根据备忘录OID删除备忘录
        /// </summary>
        /// <param name="MemoOid">备忘录OID</param>
        /// <returns>操作行数</returns>
        int DeleteMemoByOid(long MemoOid);

        /// <summary>
        /// 根据OID更改备忘录信息
        /// </summary>
        /// <returns></returns>
        int UpdateMemoByOId(PersonalMemoData data);

        /// <summary>
        /// 获取提醒的个人备忘录信息
        /// </summary>
        /// <param name="userOid">用户OID</param>
        /// <returns>个人备忘记录</returns>
        DataTable GetRemindMemoListOnLogin(long userOid);

        /// <summary>
        /// 获得执行DAL方法失败的最后一次错误信息
        /// </summary>
        /// <returns></returns>
        string GetLastError();
    }
}
