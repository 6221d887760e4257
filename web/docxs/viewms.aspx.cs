/*
 * Builds an Office document viewer. Page_Load resolves the file and its attachment type from the
 * first matching query key (ntcf, pubf, path, attach, proc with name, arccnt), collecting failure
 * text in errMsg. It then runs the error, null-path and missing-file guards. Next it sets the
 * title, the document type and the accept-all button's visibility. From the print and archive-save
 * options it builds a getfile.aspx source URL and a five-character attr flag string. These go into
 * the ecooffrm src attribute, which targets showNTKO.aspx or ShowOFramer.aspx depending on whether
 * an OFramer OCX version is configured.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.IO;
using norviNia.Web.Common;
using SysBizInfo = norviNia.Web.Common.SysBizInfo;

public partial class docxs_viewms : BasePage, System.Web.SessionState.IRequiresSessionState
{
    /// <summary>
    /// attachFileTitle is filled by the lookup branches, by ref or from the file or attachment
    /// name, and is shown inside pageTitle.
    /// </summary>
    protected string pageTitle, attachFileTitle;
    /// <summary>
    /// docType holds the numeric AttachedFileType value; allowPrint becomes 1 only when print=1.
    /// </summary>
    protected int docType, allowPrint;
    /// <summary>
    /// Set only for archived attachments whose type is not AlwaysReadOnly, when arcsave=1 and the
    /// user holds the 归档附件修改权 right; when set, print mode also passes the reviewing user.
    /// </summary>
    protected string arcSaveBackUrl;
    protected bool justcnt, isPubFile;
    /// <summary>
    /// Filled only by the pubf branch through getPubFilePath.
    /// </summary>
    protected int vwtimes, dltimes;
    /// <summary>
    /// CSS display value for the buttons; notice and public files switch it to none.
    /// </summary>
    protected string btnsDisplay = "block";
    protected void Page_Load(object sender, EventArgs e)
    {
        Response.Cache.SetExpires(DateTime.Now);
        Response.Cache.SetCacheability(HttpCacheability.NoCache);

        justcnt = Request.QueryString["justcnt"] == "1";
        
        string fileFullPath = null;
        norviNia.Web.Common.AttachType at = null;
        string errMsg = null;

        long lngid;
        bool isNotice = false;
        if (long.TryParse(Request.QueryString["ntcf"], out lngid))
        {
            try
            {
                // The flags are set before the lookup, so they stay true even if it throws, though
                // errMsg then ends the request.
                isNotice = true;
                btnsDisplay = "none";
                fileFullPath = NewAssistant.getNoticeAttachPath(lngid, ref attachFileTitle, true);
                FileInfo fi = new FileInfo(fileFullPath);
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
                btnsDisplay = "none";
                fileFullPath = NewAssistant.getPubFilePath(lngid, ref attachFileTitle, ref fileTime, ref fileKeyWords, ref vwtimes, ref dltimes);
                FileInfo fi = new FileInfo(fileFullPath);
                at = AttachTypes.Instance[fi.Extension];
            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
            }
         }
        else if (!String.IsNullOrEmpty(Request.QueryString["path"]))
        {
            // The path comes straight from the query string. IsDownloadablePath decides afterwards
            // whether it may be opened, and a refusal replaces any earlier error text with 未授权访问
            // (unauthorized access).
            fileFullPath = Request.QueryString["path"];
            try
            {
                FileInfo fi = new FileInfo(fileFullPath);
                attachFileTitle = fi.Name;
                at = AttachTypes.Instance[fi.Extension];
            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
            }
            if (!NewAssistant.IsDownloadablePath(fileFullPath))
                errMsg = "未授权访问。";
        }
        else if (long.TryParse(Request.QueryString["attach"], out lngid))
        {
            errMsg = NewAssistant.GetActivityAttachInfo(lngid, ref attachFileTitle, ref fileFullPath, ref at);
        }
        else if (long.TryParse(Request.QueryString["proc"], out lngid) && !string.IsNullOrEmpty(Request.QueryString["name"]))
        {
            string attachName = Request.QueryString["name"];

            bool in_archive = true;
            if (Request.QueryString["inarc"] == "0")
            {
                in_archive = false;
            }

            errMsg = NewAssistant.GetProcessAttachInfo(lngid, attachName, in_archive, ref fileFullPath, ref at);
            // The requested attachment name becomes the title, whatever the lookup returned.
            attachFileTitle = attachName;
            if (in_archive && !at.AlwaysReadOnly && Request.QueryString["arcsave"] == "1" && NewAssistant.IsCurrentUserHasRight("归档附件修改权" ))
            {
                arcSaveBackUrl = String.Format("/Archives/savearcdoc.aspx?proc={0}&name={1}", lngid, attachName);
            }
        }
        else if (long.TryParse(Request.QueryString["arccnt"], out lngid))
        {
            errMsg = NewAssistant.GetArchiveAttachInfo(lngid, ref attachFileTitle, ref fileFullPath, ref at);
            if (!at.AlwaysReadOnly && Request.QueryString["arcsave"] == "1" && NewAssistant.IsCurrentUserHasRight("归档附件修改权" ))
            {
                arcSaveBackUrl = String.Format("/Archives/savearcdoc.aspx?arccnt={0}", lngid);
            }
        }

        if (errMsg != null)
        {
            Response.Clear();
            Response.Write(errMsg);
            try { Response.End(); }
            catch { }
            return;
        }

        if (fileFullPath == null)
        {
            Response.Clear();
            Response.Write("无法获取文件路径。");
            try { Response.End(); }
            catch { }
            return;
        }

        if (!File.Exists(fileFullPath))
        {
            Response.Clear();
            try
            {
                Response.Write(String.Concat("找不到文件【", Path.GetFileName(fileFullPath), "】。"));
                Response.End();
            }
            catch { }
            return;
        }

        // The accept-all button stays visible only for Word files whose type has TrackRevisions
        // set.
        if (at.FileType != norviNia.Web.Common.AttachedFileType.Word || !at.TrackRevisions)
        {
            btnAcceptAll.Visible = false;
        }

        docType = (int)at.FileType;

        // Public files are titled with PublicFileRootText and all others with 查看文档 (view
        // document); both are then escaped.
        if (isPubFile)
            pageTitle = String.Format("{0}【{1}】", NewAssistant.PublicFileRootText, attachFileTitle);
        else
            pageTitle = String.Format("查看文档【{0}】", attachFileTitle);
        pageTitle = pageTitle.Replace("<", "&lt;").Replace(">", "&gt;");


        string attr;
        string src;
        // Notice and public files are fetched again by id through getfile.aspx; every other source
        // passes the resolved disk path.
        if (isNotice || isPubFile)
        {
            if (isPubFile)
            {
                try
                {
                    // Each view of a public file adds one to its VWTIMES count. A failed update is
                    // logged under pubfile.update.vwtimes and does not stop the page.
                    new norviNia.Core.Database.DatabaseHelper().ExecuteNonQuery(@"update FRM_PUBLICFILE set VWTIMES=VWTIMES+1 where OID=" + lngid);
                }
                catch (Exception ex)
                {
                    norviNia.Core.PublicAssistant.NewException("pubfile.update.vwtimes", ex.ToString());
                }
                src = "docxs/getfile.aspx?pubf=" + lngid;
            }
            else
            {
                src = "docxs/getfile.aspx?ntcf=" + lngid;
            }
        }
        else
        {
            src = "docxs/getfile.aspx?path=" + fileFullPath + "";
            // Each backslash is doubled, so C:\docs\a.doc appears in src as C:\\docs\\a.doc.
            src = src.Replace("\\", "\\\\");
        }
        // attr starts as 00000. print=1 makes it 00111, or 11111 when arcSaveBackUrl is set, in
        // which case it also adds the current user's name and showrv=1.
        attr = "00000";
        string rvuser = null;
        string showrv = "";
        if (Request.QueryString["print"] == "1")
        {
            if (string.IsNullOrEmpty(arcSaveBackUrl))
            {
                attr = "00111";
            }
            else
            {
                // Session["UserCNName"] must be present here, since ToString is called on it.
                rvuser = Session["UserCNName"].ToString();
                attr = "11111";
                showrv = "&showrv=1";
            }
            allowPrint = 1;
        }
        // For Excel and PowerPoint the first flag is forced to 1, so 00111 becomes 10111.
        if (at.FileType == AttachedFileType.Excel || at.FileType == AttachedFileType.PowerPoint || at.FileType == AttachedFileType.PowerPoint)
        {
            attr = "1" + attr.Substring(1);
        }
        // A null OFramerOCXVersion selects showNTKO.aspx; otherwise ShowOFramer.aspx receives the
        // same parameters. In both cases src first passes through StringUtil.ReplaceDocURLString.
        if (SysBizInfo.SysBizString.Instance.OFramerOCXVersion == null)
        {
            ecooffrm.Attributes["src"] = String.Format("../ntko/showNTKO.aspx?geturl={0}&type={1}&attr={2}&prvfun={3}&user={4}&ext={5}&sc=viewms{6}", StringUtil.ReplaceDocURLString(src), (int)docType, attr, "", rvuser, at.FileExt, showrv);
        }
        else
        {
            ecooffrm.Attributes["src"] = String.Format("../OFramer/ShowOFramer.aspx?geturl={0}&type={1}&attr={2}&prvfun={3}&user={4}&ext={5}&sc=viewms{6}", StringUtil.ReplaceDocURLString(src), (int)docType, attr, "", rvuser, at.FileExt, showrv);
        }
    }
    /// <summary>
    /// fileTime and fileKeyWords are filled by getPubFilePath and stay empty for every other
    /// source.
    /// </summary>
    protected string fileTime = "";
    protected string fileKeyWords = "";
}
