using System.Data;
using norviNia.EConsole.Entity;
using norviNia.Web.OracleDAL;

namespace norviNia.EConsole.Business
{
    public partial class UserpostBll
    {
        /// <summary>岗位与用户的对应（ENG_USERPOST），strWhere 为条件</summary>
        public DataSet GetList(string strWhere)
        {
            string sql = "select * from eng_userpost";
            // A null, empty or whitespace-only condition adds no where clause, so every row is
            // returned.
            if (!string.IsNullOrEmpty(strWhere) && strWhere.Trim() != "")
            {
                sql += " where " + strWhere;
            }
            DataSet ds = new DataSet();
            // The order is fixed to priority then useroid, whatever the condition.
            ds.Tables.Add(DbAccess.Query(sql + " order by priority, useroid"));
            return ds;
        }

        /// <summary>用户是否已在某个部门管理员岗位（基础岗位为部门管理员的未删除岗位）上</summary>
        public bool ExistsUser(long userOid)
        {
            // Only posts whose underlying post is the one from
            // ConstData.GetDepAdminUnderlyingpostOid and that are not deleted are counted.
            return DbAccess.ScalarInt64("select count(*) from eng_userpost up join eng_actualpost a on a.oid = up.postoid " +
                "where up.useroid = :p0 and a.underlyingpostoid = :p1 and a.isdeleted = 0", userOid, ConstData.GetDepAdminUnderlyingpostOid()) > 0;
        }

        /// <summary>把岗位交给该用户（岗位原来的用户被替换），返回岗位上的用户数，失败返回-1</summary>
        public long Update(UserpostData model)
        {
            // Other users are removed first, so afterwards only this user's row can remain on the
            // post.
            DbAccess.Execute("delete from eng_userpost where postoid = :p0 and useroid <> :p1", model.Postoid, model.Useroid);
            // Update first and insert only when no row matched, so the user never gets two rows
            // for one post.
            if (DbAccess.Execute("update eng_userpost set priority = :p2, userpriority = :p3 where postoid = :p0 and useroid = :p1",
                model.Postoid, model.Useroid, model.Priority, model.UserPriority) == 0)
            {
                // Parameters are passed as postoid, useroid, so the values list uses :p1 before
                // :p0 to put useroid first.
                DbAccess.Execute("insert into eng_userpost (useroid, postoid, priority, userpriority) values (:p1, :p0, :p2, :p3)",
                    model.Postoid, model.Useroid, model.Priority, model.UserPriority);
            }
            return DbAccess.ScalarInt64("select count(*) from eng_userpost where postoid = :p0", model.Postoid);
        }
    }
}
