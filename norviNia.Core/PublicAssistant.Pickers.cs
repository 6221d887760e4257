using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

namespace norviNia.Core
{
    public static partial class PublicAssistant
    {
        /// <summary>The name path of the department the post belongs to (see GetDeptPath); "" for an unknown post.</summary>
        public static string GetDeptPathByPostOID(long postOID, bool includeRoot)
        {
            return GetDeptPathByPostOID(null, postOID, includeRoot);
        }

        public static string GetDeptPathByPostOID(DbCommand comm, long postOID, bool includeRoot)
        {
            DataTable post = Query(comm, "select departmentoid from eng_actualpost where oid = :p0", postOID);
            // An unknown post and a post with no department both give an empty path.
            if (post.Rows.Count == 0 || post.Rows[0][0] == DBNull.Value)
            {
                return "";
            }
            return GetDeptPath(comm, Convert.ToInt64(post.Rows[0][0]), includeRoot);
        }

        /// <summary>True when deptOID is parentDeptOID itself or lies below it in the department tree.</summary>
        public static bool IsSameOrChildDeptOfAnother(long deptOID, long parentDeptOID)
        {
            DataTable depts = DeptTable(null);
            List<long> seen = new List<long>();
            long oid = deptOID;
            // The walk follows parent links upward. The seen list stops a cycle in the chain from
            // looping forever, and an OID of 0 or below ends it.
            while (oid > 0 && !seen.Contains(oid))
            {
                // The check runs before moving up, so deptOID equal to parentDeptOID gives true.
                if (oid == parentDeptOID)
                {
                    return true;
                }
                seen.Add(oid);
                DataRow[] rows = depts.Select("oid = " + oid);
                // An unknown department or one without a parent ends the walk with no match.
                if (rows.Length == 0 || rows[0]["parentoid"] == DBNull.Value)
                {
                    break;
                }
                oid = Convert.ToInt64(rows[0]["parentoid"]);
            }
            return false;
        }
    }
}
