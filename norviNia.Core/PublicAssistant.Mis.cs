using System;

namespace norviNia.Core
{
    public static partial class PublicAssistant
    {
        /// <summary>the names from the top row down to the row oid of tableName, joined by "\"</summary>
        public static string ecoGetTreeNamePath(string tableName, long oid)
        {
            return ecoGetTreeNamePath(tableName, oid, true);
        }

        /// <summary>the text as an SQL string constant; trimmed first when trim; single quotes doubled when escapeQuote</summary>
        public static string FormatValStringForDBInsert(string val, bool emptyAsNull, bool trim, bool escapeQuote)
        {
            if (val != null && trim)
            {
                val = val.Trim();
            }
            if (string.IsNullOrEmpty(val))
            {
                return emptyAsNull ? "null" : "''";
            }
            return "'" + (escapeQuote ? val.Replace("'", "''") : val) + "'";
        }

        /// <summary>
        /// The condition "column between from and to" for texts "yyyy-MM-dd HH:mm"; a bound whose date part
        /// is empty or no date is left out; "" when both are.
        /// </summary>
        public static string GetColumnDateTimeFilter(string columnName, string from, string to)
        {
            string filter = "";
            DateTime dt;
            if (TryGetDateTime(from, out dt))
            {
                filter = string.Format("{0} >= {1}", columnName, GetStringToDateTimeExp(dt));
            }
            if (TryGetDateTime(to, out dt))
            {
                filter += (filter == "" ? "" : " and ") + string.Format("{0} <= {1}", columnName, GetStringToDateTimeExp(dt));
            }
            return filter;
        }

        private static bool TryGetDateTime(string text, out DateTime dt)
        {
            dt = DateTime.MinValue;
            if (string.IsNullOrEmpty(text) || char.IsWhiteSpace(text[0]))
            {
                return false;
            }
            return DateTime.TryParse(text, out dt);
        }
    }
}
