using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

namespace norviNia.Core
{
    public static partial class PublicAssistant
    {
        /// <summary>the names of the users, in the order given ("" for an unknown user)</summary>
        public static string[] GetUserNames(long[] userOIDs)
        {
            return GetUserNames(null, userOIDs);
        }

        /// <summary>the names of the users on comm's connection (a new one when comm is null), in the order given</summary>
        public static string[] GetUserNames(DbCommand comm, long[] userOIDs)
        {
            Dictionary<long, string> names = new Dictionary<long, string>();
            foreach (long oid in userOIDs)
            {
                if (!names.ContainsKey(oid))
                {
                    DataTable dt = Query(comm, "select name from eng_user where oid = @p0", oid);
                    names[oid] = dt.Rows.Count == 0 ? "" : dt.Rows[0]["name"].ToString();
                }
            }
            return Array.ConvertAll(userOIDs, oid => names[oid]);
        }

        public static string[] GetUserNames(DbCommand comm, long userOID)
        {
            return GetUserNames(comm, new long[] { userOID });
        }

        /// <summary>{ the post's name, the path of its department } ("" for an unknown post)</summary>
        public static string[] GetPostNameAndDeptPath(DbCommand comm, long postOID, bool includeRoot)
        {
            DataTable post = Query(comm, "select name, departmentoid from eng_actualpost where oid = @p0", postOID);
            if (post.Rows.Count == 0)
            {
                return new string[] { "", "" };
            }
            return new string[] { post.Rows[0]["name"].ToString(), GetDeptPath(comm, Convert.ToInt64(post.Rows[0]["departmentoid"]), includeRoot) };
        }

        /// <summary>the department tree (as GetDeptTreeData) of the level-2 department that holds the post, its departments and groups (the callers pass withGroups true)</summary>
        public static DataSet GetDeptTreeDataByPostOID(long postOID, int treeMode, bool includeDeleted, bool withNamePath, bool withGroups, bool ordered)
        {
            return GetDeptTreeData(Convert.ToInt64(GetTopDeptOIDByPostOID2(postOID)[0]), treeMode, includeDeleted, withNamePath, false, ordered);
        }
    }
}
