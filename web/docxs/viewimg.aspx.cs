/*
 * Shows a single image for signed-in users. Caching is disabled, then a file path and attach type
 * are resolved from the first matching query parameter: procimg, ntcf, pubf, path, attach, proc
 * with name, or arccnt. On failure the page writes an error text and ends the response. On success
 * it fills imgName, pageTitle and imgSource, which points to getfile.aspx. Notice and public files
 * are addressed there by OID and the other files by physical path. Each view of a public file also
 * adds one to its view count in the database.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using System.IO;
using norviNia.Web.Common;
using norviNia.Core.Database;
using norviNia.Core;
using norviNia.Utility;

public partial class docxs_viewimg : System.Web.UI.Page
{
    protected string attachFileTitle = "";
    protected string pageTitle, imgSource;
    protected string imgName = "&nbsp;";
    protected int vwtimes, dltimes;
    protected string fileTime = "";
    protected string fileKeyWords = "";

    protected void Page_Load(object sender, EventArgs e)
    {
        // Expiring immediately and disabling the cache makes the browser request the page again on
        // each view, rather than showing a stored copy.
        Response.Cache.SetExpires(DateTime.Now);
        Response.Cache.SetCacheability(HttpCacheability.NoCache);

        // An OID of 0 means no user is signed in.
        if (NewAssistant.CurrentUserOID == 0)
        {
            NewAssistant.ClearResponseAndShowError(Response, "请登录。");
            return;
        }

        long procimg;
        // TryParse leaves 0 on failure, so only a positive id takes the flow-chart route. That
        // route returns at once without resolving a path.
        long.TryParse(Request.QueryString["procimg"], out procimg);
        if (procimg > 0)
        {
            this.attachFileTitle = "流程图示";
            this.imgSource = string.Format("getfile.aspx?proc={0}", procimg);
            return;
        }

        string path = null;
        AttachType attachType = null;
        string msg = null;

        // One variable holds whichever id matched. It is used again in the getfile URL and in the
        // view-count update.
        long noticeOID;

        bool bNoticeAttach = false;
        bool bPubFile = false;
        // The branches are exclusive, so the first parameter that parses decides the source.
        if (long.TryParse(Request.QueryString["ntcf"], out noticeOID))
        {
            // 公告盘附件
            try
            {
                bNoticeAttach = true;
                // Exceptions from the lookup or from FileInfo become msg and are shown as plain
                // text below.
                path = NewAssistant.getNoticeAttachPath(noticeOID, ref attachFileTitle, true);
                FileInfo info = new FileInfo(path);
                attachType = AttachTypes.Instance[info.Extension];
            }
            catch (Exception ex)
            {
                msg = ex.Message;
            }
        }
        else if (long.TryParse(Request.QueryString["pubf"], out noticeOID))
        {
            // 公共文柜附件
            try
            {
                bPubFile = true;
                path = NewAssistant.getPubFilePath(noticeOID, ref attachFileTitle, ref fileTime, ref fileKeyWords, ref vwtimes, ref dltimes);
                FileInfo info = new FileInfo(path);
                attachType = AttachTypes.Instance[info.Extension];
            }
            catch (Exception ex)
            {
                msg = ex.Message;
            }
        }
        else if (!string.IsNullOrEmpty(Request.QueryString["path"]))
        {
            // 附件路径参数有值
            path = Request.QueryString["path"];
            try
            {
                FileInfo info = new FileInfo(path);
                attachFileTitle = info.Name;
                attachType = AttachTypes.Instance[info.Extension];
            }
            catch (Exception ex)
            {
                msg = ex.Message;
            }
            // Runs even when FileInfo threw, and its message then replaces the exception text.
            if (!NewAssistant.IsDownloadablePath(path))
                msg = "未授权访问。";
        }
        else if (long.TryParse(Request.QueryString["attach"], out noticeOID))
        {
            // These helpers return an error text or null and fill the title, path and type through
            // the ref arguments.
            msg = NewAssistant.GetActivityAttachInfo(noticeOID, ref attachFileTitle, ref path, ref attachType);
        }
        else if (long.TryParse(Request.QueryString["proc"], out noticeOID) && !string.IsNullOrEmpty(Request.QueryString["name"]))
        {
            // 有流程OID与附件名称参数
            string name = Request.QueryString["name"];

            bool archive = true;
            if (Request.QueryString["inarc"] == "0")
            {
                archive = false;
            }
            // archive is true unless inarc=0, the same rule the attachment listing uses.
            msg = NewAssistant.GetProcessAttachInfo(noticeOID, name, archive, ref path, ref attachType);
            attachFileTitle = name;
        }
        else if (long.TryParse(Request.QueryString["arccnt"], out noticeOID))
        {
            msg = NewAssistant.GetArchiveAttachInfo(noticeOID, ref attachFileTitle, ref path, ref attachType);
        }

        // The checks run in order: error text, then no path, then missing file. Each one swallows
        // the exception thrown by Response.End.
        if (msg != null)
        {
            Response.Clear();
            Response.Write(msg);
            try
            {
                Response.End();
            }
            catch
            { }
            return;
        }
        if (path == null)
        {
            Response.Clear();
            Response.Write(@"无法获取文件路径。");
            try
            {
                Response.End();
            }
            catch
            { }
            return;
        }
        if (!File.Exists(path))
        {
            Response.Clear();
            try
            {
                Response.Write(@"找不到文件【" + Path.GetFileName(path) + "】。");
                Response.End();
            }
            catch
            { }
            return;
        }

        // With justcnt=1, imgName keeps its "&nbsp;" default.
        if (Request.QueryString["justcnt"] != "1")
        {
            if (bPubFile)
            {
                // The extension is dropped and the file time appended; for example, "plan.png"
                // with time T gives "plan(T)".
                imgName = string.Format("{0}({1})", attachFileTitle.Substring(0, attachFileTitle.LastIndexOf(".")), fileTime);
            }
            else
            {
                imgName = attachFileTitle;
            }
            imgName = BaseHelper.WebReplaceForInnerText(imgName);
        }

        if (bPubFile)
        {
            pageTitle = string.Format(@"{0}【{1}】", NewAssistant.PublicFileRootText, attachFileTitle);
        }
        else
        {
            pageTitle = string.Format(@"查看图像【{0}】", attachFileTitle);
        }
        // Only the angle brackets are escaped in the title.
        pageTitle = pageTitle.Replace("<", "&lt;").Replace(">", "&gt;");

        if (bNoticeAttach || bPubFile)
        {
            if (bPubFile)
            {
                // 累积公共文档的浏览次数
                try
                {
                    DatabaseHelper dh = new DatabaseHelper();
                    // noticeOID is a parsed long, so the SQL text holds only a number. A failure
                    // is logged and does not stop the page.
                    dh.ExecuteNonQuery(string.Format("update FRM_PUBLICFILE set VWTIMES=VWTIMES+1 where OID={0}", noticeOID));
                }
                catch (Exception ex)
                {
                    PublicAssistant.NewException("pubfile.update.vwtimes", ex.ToString());
                }
            }
            // When NoMimeStreaming is set, the null formats as an empty string, so the mime value
            // is empty.
            this.imgSource = string.Format("getfile.aspx?{0}={1}&mime={2}", bNoticeAttach ? "ntcf" : "pubf", noticeOID, attachType.NoMimeStreaming ? null : attachType.MimeType);

        }
        else
        {
            // 替换字符串中的'\'为'\\'
            path = path.Replace("\\", "\\\\");
            this.imgSource = string.Format("getfile.aspx?path={0}&mime={1}", HttpUtility.UrlEncode(path), attachType.NoMimeStreaming ? null : attachType.MimeType);
        }

    }

}
