/*
 * Builds the fullPath and attachFileTitle fields from the query string, either from a four-part
 * pipe-separated value or from a URL-decoded path with an optional title parameter.
 */
using System;
using System.Web.UI;

public partial class CurWork_ImgDeal : System.Web.UI.Page
{
    protected string fullPath;
    protected string attachFileTitle = "";

    protected void Page_Load(object sender, EventArgs e)
    {
        Response.CacheControl = "no-cache";
        string path = Request.QueryString["fullPath"];
        // A pipe at the first character gives 0, so such a value takes the decode branch.
        if (path.IndexOf("|") > 0)
        {
            string[] parts = path.Split('|');
            // Any other part count leaves both fields at their initial values.
            if (parts.Length == 4)
            {
                string url = parts[0].ToString();
                string processDate = parts[1].ToString();
                string title = parts[2].ToString();
                string fileExt = parts[3].ToString();
                fullPath = string.Format("{0}&vProcessDate={1}&vTitle={2}&vFileExt={3}", url, processDate, title, fileExt);
                // The dot is added after fullPath is built, so only the title gets it: parts
                // Report and pdf give Report.pdf.
                if (!fileExt.StartsWith("."))
                {
                    fileExt = "." + fileExt;
                }
                attachFileTitle = title + fileExt;
                return;
            }
        }
        else
        {
            fullPath = Server.UrlDecode(path);
            if (Request.QueryString["title"] != null)
            {
                attachFileTitle = Request.QueryString["title"];
            }
        }
    }
}
