using norviNia.Web.OracleDAL;

public partial class NewAssistant
{
    /// <summary>
    /// 用户（或其岗位）是否被计划任务使用：未使用返回null，否则返回提示；userOID、postOID 为0时不限
    /// </summary>
    public static string IsUserPostUsedInTasks(long userOID, long postOID)
    {
        long count = DbAccess.ScalarInt64("select count(distinct taskoid) from con_scheduledtaskuser where (:p0 = 0 or useroid = :p0) and (:p1 = 0 or postoid = :p1)", userOID, postOID);
        if (count == 0)
        {
            return null;
        }
        return string.Format("在 {0} 个计划任务设置中被使用", count);
    }

    /// <summary>
    /// 用户在该岗位上是否有委托（已申请或委托中）
    /// </summary>
    public static bool ContainsWeiTuo(long userOID, long postOID)
    {
        return DbAccess.ScalarInt64("select count(*) from frm_consignreg where useroid = :p0 and userpostoid = :p1 and state in (0, 1)", userOID, postOID) > 0;
    }
}
