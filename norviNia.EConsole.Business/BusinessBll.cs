using System;
using System.Data;
using norviNia.EConsole.Entity;
using norviNia.Web.OracleDAL;

namespace norviNia.EConsole.Business
{
    /// <summary>
    /// 业务（ENG_BUSINESS）：业务规划目录下登记的业务及其启用的版本（ENG_BUSINESSDEFINITION）
    /// </summary>
    public partial class BusinessBll
    {
        private string _error = "";

        public string GetError()
        {
            return _error;
        }

        /// <summary>
        /// Only reserves an OID. Add stores model.Oid as given, so callers set it from here first.
        /// </summary>
        public long GetNewID()
        {
            return DbAccess.NewOid("eng_business");
        }

        /// <summary>业务及其所属目录（CATALOG：目录编码+名称）；strWhere 以 a. 指业务表</summary>
        public DataSet GetList(string strWhere)
        {
            // A business with no catalog gets an empty catalog column rather than null.
            string sql = "select a.*, coalesce(c.code, '') || coalesce(c.name, '') as catalog from eng_business a left join eng_businesscatalog c on c.oid = a.catalogoid";
            if (!string.IsNullOrEmpty(strWhere) && strWhere.Trim() != "")
            {
                sql += " where " + strWhere;
            }
            DataSet ds = new DataSet();
            ds.Tables.Add(DbAccess.Query(sql + " order by a.orderid, a.oid"));
            return ds;
        }

        public BusinessData GetModel(long oid)
        {
            DataTable dt = DbAccess.Query("select * from eng_business where oid = :p0", oid);
            if (dt.Rows.Count == 0)
            {
                return null;
            }
            DataRow row = dt.Rows[0];
            BusinessData data = new BusinessData();
            data.Oid = Convert.ToInt64(row["oid"]);
            data.Code = row["code"].ToString();
            data.Name = row["name"].ToString();
            data.Catalogoid = row["catalogoid"] == DBNull.Value ? (long?)null : Convert.ToInt64(row["catalogoid"]);
            data.Definitionoid = row["definitionoid"] == DBNull.Value ? (long?)null : Convert.ToInt64(row["definitionoid"]);
            data.Deparentmentoid = row["departmentoid"] == DBNull.Value ? (long?)null : Convert.ToInt64(row["departmentoid"]);
            data.ImpLevel = row["implevel"].ToString();
            // Nullable columns become null, but state falls back to 0.
            data.State = row["state"] == DBNull.Value ? 0 : Convert.ToInt32(row["state"]);
            data.Creatoroid = row["creatoroid"] == DBNull.Value ? (long?)null : Convert.ToInt64(row["creatoroid"]);
            data.Createtime = row["createtime"] == DBNull.Value ? (DateTime?)null : Convert.ToDateTime(row["createtime"]);
            data.Memo = row["memo"].ToString();
            return data;
        }

        /// <summary>增加业务，返回OID，失败返回-1</summary>
        public long Add(BusinessData model)
        {
            if (!Check(model))
            {
                return -1;
            }
            // The new business goes after the others in its catalog, or gets 1 when there are
            // none. With a null catalog, the comparison matches no rows, so it always gets 1.
            int orderId = (int)DbAccess.ScalarInt64("select coalesce(max(orderid), 0) + 1 from eng_business where catalogoid = :p0", model.Catalogoid);
            DbAccess.Execute("insert into eng_business (oid, code, name, catalogoid, definitionoid, departmentoid, implevel, state, creatoroid, createtime, memo, orderid) " +
                "values (:p0, :p1, :p2, :p3, :p4, :p5, :p6, :p7, :p8, :p9, :p10, :p11)",
                model.Oid, model.Code, model.Name, model.Catalogoid, model.Definitionoid, model.Deparentmentoid, model.ImpLevel, model.State, model.Creatoroid, model.Createtime, model.Memo, orderId);
            return model.Oid;
        }

        /// <summary>更新业务，失败返回-1</summary>
        public int Update(BusinessData model)
        {
            if (!Check(model))
            {
                return -1;
            }
            // creatoroid and createtime are set only on insert and kept here.
            return DbAccess.Execute("update eng_business set code = :p1, name = :p2, catalogoid = :p3, definitionoid = :p4, departmentoid = :p5, implevel = :p6, state = :p7, memo = :p8 where oid = :p0",
                model.Oid, model.Code, model.Name, model.Catalogoid, model.Definitionoid, model.Deparentmentoid, model.ImpLevel, model.State, model.Memo);
        }

        /// <summary>删除业务；其版本已有流程实例时不删，返回-1</summary>
        public int Delete(long oid)
        {
            // This uses the same name-based match as ContainsWorkBiz. Any process of any version
            // with this name, finished or not, blocks the delete.
            if (DbAccess.ScalarInt64("select count(*) from eng_process p join eng_businessdefinition d on d.oid = p.definitionoid " +
                "join eng_business b on lower(b.name) = lower(d.name) where b.oid = :p0", oid) > 0)
            {
                _error = "该业务已有流程实例，不能删除";
                return -1;
            }
            return DbAccess.Execute("delete from eng_business where oid = :p0", oid);
        }

        /// <summary>编码、名称必填，编码在同一目录下不重复</summary>
        private bool Check(BusinessData model)
        {
            if (string.IsNullOrEmpty(model.Code) || string.IsNullOrEmpty(model.Name))
            {
                _error = "编码和名称不能为空";
                return false;
            }
            // Excluding the model's own OID lets Update keep its code. With a null catalog,
            // catalogoid = null never matches, so no duplicate is found.
            if (DbAccess.ScalarInt64("select count(*) from eng_business where code = :p0 and catalogoid = :p1 and oid <> :p2", model.Code, model.Catalogoid, model.Oid) > 0)
            {
                _error = string.Format("编码：{0}已存在!", model.Code);
                return false;
            }
            return true;
        }
    }
}
