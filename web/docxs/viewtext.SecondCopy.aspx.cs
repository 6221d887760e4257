/*
 * Finds a text attachment through one of several query-string keys, checks that it exists, and
 * shows its content in an editable text box, with an option to write edits back. Page_Load tries
 * the keys in a fixed order (tbl, ntcf, pubf, proc with name, attach, arccnt), and the first one
 * that matches decides how NewAssistant looks up the path, title and attachment type. An error
 * message, a null path or a missing file ends the response with plain text. On postback,
 * btnSave_Click repeats the proc or arccnt lookup instead of reusing state from Page_Load, and it
 * writes only when the same right and flags hold again.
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
using norviNia.Utility;
using norviNia.Core;

public partial class docxs_viewtext : BasePage
{
    /// <summary>
    /// Used by the markup as the page title. It is built from attachFileTitle with angle brackets
    /// escaped.
    /// </summary>
    protected string pageTitle;
    protected string attachFileTitle;
    /// <summary>
    /// justcnt is true only when the query string has justcnt=1. isPubFile is set only in the pubf
    /// branch.
    /// </summary>
    protected bool justcnt, isPubFile;
    /// <summary>
    /// These fields and vwtimes/dltimes are filled only by the pubf branch. Otherwise they keep
    /// their defaults of empty strings and zero.
    /// </summary>
    protected string fileTime = "", fileKeyWords = "";
    protected int vwtimes, dltimes;
    protected void Page_Load(object sender, EventArgs e)
    {
        // Expiring now and marking the response NoCache makes the browser fetch the current file
        // content on each visit.
        Response.Cache.SetExpires(DateTime.Now);
        Response.Cache.SetCacheability(HttpCacheability.NoCache);

        
        justcnt = Request.QueryString["justcnt"] == "1";
        string path = null;
        long lngid;
        AttachType at = null;
        string errMsg = null;


        // tbl参数为临时文件专用参数。
        string tbl = Request.QueryString["tbl"], primaryKey = NewAssistant.GetTempDocuymentCondition();
        // The branches exclude each other and are checked in order, so a request that carries both
        // tbl and ntcf uses only the temp-file lookup.
        if (tbl != null && primaryKey != null)
        {
            try
            {
                path = NewAssistant.getTempFilePath(tbl, primaryKey, out at, true);
                attachFileTitle = Path.GetFileName(path);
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
                path = NewAssistant.getNoticeAttachPath(lngid, ref attachFileTitle, true);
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
                isPubFile = true;
                path = NewAssistant.getPubFilePath(lngid, ref attachFileTitle, ref fileTime, ref fileKeyWords, ref vwtimes, ref dltimes);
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
            // Only the exact value "0" selects the non-archived copy. A missing or different value
            // leaves in_archive true.
            if (Request.QueryString["inarc"] == "0")
            {
                in_archive = false;
            }

            errMsg = NewAssistant.GetProcessAttachInfo(lngid, attachName,in_archive, ref  path, ref  at);

            attachFileTitle = attachName;

            // Save is shown only for an archived attachment that is not always read-only, when
            // arcsave=1 and the current user has the named right. btnSave_Click checks the same
            // conditions again before it writes.
            if (in_archive && !at.AlwaysReadOnly && Request.QueryString["arcsave"] == "1" && NewAssistant.IsCurrentUserHasRight("归档附件修改权"))
            {
                btnSave.Visible = true;
            }
        }
        else if (long.TryParse(Request.QueryString["attach"], out lngid))
        {
            errMsg = NewAssistant.GetActivityAttachInfo(lngid, ref attachFileTitle, ref  path, ref  at);
        }
        else if (long.TryParse(Request.QueryString["arccnt"], out lngid))
        {
            errMsg = NewAssistant.GetArchiveAttachInfo(lngid, ref attachFileTitle, ref  path, ref  at);
            if (!at.AlwaysReadOnly && Request.QueryString["arcsave"] == "1" && NewAssistant.IsCurrentUserHasRight("归档附件修改权"))
            {
                btnSave.Visible = true;
            }
        }

        // Response.End stops the request by throwing, so each call is wrapped and followed by
        // return to end processing either way.
        if (errMsg != null)
        {
            Response.Clear();
            Response.Write(errMsg);
            try { Response.End(); }
            catch { }
            return;
        }
        if (path == null)
        {
            Response.Clear();
            Response.Write("无法获取文件路径。");
            try { Response.End(); }
            catch { }
            return;
        }

        if (!File.Exists(path))
        {
            Response.Clear();
            try
            {
                Response.Write(String.Concat("找不到文件【", Path.GetFileName(path), "】。"));
                Response.End();
            }
            catch { }
            return;
        }

        // Loading the file only on the first request keeps the user's edited text on postback.
        if (!IsPostBack)
            txtContent.Text = File.ReadAllText(path);

        // The first two bytes are compared with FF FE, the UTF-16 little-endian byte order mark.
        // Files that start with it get one font and all other files get another.
        byte[] buffer = new byte[5];
        FileStream fs = new FileStream(path, FileMode.Open);
        fs.Read(buffer, 0, 5);
        fs.Close();
        if (buffer[0] == 0xff&&buffer[1] == 0xfe)
        {
            txtContent.Font.Name = "隶书";
        }
        else
            txtContent.Font.Name = "宋体";
        txtContent.Width = Unit.Percentage(100);
        txtContent.Height = Unit.Percentage(100);

        pageTitle = String.Format("查看文本【{0}】", attachFileTitle);
        pageTitle = pageTitle.Replace("<", "&lt;").Replace(">", "&gt;");

        // The setting holds pairs separated by ';', and each pair is "from,to". For example,
        // "a,b;c,d" replaces every "a" with "b" and then every "c" with "d". This runs on
        // postbacks too, so the text that btnSave_Click saves already has these replacements.
        string rs = NewAssistant.GetAttachReplaceSetting(true);

        if (!String.IsNullOrEmpty(rs))
        {
            string[] rsarr = rs.Split(';');
            foreach (string _i in rsarr)
            {
                string[] replacearr = _i.Split(',');
                txtContent.Text = txtContent.Text.Replace(replacearr[0], replacearr[1]);
            }
        }
    }
    /// <summary>
    /// Rebuilds the path and type from the query string with the same proc and arccnt rules as
    /// Page_Load. Other keys do nothing here.
    /// </summary>
    protected void btnSave_Click(object sender, EventArgs e)
    {
        long lngid;
        norviNia.Web.Common.AttachType at = null;
        string errMsg = null;
        string attachFileTitle = null;
        string path = null;
        if (long.TryParse(Request.QueryString["proc"], out lngid) && !string.IsNullOrEmpty(Request.QueryString["name"]))
        {
            attachFileTitle = Request.QueryString["name"];

            bool in_archive = true;
            if (Request.QueryString["inarc"] == "0")
            {
                in_archive = false;
            }


            errMsg = NewAssistant.GetProcessAttachInfo(lngid, attachFileTitle,in_archive, ref  path , ref  at);

            if (in_archive && !at.AlwaysReadOnly && Request.QueryString["arcsave"] == "1" && NewAssistant.IsCurrentUserHasRight("归档附件修改权"))
            {
                // Replaces the whole file with the posted text, with each "\n" written as "\r\n".
                File.WriteAllText(path, txtContent.Text.Replace("\n", "\r\n"));
            }
        }
        else if (long.TryParse(Request.QueryString["arccnt"], out lngid))
        {
            errMsg = NewAssistant.GetArchiveAttachInfo(lngid, ref attachFileTitle, ref path, ref at);
            if (!at.AlwaysReadOnly && Request.QueryString["arcsave"] == "1" && NewAssistant.IsCurrentUserHasRight("归档附件修改权"))
            {
                File.WriteAllText(path, txtContent.Text.Replace("\n", "\r\n"));
            }
        }
    }
}
