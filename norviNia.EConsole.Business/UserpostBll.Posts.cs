using System;
using System.Data;
using norviNia.EConsole.Entity;
using norviNia.Web.OracleDAL;

namespace norviNia.EConsole.Business
{
    public partial class UserpostBll
    {
        /// <summary>
        /// Holds the message of the last rejected Add. A successful Add does not clear it.
        /// </summary>
        private string _error = "";

        public string GetError()
        {
            return _error;
        }

        /// <summary>岗位上的用户（USEROID, POSTOID, ID, NAMECN, USERPRIORITY, DEPARTMENTOID），按 USERPRIORITY 排列</summary>
        public DataSet GetPostUserByPostOid(long postOid)
        {
            DataSet ds = new DataSet();
            // Users with delflag other than 0 are left out. The sort uses the stored userpriority
            // column, not the coalesced 0.
            ds.Tables.Add(DbAccess.Query("select up.useroid, up.postoid, u.id, u.id as loginid, u.name as namecn, coalesce(up.userpriority, 0) as userpriority, u.departmentoid " +
                "from eng_userpost up join eng_user u on u.oid = up.useroid where up.postoid = :p0 and u.delflag = 0 order by up.userpriority, u.orderid, u.oid", postOid));
            return ds;
        }

        /// <summary>让用户担任岗位：已担任或与已担任的岗位互斥返回-1，只能一人担任的岗位已有人返回-2</summary>
        public long Add(UserpostData model)
        {
            // This check comes first, so a single-user post that is already taken returns -2 even
            // when this same user holds it.
            if (DbAccess.ScalarInt64("select count(*) from eng_actualpost a join eng_userpost up on up.postoid = a.oid where a.oid = :p0 and a.assignfirstuser = '1'", model.Postoid) > 0)
            {
                _error = "该岗位只能添加一名用户";
                return -2;
            }
            // Adding a user to a post they already hold returns -1 and inserts nothing.
            if (DbAccess.ScalarInt64("select count(*) from eng_userpost where useroid = :p0 and postoid = :p1", model.Useroid, model.Postoid) > 0)
            {
                _error = "该用户已担任此岗位";
                return -1;
            }
            // A pair in eng_mutexpost blocks in both directions, whichever of postoid1 and
            // postoid2 holds which underlying post.
            if (DbAccess.ScalarInt64("select count(*) from eng_userpost up join eng_actualpost a on a.oid = up.postoid join eng_actualpost b on b.oid = :p1 " +
                "join eng_mutexpost m on (m.postoid1 = a.underlyingpostoid and m.postoid2 = b.underlyingpostoid) or (m.postoid2 = a.underlyingpostoid and m.postoid1 = b.underlyingpostoid) " +
                "where up.useroid = :p0", model.Useroid, model.Postoid) > 0)
            {
                _error = "该岗位与用户已担任的岗位互斥";
                return -1;
            }
            DbAccess.Execute("insert into eng_userpost (useroid, postoid, priority, userpriority) values (:p0, :p1, :p2, :p3)",
                model.Useroid, model.Postoid, model.Priority, model.UserPriority);
            return 0;
        }

        /// <summary>用户在该岗位上正在办理的业务数（runningCount）与委托数（consignCount），失败返回-1</summary>
        public int ContainsWorkUserPost(long userOid, long postOid, ref long runningCount, ref long consignCount)
        {
            // A process with several assignments to the same user and post counts once, because of
            // distinct. Only process states 2 and 4 count.
            runningCount = DbAccess.ScalarInt64("select count(distinct p.oid) from eng_process p join eng_activity a on a.processoid = p.oid " +
                "join eng_assignment s on s.activityoid = a.oid where s.performeroid = :p0 and s.postoid = :p1 and p.state in (2, 4)", userOid, postOid);
            consignCount = DbAccess.ScalarInt64("select count(*) from frm_consignreg where useroid = :p0 and userpostoid = :p1 and state in (0, 1)", userOid, postOid);
            return 0;
        }

        /// <summary>解除用户的岗位</summary>
        public int Delete(long userOid, long postOid, long operatorOid)
        {
            // Returns the rows deleted, which is 0 when the user did not hold the post.
            return DbAccess.Execute("delete from eng_userpost where useroid = :p0 and postoid = :p1", userOid, postOid);
        }
    }
}
