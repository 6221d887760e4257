using System.Data;
using norviNia.Web.OracleDAL;

namespace norviNia.EConsole.Business
{
    /// <summary>
    /// 实际岗位（ENG_ACTUALPOST）
    /// </summary>
    public partial class ActualpostBll
    {
        /// <summary>机构（或工作组）的未删除岗位，带基础岗位、级别、直属上级与创建人的名称；postDep 为管理员的机构（调用方给-1或该机构本身），不另作限制</summary>
        public DataSet GetList(long postDep, long depOid)
        {
            DataSet ds = new DataSet();
            // The left joins keep posts whose basic post, level, superior or creator is missing.
            // Those name columns are then null. Only non-deleted posts of depOid are listed.
            ds.Tables.Add(DbAccess.Query("select a.oid, a.name, a.code, a.orderid, a.underlyingpostoid as basicoid, a.departmentoid, u.name as basicname, l.name as levelname, s.name as superpostname, c.name as usernamecn " +
                "from eng_actualpost a left join eng_underlyingpost u on u.oid = a.underlyingpostoid " +
                "left join con_underlyingpostlevel l on l.levelno = u.levelno left join eng_actualpost s on s.oid = a.superioroid " +
                "left join eng_user c on c.oid = a.creatoroid " +
                "where a.isdeleted = 0 and a.departmentoid = :p0 order by a.orderid, a.oid", depOid));
            return ds;
        }
    }
}
