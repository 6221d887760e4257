/*
 * Takes up to five files posted from this page's form, stores each through AssetProvider and
 * records it as an Attachment linked to the object whose type and id come from the query string.
 * UploadButton_Click walks the numbered slots, validates name and size, builds an AttachFileInfo,
 * saves the stream, inserts the row through an audit writer, then passes it to businessLogic1 and
 * writes back every attachment that method returns. After the loop a startup script reports the
 * collected names, formatted by GetUploadFileNames, to the parent window's UploadCompleted.
 * Page_Load only turns off response caching.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.SessionState;
using norviNia.Core.Utilities;
using norviNia.Core;
using norviNia.Utility;
using norviNia.Web.Common;
using System.IO;
using norviNia.Core.Engine;
using Ajax;
using norviNia.Web.DataEntity;
using norviNia.Web.Business;
using norviNia.Web.Business.CurWork;
using norviNia.Core.Meta.Objects;
using norviNia.ExportProxyProvider;
using norviNia.ExportProxyProvider.Usage;
using norviNia.Core.Meta;

public partial class CurWork_UpLoadAttach : BasePage
{
    /// <summary>
    /// The five groups of file input, title box, read-only checkbox and label are paired by their
    /// number: UploadButton_Click builds "File", "txtTitle" and "chkrd" plus n (1 to 5), so
    /// renaming one breaks the lookup for that slot.
    /// </summary>
    protected HtmlInputFile File1;
    protected HtmlInputText txtTitle1;
    protected CheckBox chkrd1;
    protected Label Label1;
    protected HtmlInputFile File2;
    protected HtmlInputText txtTitle2;
    protected CheckBox chkrd2;
    protected Label Label2;
    protected HtmlInputFile File3;
    protected HtmlInputText txtTitle3;
    protected CheckBox chkrd3;
    protected Label Label3;
    protected HtmlInputFile File4;
    protected HtmlInputText txtTitle4;
    protected CheckBox chkrd4;
    protected Label Label4;
    protected HtmlInputFile File5;
    protected HtmlInputText txtTitle5;
    protected CheckBox chkrd5;
    protected Label Label5;
    /// <summary>
    /// The client scripts registered after an upload reset UploadFlag to 'false' and re-enable
    /// UploadButton by their element ids when the parent callback throws.
    /// </summary>
    protected HtmlInputHidden UploadFlag;
    protected Button UploadButton;
    protected Label TipInfo;
    protected HtmlForm form1;

    /// <summary>
    /// objAttachBLL turns each AttachFileInfo into the Attachment entity that is inserted.
    /// </summary>
    AttachBLL objAttachBLL = new AttachBLL();
    WorkBLL objBLL = new WorkBLL();
    /// <summary>
    /// The response expires at once and is marked no-cache, so the page is never served from a
    /// cache.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        HttpContext.Current.Response.Cache.SetExpires(DateTime.Now);
        HttpContext.Current.Response.Cache.SetCacheability(HttpCacheability.NoCache);
    }
    /// <summary>
    /// Nothing is uploaded unless objecttype parses as a short and objectid as a long; if either
    /// fails, the only script possibly registered is the browser fallback at the end.
    /// </summary>
    protected void UploadButton_Click(object sender, EventArgs e)
    {
        string error = string.Empty;
        this.AttachError = new ApplicationError();
        string toDirectory = null;
        bool succeed = true;
        long refOID = 0;
        short refType = 0;

        //9778 - adding object id and type in query string. we need to link the uploaded file with this type and id.

        if (short.TryParse(Request.QueryString.Get("objecttype"), out refType))
        {
            if (long.TryParse(Request.QueryString.Get("objectid"), out refOID))
            {
                // One entry per slot, filled before any check, so blank or rejected slots still
                // pass a name (possibly empty) to the client callback.
                string[] FileNames = new string[5];

                for (int FileIndex = 0; FileIndex < 5; FileIndex++)
                {
                    // The prefix carries the zero-based slot index, and the parts are split by
                    // "~@"; for slot 0 it ends in "[FileNames0]~@", then the module and reason
                    // constants are appended before the text is passed to back.
                    string ErrorMessage = "错误:文件导入[FileNames" + FileIndex + "]~@";

                    var objFiles = Request.Files.Get("File" + Convert.ToString(FileIndex + 1));
                    // Splitting on backslash and keeping the last part reduces a Windows-style
                    // path such as C:\docs\a.txt to a.txt; a plain name comes back as its only
                    // element.
                    string[] strArr = GetFileNameWithoutPath(objFiles).Split('\\');
                    FileNames[FileIndex] = strArr[strArr.Length - 1];
                    // An empty FileName means the slot was left blank, and it is skipped without
                    // any message; name validity is checked before size.
                    if ((objFiles.FileName.Length > 0) && (IsValidFileName(objFiles)))
                    {
                        // ContentLength is in bytes; when ValidateUploadSize rejects it, back is
                        // called with the size-exceeded reason and RoleType, and the slot is
                        // skipped.
                        long upLoadLength = objFiles.ContentLength;

                        ///10283 - Quotas: The settings: CorpUpLoadLimit & UserUpLoadLimit should only be applicable for the customer,
                        /// that's why here the method name is ValidateUploadSize(long upLoadLength)
                        if (ValidateUploadSize(upLoadLength))
                        {
                            if (objFiles.FileName.Length > 0)
                            {
                                if (succeed)
                                {
                                    string path = objFiles.FileName;
                                    // OriginalFilePath gets the name plus the GetFileDate suffix,
                                    // cut down by GetTruncatedFileName, while SavedFilePath gets
                                    // the bare name from FileInfo, which is the name AssetProvider
                                    // saves under.
                                    string _strTruncatedFileName = GetTruncatedFileName(GetFileNameWithoutPath(path) + GetFileDate());
                                    path = _strTruncatedFileName;
                                    FileInfo F = new FileInfo(GetFileNameWithoutPath(objFiles.FileName));
                                    string text = F.Name;
                                    int Index = text.LastIndexOf(".");
                                    AttachFileInfo obj = new AttachFileInfo();
                                    obj.OriginalFilePath = path;
                                    obj.SavedFilePath = text;
                                    obj.Size = upLoadLength;
                                    obj.ParentOID = refOID;
                                    obj.ParentType = (ObjectType)refType;
                                    
                                    // A ticked checkbox for this slot makes the attachment
                                    // read-only; otherwise it gets the ordinary upload type.
                                    string _strAttachmentType = ((CheckBox)(this.FindControl("chkrd" + Convert.ToString(FileIndex + 1)))).Checked ? ApplicationConstants.AttachmentTypeReadonly : ApplicationConstants.AttachmentTypeUpload; //2937
                                    obj.Type = _strAttachmentType;
                                  
                                    // For work objects the raw objecttype text is compared with
                                    // TYPENAME_WORK; WorkType is then copied from the query
                                    // string, and any worktype other than REGION_TYPE_WORK sets
                                    // AllowDisplay to 2.
                                    if (Request.QueryString["objecttype"] == ApplicationConstants.TYPENAME_WORK && (_strAttachmentType==ApplicationConstants.AttachmentTypeReadonly || _strAttachmentType == ApplicationConstants.AttachmentTypeUpload)) 
                                    {
                                        obj.WorkType   = Request.QueryString["worktype"];
                                        if (Request.QueryString["worktype"] != ApplicationConstants.REGION_TYPE_WORK) 
                                        {
                                            obj.AllowDisplay = 2;
                                        }
                                    }

                                    // The slot's title is used as the remark; an empty title falls
                                    // back to the file name.
                                    if (((HtmlInputText)(this.FindControl("txtTitle" + Convert.ToString(FileIndex + 1)))).Value != "")
                                    {
                                        obj.Remark = ((HtmlInputText)(this.FindControl("txtTitle" + Convert.ToString(FileIndex + 1)))).Value;
                                    }
                                    else
                                    {
                                        obj.Remark = text;
                                    }

                                    // Marks the row only when GetFileExtension returns exactly
                                    // "DLL" or "EXE".
                                    if (GetFileExtension(objFiles.FileName) == "DLL" || GetFileExtension(objFiles.FileName) == "EXE")
                                    {
                                        obj.IsDangerous = true;
                                    }


                                    // A zero-length file is reported as empty through back, and no
                                    // row is written.
                                    if (objFiles.ContentLength > 0)
                                    {
                                        PersistenceRegistry persistenceEngine = EnginePersistenceRegistry.GetRegistry(GetUserContext());
                                        // The row is inserted only after the stream is saved, so a
                                        // failed save leaves no record and reports a retry reason;
                                        // toDirectory receives the target folder.
                                        if (AssetProvider.SaveAttachmentFile((Stream)objFiles.InputStream, obj.SavedFilePath, out toDirectory))
                                        {
                                            IAuditWriter<Attachment> writer = persistenceEngine.GetPersistenceKey<Attachment>().AuditWriter();
                                            Attachment insertedAttach = objAttachBLL.PopulateAttachObject(obj);
                                            // The inserted row goes to businessLogic1 in a
                                            // one-element list; each attachment it returns,
                                            // including the new one when its flag was changed, is
                                            // written back through Update.
                                            int num = (int)writer.Insert(insertedAttach);
                                            List<Attachment>[] temp = new List<Attachment>[] { new List<Attachment>() };
                                            temp[0].Add(insertedAttach);
                                            List<Attachment> modifiedList = businessLogic1(temp[0], refOID);
                                            foreach (Attachment objAttach in modifiedList)
                                            {
                                                writer.Update(objAttach);
                                            }
                                        }
                                        else
                                        {
                                            back(false, ErrorMessage + ApplicationConstants.MODULE_ATTACHREMOVE + "~@" + ApplicationConstants.REASON_PLEASETRY);
                                        }
                                    }
                                    else
                                    {
                                        back(false, ErrorMessage + ApplicationConstants.MODULE_APPS + "~@" + ApplicationConstants.REASON_EMPTYFILE);
                                    }
                                }
                            }
                        }
                        else
                        {
                            back(false, ErrorMessage + ApplicationConstants.MODULE_APPS + "~@" + ApplicationConstants.REASON_FILE_SIZE_EXCEEDED, RoleType);
                        }
                    }
                }
                //8792 - used as filenames parameter.

                if (Request.QueryString.Get("updateObj") != null)
                {
                    string stlocation = Request.QueryString.Get("updateObj");
                    if (stlocation == "Apps")
                    {
                        Page.RegisterStartupScript("__bomdAttach", "<script>try{parent.document.location.href='../Apps/AppsAttachView.aspx?source=applications&objecttype=9&objectid=" + Server.UrlEncode(refOID.ToString()) + "&searchpageid=0';parent.UploadCompleted ('UploadComplete', " + GetUploadFileNames(FileNames) + ");}catch(e){}</script>");
                    }
                    else
                    {
                        Page.RegisterStartupScript("__bomd", "<script>try {parent.UploadCompleted ('UploadComplete'," + GetUploadFileNames(FileNames) + ");}catch(e){ if (typeof InformMDLDetailPage != \"undefined\"){ InformMDLDetailPage(false); } document.getElementById('UploadButton').disabled = false; document.getElementById('UploadFlag').value = 'false';} finally{}</script>");
                    }
                }
                else
                {
                    Page.RegisterStartupScript("__bomd", "<script>try {parent.UploadCompleted ('UploadComplete'," + GetUploadFileNames(FileNames) + ");}catch(e){ if (typeof InformMDLDetailPage != \"undefined\"){ InformMDLDetailPage(false); } document.getElementById('UploadButton').disabled = false; document.getElementById('UploadFlag').value = 'false';} finally{}</script>");
                }
            }
        }
        // The fallback runs only when neither script key was registered, meaning the query string
        // did not parse, and only for browser types containing IE or FIREFOX. It reports '123' as
        // the status.
        if (Request.Browser.Type.ToUpper().Contains("IE") || (Request.Browser.Type.ToUpper().Contains("FIREFOX")))
        {
            if (!Page.IsStartupScriptRegistered("__bomd") && !Page.IsStartupScriptRegistered("__bomdAttach"))
            {
                Page.RegisterStartupScript("__bomd", "<script>try {parent.UploadCompleted ('123',' ',' ');} catch(e){ if (typeof InformMDLDetailPage != \"undefined\"){ InformMDLDetailPage(false); } document.getElementById('UploadButton').disabled = false; document.getElementById('UploadFlag').value = 'false';} finally{}</script>");
            }
        }
    }

    /// <summary>
    /// Builds one single-quoted JavaScript string holding all names joined by " , ". Each name is
    /// passed through JavaScriptStringEncode, so quotes in it cannot end the literal. Because the
    /// separator is added only once the result differs from "'", empty leading names add nothing.
    /// For example, {"", "a.EXE", "b.txt", "", ""} gives 'a_EXE_status , b.txt ,  ,  '.
    /// </summary>
    private static String GetUploadFileNames(String[] fileNames) 
    {
        String resultFileName = "'";
        string[] dlls = { "pk8", "DLL", "EXE", "BAT", "CMD", "SCR", "inf" };
        foreach (String fileName in fileNames)
        {
            String name = fileName;
            foreach (string str2 in dlls)
            {
                // The replacement is case-sensitive, so ".EXE" becomes "_EXE_status" but ".exe" is
                // left as it is.
                name = name.Replace("." + str2, "_" + str2 + "_status");
            }
            if (resultFileName != "'") resultFileName = resultFileName + " , ";
            resultFileName = resultFileName + HttpUtility.JavaScriptStringEncode(name);
        }
        return resultFileName + "'";
    }

    /// <summary>
    /// Returns the attachments whose AllowDisplay must be saved, chosen by the numeric objecttype:
    /// 9, 13 or any other. Other types, and a missing objecttype, return the uploaded list
    /// unchanged.
    /// </summary>
    private List<Attachment> businessLogic1(List<Attachment> UploadedAttachment, long refOID)
    {
        List<Attachment> modifiedList = new List<norviNia.Core.Meta.Objects.Attachment>();
        if (Request.QueryString["objecttype"] != null)
        {
            long num = long.Parse(Request.QueryString["objecttype"]);
            // For type 9 every uploaded attachment is set to 2, and existing ones under the same
            // parent are loaded and raised from 0 to 2.
            if (num == 9)
            {
                foreach (Attachment objAttach in UploadedAttachment)
                {
                    objAttach.AllowDisplay = (short)2;
                    modifiedList.Add(objAttach);
                }
                // A refOID of -1 skips the lookup of existing attachments.
                if (refOID != -1L)
                {
                    List<Attachment> ExistingAttachments = AttachmentDataAccess.Instance.GetObjectsByParent((ObjectType)num, refOID, false);
                    if (ExistingAttachments != null)
                    {
                        foreach (Attachment objAttach in ExistingAttachments)
                        {
                            if (objAttach.AllowDisplay == (short)0)
                            {
                                objAttach.AllowDisplay = (short)2;
                                modifiedList.Add(objAttach);
                            }
                        }
                    }
                }
            }
            else if (num == 13)
            {
                // For type 13 the requirement is loaded first; whether it exists decides which
                // branch runs.
                Requirement requirementNumber = RequirementDataAccess.Instance.GetObjectByPrimaryKey(refOID, norviNia.Core.ObjectLinkType.Any, false);
                if (requirementNumber != null)
                {
                    foreach (Attachment objAttach in UploadedAttachment)
                    {
                        objAttach.AllowDisplay = (short)2;
                        modifiedList.Add(objAttach);
                    }
                    List<Attachment> ExistingAttachments = AttachmentDataAccess.Instance.GetObjectsByParent((ObjectType)num, refOID, false);
                    if (ExistingAttachments != null)
                    {
                        foreach (Attachment objAttach in ExistingAttachments)
                        {
                            if (objAttach.AllowDisplay == (short)0)
                            {
                                objAttach.AllowDisplay = (short)2;
                                modifiedList.Add(objAttach);
                            }
                        }
                    }
                    // SIP requirements with a parent project also open up that project's hidden
                    // attachments, which are queried with object type 13 and the project id.
                    if (requirementNumber.ReqType == ReqType.SIP && requirementNumber.ParentProject > 0L)
                    {
                        Project objProject = ProjectDataAccess.Instance.GetObjectByPrimaryKey(requirementNumber.ParentProject, false);
                        if (objProject != null)
                        {
                            List<Attachment> ExistingParentAttachments = AttachmentDataAccess.Instance.GetObjectsByParent((ObjectType)num, requirementNumber.ParentProject, false);
                            if (ExistingParentAttachments != null)
                            {
                                foreach (Attachment objAttach in ExistingParentAttachments)
                                {
                                    if (objAttach.AllowDisplay == (short)0)
                                    {
                                        // A positive project SIPFeature wins. For example,
                                        // SIPFeature 3 sets each hidden attachment to 3, and
                                        // SIPFeature 0 uses the requirement's SIPVisible instead.
                                        if (objProject.SIPFeature > 0)
                                            objAttach.AllowDisplay = (short)objProject.SIPFeature;
                                        else
                                            objAttach.AllowDisplay = (short)requirementNumber.SIPVisible;
                                        modifiedList.Add(objAttach);
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    // When the requirement is not found, the uploaded list itself is returned with
                    // its flags unchanged. Existing hidden attachments are appended to that same
                    // list instance, so the caller's list grows too.
                    modifiedList = UploadedAttachment;
                    List<Attachment> ExistingAttachments = AttachmentDataAccess.Instance.GetObjectsByParent((ObjectType)num, refOID, false);
                    if (ExistingAttachments != null)
                    {
                        foreach (Attachment objAttach in ExistingAttachments)
                        {
                            if (objAttach.AllowDisplay == (short)0)
                            {
                                objAttach.AllowDisplay = (short)2;
                                modifiedList.Add(objAttach);
                            }
                        }
                    }
                }
            }
            else
            {
                modifiedList = UploadedAttachment;
            }
        }
        else
        {
            modifiedList = UploadedAttachment;
        }
        return modifiedList;
    }


}
