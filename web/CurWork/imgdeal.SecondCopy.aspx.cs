/*
 * Computes the address of an image attachment, named by the ImgPath query value, and keeps it in
 * fullPath, with the attachment title taken from the session entry named by Key. The host prefix
 * comes from app settings, with a fallback to AttachSourceServer. Paths containing \UploadFiles\
 * are rebased onto that host. An http address containing UploadFiles is rewritten to a download
 * URL carrying AttachOID and Filename. When no AttachOID is given, the path is looked up in
 * MongoDB GridFS instead. All of this runs only on the first request, not on postbacks.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using norviNia.Web.Common.SysBizInfo;
using norviNia.Core.Engine;
using norviNia.Core.IO;
using norviNia.Core.Meta;
using norviNia.Core.Engine.Mongo;
using norviNia.Core.Engine.Stores;

public partial class CurWork_ImgDeal : System.Web.UI.Page
{
    public string fullPath = "";

    public string attachFileTitle = "";

    protected void Page_Load(object sender, EventArgs e)
    {        
        if (!IsPostBack)
        {           
            if (!String.IsNullOrEmpty(Request.QueryString["ImgPath"]))
            {
                string filePath = Request.QueryString["ImgPath"];
                // Chooses ATTACHDOWNLOADHOST when attachments are stored in MongoDB and FILE_HOST
                // otherwise.
                string hostPath = SysBizString.Instance.StoreInMongoDB ? "ATTACHDOWNLOADHOST".GetAppSetting() : "FILE_HOST".GetAppSetting();
                if (hostPath.HasNoValue())
                    hostPath = SysBizString.Instance.AttachSourceServer;
                if (filePath.ToUpper().Contains("\\UploadFiles\\".ToUpper()))
                {
                    //处理成功了，移除路径中\UploadFiles\
                    fullPath=filePath.Replace(@"\UploadFiles\",@"\");
                    //从配置文件拿到附件文件夹所在的硬盘
                    fullPath = hostPath.Replace(SysBizString.Instance.AttachBackupFileServerDir, "") + fullPath;
                }
                else
                {
                    // Other paths keep their folders; backslashes become slashes, so "\a\b.jpg"
                    // becomes host + "/a/b.jpg".
                    fullPath = hostPath + filePath.Replace(@"\", @"/");
                }                
            }

            if (Request.QueryString["Key"] != null)
            {
                string key = Request.QueryString["Key"].ToString();
                if (Session[key] != null)
                {
                    object objTitle = Session[key];

                    // Stays "" when Key is absent or has no session entry; it also supplies the
                    // Filename parameter below.
                    attachFileTitle = objTitle.ToString();

                    this.Title = "图片附件【" + objTitle + "】";
                }
            }

            // A fixed user object built in code, independent of the request, which the UI engine
            // below is created with.
            UserInfo userinfo = new UserInfo()
            {
                LoginName = "法务顾问",
                DisplayName = "法务顾问",
                LoginPassword = "",
                Attribute1 = "LookOnly",//法务只读来的查看工作
                Attribute2 = "2",
                ID = 9584265 // 法务顾问
            };

            BPUIOpInfo uiEngine = new BPUIOpInfo(userinfo);
            uiEngine.UIEventHandler += new UIEventHandler(uiEngine_UIEventHandler);
            try
            {
                if (norviNia.Core.utils.StringHelper.GetSubString(fullPath, "http://", "UploadFiles") != "")
                {
                    string urlPath = norviNia.Core.utils.StringHelper.GetSubString(fullPath, "http://", "UploadFiles");
                    urlPath = fullPath.Replace(urlPath, "");
                    // The whole path is lowercased before "uploadfiles" is swapped for "download",
                    // then AttachOID and the URL-encoded title are appended.
                    fullPath = urlPath.ToLower().Replace("uploadfiles", "download") + string.Format("&AttachOID={0}&Filename={1}", Request.QueryString["AttachOID"], attachFileTitle.ToUrlCode());
                }
                if (string.IsNullOrEmpty(Request.QueryString["AttachOID"]))
                {
                    var attachfile = norviNia.Core.utils.FileOP.GetFullFileName(fullPath);
                    GridFSFileInfo gridFS = new MongoConnection(SiteInfo.Instance.MongoDBConnectionString).GetFileInfo(SiteInfo.Instance.MongoDBName, attachfile);
                    if (gridFS != null)
                    {
                        fullPath = gridFS.Path;
                    }
                }
            }
            catch (Exception ex)
            {
                // On any failure the error is logged and fullPath keeps whatever value it had
                // reached.
                LogEngineFactory.FormalLogger.LogError(ex, "设置图片地址失败！" + fullPath);
            }
            // Both flip buttons start each first load in the "normal" state.
            horBt.Attributes["flipstate"] = "normal";
            verBt.Attributes["flipstate"] = "normal";
        }
    }   

}
