using System;
using System.Data;
using norviNia.EConsole.Entity;
using norviNia.Web.OracleDAL;

namespace norviNia.EConsole.Business
{
    /// <summary>
    /// 表单分类 / 业务规划目录（ENG_BUSINESSCATALOG）：表单、数据表和业务所在的目录树
    /// </summary>
    public class BusinesscatalogBll
    {
        private string _error = "";

        public string GetError()
        {
            return _error;
        }

        public long GetNewID()
        {
            return DbAccess.NewOid("eng_businesscatalog");
        }

        /// <summary>目录，按 ORDERID、OID 排列；strWhere 为条件</summary>
        public DataSet GetList(string strWhere)
        {
            string sql = "select * from eng_businesscatalog";
            if (!string.IsNullOrEmpty(strWhere) && strWhere.Trim() != "")
            {
                sql += " where " + strWhere;
            }
            DataSet ds = new DataSet();
            ds.Tables.Add(DbAccess.Query(sql + " order by orderid, oid"));
            return ds;
        }

        /// <summary>可作为目录 oid 上级的目录：除它自身及其下级外的全部；strWhere 为附加条件</summary>
        public DataSet GetUpList(long oid, string strWhere)
        {
            // The recursive query collects oid and all its descendants. Leaving them out keeps any
            // choice of parent from making a cycle.
            string where = "oid not in (with recursive t as (select oid from eng_businesscatalog where oid = " + oid +
                " union all select c.oid from eng_businesscatalog c join t on c.parentoid = t.oid) select oid from t)";
            // strWhere is put in parentheses so that an or inside it cannot widen the result past
            // the exclusion.
            if (!string.IsNullOrEmpty(strWhere) && strWhere.Trim() != "")
            {
                where += " and (" + strWhere + ")";
            }
            return GetList(where);
        }

        public BusinesscatalogData GetModel(long oid)
        {
            DataTable dt = DbAccess.Query("select * from eng_businesscatalog where oid = :p0", oid);
            if (dt.Rows.Count == 0)
            {
                return null;
            }
            DataRow row = dt.Rows[0];
            BusinesscatalogData data = new BusinesscatalogData();
            data.Oid = Convert.ToInt64(row["oid"]);
            data.Code = row["code"].ToString();
            data.Name = row["name"].ToString();
            data.Parentoid = row["parentoid"] == DBNull.Value ? (long?)null : Convert.ToInt64(row["parentoid"]);
            return data;
        }

        /// <summary>增加目录，返回OID，失败返回-1</summary>
        public long Add(BusinesscatalogData model)
        {
            if (!Check(model))
            {
                return -1;
            }
            // orderid is the next value across all catalogs, not per parent.
            int orderId = (int)DbAccess.ScalarInt64("select coalesce(max(orderid), 0) + 1 from eng_businesscatalog");
            DbAccess.Execute("insert into eng_businesscatalog (oid, code, name, parentoid, orderid) values (:p0, :p1, :p2, :p3, :p4)",
                model.Oid, model.Code, model.Name, model.Parentoid, orderId);
            return model.Oid;
        }

        /// <summary>更新目录，失败返回-1（上级不能是自身或其下级）</summary>
        public int Update(BusinesscatalogData model)
        {
            if (!Check(model))
            {
                return -1;
            }
            // A catalog without a parent needs no check. Otherwise the new parent must not be the
            // catalog itself or any of its descendants.
            if (model.Parentoid.HasValue && DbAccess.ScalarInt64(
                "with recursive t as (select oid from eng_businesscatalog where oid = :p0 union all select c.oid from eng_businesscatalog c join t on c.parentoid = t.oid) " +
                "select count(*) from t where oid = :p1", model.Oid, model.Parentoid.Value) > 0)
            {
                _error = "上级目录不能是本目录或其下级目录";
                return -1;
            }
            // orderid is left unchanged when the parent changes.
            return DbAccess.Execute("update eng_businesscatalog set code = :p1, name = :p2, parentoid = :p3 where oid = :p0",
                model.Oid, model.Code, model.Name, model.Parentoid);
        }

        /// <summary>删除目录；有下级目录或其下还有表单、数据表、业务时不删，返回-1</summary>
        public int Delete(long oid)
        {
            // One query sums the child catalogs and every kind of content that points at this
            // catalog. Any nonzero total blocks the delete.
            if (DbAccess.ScalarInt64("select (select count(*) from eng_businesscatalog where parentoid = :p0) + (select count(*) from eng_formdefinition where catalogoid = :p0) + " +
                "(select count(*) from eng_biztable where catalogoid = :p0) + (select count(*) from eng_xbiztable where catalogoid = :p0) + " +
                "(select count(*) from eng_business where catalogoid = :p0)", oid) > 0)
            {
                _error = "该目录下有子目录、表单、数据表或业务，不能删除";
                return -1;
            }
            return DbAccess.Execute("delete from eng_businesscatalog where oid = :p0", oid);
        }

        /// <summary>编码、名称必填，编码不重复</summary>
        private bool Check(BusinesscatalogData model)
        {
            if (string.IsNullOrEmpty(model.Code) || string.IsNullOrEmpty(model.Name))
            {
                _error = "编码和名称不能为空";
                return false;
            }
            // Codes must be unique across all catalogs, not per parent. The model's own OID is
            // excluded so an update can keep its code.
            if (DbAccess.ScalarInt64("select count(*) from eng_businesscatalog where code = :p0 and oid <> :p1", model.Code, model.Oid) > 0)
            {
                _error = string.Format("编码：{0}已存在!", model.Code);
                return false;
            }
            return true;
        }
    }
}
