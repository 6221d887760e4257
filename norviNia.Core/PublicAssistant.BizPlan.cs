using System.Data;
using System.Text;

namespace norviNia.Core
{
    public static partial class PublicAssistant
    {
        /// <summary>writes a line of the operation log for the given user and client address</summary>
        public static void NewOperationLog(long userOID, string opModel, string opLocation, string ip, string opObject, string opType, string opContent, string opDes)
        {
            NewOperationLog(userOID, opModel, opLocation, ip, opObject, opType, opContent, opDes, "操作日志");
        }

        /// <summary>writes a line of the operation log for the signed-in user, without description</summary>
        public static void NewOperationLog(string opModel, string opLocation, string opObject, string opType, string opContent)
        {
            NewOperationLog(opModel, opLocation, opObject, opType, opContent, null);
        }

        /// <summary>names of a form category (ENG_BUSINESSCATALOG) and its ancestors from the root, joined by "/"</summary>
        public static string GetBizCatalogPath(long catalogOID)
        {
            DataTable dt = Query(null, "with recursive t as (select oid, parentoid, name, 0 as lvl from eng_businesscatalog where oid = @p0 " +
                "union all select c.oid, c.parentoid, c.name, t.lvl + 1 from eng_businesscatalog c join t on c.oid = t.parentoid) select name from t order by lvl desc", catalogOID);
            StringBuilder sb = new StringBuilder();
            foreach (DataRow row in dt.Rows)
            {
                sb.Append(sb.Length > 0 ? "/" : "").Append(row["name"]);
            }
            return sb.ToString();
        }
    }
}
