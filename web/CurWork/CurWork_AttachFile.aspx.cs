/*
 * Lists the attachments of one work item assignment, works out for each file whether the current
 * user may delete, edit or view it, and handles deleting and downloading them. Page_Load runs on
 * every request, before the click handlers, so it fills AssignOID, UserOID, ReadOnly, SecrecyLevel
 * and WkItem, which DataListBind and the handlers then read. DataListBind builds a DataTable with
 * one row per file, holding the flags as "true"/"false" strings, and binds it to DataList1.
 * btnDelete_Click re-checks the same delete rule on the server before removing checked files, and
 * every handler finishes by rebinding the list.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Collections.Generic;
using norviNia.Web.Common.SysBizInfo;
using norviNia.Web.Common;
using norviNia.Web.Business.FileOperation;
using norviNia.Core.Meta.Objects;
using norviNia.Core.Meta;
using norviNia.Utility;
using norviNia.Web.Business.CurWork;
using norviNia.Web.Business.Console;
using norviNia.Core.Engine.EAPI;

public class CurWork_AttachFile : BasePage,  System.Web.SessionState.IRequiresSessionState
{
    /// <summary>
    /// Hidden inputs that carry ReadOnly, SecrecyLevel and AssignOID to the browser; only the two
    /// set inside the !IsPostBack block are refreshed on first load.
    /// </summary>
    protected HtmlInputHidden txtReadOnly;
    protected HtmlInputHidden txtSecrecyLevel;
    protected HtmlInputHidden txtAssignOID;
    protected ImageButton btnref;
    protected ImageButton btnAdd;
    protected ImageButton btnDelete;
    protected DataList DataList1;
    protected HtmlForm form1;

    /// <summary>
    /// Shared business object used to load the work item, its attachments and trace entries, and to
    /// delete attachments.
    /// </summary>
    private HandlerBll hdbll = new HandlerBll();
    protected long AssignOID;
    protected long UserOID;
    protected WorkItem WkItem;
    /// <summary>
    /// Compared only against the literal "true"; any other value counts as editable.
    /// </summary>
    protected string ReadOnly;
    protected string SecrecyLevel;
    protected new System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return (System.Web.Profile.DefaultProfile)Context.Profile;
        }
    }
    protected new ASP.global_asax ApplicationInstance
    {
        get
        {
            return ((ASP.global_asax)(this.Context.ApplicationInstance));
        }
    }

    /// <summary>
    /// Supplies DeleteFiles to hdbll.DelAttachedFile in btnDelete_Click.
    /// </summary>
    FileWrite fw = new norviNia.Web.Business.FileOperation.FileWrite();
    /// <summary>
    /// Copied from SysBizString on every load; not otherwise used in this class.
    /// </summary>
    protected int windefw;
    protected int windefh;
    /// <summary>
    /// 页面载入
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void Page_Load(object sender, EventArgs e)
    {
        //清理浏览器缓存
        Response.Cache.SetExpires(DateTime.Now);
        // Disables caching so a refresh after upload or delete always shows the current list.
        Response.Cache.SetCacheability(HttpCacheability.NoCache);

        //获取传入值
        AssignOID = Convert.ToInt64(Request["AssignOID"].ToString());
        // The user id comes through GetParaValueAndJudgeOpenWin rather than Request directly.
        UserOID = Convert.ToInt64(GetParaValueAndJudgeOpenWin("UserOid"));
        // The ReadOnly parameter must be present, because ToString on a missing value throws.
        ReadOnly = Request["ReadOnly"].ToString();
        SysBizString sysbizstring = SysBizString.Instance;
        windefw = sysbizstring.attachwindefw;
        windefh = sysbizstring.attachwindefh; 
        //初始化工作项
        WkItem = hdbll.GetWorkItem(AssignOID, false, true, false);
        //非本工作项的办理人只能查看附件
        if (WkItem.PerformerOID != UserOID)
        {
            // Whatever the request says, a user who is not the performer of this work item can
            // only view.
            ReadOnly = "true";
        }

        // 获取密级
        if (null == Request["SecrecyLevel"])
        {
            // Without a SecrecyLevel parameter the level defaults to Normal, which makes
            // GetVisible return true.
            SecrecyLevel = BusinessSecrecyLevel.Normal.ToString();
        }
        else
        {
            SecrecyLevel = Request.QueryString["SecrecyLevel"];
        }

        this.txtSecrecyLevel.Value = SecrecyLevel;
        // Registered on every request, postbacks included, so the client function exists whatever
        // event is handled.
        ClientScript.RegisterClientScriptBlock(GetType(), "jsAttachTypeClientFunction", AttachTypes.Instance.GetClientFunctionJS(true));
        //页面回调
        if (!IsPostBack)
        {

            //判断是否退回和已办理环节的附件是否能编辑
            if (ReadOnly == "true")
            {
                // Read-only hides both Add and Delete.
                btnAdd.Visible = false;
                btnDelete.Visible = false;
            }
            //判断是否已完成
            if (WkItem.ProcState != ProcessState.Active)
            {
                // A process that is no longer Active also hides both buttons, even for the
                // performer.
                btnAdd.Visible = false;
                btnDelete.Visible = false;
            }
            else
            {
                // 当为业务办理附件上传方式为实例时，无法在各个环节进行添加
                if(WkItem.BizOID > 0 && WkItem.AttachUploadMode == 0)
                {
                    // Only Add is hidden here; Delete stays visible and each row's DeleteFlag
                    // decides what can go.
                    btnAdd.Visible = false;
                }
            }

            this.txtReadOnly.Value = ReadOnly;
            this.txtAssignOID.Value = AssignOID.ToString();

            if (!IsPostBack)
            {
                DataListBind();
            }
        }
    }
    /// <summary>
    /// 是否显示密级
    /// </summary>
    /// <returns></returns>
    protected bool GetVisible()
    {

        // True only when SecrecyLevel equals the Normal name; DataListBind writes this into each
        // row's SecrecyLevel column.
        if (SecrecyLevel == BusinessSecrecyLevel.Normal.ToString())
        {
            return true;
        }
        else
        {
            return false;
        }

    }
    /// <summary>
    /// 绑定DataList
    /// </summary>
    private void DataListBind()
    {
        // Each file yields one row; the columns below are the fields the DataList template binds
        // to.
        AttachedFileList files = hdbll.GetActAttachedFiles(AssignOID);
        DataTable dt = new DataTable();
        dt.Columns.Add(new DataColumn("XH", Type.GetType("System.Int32")));
        dt.Columns.Add(new DataColumn("OID", Type.GetType("System.Int64")));
        dt.Columns.Add(new DataColumn("Title", Type.GetType("System.String")));
        dt.Columns.Add(new DataColumn("UploadUser", Type.GetType("System.String")));
        dt.Columns.Add(new DataColumn("UploadUserDept", Type.GetType("System.String")));
        dt.Columns.Add(new DataColumn("Type", Type.GetType("System.String")));
        dt.Columns.Add(new DataColumn("img", Type.GetType("System.String")));
        dt.Columns.Add(new DataColumn("DeleteFlag", Type.GetType("System.String")));
        dt.Columns.Add(new DataColumn("ViewFlag", Type.GetType("System.String")));
        dt.Columns.Add(new DataColumn("UploadTime", Type.GetType("System.String")));
        dt.Columns.Add(new DataColumn("SecrecyLevel", Type.GetType("System.Boolean")));
        dt.Columns.Add(new DataColumn("Ext", Type.GetType("System.String")));
        dt.Columns.Add(new DataColumn("UploadAssignOID", Type.GetType("System.Int64")));
        dt.Columns.Add(new DataColumn("ReadOnly", Type.GetType("System.String")));
        dt.Columns.Add(new DataColumn("FileSize", Type.GetType("System.String")));
        dt.Columns.Add(new DataColumn("imgdisabled", Type.GetType("System.String")));
        dt.Columns.Add(new DataColumn("TypeDesc", Type.GetType("System.String")));
        // Filled lazily at most once per bind, then reused for every file in the view-restriction
        // branch.
        List<long> postoids = null;
        // Department of the current performer's post, used in the containment checks for the
        // performer case.
        long DeptOid = PostBll.GetDeptOIDByPostOID(WkItem.PerformerPostOID);
        // Trace entries are loaded only when a file needs the non-performer rule.
        TraceEntryList als = null;
        // Zero-based row number written to XH.
        int i = 0;
        foreach (AttachedFile file in files)
        {
            // Attachment type chosen by file extension; it supplies the type code, icons and
            // description.
            AttachType attachstyle = AttachTypes.Instance[file.FileExt];
            DataRow dr = dt.NewRow();
            dr["XH"] = i;
            dr["OID"] = file.OID;
            dr["Type"] = ((int)attachstyle.FileType).ToString();
            dr["Title"] = file.Title;
            dr["Ext"] = file.FileExt;
            dr["UploadAssignOID"] = file.UploadAssignOID;
            dr["UploadUser"] = UserBll.GetUserCNNameByOid(file.UploadUserOID);
            // The ".." prefix makes the image path relative to the parent folder.
            dr["img"] = ".." + attachstyle.SmallImageURL;
            dr["imgdisabled"] = ".." + attachstyle.DisabledImageURL;
            dr["UploadTime"] = file.UploadTime.ToString("yyyy-MM-dd HH:mm:ss");
            if (WkItem.BizOID > 0)
            {
                // For business workflows the upload activity name is appended to the same field
                // after a line-break entity.
                dr["UploadTime"] = dr["UploadTime"].ToString() + string.Format("&#13【上传环节】：{0}", file.UploadActivityName);
            }
            // Size is read from the file's stored path and formatted in KB.
            dr["FileSize"] = string.Format("{0}", norviNia.Utility.BaseHelper.FormatFileSizeInKB(NewAssistant.GetActivityAttachFilePathName(file)));
            dr["TypeDesc"] = attachstyle.Title2;
            // Read-only or an inactive process makes every row read-only and undeletable.
            if (ReadOnly == "true" || WkItem.ProcState != ProcessState.Active)
            {
                dr["ReadOnly"] = "true";
                dr["DeleteFlag"] = "false";
            }
            else
            {
                //自由流程&在ApplicationStartup.xml配置中配置删除当前环节上传的附件&附件上传环节为实例模式、&删除规则为 上传附件的环节
                if (file.UploadAssignOID == AssignOID ||
                    (WkItem.BizOID <= 0 && NewAssistant.ParseConfigBoolean("CanDelAllAttach", false)) ||
                    (WkItem.BizOID > 0 && WkItem.AttachDeleteMode == 1)
                    )
                {
                    dr["DeleteFlag"] = "true";
                }
                else
                {
                    dr["DeleteFlag"] = "false";

                }

                // Because && binds tighter than ||, this is: uploaded here, or free flow (BizOID
                // <= 0), or business flow with AttachEditMode 1.
                if (file.UploadAssignOID == AssignOID || WkItem.BizOID <= 0 ||
                WkItem.BizOID > 0 && WkItem.AttachEditMode == 1)//允许编辑先上传的附件,附件编辑规则不为环节单编辑模式
                {
                    dr["ReadOnly"] = "false";
                }
                else
                {
                    dr["ReadOnly"] = "true";
                }
            }

            dr["SecrecyLevel"] = GetVisible();
            // Visible by default; only the restriction block below can set it to "false".
            dr["ViewFlag"] = "true";

            long uploadUserDeptOid = PostBll.GetDeptOIDByPostOID(file.UploadUserPostOID);
            dr["UploadUserDept"] = DepBll.GetDeptNameByOID(uploadUserDeptOid);

            // 自由流程下配置 ApplicationStartup.xml 的 ApplyAttachRestrictionOnFreeFlow
            if (NewAssistant.ParseConfigBoolean("ApplyAttachRestrictionOnFreeFlow", false)
                && WkItem.BizOID == 0 && WkItem.InitiatorOID != UserOID
                )
            {
                // For the current performer, a file stays visible if the initiator uploaded it, it
                // came from the same post, or one department contains the other in either
                // direction.
                if (WkItem.PerformerOID == UserOID) // 当前环节为本人办理
                {
                    if (WkItem.InitiatorOID == file.UploadUserOID)  //发起人上传的附件
                    {
                        dr["ViewFlag"] = "true";
                    }
                    else if (WkItem.PerformerPostOID == file.UploadUserPostOID) //同当前办理岗位上传的附件
                    {
                        dr["ViewFlag"] = "true";
                    }
                    else if (DepBll.JudgeInclude(DeptOid, uploadUserDeptOid) == 1 || DepBll.JudgeInclude(uploadUserDeptOid, DeptOid) == 1)
                    {
                        dr["ViewFlag"] = "true";
                    }
                    else
                    {
                        dr["ViewFlag"] = "false";
                    }
                }
                else //非本人办理的，附件权限按照本人有办理或委托过的环节的附件权限
                {
                    // Collects each distinct post this user has performed in the process's traces.
                    if (postoids == null)
                    {
                        postoids = new List<long>();
                        if (als == null)
                        {
                            als = hdbll.gettrances(WkItem.ProcessOID, false);
                        }
                        foreach (TraceEntry al in als)
                        {
                            if (al.PerformerOID == UserOID)
                            {
                                if (!postoids.Contains(al.PerformerPostOID))
                                {
                                    postoids.Add(al.PerformerPostOID);
                                }
                            }
                        }
                    }
                    // If the user has no such posts the loop does not run and ViewFlag keeps its
                    // default "true".
                    foreach (long preformerpostoid in postoids)
                    {
                        long prefromerdeptoid = PostBll.GetDeptOIDByPostOID(preformerpostoid);
                        // The initiator and same-post tests do not depend on the loop post, so
                        // once true they stay true for every iteration.
                        if (WkItem.InitiatorOID == file.UploadUserOID)//发起人上传的附件
                        {
                            dr["ViewFlag"] = "true";
                        }
                        else if (WkItem.PerformerPostOID == file.UploadUserPostOID)//同当前办理岗位上传的附件
                        {
                            dr["ViewFlag"] = "true";
                        }
                        else
                        {
                            // Stops at the first post whose department contains, or is contained
                            // by, the uploader's department; if none matches, the last iteration
                            // leaves "false".
                            if (DepBll.JudgeInclude(uploadUserDeptOid, prefromerdeptoid) == 1 || DepBll.JudgeInclude(prefromerdeptoid, uploadUserDeptOid) == 1)
                            {
                                dr["ViewFlag"] = "true";
                                break;
                            }
                            else
                            {
                                dr["ViewFlag"] = "false";

                            }
                        }
                    }
                }
            }
            dt.Rows.Add(dr);
            i++;
        }
        this.DataList1.DataSource = dt;
        DataList1.DataBind();
        // Passes the total file count to the client function SetParentAttCount; files with
        // ViewFlag "false" are still counted.
        ClientScript.RegisterStartupScript(this.GetType(), "SetParentAttCount", "SetParentAttCount('" + files.Count.ToString() + "')", true);
    }
    /// <summary>
    /// 点击删除后事件
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btnDelete_Click(object sender, ImageClickEventArgs e)
    {
        // Server-side guard, because a postback can reach this handler even when the button was
        // hidden.
        if (WkItem.ProcState != ProcessState.Active || ReadOnly == "true")
        {
            ShowMessageBox("此工作项已不可编辑。");
            DataListBind();
            return;
        }
        string ErrFiles = "";
        // Only items whose checkbox is ticked are processed; the OID and name are read back from
        // labels in each item.
        foreach (DataListItem dli in this.DataList1.Items)
        {
            CheckBox cb = (CheckBox)dli.FindControl("chkActualPost");
            if (cb.Checked)
            {
                long fidelOID = long.Parse(((Label)dli.FindControl("lbAttachOID")).Text);
                string fidelName = ((Label)dli.FindControl("lbAttachName")).Text;
                AttachedFile file = hdbll.GetActAttachedFile(fidelOID);
                // A file already deleted elsewhere is reported, and the remaining selections are
                // still processed.
                if (file == null)
                {
                    ErrFiles += string.Format("\r\n【{0}】：已不存在", fidelName);
                    continue;
                }
                //自由流程&在ApplicationStartup.xml配置中配置删除当前环节上传的附件&附件上传环节为实例模式、&删除规则为 上传附件的环节
                if (file.UploadAssignOID == AssignOID ||
                    (WkItem.BizOID <= 0 && NewAssistant.ParseConfigBoolean("CanDelAllAttach", false)) ||
                    (WkItem.BizOID > 0 && WkItem.AttachDeleteMode == 1)
                    )
                {
                    // On the first failed delete the business error is recorded and the remaining
                    // selections are skipped.
                    if (!hdbll.DelAttachedFile(AssignOID, fidelOID, fw.DeleteFiles))
                    {
                        ErrFiles += string.Format("\r\n【{0}】：{1}", fidelName, hdbll.Error);
                        break;
                    }
                }
                else
                {
                    // Files that fail the delete rule are reported as forbidden, not deleted.
                    ErrFiles += string.Format("\r\n【{0}】：禁止删除", fidelName);
                }
            }
        }
        if (ErrFiles != "")
        {
            ShowMessageBox("删除失败：" + ErrFiles);
        }
        // Rebinds whether or not errors occurred, so the list reflects what was actually deleted.
        DataListBind();
    }

    /// <summary>
    /// Only rebinds the list.
    /// </summary>
    protected void btnAdd_Click(object sender, ImageClickEventArgs e)
    {
        DataListBind();
    }
    protected void btnref_Click(object sender, ImageClickEventArgs e)
    {
        DataListBind();
    }

    protected void DataList1_ItemDataBound(object sender, DataListItemEventArgs e)
    {

        // The item's DataKeys value decides the panel: "true" shows Panel1, anything else shows
        // Panel2.
        string tmp = DataList1.DataKeys[e.Item.ItemIndex].ToString();
        if (tmp == "true")
        {
            ((Panel)e.Item.FindControl("Panel1")).Visible = true;
            ((Panel)e.Item.FindControl("Panel2")).Visible = false;
        }
        else
        {
            ((Panel)e.Item.FindControl("Panel1")).Visible = false;
            ((Panel)e.Item.FindControl("Panel2")).Visible = true;
        }
    }
    protected void DataList1_ItemCommand(object source, DataListCommandEventArgs e)
    {

        if (e.CommandName.ToString() == "Download")
        {
            // The command argument is the attachment OID; its stored path is resolved and passed
            // to DownLoadExpFile.
            long OID = long.Parse(e.CommandArgument.ToString());
            AttachedFile attachedFile = hdbll.GetActAttachedFile(OID);
            CurWorkBll curworkBll = new CurWorkBll();
            string FileUrlName = NewAssistant.GetActivityAttachFilePathName(attachedFile);

            DownLoadExpFile(FileUrlName);
        }
    }
}
