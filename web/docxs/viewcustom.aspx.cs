/*
 * Works out which file to show from the first query-string key that matches: ntcf, pubf, path,
 * attach, proc with name, or arccnt. Each branch fills filePath, fileName and attachType, or sets
 * errorString. After checking login, errors, the path, the file's existence and the attach type's
 * playback template, it builds the streaming URLs for getfile.aspx. When the type asks for it, it
 * also copies the file into a per-user temp folder. It then formats the playback template into
 * contentHTML. Every failure clears the response, writes a message and stops the page.
 */
using System;
using System.IO;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using norviNia.Utility;
using norviNia.Web.Common;
using norviNia.Web.Common.SysBizInfo;

public partial class docxs_viewcustom : System.Web.UI.Page
{
    /// <summary>
    /// Protected so the .aspx markup, which inherits from this class, can read these values after
    /// Page_Load has filled them.
    /// </summary>
    protected string pageTitle;
    protected string fileName;
    protected string fileNameEncoded;
    protected string fileExt;
    protected string contentHTML;
    protected string rootURL;
    protected string rootURLEncoded;
    protected string sourceURL;
    protected string sourceURLEncoded;
    protected string sourceURLQSValEncoded;
    protected string directURL;
    protected string directURLEncoded;
    /// <summary>
    /// Only a default; it is overwritten after the attach type is known.
    /// </summary>
    protected string fileTypeString = "文件";
    protected bool justcnt;
    protected bool isPubFile;
    protected string fileTime = "";
    protected string fileKeyWords = "";
    protected int vwtimes = 0;
    protected int dltimes = 0;

    /// <summary>
    /// Shared settings instance, used here only for WebRootFullUrl.
    /// </summary>
    private SysBizString cfg = SysBizString.Instance;

