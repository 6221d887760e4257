using System;
using System.Data;
using norviNia.EConsole.Entity;
using norviNia.Web.DALFactory.Console;
using norviNia.Web.OracleDAL;

namespace norviNia.EConsole.Business
{
    /// <summary>
    /// 机构管理（ENG_DEPARTMENT 中 ISGROUP=0 的行；删除为置 ISDELETED=1，历史由表的触发器记录）
    /// </summary>
    public partial class DepartmentBll
    {
        /// <summary>
        /// Holds the message of the last failed check. Nothing resets it after a later success.
        /// </summary>
        private string _error = "";

        public string GetError()
        {
            return _error;
        }

        /// <summary>未删除的机构，按 ORDERID、OID 排列；strWhere 为附加条件</summary>
        public DataSet GetList(string strWhere)
        {
            // Work groups (ISGROUP non-zero) and deleted rows are always excluded. strWhere is
            // wrapped in parentheses, so an OR inside it cannot widen these filters.
            string sql = "select * from eng_department where isgroup = 0 and isdeleted = 0";
            if (!string.IsNullOrEmpty(strWhere) && strWhere.Trim() != "")
            {
                sql += " and (" + strWhere + ")";
            }
            DataSet ds = new DataSet();
            // oid breaks ties between equal orderid values, keeping the order stable.
            ds.Tables.Add(DbAccess.Query(sql + " order by orderid, oid"));
            return ds;
        }

        /// <summary>取一个未删除的机构，不是机构时返回null</summary>
        public DepartmentData GetModel(long oid)
        {
            DataTable dt = DbAccess.Query("select * from eng_department where oid = :p0 and isgroup = 0 and isdeleted = 0", oid);
            if (dt.Rows.Count == 0)
            {
                return null;
            }
            DataRow row = dt.Rows[0];
            DepartmentData data = new DepartmentData();
            data.Oid = Convert.ToInt64(row["oid"]);
            data.Code = row["code"].ToString();
            data.Shortname = row["shortname"].ToString();
            data.Longname = row["longname"].ToString();
            data.Isgroup = 0;
            // A null parent becomes -1. Update turns -1 back into null.
            data.Parentoid = row["parentoid"] == DBNull.Value ? -1 : Convert.ToInt64(row["parentoid"]);
            data.Type = row["type"].ToString();
            data.Address = row["address"].ToString();
            data.Zip = row["zip"].ToString();
            data.Contact = row["contact"].ToString();
            data.Memo = row["memo"].ToString();
            return data;
        }

        /// <summary>增加机构（排在同级之后），返回新OID，失败返回-1</summary>
        public long Add(DepartmentData model)
        {
            if (!Check(model))
            {
                return -1;
            }
            // The OID is assigned only after Check has passed, so a failed add consumes no OID.
            model.Oid = DbAccess.NewOid("eng_department");
            // Siblings with orderid 1, 2 and 5 give 6. Deleted siblings count too. With no
            // siblings the result is 1.
            int orderId = (int)DbAccess.ScalarInt64("select coalesce(max(orderid), 0) + 1 from eng_department where parentoid = :p0", model.Parentoid);
            // A parent at level 2 gives 3. With no matching parent row, for example Parentoid -1,
            // coalesce gives 1.
            int levelNo = (int)DbAccess.ScalarInt64("select coalesce(max(levelno), 0) + 1 from eng_department where oid = :p0", model.Parentoid);
            DbAccess.Execute("insert into eng_department (oid, code, shortname, longname, isgroup, parentoid, type, address, zip, contact, memo, orderid, levelno, isdeleted) " +
                "values (:p0, :p1, :p2, :p3, 0, :p4, :p5, :p6, :p7, :p8, :p9, :p10, :p11, 0)",
                model.Oid, model.Code, model.Shortname, model.Longname, model.Parentoid, model.Type, model.Address, model.Zip, model.Contact, model.Memo, orderId, levelNo);
            return model.Oid;
        }

        /// <summary>更新机构，失败返回-1</summary>
        public int Update(DepartmentData model)
        {
            if (!Check(model))
            {
                return -1;
            }
            // This walks down from the department. If the proposed parent is itself or a
            // descendant, the move would make a cycle. Parentoid -1 or 0 skips the walk.
            if (model.Parentoid == model.Oid || (model.Parentoid > 0 && DbAccess.ScalarInt64(
                "with recursive t as (select oid from eng_department where oid = :p0 union all select d.oid from eng_department d join t on d.parentoid = t.oid) " +
                "select count(*) from t where oid = :p1", model.Oid, model.Parentoid) > 0))
            {
                _error = "所属机构不能是本机构或其下级";
                return -1;
            }
            // -1 is written as null so the department stays top-level.
            object parent = model.Parentoid == -1 ? null : (object)model.Parentoid;
            // Only the descriptive fields and the parent are written. orderid, levelno and
            // isdeleted keep their values.
            return DbAccess.Execute("update eng_department set code = :p1, shortname = :p2, longname = :p3, parentoid = :p4, type = :p5, address = :p6, zip = :p7, contact = :p8, memo = :p9 where oid = :p0",
                model.Oid, model.Code, model.Shortname, model.Longname, parent, model.Type, model.Address, model.Zip, model.Contact, model.Memo);
        }

