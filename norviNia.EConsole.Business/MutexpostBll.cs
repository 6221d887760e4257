using System.Data;
using norviNia.EConsole.Entity;
using norviNia.Web.OracleDAL;

namespace norviNia.EConsole.Business
{
    /// <summary>
    /// 互斥岗位（ENG_MUTEXPOST）：一对基础岗位，不论先后
    /// </summary>
    public class MutexpostBll
    {
        /// <summary>互斥岗位对（POST1, POST2, NAME1, NAME2）；strWhere 中 a 为互斥表，b、c 为两个基础岗位</summary>
        public DataSet GetList(string strWhere)
        {
            // A pair is left out if either of its posts is soft-deleted.
            string sql = "select a.postoid1 as post1, a.postoid2 as post2, b.name as name1, c.name as name2 from eng_mutexpost a " +
                "join eng_underlyingpost b on b.oid = a.postoid1 join eng_underlyingpost c on c.oid = a.postoid2 where b.isdeleted = 0 and c.isdeleted = 0";
            // Blank strWhere adds nothing. Otherwise it is bracketed so an or inside it cannot get
            // past the isdeleted filters.
            if (!string.IsNullOrEmpty(strWhere) && strWhere.Trim() != "")
            {
                sql += " and (" + strWhere + ")";
            }
            DataSet ds = new DataSet();
            ds.Tables.Add(DbAccess.Query(sql + " order by b.name, c.name"));
            return ds;
        }

        /// <summary>增加一对互斥岗位；同一对（不论先后）已有时返回-1</summary>
        public int Add(MutexpostData model)
        {
            // Checks both orders, so (A, B) and (B, A) are the same pair.
            if (DbAccess.ScalarInt64("select count(*) from eng_mutexpost where (postoid1 = :p0 and postoid2 = :p1) or (postoid1 = :p1 and postoid2 = :p0)",
                model.Postoid1, model.Postoid2) > 0)
            {
                return -1;
            }
            return DbAccess.Execute("insert into eng_mutexpost (postoid1, postoid2) values (:p0, :p1)", model.Postoid1, model.Postoid2);
        }

        public int Delete(long postoid1, long postoid2)
        {
            // Matches the stored order only; deleting (B, A) leaves a stored (A, B) in place.
            return DbAccess.Execute("delete from eng_mutexpost where postoid1 = :p0 and postoid2 = :p1", postoid1, postoid2);
        }
    }
}
