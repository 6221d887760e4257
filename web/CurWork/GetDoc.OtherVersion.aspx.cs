/*
 * Sends a byte buffer kept in session under the query string's sessionKey as the response body,
 * inline or as an attachment, or writes "nofile" when none is stored.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using norviNia.Utility;
using norviNia.Core;


public partial class CurWork_GetDoc : BasePage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        byte[] buffer = Session[Request.QueryString["sessionKey"]] as byte[];
        // Removed at once, so each stored buffer is served only once; a repeat request gets
        // "nofile".
        Session.Remove(Request.QueryString["sessionKey"]);
        if (buffer == null || buffer.Length == 0)
            Response.Write("nofile");
        else
        {
            HttpResponse response = HttpContext.Current.Response;
            response.ContentType = MimeMapping.GetMimeMapping(Request.QueryString["filename"] ?? string.Empty);
            response.Clear();
            // Only folderFlg "true" forces a download; anything else, or none, asks for inline
            // display.
            response.AddHeader("Content-Disposition", string.Format(Request.QueryString["folderFlg"] == "true" ? "attachment;filename={0}" : "inline;filename={0}", BaseHelper.GetFileContentDisposition(Request.QueryString["filename"])));
            response.AddHeader("Content-Security-Policy", "sandbox");
            response.AddHeader("X-Content-Type-Options", "nosniff");
            response.OutputStream.Write(buffer, 0, buffer.Length);
            response.Flush();
            buffer = null;
            response.End();
        }

    }
}
