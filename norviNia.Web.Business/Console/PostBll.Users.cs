using System.Data;

namespace norviNia.Web.Business.Console
{
    public partial class PostBll
    {
        /// <summary>岗位的部门路径与岗位名，如“总部\业务部\审批岗”</summary>
        /// <summary>
        /// 岗位上可以接收工作的用户（列 oid、postoid 等）：在岗的在前，按用户在岗位上的优先级；allUsers 为 false 时只取优先级最高的，
        /// excludeOffJob 时不含离岗的
        /// </summary>
        public static string GetDepUpPostByPost(long postOid)
        {
            // The path and the name are joined with a backslash. A post with no row gets an empty
            // name, so the result then ends in a backslash.
            return GetDepUpPathByPost(postOid) + "\\" + GetPostNameByOID(postOid);
        }

        public static DataView GetPostUsersByOffJobStateAndPriority(long postOid, bool allUsers, bool excludeOffJob)
        {
            DataTable users = Dal.GetUserByPost(postOid);
            // offjob is 1 when the user's ENG_USER.OFFJOBOID is set and 0 otherwise. It costs one
            // query per user row.
            users.Columns.Add("offjob", typeof(int));
            foreach (DataRow r in users.Rows)
            {
                r["offjob"] = norviNia.Web.OracleDAL.DbAccess.ScalarInt64("select count(*) from eng_user where oid = :p0 and offjoboid is not null", r["oid"]);
            }
            // Sorting on offjob first puts users who are on the job ahead. Within each group,
            // lower userpriority comes first.
            DataView dv = new DataView(users, excludeOffJob ? "offjob = 0" : null, "offjob, userpriority", DataViewRowState.CurrentRows);
            if (!allUsers && dv.Count > 0)
            {
                // Keeps every row that ties with the first row on offjob and priority, so more
                // than one user can remain. An empty view is left as it is.
                dv.RowFilter = (excludeOffJob ? "offjob = 0 and " : "") + "offjob = " + dv[0]["offjob"] + " and userpriority = " + dv[0]["userpriority"];
            }
            return dv;
        }
    }
}
