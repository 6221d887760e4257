/*
 * Resolves an image for viewing and sets imgSource to a getfile.aspx URL, with attachFileTitle as
 * its title. A positive procimg id leads straight to the process image. Otherwise the attachment
 * is found through a path, attachment, process or archive parameter, in that order. Each lookup
 * error, an unresolved path or a missing file clears the response and writes a plain message in
 * place of the page.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using norviNia.Core;
using norviNia.Core.Model.ADM;
using System.IO;
using norviNia.Web.Common;

public partial class docxs_viewimg : System.Web.UI.Page
{
    /// <summary>
    /// This holds the relative getfile.aspx URL for the image. It stays null when Page_Load writes
    /// an error instead.
    /// </summary>
    protected string imgSource;
    protected string attachFileTitle = "";

    protected void Page_Load(object sender, EventArgs e)
    {
        
        Response.Cache.SetExpires(DateTime.Now);
        Response.Cache.SetCacheability(HttpCacheability.NoCache);

        // you need to login
        if (NewAssistant.CurrentUserOID == 0)
        {
            NewAssistant.ClearResponseAndShowError(Response, "请登录。");
            return;
        }

        // check for procimg.
        long procOID;
        // A missing or unparsable value leaves procOID at 0, so the check below falls through to
        // the attachment lookup.
        long.TryParse(Request.QueryString["procimg"], out procOID);
        if (procOID > 0)
        {
            attachFileTitle = "流程图示";
            imgSource = string.Format("getfile.aspx?proc={0}", procOID);
            return;
        }

        // try to get full path of the local file for viewing.
        string orgPath = null;
        AttachType attachType = null;
        string getPathResult = null;
        long atcOID;
        // Only the first parameter that is present and parses is used. If none is present, orgPath
        // stays null and the null check below reports it.
        if (!string.IsNullOrEmpty(Request.QueryString["path"]))
        {
            // path string is direcly available in the QS.
            orgPath = Request.QueryString["path"];
            try
            {
                var file = new FileInfo(orgPath);
                attachFileTitle = file.Name; // to the file name.
                attachType = AttachTypes.Instance[file.Extension];
            }
            catch (Exception Ex)
            {
                getPathResult = Ex.Message;
            }
            // This check runs after the try, so the authorization message replaces a FileInfo
            // error.
            if (!NewAssistant.IsDownloadablePath(orgPath))
                getPathResult = "未授权访问。";
        }
        else if (long.TryParse(Request.QueryString["attach"], out atcOID))
        {
            // this is a hyper-node attachment.
            getPathResult = NewAssistant.GetActivityAttachInfo(atcOID, out attachFileTitle, out orgPath, out attachType);
        }
        else if (long.TryParse(Request.QueryString["proc"], out atcOID) && !string.IsNullOrEmpty(Request.QueryString["name"]))
        {
            // this is an activity attachment.
            string path = Request.QueryString["name"];
            bool inArchive = true;
            // Only the exact value "0" selects the attachment outside the archive. Any other
            // value, or none, keeps inArchive true.
            if (Request.QueryString["inarc"] == "0")
                inArchive = false;
            getPathResult = NewAssistant.GetProcessAttachInfo(atcOID, path, inArchive, out orgPath, out attachType);
            attachFileTitle = path; // to the file name.
        }
        else if (long.TryParse(Request.QueryString["arccnt"], out atcOID))
        {
            getPathResult = NewAssistant.GetArchiveAttachInfo(atcOID, out attachFileTitle, out orgPath, out attachType);
        }

        // if operation failed, show message to users instead of the attach.
        if (getPathResult != null)
        {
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

        // all done.
        orgPath = orgPath.Replace("\\", "\\\\"); // for passing through HTTP URI.
        // The path is URL-encoded only after its backslashes are doubled, so D:\img\a.png travels
        // as the encoded form of D:\\img\\a.png. mime stays empty when the type disables MIME
        // streaming.
        imgSource = string.Format("getfile.aspx?path={0}&mime={1}", HttpUtility.UrlEncode(orgPath), attachType.NoMimeStreaming ? null : attachType.MimeType);
    }
}
