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
    }
}
