/*
 * Lists the attachments of one process as HTML blocks and, on postback, sends a chosen attachment
 * as a download. Page_Load reads the query flags into fields first, because ConstructAttachesHtml
 * and getfilepath read those fields. It then builds attachesHtml and _attachCount, and finally
 * checks the posted download fields. Both the listing and the download build the physical path
 * with getfilepath. That method picks the archive or the process folder and rejects any name that
 * resolves outside that folder.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.IO;
using norviNia.Web.Common;
using SysBizInfo = norviNia.Web.Common.SysBizInfo;
using norviNia.Web.Common.SysBizInfo;
using norviNia.Core;
using norviNia.Utility;
using norviNia.Web.Business.CurWork;
using norviNia.Core.Meta.Objects;

public partial class docxs_procattches : BasePage
{
    /// <summary>
    /// Becomes "1" only when the page is in archive mode and the query carries arcsave=1; otherwise
    /// it stays "0".
    /// </summary>
    protected string arcsave = "0";
    /// <summary>
    /// Starts as true and only inarc=0 clears it. It chooses the folder in getfilepath and is
    /// passed as the last argument of viewAttach.
    /// </summary>
    private bool _inArchiveFolder = true;

    protected string attachesHtml;
    protected int windefw, windefh;

    private long _procOID = 0;
    private bool _canView = false;              // 是否在线查看附件
    private bool _canPrint = false;             // 是否在线查看附件时打印
    private bool _canDownload = false;          // 是否下载附件
    private int _attachCount = 0;               // 附件数量

    protected void Page_Load(object sender, EventArgs e)
    {
        // A missing or non-numeric proc empties the response and ends it. Response.End throws a
        // ThreadAbortException, which is swallowed here, and the return stops the page if
        // execution continues.
        if ((!long.TryParse(Request.QueryString["proc"], out this._procOID)))
        {
            Response.Clear();
            try
            {
                Response.End();
            }
            catch
            { }
            return;
        }


        SysBizInfo.SysBizString sysBizInfo = SysBizInfo.SysBizString.Instance;
        this.windefw = sysBizInfo.attachwindefw;
        this.windefh = sysBizInfo.attachwindefh;

        // Each permission is granted only by the exact value "1"; an absent parameter or any other
        // value leaves it false.
        if (Request.QueryString["view"] == "1")
        {
            this._canView = true;
        }
        if (Request.QueryString["print"] == "1")
        {
            this._canPrint = true;
        }
        if (Request.QueryString["down"] == "1")
        {
            this._canDownload = true;
        }

        if (Request.QueryString["inarc"] == "0")
        {
            this._inArchiveFolder = false;
        }
        // Depends on _inArchiveFolder, so inarc has to be read before this check.
        if (this._inArchiveFolder && Request.QueryString["arcsave"] == "1")
        {
            this.arcsave = "1";
        }

        ClientScript.RegisterClientScriptBlock(GetType(), "jsAttachTypeClientFunction", AttachTypes.Instance.GetClientFunctionJS(true));
        string result = this.ConstructAttachesHtml();
        // A null result means the listing was built, so the count is pushed to the parent page.
        // Any other value is an error text that replaces the listing.
        if (result == null)
        {
            ClientScript.RegisterStartupScript(GetType(), "js_setcountinparent", "setcountinparent('" + this._attachCount.ToString() + "');", true);
        }
        else
        {
            this.attachesHtml = string.Format("<span class=\"errmsg\">错误：{0}</span>", result);
        }

        // 如果回发，且赋值了dloid, dlname, dltimes, dltimee
        if (this.IsPostBack && Request.Form["dloid"].Trim() != "" && Request.Form["dlname"].Trim() != "" && Request.Form["dltimes"].Trim() != "" && Request.Form["dltimee"].Trim() != "")
        {
            // The posted values come from downAttach, built from the listing. The times are parsed
            // back with DateTime.Parse so that getfilepath rebuilds the same folder the listing
            // used.
            this.DownloadAttachFile(System.Convert.ToInt64(Request.Form["dloid"]), Request.Form["dlname"], DateTime.Parse(Request.Form["dltimes"]), DateTime.Parse(Request.Form["dltimee"]));
        }
    }

    /// <summary>
    /// Rebuilds attachesHtml from scratch. It returns HandlerBll.Error when the list is null and
    /// returns null on success. Each attachment gives an outer cntDiv holding two innDiv blocks:
    /// the icon with an optional download link, then the name, wrapped in a view link when the type
    /// allows it.
    /// </summary>
    private string ConstructAttachesHtml()
    {
        this.attachesHtml = "";

        HandlerBll procBll = new HandlerBll();
        AttachedFileList attaches = procBll.Getprcattaches(this._procOID);
        if (attaches == null)
        {
            return procBll.Error;
        }
        foreach (AttachedFile attach in attaches)
        {
            AttachType attachType = AttachTypes.Instance[attach.FileExt];

            this.attachesHtml += "<div class=\"cntDiv\">\r\n";

            // 主标题
            string title = attach.Title + attach.FileExt;
            string filesize = "";
            // The file name on disk is Title plus FileExt, for example "plan" + ".pdf" =
            // "plan.pdf". If the path is rejected or the file is missing, filesize stays empty and
            // the tooltips show no size.
            string filepath = getfilepath(this._procOID, title, attach.ProcessStartTime, attach.ProcessEndTime); ;
            if (filepath != null &&
                File.Exists(filepath))
            {
                filesize = string.Format("({0})", BaseHelper.FormatFileSizeInKB(filepath));
            }

            this.attachesHtml += string.Format("<div class=\"innDiv\" title=\"{0}\">\r\n", HttpUtility.HtmlAttributeEncode(title));
            this.attachesHtml += string.Format("<img src=\"{0}\" border=\"0\" />", ".." + attachType.BigImageURL);
            if (this._canDownload)
            {
                // The times use "yyyy-MM-dd HH:mm:ss" so they round-trip through the postback. The
                // title goes through JsInAttr because it sits in a JS string inside an href
                // attribute.
                this.attachesHtml += string.Format("<a href=\"javascript:downAttach({0}, '{1}', '{2}', '{3}')\" title=\"点击下载：{5}{4}\">",
                    attach.ProcessOID, JsInAttr(title), attach.ProcessStartTime.ToString("yyyy-MM-dd HH:mm:ss"), attach.ProcessEndTime.ToString("yyyy-MM-dd HH:mm:ss"), filesize, HttpUtility.HtmlAttributeEncode(title));
                this.attachesHtml += "<img src=\"../Images/download.gif\" border=\"0\" /></a>";
            }
            this.attachesHtml += "\r\n</div>\r\n";

            // 副标题
            bool attachCanView = attachType.CanViewOnline;
            this.attachesHtml += string.Format("<div class=\"innDiv\" title=\"{0}{1}{2}\">\r\n", (attachCanView ? "点击查看：" : ""), HttpUtility.HtmlAttributeEncode(title), filesize);
            if (attachCanView)
            {
                // The numeric file type, the print flag and the archive flag are passed as JS
                // literals; the flags are sent as 1 or 0.
                this.attachesHtml += string.Format("<a href=\"javascript:viewAttach({0}, '{1}', {2}, '{3}', {4}, {5})\"  style=\"word-wrap: break-word;\">",
                    attach.ProcessOID, JsInAttr(title), (int)attachType.FileType, attachType.FileExt, _canPrint ? 1 : 0, this._inArchiveFolder ? 1 : 0);
            }
            // Only Title is cut, to 28 bytes with "…" appended. The extension is always added in
            // full, and the result is HTML-encoded.
            string notitle = BaseHelper.GetSubStringByByteLen(attach.Title, 0, 28, "…") + attach.FileExt;
            this.attachesHtml += HttpUtility.HtmlEncode(notitle);
            if (attachCanView)
            {
                this.attachesHtml += "</a>";
            }
            this.attachesHtml += "\r\n</div>\r\n";
            
            this.attachesHtml += "</div>\r\n";
        }
        // Set only after the loop, so _attachCount is updated only when the list was read.
        this._attachCount = attaches.Count;

        return null;
    }

    /// <summary>
    /// Recomputes the path from the posted values. A rejected name and a missing file each raise an
    /// alert and stop; otherwise the file is handed to DownLoadExpFile.
    /// </summary>
    private void DownloadAttachFile(Int64 procOID, string name, DateTime procStartTime, DateTime procEndTime)
    {
        string filepath = getfilepath(procOID, name, procStartTime, procEndTime);
        if (filepath == null)
        {
            this.Alert("未能获取附件【" + name + "】的物理路径。");
            return;
        }
        if (!File.Exists(filepath))
        {
            this.Alert("附件【" + name + "】不存在。");
            return;
        }
        base.DownLoadExpFile(filepath);
    }

    /// <summary>
    /// Archive folders are keyed by the process end time and process folders by the start time. A
    /// name such as "..\x.txt" resolves outside the folder, so the method returns null for it.
    /// </summary>
    private string getfilepath(Int64 procOID, string name, DateTime procStartTime, DateTime procEndTime)
    {
        string result;
        string folder;
        if (this._inArchiveFolder)
        {
            folder = PublicAssistant.GetArchiveAttachFilePath(SysBizInfo.SysBizString.Instance.FSConfigFilePath, procOID, procEndTime);
        }
        else
        {
            folder = PublicAssistant.GetProcessAttachFilePath(SysBizInfo.SysBizString.Instance.FSConfigFilePath, procOID, procStartTime);
        }
        result = folder + @"\" + name;
        if (!IsInsideFolder(folder + @"\", result))
        {
            return null;
        }
        return result;
    }

    private static string JsInAttr(string s)
    {
        return HttpUtility.HtmlAttributeEncode(HttpUtility.JavaScriptStringEncode(s).Replace("%", "\\u0025"));
    }

    /// <summary>
    /// Both paths are normalised with GetFullPath. A trailing separator is added so "C:\a" does not
    /// match "C:\ab\f". The full path must be strictly longer than the folder, so the folder itself
    /// is refused. Any exception, for example from invalid characters, gives false.
    /// </summary>
    private static bool IsInsideFolder(string folder, string filepath)
    {
        try
        {
            string baseFull = Path.GetFullPath(folder);
            if (!baseFull.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                baseFull += Path.DirectorySeparatorChar;
            }
            string full = Path.GetFullPath(filepath);
            return full.Length > baseFull.Length && full.StartsWith(baseFull, StringComparison.OrdinalIgnoreCase);
        }
        catch
        {
            return false;
        }
    }

}
