namespace norviNia.Utility
{
    public partial class BaseHelper
    {
        /// <summary>runs js once the document is loaded; a script error in it is ignored</summary>
        public static void WebTryRunJSWhenDocReady(string js)
        {
            WebRunJSWhenDocReady(string.Format("try{{{0}}}catch(e){{}}", js));
        }

        /// <summary>text for html inner text: &amp; &lt; &gt; " escaped; line breaks as &lt;br /&gt; when newLines; spaces as &amp;nbsp; when spaces</summary>
        public static string WebReplaceForInnerText(string str, bool newLines, bool spaces)
        {
            if (str == null)
            {
                return "";
            }
            str = str.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;").Replace("\"", "&quot;");
            if (spaces)
            {
                str = str.Replace(" ", "&nbsp;");
            }
            if (newLines)
            {
                str = str.Replace("\r\n", "<br />").Replace("\n", "<br />");
            }
            return str;
        }
    }
}
