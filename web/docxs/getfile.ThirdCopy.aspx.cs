/*
 * Answers a request with one of three things, chosen by query string in this order: an image for a
 * process (`proc`), an attachment of a task (`task` plus `dlfname`), or a file named by `path`.
 * For a process, the image is either the stored process image or a Gantt chart that is drawn on
 * request. Drawing a Gantt chart saves its width and height in session, so a later request with
 * `getsz=1` can read them back as "width,height". Failures while building an image are drawn as
 * text into an image rather than sent as an error status.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.IO;
using norviNia.Core;
using norviNia.Core.Model.ADM;
using norviNia.Web.Common;
using norviNia.Web.Business.CurWork;
using norviNia.Utility;
using System.Drawing.Imaging;
using System.Drawing;

public partial class docxs_getfile : BasePage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Expiring now with no caching makes every request fetch a freshly built image instead of
        // a copy the browser kept.
        Response.Cache.SetExpires(DateTime.Now);
        Response.Cache.SetCacheability(HttpCacheability.NoCache);

        // check for process.
        long procOID;
        // TryParse leaves 0 when the value is missing or not a number, so control moves on to the
        // task and path branches.
        long.TryParse(Request.QueryString["proc"], out procOID);
        if (procOID > 0)
        {
            // image bytes to present.
            byte[] result = null;
            try
            {
                // get db info.
                var handlerBll = new HandlerBll();

                if (Request.QueryString["gantt"] == "1")
                {
                    // gantt image.
                    var cache = string.Format("ganttImgSize{0}", procOID);

                    // if this is a size retrieval thing only, read cache only.
                    if (Request.QueryString["getsz"] == "1")
                    {
                        // This default is returned when no chart has been drawn for this process
                        // in the current session.
                        var cachedInfo = "0,0";
                        if (this.Session[cache] != null)
                            cachedInfo = this.Session[cache].ToString();
                        // Response.End ends the request by throwing ThreadAbortException, so the
                        // empty catch keeps that from escaping.
                        try
                        {
                            Response.Clear();
                            Response.ClearHeaders();
                            Response.ClearContent();
                            Response.Write(cachedInfo);
                            Response.End();
                        }
                        catch { }
                        return;
                    }

                    var proc = handlerBll.getproc(procOID, false, false);
                    if (proc == null)
                        throw new Exception(handlerBll.Error);
                    var traces = handlerBll.gettrances(procOID, true);
                    if (traces == null)
                        throw new Exception(handlerBll.Error);
                    var ad = new ADClass2();
                    int cw, ch;
                    // The chart's width and height come back through cw and ch; they are stored
                    // only when both are positive.
                    result = ad.GenGanttChart(proc, traces, NewAssistant.GetGanttImageFormat(), out cw, out ch);

                    // cache the image size.
                    if (cw > 0 && ch > 0)
                        Session[cache] = string.Format("{0},{1}", cw, ch);
                    else
                        Session.Remove(cache);
                }
                else
                {
                    result = handlerBll.getimage(procOID, NewAssistant.ParseConfigBoolean("RunningBizImageHighlightWaitOrAcceptedOnly", true));
                    if (result == null)
                        throw new Exception(handlerBll.Error);
                }
            }
            catch (System.Threading.ThreadAbortException) { }
            catch (Exception ex)
            {
                // Any failure from the lookups or drawing is turned into a JPEG with the message
                // in red, so an image tag still shows the reason.
                result = NewAssistant.DrawTxtInImage(ex.Message, Color.Red, 10, ImageFormat.Jpeg);
            }
            Response.Clear();
            WriteBuffer(result, null);
            return;
        }

        // get file from task attachment.
        long taskOID;
        long.TryParse(Request.QueryString["task"], out taskOID);
        if (taskOID > 0)
        {
            // Adding an empty string turns a missing value into "", so Trim cannot hit null.
            string fname = Request.QueryString["dlfname"] + "";
            if (fname.Trim() != "")
            {
                // For task 42 the folder is the attachment root followed by \42.
                string taskFolder = string.Format("{0}\\{1}", NewAssistant.TaskAttachRootFolder, taskOID);
                string fpath = string.Format("{0}\\{1}", taskFolder, fname);
                // The containment check rejects names such as ..\x that resolve outside the task
                // folder, and it runs before the file is touched.
                if (IsInsideFolder(taskFolder, fpath) && File.Exists(fpath))
                {
                    NewAssistant.DownloadFile(Response, fpath, null);
                }
                else
                {
                    Response.Clear();
                    Response.StatusCode = 404;
                    try { Response.End(); }
                    catch { }
                }
                // A non-empty dlfname always ends here, found or not; an empty one falls through
                // to the path branch.
                return;
            }
        }

        // get the file, optionally with a different MIME.
        string path = Request.QueryString["path"];
        if (string.IsNullOrEmpty(path))
        {
            Response.Clear();
            Response.StatusCode = 404;
            try { Response.End(); }
            catch { }
            return;
        }
        // Paths that NewAssistant does not allow for download get 403 rather than 404.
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

        // download file, force save as dialog.
        if (Request.QueryString["dlmode"] == "1")
        {
            // dlmode=1 sends the file as a forced download; the two header and content flags come
            // from config, with defaults of true and false.
            BaseHelper.WriteFileToHttpResponseForDownload(Response, path, null, NewAssistant.BufferSizeForWriteFile, false, 
                NewAssistant.ParseConfigBoolean("GBHeaderForDownload", true), NewAssistant.ParseConfigBoolean("GBContentForDownload", false));
            return;
        }

        // normal download mode.
        string mime = Request.QueryString["mime"] + "";
        WriteFile(path, mime);
    }

    /// <summary>
    /// Compares full paths, case-insensitively, against the folder plus a trailing backslash. For
    /// folder C:\att\42, the root is C:\att\42\, so C:\att\420\a.doc fails the check. Paths that
    /// GetFullPath cannot parse give false.
    /// </summary>
    private static bool IsInsideFolder(string folder, string file)
    {
        try
        {
            string root = Path.GetFullPath(folder).TrimEnd('\\', '/') + "\\";
            return Path.GetFullPath(file).StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }
        catch
        {
            return false;
        }
    }
}
