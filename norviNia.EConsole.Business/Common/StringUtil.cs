namespace norviNia.EConsole.Common
{
    /// <summary>
    /// 控制台页面的字符串处理
    /// </summary>
    public class StringUtil
    {
        /// <summary>按字符个数截取（一个中文算2个字符），截断时加“…”</summary>
        public static string CutString(object input, int len)
        {
            string inputString = input == null ? "" : input.ToString();
            int tempLen = 0;
            string tempString = "";
            foreach (char c in inputString)
            {
                // Any char above 127 counts as width 2, and the loop stops once the width reaches
                // len. So len 5 on "ab中文字" keeps "ab中文" (width 6).
                tempLen += c > 127 ? 2 : 1;
                tempString += c;
                if (tempLen >= len)
                {
                    break;
                }
            }
            // The ellipsis is added only when characters were dropped.
            if (tempString.Length < inputString.Length) tempString += "…";
            return tempString;
        }
    }
}
