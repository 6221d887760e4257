/*
 * Streams a notice attachment to a signed-in user, chosen by the "o" query value. Page_Load checks
 * the user and id, asks NewAssistant for the file's disk path and display name, and writes the
 * file either as a download or inline. Both onerr overloads read the dl flag to decide between a
 * browser alert and a logged 404 response.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using norviNia.Utility;
using norviNia.Core;
using norviNia.Web.Common;

public class notice_getf : BasePageV3
{
    protected HtmlForm form1;
    private bool dl;
    protected void Page_Load(object sender, EventArgs e)
    {
        Response.Cache.SetExpires(DateTime.Now);
        Response.Cache.SetCacheability(HttpCacheability.NoCache);

        // dl is set before the checks so that onerr, which branches on it, already knows which way
        // to report errors.
        dl = true;
        if (NewAssistant.CurrentUserOID <= 0)
        {
            onerr("请登录。");
            return;
        }

        if (oid <= 0)
        {
            onerr("无效请求。");
            return;
        }

        try
        {
            string filename = "";
            // The last argument is true when "r" is absent or equals "1". filename is filled in
            // through the ref parameter.
            string filepath = NewAssistant.getNoticeAttachPath(oid, ref filename, Request.QueryString["r"] == null || Request.QueryString["r"] == "1");

            if (dl)
            {
                // Removes the characters \ / : * ? " < > | from the suggested name, since Windows
                // does not allow them in file names.
                BaseHelper.WebWriteFileToHttpResponseForDownload(filepath, filename
                    .Replace("\\", "")
                    .Replace("/", "")
                    .Replace(":", "")
                    .Replace("*", "")
                    .Replace("?", "")
                    .Replace("\"", "")
                    .Replace("<", "")
                    .Replace(">", "")
                    .Replace("|", ""), NewAssistant.BufferSizeForWriteFile, false, 
                    NewAssistant.ParseConfigBoolean("GBHeaderForDownload", true), 
                    NewAssistant.ParseConfigBoolean("GBContentForDownload", false));
            }
            else
            {
                // A filename with no dot makes Substring throw, and the outer catch then passes
                // the error to onerr.
                string ext = filename.Substring(filename.LastIndexOf("."));
                AttachType atp = AttachTypes.Instance[ext];
                // An unknown attachment type passes null in place of a MIME type.
                BaseHelper.WebWriteFileToHttpResponse(filepath, 
                    atp.FileType == AttachedFileType.Unknown ? null : atp.MimeType, 
                                                    NewAssistant.BufferSizeForWriteFile, false);
            }
        }
        catch (System.Threading.ThreadAbortException)
        {
            //not to do 
        }
        catch (Exception ex)
        {
            onerr(ex);
        }
    }

    private void onerr(Exception ex)
    {
        if (dl)
        {
            BaseHelper.WebAlert(ex);
            return;
        }

        PublicAssistant.NewException(ex);
        Response.Clear();
        Response.StatusCode = 404;
        try
        {
            // Response.End stops the request by raising ThreadAbortException, so it is wrapped and
            // the exception is ignored.
            Response.End();
        }
        catch
        {
        }
    }

    private void onerr(string err)
    {
        if (dl)
        {
            BaseHelper.WebAlert(err);
            return;
        }

        PublicAssistant.NewException("getNoticeAttach", err);
        Response.Clear();
        Response.StatusCode = 404;
        try
        {
            Response.End();
        }
        catch
        {
        }
    }

    #region 页级属性

    private long oid
    {
        get
        {
            long l;
            // A missing or non-numeric "o" leaves l at 0, which Page_Load rejects as an invalid
            // request.
            long.TryParse(Request.QueryString["o"], out l);
            return l;
        }
    }

    #endregion
}
