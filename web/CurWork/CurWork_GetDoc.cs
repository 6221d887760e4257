/*
 * Sends a file named by the path query string back to the browser and marks the response as
 * non-cacheable. An empty path ends with 404 and a path that NewAssistant.IsDownloadablePath
 * rejects ends with 403. Otherwise the file extension picks a MIME type from AttachTypes, and
 * WriteFile sends the file.
 */
using System;
using System.IO;
using System.Xml.Schema;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using norviNia.Web.Common;
using norviNia.Web.Common.SysBizInfo;

public partial class CurWork_GetDoc : BasePage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        Response.Cache.SetExpires(DateTime.Now);
        Response.Cache.SetCacheability(HttpCacheability.NoCache);

        string path = Request.QueryString["path"];

        if (string.IsNullOrEmpty(path))
        {
            try
            {
                // Response.End stops the page by raising ThreadAbortException, which the empty
                // catch swallows.
                Response.Clear();
                Response.StatusCode = 404;
                Response.End();
            }
            catch { }
            return;
        }

        if (!NewAssistant.IsDownloadablePath(path))
        {
            try
            {
                Response.Clear();
                Response.StatusCode = 403;
                Response.End();
            }
            catch { }
            return;
        }

        string ext = "";
        // A path that FileInfo cannot parse leaves ext empty; "docs/a.pdf" gives "pdf".
        try { ext = new FileInfo(path).Extension.TrimStart('.'); }
        catch { }

        string type = AttachTypes.Instance[ext].MimeType;
        WriteFile(path, type);
    }
}
