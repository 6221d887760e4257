/*
 * Serves a shared public file to a signed-in user as a download. Page_Load checks the session user
 * and the numeric o query value, then resolves the stored path and the name to offer through
 * getPubFilePath. It then increments the download counter and streams the file. The dl field is
 * set at the start of each load, and both onerr overloads read it to choose how to report a
 * problem.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using norviNia.Core;
using norviNia.Utility;
using norviNia.Web.Common;

public partial class pubfile_getf : BasePageV3, System.Web.SessionState.IRequiresSessionState
{
    bool dl;
    /// <summary>
    /// Reads o from the query string; a missing or non-numeric value leaves TryParse's result at 0,
    /// which Page_Load rejects with its oid &lt;= 0 check.
    /// </summary>
    private long oid
    {
        get
        {
            long tmp;
            long.TryParse(Request.QueryString["o"], out tmp);
            return tmp;
        }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        // Expiring now and marking the response no-cache stop browsers and proxies from reusing an
        // earlier response for the same o.
        Response.Cache.SetExpires(DateTime.Now);
        Response.Cache.SetCacheability(HttpCacheability.NoCache);

        // Must be set before any onerr call, since both overloads read it to decide how to report.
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
            string downFileName = "";
            // downFileName is filled by reference with the name offered to the client, alongside
            // the returned path.
            string filepath = NewAssistant.getPubFilePath(oid, ref downFileName);
            if (dl)
            {
                // A failure to count the download is logged under pubfile.update.dltimes and
                // otherwise ignored, so the file is still sent.
                try { new norviNia.Core.Database.DatabaseHelper().ExecuteNonQuery(string.Format("update FRM_PUBLICFILE set DLTIMES=DLTIMES+1 where OID={0}", oid)); }
                catch (Exception ex) { PublicAssistant.NewException("pubfile.update.dltimes", ex.ToString()); }
                // The characters \ / : * ? " < > | are stripped from the offered name, e.g.
                // a/b?.txt becomes ab.txt.
                BaseHelper.WebWriteFileToHttpResponseForDownload(filepath,
                    downFileName.Replace("\\", "").Replace("/", "").Replace(":", "").Replace("*", "").Replace("?", "").Replace("\"", "").Replace("<", "").Replace(">", "").Replace("|", ""),
                    NewAssistant.BufferSizeForWriteFile, false, NewAssistant.ParseConfigBoolean("GBHeaderForDownload", true), NewAssistant.ParseConfigBoolean("GBContentForDownload", false));
            }
            else
            {
                AttachType at = AttachTypes.Instance[downFileName.Substring(downFileName.LastIndexOf("."))];
                BaseHelper.WebWriteFileToHttpResponse(filepath, at.FileType == AttachedFileType.PlainText ? null : at.MimeType,
                        NewAssistant.BufferSizeForWriteFile, false);
            }
        }
        catch (System.Threading.ThreadAbortException) { }
        catch (Exception ex) { onerr(ex); }
    }

    private void onerr(Exception ex)
    {
        if (dl)
        {
            BaseHelper.WebAlert(ex);
        }
        else
        {
            PublicAssistant.NewException(ex);
            Response.Clear();
            Response.StatusCode = 404;
            try { Response.End(); }
            catch { }
        }
    }
    private void onerr(string err)
    {
        if (dl)
        {
            BaseHelper.WebAlert(err);
        }
        else
        {
            PublicAssistant.NewException("getNoticeAttach", err);
            Response.Clear();
            Response.StatusCode = 404;
            try { Response.End(); }
            catch { }
        }
     }
}
