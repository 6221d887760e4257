using System;
using System.Collections.Generic;
using System.Collections;


namespace norviNia.EProcess.Framework.Utilities
{
    public class Helper
    {
        /// <summary>
        /// Every ID handed out is added to this shared list and never removed, so the list grows
        /// for the life of the process.
        /// </summary>
        public  static IList<string> UsingIdList = new List<string>();

        /// <summary>
        /// Seeded from the clock; two instances created within the same tick would produce the same
        /// sequence.
        /// </summary>
        private static Random random = new Random(unchecked((int)DateTime.Now.Ticks));

        /// <summary>
        /// Returns a 4-digit string from "0100" to "9999" that is not already in UsingIdList.
        /// Leading zeros are kept, so "0123" is valid. The method throws InvalidOperationException
        /// once all 9900 values are used.
        /// </summary>
        public static string CreateId()
        {
            char[] resChar = new char[]{'0','1','2','3','4','5','6','7','8','9'};
            for (int attempt = 0; attempt < 9900; attempt++)
            {
                string id = null;
                for (int i = 0; i < 4; i++)
                {
                    id += resChar[random.Next(0, 10)].ToString();
                }

                if (UsingIdList.Contains(id)||int.Parse(id) < 100)
                {
                    continue;
                }
                UsingIdList.Add(id);
                return id;
            }
            for (int n = 100; n <= 9999; n++)
            {
                string id = n.ToString("0000");
                if (!UsingIdList.Contains(id))
                {
                    UsingIdList.Add(id);
                    return id;
                }
            }
            throw new InvalidOperationException("All IDs from 0100 to 9999 are in use.");
        }
    }
}
