/*
 * Serves a stored file for download. Page_Load reads the query string and takes the first branch
 * whose parameters are present, in the order tbl, ntcf, pubf, proc with name, attach, arccnt. That
 * branch resolves a disk path and an attachment type through NewAssistant. A lookup exception, a
 * null path or a missing file ends the response with a plain-text message. When the request
 * carries the configured gzip flag with its expected value, FileUtil writes the file compressed;
 * otherwise this method writes nothing more.
 */
using System;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.IO;
using norviNia.Web.Common;
using norviNia.Utility;

public partial class docxs_getfile : BasePage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Discards anything already buffered, so the response holds only what this method writes
        // afterwards.
        Context.Response.Clear();

        long lngid;
        string path = null;
        AttachType at = null;
        // tbl参数为临时文件专用参数。
        string tbl = Request.QueryString["tbl"], primaryKey = NewAssistant.GetTempDocuymentCondition();
        // Temporary files need both the tbl parameter and a condition from
        // GetTempDocuymentCondition; if either is null, the later keys are tried instead.
        if (tbl != null && primaryKey != null)
        {
            try
            {
                path = NewAssistant.getTempFilePath(tbl, primaryKey, out at, true);
            }
            catch (Exception ex)
            {
                Response.Write(ex.Message);
                // Response.End finishes the request by aborting the thread. The empty catch
                // absorbs that exception, and the return keeps the rest of the method from running
                // if control comes back here.
                try { Response.End(); }
                catch { }
                return;
            }
        }
        else if (long.TryParse(Request.QueryString["ntcf"], out lngid))
        {
            try
            {
                path = NewAssistant.getNoticeAttachPath(lngid, true);
                FileInfo fi = new FileInfo(path);
                // FileInfo.Extension keeps the leading dot, so a path ending in report.docx looks
                // up its type under ".docx".
                at = AttachTypes.Instance[fi.Extension];
            }
            catch (Exception ex)
            {
                Response.Write(ex.Message);
                try { Response.End(); }
                catch { }
                return;
            }
        }
        else if (long.TryParse(Request.QueryString["pubf"], out lngid))
        {
            try
            {
                path = NewAssistant.getPubFilePath(lngid);
                FileInfo fi = new FileInfo(path);
                at = AttachTypes.Instance[fi.Extension];
            }
            catch (Exception ex)
            {
                Response.Write(ex.Message);
                try { Response.End(); }
                catch { }
                return;
            }
        }
        else if (long.TryParse(Request.QueryString["proc"], out lngid) && !string.IsNullOrEmpty(Request.QueryString["name"]))
        {
            string attachName = Request.QueryString["name"];

            bool with_info = false;
            // Only info=1 asks for the tracking banner; a missing or different value leaves it
            // off.
            if (Request.QueryString["info"]=="1")
            {
                with_info = true;
            }

            bool in_archive = true;
            // in_archive defaults to true and only inarc=0 clears it, so a request without inarc
            // is treated as in archive.
            if (Request.QueryString["inarc"] == "0")
            {
                in_archive = false;
            }

            // The returned value is not inspected here; the null-path and missing-file checks
            // below are what stop a lookup that found nothing.
            NewAssistant.GetProcessAttachInfo(lngid, attachName,in_archive, ref path, ref  at);
            // The HTML banner is written ahead of the file body, and only for archived attachments
            // requested with info=1.
            if (with_info && in_archive)
            {
                try
                {
                    DateTime endProcessTime;
                    string fromUser, fromFile;
                    NewAssistant.GetAttachArcTrackInfo(lngid, attachName, out fromUser, out endProcessTime, out fromFile);
                    if (!string.IsNullOrEmpty(fromUser))
                    {
                        // DateTime.MinValue marks a sign-off without processing. The first message
                        // says the original was signed for and processed; the second says it was
                        // signed for but not yet processed.
                        if (endProcessTime != DateTime.MinValue)
                        {
                            Response.Write(string.Format("<div style=\"font-size:10.5pt\">原文[{0}]由[{1}]于[{2}]签收并进行处理。</div><br /><br />", fromFile, fromUser, endProcessTime));
                        }
                        else
                        {
                            Response.Write(string.Format("<div style=\"font-size:10.5pt\">原文[{0}]由[{1}]于[{2}]签收，但尚未进行处理。</div><br /><br />", fromFile, fromUser, endProcessTime));
                        }
                    }
                }
                catch (Exception errex)
                {
                    // A tracking failure is logged under arc.dtl.info.fail and shown in red, but
                    // the file is still served afterwards.
                    NewAssistant.NewException("arc.dtl.info.fail", errex.ToString(),Session);
                    Response.Write("<font style=\"color:red\">错误：" + errex.Message + "</font><br />");
                }
            }
        }
        else if (long.TryParse(Request.QueryString["attach"], out lngid))
        {
            NewAssistant.GetActivityAttachInfo(lngid, out  path, out  at);
        }
        else if (long.TryParse(Request.QueryString["arccnt"], out lngid))
        {
            NewAssistant.GetArchiveAttachInfo(lngid, out  path, out  at);
        }

        if (path == null)
        {
            Response.Write("文件路径为空。");
            try
            {
                Response.End();
            }
            catch
            {
            }
            return;
        }

        if (!File.Exists(path))
        {
            // Only the file name, not the full path, goes into the not-found message.
            Response.Write("找不到文件【" + Path.GetFileName(path) + "】。");
            try
            {
                Response.End();
            }
            catch
            {
            }
            return;
        }

        string gzipFlag = ConfigurationManager.AppSettings["GZipFlag"];
        // GZipFlags must hold at least two comma-separated values, and the second is the one that
        // turns on compression. For example, with GZipFlag "gz" and GZipFlags "0,1", only a
        // request carrying gz=1 gets the compressed file.
        string[] gzipFlags = ConfigurationManager.AppSettings["GZipFlags"].Split(',');

        if (Context.Request.QueryString[gzipFlag] == gzipFlags[1])
        {
            FileUtil.RWPlainFileWithGzip(path);
        }
    }
}