    protected void Page_Load(object sender, EventArgs e)
    {
        // The page expires now and is marked no-cache, so each visit runs Page_Load again and
        // rebuilds the temp copy and URLs.
        Response.Cache.SetExpires(System.DateTime.Now);
        Response.Cache.SetCacheability(HttpCacheability.NoCache);

        // A user OID of 0 means no one is logged in, so the page stops before any query value is
        // read.
        if (NewAssistant.CurrentUserOID == 0)
        {
            NewAssistant.ClearResponseAndShowError(Response, "请登录。");
            return;
        }

        justcnt = Request.QueryString["justcnt"] == "1";

        string filePath = null;
        AttachType attachType = null;
        string errorString = null;

        long oid;
        // Set only by the ntcf branch; later it picks the database-stream URL form and the ntcf
        // key.
        bool fromArchive = false;
        // The keys are tried in this order and only the first match is used. If none matches,
        // filePath stays null and the null-path message below is shown.
        if (long.TryParse(Request.QueryString["ntcf"], out oid))
        {
            try
            {
                fromArchive = true;
                filePath = NewAssistant.getNoticeAttachPath(oid, ref fileName, true);
                FileInfo fi = new FileInfo(filePath);
                // FileInfo.Extension keeps the leading dot, so the lookup key looks like ".pdf".
                attachType = AttachTypes.Instance[fi.Extension];
            }
            catch (Exception ex)
            {
                errorString = ex.Message;
            }
        }
        else if (long.TryParse(Request.QueryString["pubf"], out oid))
        {
            try
            {
                isPubFile = true;
                // Also fills the time, keywords and view and download counts that the markup shows
                // for public files.
                filePath = NewAssistant.getPubFilePath(oid, ref fileName, ref fileTime, ref fileKeyWords, ref vwtimes, ref dltimes);
                FileInfo fi = new FileInfo(filePath);
                attachType = AttachTypes.Instance[fi.Extension];
            }
            catch (Exception ex)
            {
                errorString = ex.Message;
            }
        }
        else if (!string.IsNullOrEmpty(Request.QueryString["path"]))
        {
            filePath = Request.QueryString["path"];
            try
            {
                FileInfo fi = new FileInfo(filePath);
                fileName = fi.Name;
                attachType = AttachTypes.Instance[fi.Extension];
            }
            catch (Exception ex)
            {
                errorString = ex.Message;
            }
            // This check runs even when FileInfo threw, so its message replaces the exception
            // message for a path that is not downloadable.
            if (!NewAssistant.IsDownloadablePath(filePath))
                errorString = "未授权访问。";
        }
        else if (long.TryParse(Request.QueryString["attach"], out oid))
        {
            errorString = NewAssistant.GetActivityAttachInfo(oid, ref fileName, ref filePath, ref attachType);
        }
        else if (long.TryParse(Request.QueryString["proc"], out oid) && !string.IsNullOrEmpty(Request.QueryString["name"]))
        {
            string name = Request.QueryString["name"];
            bool fromAct = true;
            // Only inarc=0 clears fromAct; a missing value or any other value keeps it true.
            if (Request.QueryString["inarc"] == "0")
                fromAct = false;
            errorString = NewAssistant.GetProcessAttachInfo(oid, name, fromAct, ref filePath, ref attachType);
            // The display name comes from the query value, not from the helper call.
            fileName = name;
        }
        else if (long.TryParse(Request.QueryString["arccnt"], out oid))
        {
            errorString = NewAssistant.GetArchiveAttachInfo(oid, ref fileName, ref filePath, ref attachType);
        }

        // Response.End throws to stop the request; the empty catch swallows that, and return makes
        // sure nothing after it runs.
        if (errorString != null)
        {
            Response.Clear();
            Response.Write(errorString);
            try
            {
                Response.End();
            }
            catch { }
            return;
        }

        if (filePath == null)
        {
            Response.Clear();
            Response.Write("无法获取文件路径。");
            try
            {
                Response.End();
            }
            catch { }
            return;
        }

        if (!System.IO.File.Exists(filePath))
        {
            Response.Clear();
            try
            {
                // Only the file name is echoed, not the full path.
                Response.Write("找不到文件【" + System.IO.Path.GetFileName(filePath) + "】。");
                Response.End();
            }
            catch { }
            return;
        }

        // read playback file
        string playback = null;
        try
        {
            if (!string.IsNullOrEmpty(attachType.PlayBackPhysicalPath) && System.IO.File.Exists(attachType.PlayBackPhysicalPath))
            {
                playback = System.IO.File.ReadAllText(attachType.PlayBackPhysicalPath, System.Text.Encoding.Default);
            }
            // Appending "" turns a null playback into an empty string, so Trim does not throw and
            // a missing template falls into the empty-check below.
            playback = playback + "";
            playback = playback.Trim();
            if (playback == "")
                throw new Exception("没有配置回放信息。");
        }
        catch (Exception ex)
        {
            Response.Clear();
            try
            {
                Response.Write("取回放配置失败：" + ex.Message);
                Response.End();
            }
            catch { }
            return;
        }
        // Registers the attach-type client functions once per page under a fixed key.
        ClientScript.RegisterClientScriptBlock(GetType(), "jsAttachTypeClientFunction", AttachTypes.Instance.GetClientFunctionJS(true));

        // Custom types get the generic label; for the others, + "" turns a null Title into an
        // empty string.
        if (attachType.FileType == AttachedFileType.Custom)
            fileTypeString = "文件";
        else
            fileTypeString = attachType.Title + "";

        fileExt = attachType.FileExt;

        fileNameEncoded = NewAssistant.EncodeURLInQueryString(fileName);
        rootURL = cfg.WebRootFullUrl;
        rootURLEncoded = NewAssistant.EncodeURLInQueryString(rootURL);
        if (isPubFile)
            pageTitle = string.Format("{0}【{1}】", NewAssistant.PublicFileRootText, fileName);
        else
            pageTitle = string.Format("查看 {0}【{1}】", fileTypeString, fileName);
        // Only angle brackets are escaped in the title before the markup uses it.
        pageTitle = pageTitle.Replace("<", "&lt;").Replace(">", "&gt;");
        // Notice and public files are streamed by oid, which is still the value parsed in their
        // branch; every other source is streamed by its file path.
        if (fromArchive || isPubFile)
        {
            // 流来自数据库

            if (isPubFile)
            {
                try
                {
                    // A failed view-count update is logged under its key and does not stop the
                    // page.
                    new norviNia.Core.Database.DatabaseHelper().ExecuteNonQuery(string.Format("update FRM_PUBLICFILE set VWTIMES=VWTIMES+1 where OID={0}", oid));
                }
                catch (Exception ex)
                {
                    norviNia.Core.PublicAssistant.NewException("pubfile.update.vwtimes", ex.ToString());
                }
            }
            // Placeholder {4} picks the key. With NoMimeStreaming, null formats as empty, giving
            // "mime=&". Example: pubf 42 with PDF and no download mode gives
            // ".../docxs/getfile.aspx?pubf=42&mime=application/pdf&dlmode=0".
            sourceURL = string.Format("{0}/docxs/getfile.aspx?{4}={1}&mime={2}&dlmode={3}"
                , cfg.WebRootFullUrl, oid
                , attachType.NoMimeStreaming ? null : attachType.MimeType
                , attachType.StreamingWithDownloadMode ? "1" : "0"
                , fromArchive ? "ntcf" : "pubf");
        }
        else
        {
            // 流来自文件系统

            sourceURL = string.Format("{0}/docxs/getfile.aspx?path={1}&mime={2}&dlmode={3}"
                , cfg.WebRootFullUrl, filePath
                , attachType.NoMimeStreaming ? null : attachType.MimeType
                , attachType.StreamingWithDownloadMode ? "1" : "0");
        }
        // sourceURLEncoded encodes the whole URL so it can be passed as one value.
        // sourceURLQSValEncoded, built below, encodes only the path and mime values, so it stays a
        // usable URL whose parameters survive.
        sourceURLEncoded = NewAssistant.EncodeURLInQueryString(sourceURL);
        if (fromArchive || isPubFile)
        {
            sourceURLQSValEncoded = string.Format("{0}/docxs/getfile.aspx?{4}={1}&mime={2}&dlmode={3}"
                , cfg.WebRootFullUrl, oid
                , attachType.NoMimeStreaming ? null : NewAssistant.EncodeURLInQueryString(attachType.MimeType)
                , attachType.StreamingWithDownloadMode ? "1" : "0"
                , fromArchive ? "ntcf" : "pubf");
        }
        else
        {
            sourceURLQSValEncoded = string.Format("{0}/docxs/getfile.aspx?path={1}&mime={2}&dlmode={3}"
                , cfg.WebRootFullUrl, NewAssistant.EncodeURLInQueryString(filePath)
                , attachType.NoMimeStreaming ? null : NewAssistant.EncodeURLInQueryString(attachType.MimeType)
                , attachType.StreamingWithDownloadMode ? "1" : "0");
        }

        directURL = "";
        directURLEncoded = "";
        try
        {
            if (attachType.UseDirectUrlStreaming)
            {
                // 复制到TMPFOLDER 作为临时文件：对于打开速度有重要影响
                string tmpfileSub = NewAssistant.CurrentUserTmpFilePath;
                if (!System.IO.Directory.Exists(tmpfileSub))
                    System.IO.Directory.CreateDirectory(tmpfileSub);
                // The name is "c" plus the time, e.g. 14:05:09 gives "c140509". On a clash the
                // counter is appended to the growing name: "c1405091", then "c14050912".
                string tmpfileName = "c" + System.DateTime.Now.ToString("HHmmss");
                int i = 1;
                while (System.IO.File.Exists(tmpfileSub + "\\" + tmpfileName + attachType.FileExt))
                {
                    tmpfileName = tmpfileName + i.ToString();
                    i++;
                }
                // The loop has already picked a free name; overwrite true only covers a file
                // created between the check and the copy.
                System.IO.File.Copy(filePath, tmpfileSub + "\\" + tmpfileName + attachType.FileExt, true);
                // The direct URL points at the same temp copy through the user's ECOFS URL. It
                // stays empty when direct streaming is off.
                directURL = string.Format("{0}/{1}{2}", NewAssistant.CurrentUserECOFSUrl, tmpfileName, attachType.FileExt);
                directURLEncoded = NewAssistant.EncodeURLInQueryString(directURL);
            }

            // The template uses positions {0} to {8} in the order of the arguments below. A
            // literal brace in the template must be doubled, or Format throws and the catch
            // reports a failed page build.
            contentHTML = string.Format(playback
                , fileName
                , fileNameEncoded
                , rootURL
                , rootURLEncoded
                , sourceURL
                , sourceURLEncoded
                , sourceURLQSValEncoded
                , directURL
                , directURLEncoded);
        }
        catch (Exception ex)
        {
            Response.Clear();
            try
            {
                Response.Write("生成回放页面失败：" + ex.Message);
                Response.End();
            }
            catch { }
            return;
        }
    }
}
