/*
 * Prepares an image viewer page. Page_Load resolves the image's disk path from the query keys tbl,
 * ntcf, pubf, proc with name, attach and arccnt, collecting any failure text in errMsg. An error,
 * a null path or a missing file ends the response with a message. On success the path is stored in
 * application state under a per-session key. That key, the current URL and the geturl parameter
 * then produce imgSource, imgName and pageTitle.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.IO;
using norviNia.Web.Common;

public partial class docxs_viewimg : System.Web.UI.Page
{
    protected string pageTitle = "";

    /// <summary>
    /// imgSource is the current URL plus an index parameter naming the application-state entry that
    /// holds the file path.
    /// </summary>
    protected string imgSource;
    protected string imgName;

    protected string fidx;

    protected void Page_Load(object sender, EventArgs e)
    {
        // An expiry of now together with no-cache makes the browser fetch the page again on each
        // visit.
        Response.Cache.SetExpires(DateTime.Now);
        Response.Cache.SetCacheability(HttpCacheability.NoCache);

        string path = null;
        long lngid;
        norviNia.Web.Common.AttachType at = null;
        string errMsg = null;

        // tbl参数为临时文件专用参数。
        string tbl = Request.QueryString["tbl"], primaryKey = NewAssistant.GetTempDocuymentCondition();
        if (tbl != null && primaryKey != null)
        {
            try
            {
                path = NewAssistant.getTempFilePath(tbl, primaryKey, out at, true);
            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
            }
        }
        else if (long.TryParse(Request.QueryString["ntcf"], out lngid))
        {
            try
            {
                path = NewAssistant.getNoticeAttachPath(lngid, true);
                FileInfo fi = new FileInfo(path);
                at = AttachTypes.Instance[fi.Extension];
            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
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
                errMsg = ex.Message;
            }
        }
        else if (long.TryParse(Request.QueryString["proc"], out lngid) && !string.IsNullOrEmpty(Request.QueryString["name"]))
        {
            string attachName = Request.QueryString["name"];

            bool in_archive = true;
            if (Request.QueryString["inarc"] == "0")
            {
                in_archive = false;
            }

            // The returned string from these lookups is treated as an error message whenever it is
            // not null, which feeds the single errMsg check below.
            errMsg = NewAssistant.GetProcessAttachInfo(lngid, attachName,in_archive, ref  path, ref  at);
        }
        else if (long.TryParse(Request.QueryString["attach"], out lngid))
        {
            errMsg = NewAssistant.GetActivityAttachInfo(lngid, out  path, out  at);
        }
        else if (long.TryParse(Request.QueryString["arccnt"], out lngid))
        {
            errMsg = NewAssistant.GetArchiveAttachInfo(lngid, out  path, out  at);
        }

        if (errMsg != null)
        {
            // Clear drops any partial output before the message; End raises an abort that the
            // empty catch absorbs.
            Response.Clear();
            Response.Write(errMsg);
            try
            {
                Response.End();
            }
            catch
            {
            }
            return;
        }

        if (path == null)
        {
            Response.Clear();
            Response.Write("无法获取文件路径。");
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
            Response.Clear();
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

        // Application state is shared by all sessions. Prefixing the session ID keeps two users
        // viewing files with the same name from sharing one entry; for example, session abc and
        // photo.png give the key abcphoto.png.
        fidx = Context.Session.SessionID + Path.GetFileName(path);
        Context.Application.Add(fidx, path);

        string _tmp = Context.Request.Url.AbsoluteUri;
        if (_tmp.IndexOf('?') == -1)
            imgSource = Context.Request.Url.AbsoluteUri + "?index=" + fidx;
        else
            imgSource = Context.Request.Url.AbsoluteUri + "&index=" + fidx;

        // The title uses the file name from geturl, not the resolved path, and angle brackets are
        // then escaped as HTML entities.
        pageTitle = string.Format("查看【{0}】", Path.GetFileName(Context.Request.QueryString["geturl"]));
        pageTitle = pageTitle.Replace("<", "&lt;").Replace(">", "&gt;");

        // Substring(3) drops the three-character 查看【 prefix, so geturl=dir/a.png gives pageTitle
        // 查看【a.png】 and imgName a.png】.
        imgName = pageTitle.Substring(3);
    }

    
}
