using System;
using System.Data;
using norviNia.EConsole.Entity;
using norviNia.Web.OracleDAL;

namespace norviNia.EConsole.Business
{
    /// <summary>
    /// 基础岗位（ENG_UNDERLYINGPOST；删除为置 ISDELETED=1）。级别名称取自码表 CON_UNDERLYINGPOSTLEVEL。
    /// </summary>
    public class UnderlyingpostBll
    {
        /// <summary>
        /// Message of the last failed Check; a later success does not clear it.
        /// </summary>
        private string _error = "";

        public string GetError()
        {
            return _error;
        }

        /// <summary>未删除的基础岗位（OID, NAME, LEVELNO, LEVELNAME, ISPARTY, MEMO），按级别、OID排列；strWhere 以 a 为表的别名</summary>
        public DataSet GetList(string strWhere)
        {
            // levelname is null when the level has no entry; limit 1 picks one name when a level
            // appears more than once.
            string sql = "select a.oid, a.name, a.levelno, (select l.name from con_underlyingpostlevel l where l.levelno = a.levelno limit 1) as levelname, " +
                "a.isparty, a.memo from eng_underlyingpost a where a.isdeleted = 0";
            if (!string.IsNullOrEmpty(strWhere) && strWhere.Trim() != "")
            {
                // Bracketed so an or in strWhere stays inside the isdeleted filter.
                sql += " and (" + strWhere + ")";
            }
            DataSet ds = new DataSet();
            ds.Tables.Add(DbAccess.Query(sql + " order by a.levelno, a.oid"));
            return ds;
        }

        public UnderlyingpostData GetModel(long oid)
        {
            DataTable dt = DbAccess.Query("select * from eng_underlyingpost where oid = :p0", oid);
            if (dt.Rows.Count == 0)
            {
                return null;
            }
            DataRow row = dt.Rows[0];
            UnderlyingpostData data = new UnderlyingpostData();
            data.Oid = Convert.ToInt64(row["oid"]);
            data.Name = row["name"].ToString();
            // Null isparty, levelno and creatoroid read as 0; isdeleted is expected to be
            // non-null.
            data.Isparty = row["isparty"] == DBNull.Value ? 0 : Convert.ToInt32(row["isparty"]);
            data.Levelno = row["levelno"] == DBNull.Value ? 0 : Convert.ToInt32(row["levelno"]);
            data.Isdeleted = Convert.ToInt32(row["isdeleted"]);
            data.Creatoroid = row["creatoroid"] == DBNull.Value ? 0 : Convert.ToInt64(row["creatoroid"]);
            data.Memo = row["memo"].ToString();
            return data;
        }

        /// <summary>
        /// Callers take the OID here and set model.Oid before Add, which inserts it as given. Check
        /// also relies on it to skip the post's own row.
        /// </summary>
        public long GetNewID()
        {
            return DbAccess.NewOid("eng_underlyingpost");
        }

        /// <summary>增加基础岗位，返回其OID；名称为空或与未删除的重名时返回-1</summary>
        public long Add(UnderlyingpostData model)
        {
            if (!Check(model))
            {
                return -1;
            }
            // Isdeleted is stored as the caller set it.
            DbAccess.Execute("insert into eng_underlyingpost (oid, name, isparty, levelno, isdeleted, creatoroid, memo) values (:p0, :p1, :p2, :p3, :p4, :p5, :p6)",
                model.Oid, model.Name, model.Isparty, model.Levelno, model.Isdeleted, model.Creatoroid, model.Memo);
            return model.Oid;
        }

        public int Update(UnderlyingpostData model)
        {
            if (!Check(model))
            {
                return -1;
            }
            // creatoroid is never changed by an update.
            return DbAccess.Execute("update eng_underlyingpost set name = :p1, isparty = :p2, levelno = :p3, isdeleted = :p4, memo = :p5 where oid = :p0",
                model.Oid, model.Name, model.Isparty, model.Levelno, model.Isdeleted, model.Memo);
        }

        public int Delete(long oid)
        {
            // Soft delete: the row stays, but GetList and the name check ignore it, so its name
            // can be reused.
            return DbAccess.Execute("update eng_underlyingpost set isdeleted = 1 where oid = :p0", oid);
        }

        /// <summary>最高的岗位级别</summary>
        public int GetMaxLevel()
        {
            // Only undeleted posts count; with none, max yields null.
            return (int)DbAccess.ScalarInt64("select max(levelno) from eng_underlyingpost where isdeleted = 0");
        }

        private bool Check(UnderlyingpostData model)
        {
            // Only the empty string is caught here; a name of spaces passes.
            if (model.Name == "")
            {
                _error = "基础岗位名称不能为空";
                return false;
            }
            // oid <> model.Oid lets an update keep its own name; a soft-deleted post with the same
            // name does not block.
            if (DbAccess.ScalarInt64("select count(*) from eng_underlyingpost where name = :p0 and oid <> :p1 and isdeleted = 0", model.Name, model.Oid) > 0)
            {
                _error = "基础岗位名称已存在";
                return false;
            }
            return true;
        }
    }
}
