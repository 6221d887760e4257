/*
 * Shows one text attachment of a work assignment in a textarea and lets the user edit and save it
 * when allowed. Page_Load runs on every request: it reads AssignOID and FileOID and loads the
 * attachment record, which btnSave_Click needs on postbacks. On the first request it also decides
 * read-only mode from the query string, the file type, the work item's state and the edit lock
 * taken through HandlerBll.EditAttach, then reads the file into txtCont and the hidden copy
 * hidtxtCont. The client later calls EndEditAttachedFile with the hidden OIDs to release the lock,
 * which is why needEndEdit is set only when this user holds it.
 */
using System;
using System.Configuration;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.IO;
using System.Text;

using Ajax;

using norviNia.Core;
using norviNia.Core.Database;
using norviNia.Core.Utility;
using norviNia.Core.Meta;
using norviNia.Core.Meta.Objects;
using norviNia.Web.Common;
using norviNia.Web.Common.SysBizInfo;
using norviNia.Web.Business.Console;
using norviNia.Web.Business.CurWork;
using norviNia.Web.Business.FileOperation;
using norviNia.Core.Engine;
using norviNia.Core.Engine.EAPI;

public class CurWork_ShowEditTxt : BasePage, System.Web.SessionState.IRequiresSessionState
{
    protected HiddenField hdAssignOID;
    protected HiddenField hdFileOID;
    protected Button btnSave;
    protected Button btnClose;
    protected Label TipInfo1;
    protected HtmlTextArea txtCont;
    protected HtmlTextArea hidtxtCont;
    protected HtmlForm form1;

    /// <summary>
    /// Page state exposed as strings; readOnly and needEndEdit hold the text "true" or "false", and
    /// all checks compare against the exact text "true".
    /// </summary>
    protected string editingUserName = "";
    protected string secrecyLevel = "";
    protected string readOnly = "true";
    protected string needEndEdit = "false";
    protected string tipstr = "&nbsp;";

    protected new System.Web.Profile.DefaultProfile Profile
    {
        get { return (System.Web.Profile.DefaultProfile)((HttpContext)Context).Profile; }
    }