        /// <summary>删除机构（置删除标记）；尚有下级机构、工作组、岗位或用户时不能删除，返回-1</summary>
        public int Delete(long oid, long userOid)
        {
            // Work groups are eng_department rows with this parent, so the first count covers both
            // sub-departments and groups.
            if (DbAccess.ScalarInt64("select count(*) from eng_department where parentoid = :p0 and isdeleted = 0", oid) > 0
                || DbAccess.ScalarInt64("select count(*) from eng_actualpost where departmentoid = :p0 and isdeleted = 0", oid) > 0
                || DbAccess.ScalarInt64("select count(*) from eng_user where departmentoid = :p0 and delflag = 0", oid) > 0)
            {
                _error = "该机构下尚有下级机构、工作组、岗位或用户，不能删除";
                return -1;
            }
            // This is a soft delete. The row stays, and the result is 0 when oid does not exist.
            return DbAccess.Execute("update eng_department set isdeleted = 1 where oid = :p0", oid);
        }

        /// <summary>机构（岗位属于它的）办理过的流程：在办数与已办结数；失败返回-1</summary>
        public int ContainsWorkDept(long oid, out long activeWorkCount, out long finishWorkCount)
        {
            // {0} becomes "" for running processes (endtime null) or "not" for finished ones.
            // distinct is needed because one process reaches the department through many
            // activities and assignments.
            string sql = "select count(distinct p.oid) from eng_process p join eng_activity a on a.processoid = p.oid " +
                "join eng_assignment s on s.activityoid = a.oid join eng_actualpost ap on ap.oid = s.postoid " +
                "where ap.departmentoid = :p0 and p.endtime is {0} null";
            activeWorkCount = DbAccess.ScalarInt64(string.Format(sql, ""), oid);
            finishWorkCount = DbAccess.ScalarInt64(string.Format(sql, "not"), oid);
            // Always 0.
            return 0;
        }

        /// <summary>工作流环节的参与者中是否设置了该机构或岗位：没有返回空串，否则返回提示</summary>
        public string DepOrPostIsSetInWorkFlow(long oid)
        {
            // Wrapping both sides in commas matches the oid as a whole list item. In "12,345", 345
            // matches but 34 does not. Spaces are removed first.
            DataTable dt = DbAccess.Query("select d.activityname, b.name from eng_activitydefinition d left join eng_businessdefinition b on b.oid = d.bizdefoid " +
                "where ',' || replace(d.participantdata, ' ', '') || ',' like '%,' || :p0 || ',%'", oid.ToString());
            if (dt.Rows.Count == 0)
            {
                return "";
            }
            // Only the first matching activity is reported. name is empty when no business
            // definition is joined.
            return string.Format("流程“{0}”的环节“{1}”中设置了该机构或岗位，不能删除", dt.Rows[0]["name"], dt.Rows[0]["activityname"]);
        }

        /// <summary>下级机构、工作组、用户、岗位的个数</summary>
        public void GetDepCount(long oid, out int subdep, out int subgroup, out int subuser, out int subpost)
        {
            // The out parameters must be assigned before they can be passed by ref.
            subdep = subgroup = subuser = subpost = 0;
            DepDFactory.CreateInstance().GetDepCount(oid, ref subdep, ref subgroup, ref subuser, ref subpost);
        }

        /// <summary>设置机构的排列顺序</summary>
        public int ModifyOrderId(long oid, int orderId)
        {
            // Writes orderId as given. Sibling order values are not renumbered.
            return DbAccess.Execute("update eng_department set orderid = :p1 where oid = :p0", oid, orderId);
        }

        private bool Check(DepartmentData model)
        {
            // Shortname is required. Code is optional but, when set, must be unique among all
            // non-deleted eng_department rows other than this one, work groups included.
            if (model.Shortname == "")
            {
                _error = "机构简称不能为空";
                return false;
            }
            if (model.Code != "" && DbAccess.ScalarInt64("select count(*) from eng_department where code = :p0 and oid <> :p1 and isdeleted = 0", model.Code, model.Oid) > 0)
            {
                _error = "编号已存在";
                return false;
            }
            return true;
        }
    }
}
