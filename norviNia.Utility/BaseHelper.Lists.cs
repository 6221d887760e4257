using System.Collections.Generic;

namespace norviNia.Utility
{
    public partial class BaseHelper
    {
        /// <summary>
        /// The numbers in s separated by sep (null or "" gives an empty list); items that are no
        /// number are skipped when skipInvalid (else they stop with a FormatException), repeated
        /// numbers are kept once when distinct.
        /// </summary>
        public static List<long> StringToInt64List(string s, string sep, bool skipInvalid, bool distinct)
        {
            List<long> list = new List<long>();
            if (string.IsNullOrEmpty(s))
            {
                return list;
            }
            foreach (string item in s.Split(new string[] { sep }, System.StringSplitOptions.None))
            {
                long val;
                if (!long.TryParse(item.Trim(), out val))
                {
                    if (skipInvalid)
                    {
                        continue;
                    }
                    val = long.Parse(item.Trim());
                }
                if (!distinct || !list.Contains(val))
                {
                    list.Add(val);
                }
            }
            return list;
        }
    }
}
