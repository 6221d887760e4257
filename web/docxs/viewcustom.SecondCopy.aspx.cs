/*
 * Builds a playback page for one stored attachment, whose location comes from a query-string path,
 * an attachment id, a process id plus a name, or an archive content id, tried in that order. Once
 * the caller is known to be logged in, the resolved local path is checked, the attachment type's
 * template file is read, and the URLs under which the file can be fetched are computed. Those
 * values are filled into the template with string.Format, and the result goes into contentHTML. At
 * each failure the response is cleared and replaced by a plain message, and Page_Load returns.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using norviNia.Web.Common;
using System.IO;
using norviNia.Core;
using norviNia.Core.Model.ADM;

public partial class docxs_viewcustom : System.Web.UI.Page
{
    /// <summary>
    /// Page_Load sets these protected fields, and the page markup can read them. The values from
    /// fileName through directURLEncoded fill template placeholders {0} to {8} in field order,
    /// except fileExt, which is not passed to the template.
    /// </summary>
    protected string fileName;
    protected string fileNameEncoded;
    protected string fileExt;
    /// <summary>
    /// This default label is kept when the attachment type is Unknown.
    /// </summary>
    protected string fileTypeString = "文件";
    protected string contentHTML;
    protected string rootURL;
    protected string rootURLEncoded;
    protected string sourceURL;
    protected string sourceURLEncoded;
    /// <summary>
    /// This is the same URL as sourceURL, but the path and the MIME type are each encoded as query
    /// values, where sourceURLEncoded instead encodes the finished URL as a whole.
    /// </summary>
    protected string sourceURLQSValEncoded;
    protected string directURL;
    protected string directURLEncoded;

    SysBizInfo.SysBizString cfg = SysBizInfo.SysBizString.Instance;

    protected void Page_Load(object sender, EventArgs e)
    {
        // An expiry of now plus NoCache makes the browser fetch the page again on each visit
        // instead of reusing a cached copy.
        Response.Cache.SetExpires(DateTime.Now);
        Response.Cache.SetCacheability(HttpCacheability.NoCache);

        // you need to login
        if (NewAssistant.CurrentUserOID == 0)
        {
            NewAssistant.ClearResponseAndShowError(Response, "请登录。");
            return;
        }

        // try to get full path of the local file for viewing.
        string orgPath = null;
        AttachType attachType = null;
        string getPathResult = null;
        // atcOID receives whichever numeric id the matching branch parses. If no branch matches,
        // orgPath stays null, and the null check below reports that.
        long atcOID;
        if (!string.IsNullOrEmpty(Request.QueryString["path"]))
        {
            // path string is direcly available in the QS.
            orgPath = Request.QueryString["path"];
            try
            {
                var file = new FileInfo(orgPath);
                fileName = file.Name; // to the file name.
                attachType = AttachTypes.Instance[file.Extension];
            }
            catch (Exception Ex) 
            { 
                getPathResult = Ex.Message; 
            }
            // This check runs after the try, so for a path that is not allowed, the authorization
            // message replaces any error that FileInfo already recorded.
            if (!NewAssistant.IsDownloadablePath(orgPath))
                getPathResult = "未授权访问。";
        }
        else if (long.TryParse(Request.QueryString["attach"], out atcOID))
        {
            // this is a hyper-node attachment.
            getPathResult = NewAssistant.GetActivityAttachInfo(atcOID, out fileName, out orgPath, out attachType);
        }
        else if (long.TryParse(Request.QueryString["proc"], out atcOID) && !string.IsNullOrEmpty(Request.QueryString["name"]))
        {
            // this is an activity attachment.
            string path = Request.QueryString["name"];
            bool inArchive = true;
            // Only the exact value "0" means outside the archive. A missing or different value
            // keeps the default of true.
            if (Request.QueryString["inarc"] == "0")
                inArchive = false;
            getPathResult = NewAssistant.GetProcessAttachInfo(atcOID, path, inArchive, out orgPath, out attachType);
            fileName = path; // to the file name.
        }
        else if (long.TryParse(Request.QueryString["arccnt"], out atcOID))
        {
            getPathResult = NewAssistant.GetArchiveAttachInfo(atcOID, out fileName, out orgPath, out attachType);
        }

        // if operation failed, show message to users instead of the attach.
        if (getPathResult != null)
        {
            // A non-null result from any lookup is its error text, and it replaces the whole page
            // output.
            Response.Clear();
            Response.Write(getPathResult);
            try { Response.End(); }
            catch { }
            return;
        }

        // check existence of the file.
        if (orgPath == null)
        {
            Response.Clear();
            Response.Write("无法获取文件路径。");
            try { Response.End(); }
            catch { }
            return;
        }
        if (!File.Exists(orgPath))
        {
            Response.Clear();
            try
            {
                Response.Write(String.Concat("找不到文件【", Path.GetFileName(orgPath), "】。"));
                Response.End();
            }
            catch { }
            return;
        }

        // get the template content.
        string htmlTemplate = null;
        try
        {
            if (!string.IsNullOrEmpty(attachType.PlayBackPhysicalPath) && File.Exists(attachType.PlayBackPhysicalPath))
            {
                htmlTemplate = File.ReadAllText(attachType.PlayBackPhysicalPath, System.Text.Encoding.Default);
            }
            // Appending an empty string turns a null template into "", so Trim cannot throw. A
            // template path that is unset or missing therefore reaches the empty check, which
            // throws into the catch below.
            htmlTemplate += "";
            htmlTemplate = htmlTemplate.Trim();
            if (htmlTemplate == "")
                throw new Exception("没有配置回放信息。");
        }
        catch (Exception ex)
        {
            Response.Clear();
            try
            {
                Response.Write(string.Concat("取回放配置失败：", ex.Message));
                Response.End();
            }
            catch { }
            return; 
        }

        // replace HTML for client functions.
        ClientScript.RegisterClientScriptBlock(this.GetType(), "jsAttachTypeClientFunction", AttachTypes.Instance.GetClientFunctionJS(true));

        // make it download-able. 
        if (attachType.FileType == AttachedFileType.Unknown) // strange ...
            fileTypeString = "文件";
        else
            fileTypeString = attachType.Title + "";
        fileExt = attachType.FileExt;
        fileNameEncoded = NewAssistant.EncodeURLInQueryString(fileName);
        rootURL = cfg.WebRootFullUrl;
        rootURLEncoded = NewAssistant.EncodeURLInQueryString(rootURL);
        // mime is left empty when the type disables MIME streaming, because string.Format writes
        // null as nothing. dlmode is 1 or 0, taken from StreamingWithDownloadMode.
        sourceURL = string.Format("{0}/docxs/getfile.aspx?path={1}&mime={2}&dlmode={3}", cfg.WebRootFullUrl, orgPath,
            attachType.NoMimeStreaming ? null : attachType.MimeType, attachType.StreamingWithDownloadMode ? "1" : "0");
        sourceURLEncoded = NewAssistant.EncodeURLInQueryString(sourceURL);
        sourceURLQSValEncoded = string.Format("{0}/docxs/getfile.aspx?path={1}&mime={2}&dlmode={3}", cfg.WebRootFullUrl, NewAssistant.EncodeURLInQueryString(orgPath),
            attachType.NoMimeStreaming ? null : NewAssistant.EncodeURLInQueryString(attachType.MimeType),
            attachType.StreamingWithDownloadMode ? "1" : "0");
        directURL = "";
        directURLEncoded = "";
        // The template is formatted inside this try, so a template whose braces don't fit the nine
        // arguments also ends in the failure message.
        try
        {
            // For types that stream by direct URL only, the file is copied into a temp folder for
            // each user and served from there. Otherwise both direct URLs stay empty.
            if (attachType.UseDirectUrlStreaming)
            {
                // create temp user directory if needed.
                var tmpUserFolder = string.Format("{0}\\..\\..\\files\\ecofs\\tmp\\{1}", cfg.WebRootPhysicalPath, NewAssistant.CurrentUserOID);
                if (!Directory.Exists(tmpUserFolder))
                {
                    Directory.CreateDirectory(tmpUserFolder);
                }

                // copy file into the directory.
                var fileStemPrefix = "c";
                // The stem is c plus the time, for example c140509 at 14:05:09. While a file with
                // that name exists, the counter is appended to the growing stem, giving c1405091,
                // then c14050912, and so on.
                var tmpStem = fileStemPrefix + DateTime.Now.ToString("HHmmss");
                var appendix = 1;
                while (File.Exists(tmpUserFolder + "\\" + tmpStem + attachType.FileExt))
                {
                    tmpStem += appendix.ToString();
                    appendix++;
                }
                System.IO.File.Copy(orgPath, tmpUserFolder + "\\" + tmpStem + attachType.FileExt, true);

                // set direct URL.
                directURL = string.Format("{0}/tmp/{1}/{2}{3}", NewAssistant.ecoFSRootFullUrl, NewAssistant.CurrentUserOID, tmpStem, attachType.FileExt);
                directURLEncoded = NewAssistant.EncodeURLInQueryString(directURL);
            }

            // format output.
            contentHTML = string.Format(htmlTemplate, fileName, fileNameEncoded, rootURL, rootURLEncoded, sourceURL, sourceURLEncoded, sourceURLQSValEncoded,
                directURL, directURLEncoded);
        }
        catch (Exception ex)
        {
            Response.Clear();
            try
            {
                Response.Write(string.Concat("生成回放页面失败：", ex.Message));
                Response.End();
            }
            catch { }
        }
    }
}
