using System.Data;
using norviNia.Web.OracleDAL;

namespace norviNia.EConsole.Business
{
    /// <summary>
    /// 实际岗位（ENG_ACTUALPOST）
    /// </summary>
    public class ActualpostBll
    {
        /// <summary>机构（或工作组）的未删除岗位，带基础岗位、级别、直属上级与创建人的名称；underlyingPostOid 为-1时不限基础岗位</summary>
        public DataSet GetList(long underlyingPostOid, long depOid)
        {
            DataSet ds = new DataSet();
            ds.Tables.Add(DbAccess.Query("select a.oid, a.name, a.departmentoid, u.name as basicname, l.name as levelname, s.name as superpostname, c.name as usernamecn " +
                "from eng_actualpost a left join eng_underlyingpost u on u.oid = a.underlyingpostoid " +
                "left join con_underlyingpostlevel l on l.levelno = u.levelno left join eng_actualpost s on s.oid = a.superioroid " +
                "left join eng_user c on c.oid = a.creatoroid " +
                "where a.isdeleted = 0 and a.departmentoid = :p0 and (:p1 = -1 or a.underlyingpostoid = :p1) order by a.oid", depOid, underlyingPostOid));
            return ds;
        }
    }
}
