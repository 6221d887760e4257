using System.Data;
using norviNia.EConsole.Entity;
using norviNia.Web.OracleDAL;

namespace norviNia.EConsole.Business
{
    public partial class ActualpostBll
    {
        /// <summary>根机构的下一级部门（DEPOID, SHORTNAME）及其管理员岗位（OID, NAME，没有时 NAME 为空）</summary>
        public DataSet GetNextDepAdminList()
        {
            DataSet ds = new DataSet();
            // The lateral subquery picks at most one admin post per department, the one with the
            // lowest OID. Departments without one still appear, with a null OID. Groups and
            // deleted departments are left out.
            ds.Tables.Add(DbAccess.Query("select d.oid as depoid, d.shortname, p.oid, coalesce(p.name, '') as name from eng_department d " +
                "left join lateral (select a.oid, a.name from eng_actualpost a where a.departmentoid = d.oid and a.underlyingpostoid = :p1 and a.isdeleted = 0 order by a.oid limit 1) p on true " +
                "where d.parentoid = :p0 and d.isgroup = 0 and d.isdeleted = 0 order by d.orderid, d.oid",
                ConstData.GetDepRoot(), ConstData.GetDepAdminUnderlyingpostOid()));
            return ds;
        }
    }
}