    protected new ASP.global_asax ApplicationInstance
    {
        get { return (ASP.global_asax)((HttpContext)Context).ApplicationInstance; }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        this.Response.Cache.SetExpires(DateTime.Now);

        Ajax.Utility.RegisterTypeForAjax(typeof(CurWork_ShowEditTxt));
        SysBizString sbs = SysBizString.Instance;

        // These values are parsed again on every request, including postbacks. A missing or
        // non-numeric value leaves 0, which the check below rejects.
        Int64.TryParse(Request["AssignOID"], out this.AssignOID);
        Int64.TryParse(Request["FileOID"], out this.FileOID);
        // Appending "" turns a missing parameter into "", and that falls back to "true". Any other
        // value except "true", such as "no", is treated as editable.
        this.readOnly = Request["ReadOnly"] + "";
        this.readOnly = this.readOnly.ToLower().Trim();
        if (this.readOnly == "")
        {
            this.readOnly = "true";
        }
        long curUserOID = Convert.ToInt64(this.GetParaValueAndJudgeOpenWin("UserOid"));
        this.secrecyLevel = Request.QueryString["SecrecyLevel"] + "";
        this.secrecyLevel = this.secrecyLevel.Trim();
        if (this.secrecyLevel == "")
        {
            this.secrecyLevel = BusinessSecrecyLevel.Normal.ToString();
        }

        this.uisource = Request.QueryString["source"] + "";
        this.uisource = this.uisource.Trim().ToLower();

        if (this.AssignOID <= 0 || this.FileOID <= 0)
        {
            NewAssistant.ClearResponseAndShowError(Response, null);
            return;
        }

        this.hdAssignOID.Value = this.AssignOID.ToString();
        this.hdFileOID.Value = this.FileOID.ToString();

        HandlerBll handlerBLL = new HandlerBll();
        this.attachFile = handlerBLL.GetActAttachedFile(this.FileOID);
        if (this.attachFile == null)
        {
            NewAssistant.ClearResponseAndShowError(Response, handlerBLL.Error);
            return;
        }

        // The attach type is looked up by file extension. AlwaysReadOnly overrides every request
        // parameter before any permission check runs.
        AttachType at = AttachTypes.Instance[this.attachFile.FileExt];
        if (at.AlwaysReadOnly)
        {
            this.readOnly = "true";
            this.needEndEdit = "false";
        }

        if (!IsPostBack)
        {
            WorkItem wi;
            // The extra permission checks run only when "oldui" is absent. With "oldui" present,
            // the ReadOnly parameter is used as given.
            if (Request.QueryString["oldui"] == null)
            {
                //新界面模式，附件查看和编辑需要进一步检验权限
                wi = handlerBLL.GetWorkItem(this.AssignOID, false, false, false);
                if (wi == null)
                {
                    NewAssistant.ClearResponseAndShowError(Response, handlerBLL.Error);
                    return;
                }

                // Requests from the work-item view must come from the assignment's performer, even
                // when they are read-only.
                if (uisource == "wkitem" && wi.PerformerOID != NewAssistant.CurrentUserOID)
                {
                    NewAssistant.ClearResponseAndShowError(Response, "非法访问。");
                    return;
                }

                if (this.readOnly != "true")
                {
                    // Write access needs all of these to hold: source "wkitem", the current user
                    // as performer, process and activity both Running, and the assignment New or
                    // Actived. If any one fails, the page drops to read-only without showing an
                    // error.
                    if (uisource != "wkitem"
                        || wi.PerformerOID != NewAssistant.CurrentUserOID
                        || wi.ProcState != ProcessState.Running
                        || wi.ActState != ActivityState.Running
                        || (wi.State != AssignmentState.New && wi.State != AssignmentState.Actived)
                        )
                    {
                        this.readOnly = "true";
                        this.needEndEdit = "false";
                    }
                }
            }

            // A secrecy level other than "Normal" also forces read-only, even when editing was
            // allowed above.
            if (this.readOnly == "true" || this.secrecyLevel != "Normal")
            {
                if (this.attachFile == null)
                {
                    this.secrecyLevel = "A";
                    ShowMessageBox(handlerBLL.Error);
                    return;
                }

                this.btnSave.Visible = false;
                this.txtCont.Attributes["readonly"] = "readonly";
            }
            else
            {
                // EditAttach returns -1 on failure; otherwise it returns the OID of the user
                // holding the edit. It takes attachFile by ref, so the record used below may be
                // replaced.
                Int64 x = handlerBLL.EditAttach(this.AssignOID, this.FileOID, ref this.attachFile);
                if (x == -1)
                {
                    this.secrecyLevel = "A";
                    ShowMessageBox(handlerBLL.Error);
                    return;
                }
                else if (x != curUserOID)
                {

                    //--- 若已知处于编辑状态，则强制设置为只读
                    this.editingUserName = norviNia.Web.Business.Console.UserBll.GetUserCNNameByOid(x);
                    this.btnSave.Text = this.editingUserName + "正在编辑";
                    this.btnSave.Enabled = false;
                    this.txtCont.Attributes["readonly"] = "readonly";


                }
                else
                {
                    // Only the lock holder is told to release the lock when the page closes.
                    needEndEdit = "true";
                }
            }

            //--- 开始加载附件
            CurWorkBll curWorkBll = new CurWorkBll();
            string _viewFilePathName = NewAssistant.GetActivityAttachFilePathName(this.attachFile);
            if (File.Exists(_viewFilePathName))
            {
                StreamReader sreader = null;
                try
                {
                    // Encoding.Default matches the encoding btnSave_Click uses to write the file,
                    // so the text round-trips. A read error is swallowed and leaves the textarea
                    // empty.
                    sreader = new StreamReader(_viewFilePathName, Encoding.Default);
                    string fcont = sreader.ReadToEnd();
                    this.txtCont.Value = fcont;
                    // hidtxtCont keeps the last loaded or saved text next to the editable copy.
                    this.hidtxtCont.Value = this.txtCont.Value;
                }
                catch
                {
                }
                finally
                {
                    if (sreader != null)
                    {
                        sreader.Close();
                    }
                }
            }
            else
            {
                ShowMessageBox("该文件在服务器上不存在！");
                return;
            }
        }

        if (this.readOnly != "true" && Request.QueryString["multip"] == "1")
        {
            // Appending "" gives an empty tip if the JointExamActionTip app setting is absent.
            this.tipstr = ConfigurationManager.AppSettings["JointExamActionTip"] + "";
        }
    }

    protected void btnSave_Click(object sender, EventArgs e)
    {
        try
        {
             // The textarea text is encoded with Encoding.Default and named Title + FileExt.
             // SaveAttach then writes it through the FileWrite.SaveFile delegate.
             FileWrite fwrite = new FileWrite
            (Encoding.Default.GetBytes(this.txtCont.Value.ToString()),
             this.attachFile.Title + this.attachFile.FileExt);

            HandlerBll curwork = new HandlerBll();
            if (!curwork.SaveAttach(this.AssignOID, this.attachFile, new SaveFileDelegate(fwrite.SaveFile)))
            {
                // When SaveAttach returns false, its Error text is shown and hidtxtCont keeps the
                // older content.
                this.TipInfo1.Text = curwork.Error;
            }
            else
            {
                this.TipInfo1.Text = "保存成功！";
                this.hidtxtCont.Value = this.txtCont.Value;
            }
        }
        catch (Exception ex)
        {
            TipInfo1.Text = ex.Message;
        }
    }

    /// <summary>
    /// Called from the client with read/write session access. The ids come as strings, and any
    /// non-positive or unparsable id makes the call do nothing.
    /// </summary>
    [Ajax.AjaxMethod(Ajax.HttpSessionStateRequirement.ReadWrite)]
    public void EndEditAttachedFile(string aoids, string foids)
    {
        Int64 aoid;
        Int64.TryParse(aoids, out aoid);
        Int64 foid;
        Int64.TryParse(foids, out foid);

        if (aoid > 0 && foid > 0)
        {
            HandlerBll work = new HandlerBll();
            work.EndEditAttach(aoid, foid);
        }
    }

    /// <summary>
    /// These fields do not survive between requests; Page_Load fills them again each time before
    /// any event handler runs.
    /// </summary>
    protected Int64 AssignOID;
    protected Int64 FileOID;

    protected AttachedFile attachFile;

    protected string uisource;
}
