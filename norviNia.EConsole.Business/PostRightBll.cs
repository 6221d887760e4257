using System.Data;
using norviNia.EConsole.Entity;
using norviNia.Web.OracleDAL;

namespace norviNia.EConsole.Business
{
    /// <summary>
    /// 岗位的权限（CON_POSTRIGHT）
    /// </summary>
    public class PostRightBll
    {
        /// <summary>岗位拥有的权限（POSTOID, RIGHTOID, CREATEPOSTOID, NAME）</summary>
        public DataSet GetpostRight(long postOid)
        {
            DataSet ds = new DataSet();
            // The inner join leaves out rights missing from con_right.
            ds.Tables.Add(DbAccess.Query("select pr.postoid, pr.rightoid, pr.createpostoid, r.name from con_postright pr join con_right r on r.oid = pr.rightoid where pr.postoid = :p0", postOid));
            return ds;
        }

        /// <summary>授权给岗位（已有则不变），失败返回-1</summary>
        public int Add(PostRightData model)
        {
            // The not exists guard makes a repeat grant insert no row instead of failing, and the
            // first grant's createpostoid stays.
            return DbAccess.Execute("insert into con_postright (postoid, rightoid, createpostoid) select :p0, :p1, :p2 " +
                "where not exists (select 1 from con_postright where postoid = :p0 and rightoid = :p1)", model.Postoid, model.Rightoid, model.Createpostoid);
        }

        /// <summary>取消岗位的一项权限</summary>
        public int Delete(long rightOid, long postOid)
        {
            return DbAccess.Execute("delete from con_postright where rightoid = :p0 and postoid = :p1", rightOid, postOid);
        }
    }
}
