/*
 * Serves binary content chosen by query string, checked in a fixed order: a process image or Gantt
 * chart when proc is positive, a task attachment when task is positive, and otherwise a file path
 * taken from path, ntcf or pubf. Rendering a Gantt chart stores its width and height in session,
 * so a later getsz=1 request can read them. Path problems end in 404 or 403, while image failures
 * return a red error picture.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using norviNia.Web.Common;
using norviNia.Utility;
using norviNia.Core.Database;
using System.IO;
using norviNia.Web.Common.SysBizInfo;
using norviNia.Core;

public partial class docxs_getfile : BasePage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        Response.Cache.SetExpires(System.DateTime.Now);
        Response.Cache.SetCacheability(HttpCacheability.NoCache);

        // 输出图片到流
        long processId;
        // TryParse leaves processId at 0 for a missing or non-numeric value, so the image branch
        // runs only for positive ids.
        long.TryParse(Request.QueryString["proc"], out processId);
        if (processId > 0)
        {
            byte[] imagebyte = null;
            try
            {
                norviNia.Web.Business.CurWork.HandlerBll bll = new norviNia.Web.Business.CurWork.HandlerBll();
                if (Request.QueryString["gantt"] == "1")
                {
                    // The key is per process, e.g. proc=42 uses ganttImgSize42, so several charts
                    // in one session keep separate sizes.
                    string sessionKey = string.Format("ganttImgSize{0}", processId);
                    // Size query only: it returns the stored "width,height" text, or "0,0" when no
                    // chart was rendered for this process in this session. Response.End throws
                    // ThreadAbortException, which the empty catch absorbs.
                    if (Request.QueryString["getsz"] == "1")
                    {
                        string sz = "0,0";
                        if (Session[sessionKey] != null)
                            sz = Session[sessionKey].ToString();
                        try
                        {
                            Response.Clear();
                            Response.ClearHeaders();
                            Response.ClearContent();
                            Response.Write(sz);
                            Response.End();
                        }
                        catch
                        {
                        }
                        return;
                    }
                    norviNia.Core.Meta.Objects.Process proc = bll.getproc(processId);
                    if (proc == null)
                        throw new Exception(bll.Error);
                    norviNia.Core.Meta.Objects.TraceEntryList lst = bll.gettrances(processId, true);
                    if (lst == null)
                        throw new Exception(bll.Error);
                    norviNia.Web.Common.ADClass2 c = new norviNia.Web.Common.ADClass2();
                    int wi, hei;
                    imagebyte = c.GenGanttChart(proc, lst, NewAssistant.GetGanttImageFormat(), out wi, out hei);
                    // Only a positive size is remembered; otherwise any earlier size is removed,
                    // so getsz falls back to 0,0.
                    if (wi > 0 && hei > 0)
                        Session[sessionKey] = string.Format("{0},{1}", wi, hei);
                    else
                        Session.Remove(sessionKey);
                }
                else
                {
                    imagebyte = bll.getimage(processId, NewAssistant.ParseConfigBoolean("RunningBizImageHighlightWaitOrAcceptedOnly", true));
                    if (imagebyte == null)
                        throw new Exception(bll.Error);
                }
            }
            catch (System.Threading.ThreadAbortException) { }
            catch (Exception ex)
            {
                // Any other failure, including a null result from the business layer, becomes a
                // JPEG showing the message in red, so the caller still receives an image.
                imagebyte = NewAssistant.DrawTxtInImage(ex.Message, System.Drawing.Color.Red, 10, System.Drawing.Imaging.ImageFormat.Jpeg);
            }
            Response.Clear();
            WriteBuffer(imagebyte, null);
            return;
        }

        long curwork;
        long.TryParse(Request.QueryString["task"], out curwork);
        if (curwork > 0)
        {
            string fn = Request.QueryString["dlfname"] + "";
            // An empty dlfname falls through to the generic path handling below instead of
            // failing.
            if (fn.Trim() != "")
            {
                // For task 7 and dlfname a.doc the path is root\7\a.doc. A name containing ..\
                // could point outside that folder, so IsUnderFolder must pass before the existence
                // test.
                string localpath = string.Format("{0}\\{1}\\{2}", NewAssistant.TaskAttachRootFolder, curwork, fn);
                if (IsUnderFolder(string.Format("{0}\\{1}", NewAssistant.TaskAttachRootFolder, curwork), localpath) && File.Exists(localpath))
                {
                    NewAssistant.DownloadFile(Response, localpath, null);
                    return;
                }
                // A file outside the task folder and a missing file both get 404.
                Response.Clear();
                Response.StatusCode = 404;
                try
                {
                    Response.End();
                }
                catch { }
                return;
            }
        }

        // 流来自文件系统
        string path = Request.QueryString["path"];

        // 或者流来自数据库 notice attach 使用 ntcf 标识符
        long oid;
        // ntcf is checked before pubf. Either one resolves a database id to a file path that
        // replaces the path parameter, and a failed lookup is logged and answered with 403.
        if (long.TryParse(Request.QueryString["ntcf"], out oid))
        {
            // 流来自数据库
            string dummyFileName = "", pathnew;
            try
            {
                pathnew = NewAssistant.getNoticeAttachPath(oid, ref dummyFileName, true);
                path = pathnew;
            }
            catch (Exception ex)
            {
                PublicAssistant.NewException(ex);
                try
                {
                    Response.Clear();
                    Response.StatusCode = 403;
                    Response.End();
                }
                catch { }
                return;
            }
        }
        else if (long.TryParse(Request.QueryString["pubf"], out oid))
        {
            // 流来自数据库
            string dummyFileName = "";
            try
            {
                path = NewAssistant.getPubFilePath(oid, ref dummyFileName);
            }
            catch (Exception ex)
            {
                PublicAssistant.NewException(ex);
                try
                {
                    Response.Clear();
                    Response.StatusCode = 403;
                    Response.End();
                }
                catch { }
                return;
            }
        }

        if (string.IsNullOrEmpty(path))
        {
            Response.Clear();
            Response.StatusCode = 404;
            try
            {
                Response.End();
            }
            catch { }
            return;
        }

        // Paths resolved from ids must pass this check as well before they are read.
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

        // With dlmode=1 the file is sent as a download. The two config flags default to true for
        // the header and false for the content.
        if (Request.QueryString["dlmode"] == "1")
        {
            // 按下载模式读取数据，文本的content-disposition可以指定为download，不直接打开，不用中间接口
            BaseHelper.WriteFileToHttpResponseForDownload(Response, path, null, NewAssistant.BufferSizeForWriteFile, false, NewAssistant.ParseConfigBoolean("GBHeaderForDownload", true), NewAssistant.ParseConfigBoolean("GBContentForDownload", false));
        }
        else
        {
            // 按播放模式读取数据，文本的content-disposition会被指定为inline，直接在浏览器显示
            string mime = Request.QueryString["mime"] + "";
            // Otherwise the mime value from the query string, which may be empty, is passed to
            // WriteFile for inline display.
            WriteFile(path, mime);
        }
    }

    /// <summary>
    /// Returns true only when the full path of file starts with the full path of folder plus one
    /// separator, compared case-insensitively. The separator stops root\70 from matching root\7. An
    /// exception from GetFullPath, such as one caused by illegal characters, yields false.
    /// </summary>
    private static bool IsUnderFolder(string folder, string file)
    {
        try
        {
            string root = Path.GetFullPath(folder).TrimEnd('\\', Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            return Path.GetFullPath(file).StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }
        catch
        {
            return false;
        }
    }
}
