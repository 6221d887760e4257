using System.Collections.Generic;
using System.Data;
using norviNia.Core.Database;

namespace norviNia.Core
{
    public static partial class PublicAssistant
    {
        /// <summary>重要程度（代码表 CON_IMPLEVEL）的名称，按显示顺序</summary>
        public static List<string> GetImpLevels()
        {
            List<string> levels = new List<string>();
            // Ordering by orderid and then oid keeps the list in a stable order when two levels
            // share the same orderid.
            foreach (DataRow row in new DatabaseHelper().ExecuteDataSet("select name from con_implevel order by orderid, oid").Tables[0].Rows)
            {
                levels.Add(row["name"].ToString());
            }
            return levels;
        }
    }
}
