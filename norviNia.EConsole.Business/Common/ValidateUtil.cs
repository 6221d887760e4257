using System.Text.RegularExpressions;

namespace norviNia.EConsole.Common
{
    /// <summary>
    /// 控制台页面的输入检查
    /// </summary>
    public class ValidateUtil
    {
        /// <summary>是否为数字（可带正负号、小数点与指数）</summary>
        public static bool isNumeric(string s)
        {
            // Accepts "1.", ".5", "-2e3" and surrounding spaces. Rejects null, "", "." and "e5".
            return s != null && Regex.IsMatch(s, @"^\s*[-+]?(\d+\.?\d*|\.\d+)([eE][-+]?\d+)?\s*$");
        }
    }
}
