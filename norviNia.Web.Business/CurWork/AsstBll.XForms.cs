using System;
using System.Collections.Generic;
using System.Data;
using norviNia.Core.Meta.Objects;
using norviNia.Web.OracleDAL;

namespace norviNia.Web.Business.CurWork
{
    public partial class AsstBll
    {
        /// <summary>
        /// Each row must have oid, name, xformtype, custompage, xbiztbname, canadd, candelete and
        /// canedit; a missing column throws.
        /// </summary>
        private static List<XFormItem> XForms(DataTable dt)
        {
            List<XFormItem> list = new List<XFormItem>();
            foreach (DataRow r in dt.Rows)
            {
                XFormItem x = new XFormItem();
                x.XFormOID = Convert.ToInt64(r["oid"]);
                x.XFormName = r["name"].ToString();
                // A null form type becomes 0.
                x.XFormType = r["xformtype"] == DBNull.Value ? 0 : Convert.ToInt32(r["xformtype"]);
                x.CustomPage = r["custompage"].ToString();
                x.XBizTBName = r["xbiztbname"].ToString();
                // Only the text "1" grants the right. Null and every other value give false.
                x.CanAdd = r["canadd"].ToString() == "1";
                x.CanDelete = r["candelete"].ToString() == "1";
                x.CanEdit = r["canedit"].ToString() == "1";
                list.Add(x);
            }
            return list;
        }

        /// <summary>环节上的业务数据表单及其增、删、改权限</summary>
        public List<XFormItem> GetActivityXFormItems(long bizDefOID, string activityID)
        {
            // Ordered by form oid, so the list keeps the same order on every call.
            return XForms(DbAccess.Query("select x.oid, x.name, x.xformtype, x.custompage, a.xbiztbname, a.canadd, a.candelete, a.canedit " +
                "from eng_activitydefxform a inner join eng_xformdefinition x on a.xformoid = x.oid where a.bizdefoid = :p0 and a.activityid = :p1 order by x.oid",
                bizDefOID, activityID));
        }

        /// <summary>业务定义上的业务数据表单（只读）</summary>
        public List<XFormItem> GetBizXFormItems(long bizDefOID)
        {
            // Constant zeros make every right false, so the shared mapper serves read-only forms
            // too.
            return XForms(DbAccess.Query("select x.oid, x.name, x.xformtype, x.custompage, b.xbiztbname, 0 as canadd, 0 as candelete, 0 as canedit " +
                "from eng_businessdefxform b inner join eng_xformdefinition x on b.xformoid = x.oid where b.bizdefoid = :p0 order by x.oid", bizDefOID));
        }
    }
}
