/*
 * Lets a user start a downstream business from a parent process that has already finished,
 * optionally carrying over the parent's attachments. On the first request, Page_Load checks the
 * parent through hdbll and resolves the operator's user and post. It also fills the attachment
 * checkbox list and the downstream-business dropdown, whose item values encode each business's
 * first-step participant setup. ddlSubBizs_SelectedIndexChanged decodes that value to set up the
 * initiator picker, and lnkbtnSTUser_Click stores the picked user and post in txtSTUser.
 * btnOK_Click then checks archive status and calls hdbll.NewBiz. Between requests, state lives in
 * ViewState-backed properties and two session keys that the client-side pickers read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using norviNia.Core.Meta.Objects;
using norviNia.Web.Common;
using System.Data.Common;
using norviNia.Core.Database;
using norviNia.Core.Meta;
using norviNia.Web.Business.CurWork;

public partial class CurWork_subproc : BasePage, System.Web.SessionState.IRequiresSessionState
{
    /// <summary>
    /// Style fragment for the markup, recomputed on every request: empty when there are no
    /// attachment items, otherwise " height: 100%;".
    /// </summary>
    protected string tbHeight;
    /// <summary>
    /// CSS display value for the existing-child-process link: "none" when FromFinish is 1,
    /// otherwise "block".
    /// </summary>
    protected string hlExistsDisplay;

    /// <summary>
    /// Kept in ViewState so postbacks keep it. It stays 0 unless Page_Load accepted the parent,
    /// that is, found it, saw downstream businesses and saw the Finished state.
    /// </summary>
    protected long ParentProcessOID 
    {
        get
        {
            if (ViewState["ParentProcessOID"] == null) return 0;
            return (long)ViewState["ParentProcessOID"];
        }
        set
        {
            ViewState["ParentProcessOID"] = value;
        }
    }
    /// <summary>
    /// Copied onto every ProcessAttachedFile built in btnOK_Click; DateTime.MinValue when never
    /// set.
    /// </summary>
    protected DateTime ParentProcessStartTime
    {
        get
        {
            if (ViewState["ParentProcessStartTime"] == null) return DateTime.MinValue;
            return (DateTime)ViewState["ParentProcessStartTime"];
        }
        set
        {
            ViewState["ParentProcessStartTime"] = value;
        }
    }
    protected DateTime ParentProcessEndTime
    {
        get
        {
            if (ViewState["ParentProcessEndTime"] == null) return DateTime.MinValue;
            return (DateTime)ViewState["ParentProcessEndTime"];
        }
        set
        {
            ViewState["ParentProcessEndTime"] = value;
        }
    }
    /// <summary>
    /// Operator recorded on the new business: the parent's ender when the current user ended it,
    /// otherwise the current user.
    /// </summary>
    protected long OPUserOID
    {
        get
        {
            if (ViewState["OPUserOID"] == null) return 0;
            return (long)ViewState["OPUserOID"];
        }
        set
        {
            ViewState["OPUserOID"] = value;
        }
    }
    /// <summary>
    /// A value of 0 means no post is known yet; Page_Load fills it by query, and a value still not
    /// positive stops the page with an alert.
    /// </summary>
    protected long OPUserPostOID
    {
        get
        {
            if (ViewState["OPUserPostOID"] == null) return 0;
            return (long)ViewState["OPUserPostOID"];
        }
        set
        {
            ViewState["OPUserPostOID"] = value;
        }
    }
    /// <summary>
    /// Taken from the "fromfinish" query value, 0 when missing or not numeric. A value of 1 hides
    /// the existing-child link, skips the child count and makes cancel ask for confirmation.
    /// </summary>
    protected int FromFinish
    {
        get
        {
            if (ViewState["FromFinish"] == null) return 0;
            return (int)ViewState["FromFinish"];
        }
        set
        {
            ViewState["FromFinish"] = value;
        }
    }
    protected new System.Web.Profile.DefaultProfile Profile
    {
        get { return ((System.Web.Profile.DefaultProfile)(base.Context.Profile));}
    }
    protected new ASP.global_asax ApplicationInstance
    {
        get
        {
            return (ASP.global_asax)base.Context.ApplicationInstance;
        }
    }
    /// <summary>
    /// Business helper for loading the parent, its attachments and the startup instruction, and for
    /// creating the business; on failure it returns null and the page alerts its Error text.
    /// </summary>
    private HandlerBll hdbll = new HandlerBll();
    /// <summary>
    /// Each handler opens its own connection from this helper and closes it in its finally block.
    /// </summary>
    private DatabaseHelper _dbHelper = new DatabaseHelper();

    protected void Page_Load(object sender, EventArgs e)
    {
        // Disables caching so each visit rereads the parent's current state.
        Response.Cache.SetExpires(DateTime.Now);
        Response.Cache.SetCacheability(HttpCacheability.NoCache);
        if (!IsPostBack)
        {
            //复位，用于【从哪些部门选取】
            Session.Remove("selfromsomedepts.deptoids");
            // Clears dept and post id lists left by an earlier use of the page, so the pickers do
            // not offer stale choices.
            Session.Remove("selfromsomeposts.postoids");
            // OK and the initiator link stay disabled until ddlSubBizs_SelectedIndexChanged finds
            // a usable participant setup.
            btnOK.Enabled = false;
            btnCancel.OnClientClick = "return closewin(null);";
            lnkbtnSTUser.Enabled = false;

            if (!IsPostBack)
            {
                NewAssistant.initSMSAndEmailCheckBoxState(chkSendSMS, chkSendEmail, 0);
            }

            int fromFinish = 0;
            int.TryParse(Request.QueryString["fromfinish"], out fromFinish);
            this.FromFinish = fromFinish;
            //读取上游流程的信息，必须是“正常结束”
            long parentProcOID = 0;
            // A missing or non-positive parent id alerts and stops; ParentProcessOID then stays 0
            // and the controls stay disabled.
            long.TryParse(Request.QueryString["parent"], out parentProcOID);
            if (parentProcOID <= 0)
            {
                Alert("参数错误。");
                return;
            }
            Process proc = hdbll.getproc(parentProcOID);
            if (proc == null)
            {
                Alert(hdbll.Error);
                return;
            }
            // The subject is cut to 86 bytes with an ellipsis for display, while the tooltip keeps
            // the full text.
            lbParentSubject.Text = NewAssistant.ReplaceForInnerText(norviNia.Utility.BaseHelper.GetSubStringByByteLen(proc.Subject, 0, 86, "…"));
            lbParentSubject.ToolTip = proc.Subject;
            if (proc.SubBizOIDs.Count == 0)
            {
                Alert("没有设置下游业务。");
                return;
            }
            if (proc.State != ProcessState.Finished)
            {
                Alert("上游流程没有正常结束。");
                return;
            }

            ParentProcessOID = parentProcOID;
            ParentProcessStartTime = proc.StartTime;
            ParentProcessEndTime = proc.EndTime;
            // When the current user ended the parent, the ender's post is reused; otherwise post 0
            // is resolved later by the user-post query.
            if (proc.EnderOID == NewAssistant.CurrentUserOID)
            {
                OPUserOID = proc.EnderOID;
                OPUserPostOID = proc.EnderPostOID;
            }
            else
            {
                OPUserOID = NewAssistant.CurrentUserOID;
                OPUserPostOID = 0;
            }

            //流程上附加的与业务产生时点之前的附件(USEARCHIVED会有几种情况：0(使用当前),1(使用随业务产生的，且只允许删除本附件)，2(使用随业务产生的，且允许编辑本附件)
            AttachedFileList parentAttaches = hdbll.Getprcattaches(parentProcOID);
            // null signals a load failure, which differs from an empty list; an empty list only
            // hides the checkbox controls.
            if (parentAttaches == null)
            {
                Alert(hdbll.Error);
                return;
            }
            if (parentAttaches.Count == 0)
            {
                chkListAttachs.Visible = false;
                btnSelAll.Visible = false;
                btnSelNone.Visible = false;
                lbNoAttach.Visible = true;
            }
            else
            {
                chkListAttachs.Visible = true;
                btnSelAll.Visible = true;
                btnSelNone.Visible = true;
                lbNoAttach.Visible = false;
                // Each attachment becomes one checkbox whose value joins parent oid, title,
                // extension and file type with backslashes; btnOK_Click splits on backslash and
                // reads segments 0 to 2. For example, parent 42, title "plan", extension ".doc"
                // and type 1 give "42\plan\.doc\1".
                foreach (AttachedFile attach in parentAttaches)
                {
                    //先假设上游流程状态为已结束, 加载附件格式信息
                    AttachType attachType = AttachTypes.Instance[attach.FileExt];
                    ListItem itm = new ListItem();
                    string imageURL = ".." + attachType.SmallImageURL;
                    itm.Text = NewAssistant.GetAttachLabelHtml("attachlabel", imageURL, attach.Title + attach.FileExt);
                    itm.Value = string.Format("{0}\\{1}\\{2}\\{3}", parentProcOID, attach.Title, attach.FileExt, (int)attachType.FileType);
                    chkListAttachs.Items.Add(itm);
                }//for
            }//if
            // Placeholder at index 0; the handlers treat SelectedIndex <= 0 as nothing chosen, and
            // the later count check includes this item.
            ddlSubBizs.Items.Add(new ListItem("- 请选择 -", "0"));
            DbConnection dbconn = null;
            DbDataReader reader = null;
            try
            {
                // One connection and one command serve every query, so each reader is closed
                // before the next ExecuteReader on both the found and not-found paths.
                dbconn = this._dbHelper.CreateConnection();
                dbconn.Open();
                DbCommand cmd = dbconn.CreateCommand();
                //检索这些下游流程的业务名称(部门\业务名称)
                foreach (long bizoid in proc.SubBizOIDs)
                {
                    // Only businesses with state 1 are returned; others are skipped silently, so
                    // the dropdown can hold fewer entries than SubBizOIDs.
                    cmd.CommandText = string.Format("select a.name as bizname, a.definitionoid as bizdefoid, a.catalogoid as bizcatalogoid, b.oid as deptoid, b.shortname as deptname from eng_business a, eng_department b where a.departmentoid = b.oid and a.state = 1 and a.oid = {0}", bizoid);
                    reader = cmd.ExecuteReader();
                    if (reader.Read())
                    {
                        ListItem itm = new ListItem();
                        itm.Value = bizoid.ToString();
                        // Businesses under the root department show just their name; others show
                        // "dept\name".
                        if (Convert.ToInt64(reader["deptoid"].ToString()) == norviNia.Core.PublicAssistant.RootDeptOID)
                        {
                            //根构造部门，则不显示“部门\”
                            itm.Text = reader["bizname"].ToString();
                        }
                        else
                        {
                            itm.Text = string.Format("{0}\\{1}", reader["deptname"], reader["bizname"]);
                        }

                        long bizdefoid = 0;
                        // An empty definition oid leaves 0, and the item value stays the bare
                        // business oid with no comma, which the selection handler reports as
                        // having no version.
                        if (reader["bizdefoid"].ToString() != "") bizdefoid = long.Parse(reader["bizdefoid"].ToString());
                        long bizCatalogoid = long.Parse(reader["bizcatalogoid"].ToString());
                        // The reader is closed here because the reused command runs the next
                        // query.
                        reader.Close();

                        if (bizdefoid > 0)
                        {
                            //检索第一个环节的参与者类型和参与者信息(注意：多个参与者由逗号分割)
                            cmd.CommandText = string.Format("select * from eng_activitydefinition t where t.bizdefoid = {0} and t.isfirst = 1", bizdefoid);
                            reader = cmd.ExecuteReader();
                            if (reader.Read())
                            {
                                int partType = int.Parse(reader["participanttype"].ToString());
                                string dataVal = reader["participantdata"].ToString().Trim();
                                // The item value becomes
                                // "bizoid,catalog,bizdef,participantType[,participant ids...]".
                                // For example, business 7, catalog 3, definition 15, type 2 and
                                // data "100,101" give "7,3,15,2,100,101". When no first activity
                                // row exists, the value stays the bare business oid.
                                if (dataVal.Length > 0) dataVal = "," + dataVal;
                                itm.Value = string.Format("{0},{1},{2},{3}{4}", bizoid, bizCatalogoid, bizdefoid, partType, dataVal);
                            }
                            reader.Close();
                        }//if (bizdefoid > 0)
                        ddlSubBizs.Items.Add(itm);
                    }//if
                    else
                    {
                        reader.Close();
                    }
                }//foreach

                // Runs only when no post came from the parent. It takes the first of the user's
                // posts ordered by priority, skipping deleted posts and those whose underlying
                // post matches the value in the query.
                if (OPUserOID > 0 && OPUserPostOID <= 0)
                {
                    cmd.CommandText = string.Format("select a.postoid from eng_userpost a inner join eng_actualpost b on a.postoid = b.oid and   b.isdeleted = 0 and b.underlyingpostoid <> 10100 where a.useroid = {0} order by a.priority", OPUserOID);
                    reader = cmd.ExecuteReader();
                    if (reader.Read())
                    {
                        OPUserPostOID = Convert.ToInt64(reader["postoid"].ToString());
                    }
                    reader.Close();
                }

                // The child count only includes the states listed in the query; a nonzero count
                // turns the label into a link that calls the client viewlist function with the
                // parent oid.
                if (FromFinish == 0)
                {
                    //加载已经发起的子流程
                    cmd.CommandText = string.Format("select count(*) from eng_process t where t.parentprocessoid = {0} and t.state in (2, 4, 10, 14)", ParentProcessOID);
                    int childProcessCount = int.Parse(cmd.ExecuteScalar().ToString());
                    if (childProcessCount == 0)
                    {
                        hlExists.Text = "(无)";
                    }
                    else
                    {
                        hlExists.Text = string.Format("{0}个(点击查看)", childProcessCount);
                        hlExists.NavigateUrl = string.Format("javascript:viewlist({0});", ParentProcessOID);
                    }
                }

            }//try
            catch (Exception ex)
            {
                Alert(ex.Message);
                return;
            }
            finally
            {
                if (reader != null && !reader.IsClosed)
                {
                    reader.Close();
                }
                if (dbconn != null && dbconn.State == System.Data.ConnectionState.Open)
                {
                    dbconn.Close();
                }
            }

            //可用的下游业务少于2个时则提示
            if (ddlSubBizs.Items.Count < 2)
            {
                Alert("设置的下游业务全部没有启用。");
                return;
            }
            // These checks come after the database block because OPUserPostOID may only be filled
            // there.
            if (OPUserOID <= 0)
            {
                Alert("操作人未知。");
                return;
            }
            if (OPUserPostOID <= 0)
            {
                Alert("找不到操作人办公岗位。");
                return;
            }
            if (this.FromFinish == 1)
            {
                btnCancel.OnClientClick = "return closewin('确定关闭本窗口吗？');";
            }
            
        }//IsPostBack

        // Runs on every request, including postbacks; the checkbox items persist through view
        // state.
        if (chkListAttachs.Items.Count == 0)
        {
            tbHeight = "";
        }
        else
        {
            tbHeight = " height: 100%;";
        }
        if (FromFinish == 1)
        {
            this.hlExistsDisplay = "none";
        }
        else
        {
            this.hlExistsDisplay = "block";
        }
    }

    protected void lnkbtnSTUser_Click(object sender, EventArgs e)
    {
        if (ddlSubBizs.SelectedIndex <= 0)
        {
            Alert("请先选择下游业务。");
            return;
        }
        // Appending "" turns a missing form field into an empty string before Trim.
        string selUserPostOIDS = Request.Form["fieldArg"] + "";
        selUserPostOIDS = selUserPostOIDS.Trim();
        if (selUserPostOIDS == "")
        {
            Alert("没有选取任何用户。");
            return;
        }
        string[] goal = selUserPostOIDS.Split(',');
        long userOID = long.Parse(goal[0]);
        long postOID = long.Parse(goal[1]);
        string userNameAndPostName = goal[2];
        if (userNameAndPostName.IndexOf("\\") < 0)
        {
            norviNia.Core.PublicAssistant.asDeptPostUserInfo deptPostUserInfo = norviNia.Core.PublicAssistant.GetDeptPostUserInfo(userOID, postOID, false);
            userNameAndPostName = string.Format("{0}\\{1}({2})", deptPostUserInfo.postDeptPath, deptPostUserInfo.userName, deptPostUserInfo.postName);
        }
        txtSTUser.Text = string.Format("{0},{1}", userOID, postOID);
        lnkbtnSTUser.Text = userNameAndPostName;
        lnkbtnSTUser.ToolTip = "点击重新选取人员";
    }

    /// <summary>
    /// Selection changes are made server-side and take effect on the re-rendered list.
    /// </summary>
    protected void btnSelAll_Click(object sender, EventArgs e)
    {
        foreach (ListItem itm in chkListAttachs.Items)
        {
            itm.Selected = true;
        }
    }

    protected void btnSelNone_Click(object sender, EventArgs e)
    {
        foreach (ListItem itm in chkListAttachs.Items)
        {
            itm.Selected = false;
        }
    }

    protected void btnOK_Click(object sender, EventArgs e)
    {
        txtNewSubject.Text = txtNewSubject.Text.Trim();
        if (ddlSubBizs.SelectedIndex <= 0)
        {
            Alert("请先选择下游业务。");
            return;
        }
        // A comma is required at a position greater than 0, so a value like ",12" is rejected
        // before parsing.
        if (txtSTUser.Text == "" || txtSTUser.Text.IndexOf(",") <= 0)
        {
            Alert("请选取发起人。");
            return;
        }

        long initPosUserOID = 0;
        long initPostOID = 0;
        string[] vs = txtSTUser.Text.Split(',');
        long.TryParse(vs[0], out initPosUserOID);
        long.TryParse(vs[1], out initPostOID);
        // TryParse leaves 0 on bad text, so an invalid user or post stops here.
        if (initPosUserOID <= 0 || initPostOID <= 0)
        {
            Alert("选取的用户无效。");
            return;
        }

        string newBizSubject = txtNewSubject.Text;
        // An empty subject falls back to the dropdown text of the chosen business.
        if (newBizSubject == "")
        {
            newBizSubject = ddlSubBizs.SelectedItem.Text;
        }

        //流程上附加的与业务产生时点之前的附件(USEARCHIVED会有几种情况：0(使用当前),1(使用随业务产生的，且只允许删除本附件)，2(使用随业务产生的，且允许编辑本附件)
        DbConnection dbconn = null;
        try
        {
            dbconn = this._dbHelper.CreateConnection();
            dbconn.Open();
            DbCommand cmd = dbconn.CreateCommand();
            // The first segment of the selected value is the business oid written in Page_Load;
            // the second is the catalog oid. Both go to GetStartupInstruction and NewBiz.
            long bizDefOID = long.Parse(ddlSubBizs.SelectedValue.Split(',')[0]);
            long bizCatalogoid = long.Parse(ddlSubBizs.SelectedValue.Split(',')[1]);

            bool isAnyAttachProcessing = false;
            List<ProcessAttachedFile> fs = new List<ProcessAttachedFile>();
            string processingAttachment = "";
            // Gathers the checked attachments, all marked UseArchived, and stops at the first
            // archived one still being processed.
            foreach (ListItem itm in chkListAttachs.Items)
            {
                if (itm.Selected)
                {
                    vs = itm.Value.Split('\\');
                    AttachType attachType = AttachTypes.Instance[vs[2]];
                    ProcessAttachedFile paf = new ProcessAttachedFile();
                    paf.ProcessOID = long.Parse(vs[0]);
                    paf.ProcessStartTime = ParentProcessStartTime;
                    paf.ProcessEndTime = ParentProcessEndTime;
                    paf.Title = vs[1];
                    paf.FileExt = vs[2];
                    paf.FileType = (int)attachType.FileType;
                    paf.UseArchived = true;
                    fs.Add(paf);

                    // The archive status check applies only to SPEC files that are not always
                    // read-only, and only when the EnableArchiveCleaning setting is true (default
                    // false).
                    if (attachType.FileType == AttachedFileType.SPEC
                        && !attachType.AlwaysReadOnly
                        && NewAssistant.ParseConfigBoolean("EnableArchiveCleaning", false))
                    {
                        // Single quotes are doubled so the title and extension stay inside the SQL
                        // string literals; matching is case-insensitive through lower().
                        cmd.CommandText = string.Format("select a.isfileok from frm_archivescontent a, frm_archives b where a.archivesoid = b.oid and a.isattach = 1 and a.attachtype = 2 and       lower(a.title) = '{0}' and lower(a.attachext) = '{1}' and b.processoid = {2}", vs[1].ToLower().Replace("'", "''"), vs[2].ToLower().Replace("'", "''"), paf.ProcessOID);
                        object isFileOkObj = cmd.ExecuteScalar();
                        // No matching archive row raises an exception, and the catch below alerts
                        // its message; an isfileok other than "1" blocks creation.
                        if (isFileOkObj == null)
                        {
                            throw new Exception(string.Format("找不到归档附件记录【{0}{1}】。", vs[1], vs[2]));
                        }
                        if ((isFileOkObj.ToString() != "1"))
                        {
                            processingAttachment = paf.FileName;
                            isAnyAttachProcessing = true;
                            break;
                        }
                    }
                }//if
            }//for
            if (!isAnyAttachProcessing)
            {
                norviNia.Core.Meta.EAPI.ProcessStartupInstruction defCfg = hdbll.GetStartupInstruction(bizDefOID);
                if (defCfg == null) throw new Exception(hdbll.Error);

                //取一下发起人当前在岗岗位所在部门
                cmd.CommandText = string.Format("select departmentoid from eng_actualpost where oid = {0}", initPostOID);
                object postsDeptOID = cmd.ExecuteScalar();
                if (postsDeptOID == null) throw new Exception("找不到发起人岗位所属部门。");
                long bizSTDeptOID = long.Parse(postsDeptOID.ToString());
                // The connection is closed before NewBiz because the remaining work goes through
                // hdbll; the finally block then skips its close.
                dbconn.Close();

                // The parent oid links the new business as a child, and the operator user and post
                // are recorded. The selected attachments, the form definitions from the startup
                // instruction and the SMS checkbox state are passed along.
                WorkItem p = hdbll.NewBiz(bizDefOID, initPostOID, initPosUserOID, newBizSubject, bizSTDeptOID, DateTime.MinValue, BusinessSecrecyLevel.Normal,
                bizCatalogoid, ParentProcessOID, null, OPUserOID, OPUserPostOID, fs, defCfg.FormDefOIDs, null, chkSendSMS.Checked, false, false, 0, DateTime.MinValue, null, null);
                if (p == null) throw new Exception(hdbll.Error);
                // Email notice is registered only after the business was created, using its
                // assignment and process oids.
                if (chkSendEmail.Checked)
                {
                    hdbll.RegEmail(p.AssignOID, p.ProcessOID, norviNia.Core.MessageSourceType.CURWORK_SUBPROC, ParentProcessOID, OPUserOID);
                }
                // On success the client shows an alert and closes the window, and the picker
                // session lists are cleared.
                string closeJs = string.Format(NewAssistant.JSFormatString, "alert('发起成功。');window.close();");
                ClientScript.RegisterClientScriptBlock(this.GetType(), "okcloseJS", closeJs);
                Session.Remove("selfromsomedepts.deptoids");
                Session.Remove("selfromsomeposts.postoids");
            }//if
            else
            {
                Alert(string.Format("发起失败：附件【{0}】尚在处理中，\r\n请稍后再试(到个人工作检索中，找到此业务，点击[下游流程]链接)。", processingAttachment));
            }
        }
        catch (Exception ex)
        {
            Alert(ex.Message);
            return;
        }
        finally
        {
            if (dbconn != null && dbconn.State == System.Data.ConnectionState.Open)
            {
                dbconn.Close();
            }
        }
    }

    protected void ddlSubBizs_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Everything is reset first, so every early return below leaves OK disabled and the picker
        // inert.
        Session.Remove("selfromsomedepts.deptoids");
        Session.Remove("selfromsomeposts.postoids");
        txtSTUser.Text = "";
        txtNewSubject.Text = "";
        btnOK.Enabled = false;
        btnOK.OnClientClick = null;
        lnkbtnSTUser.Enabled = false;
        lnkbtnSTUser.Text = "(请先选取下游业务)";
        lnkbtnSTUser.ToolTip = "";
        lnkbtnSTUser.OnClientClick = null;
        if (ddlSubBizs.SelectedIndex <= 0)
        {
            return;
        }
        string newVal = ddlSubBizs.SelectedValue;
        // A value without a comma means Page_Load found no definition or no first-step setup for
        // this business.
        if (newVal.IndexOf(",") < 0)
        {
            lnkbtnSTUser.Text = "(该流程尚无版本可用)";
            return;
        }
        List<long> configData = new List<long>();
        string[] vs = newVal.Split(',');
        long t;
        // Every segment, including participant ids, must parse to a positive number; otherwise
        // setup is reported as faulty and OK stays disabled.
        foreach (string s in vs)
        {
            long.TryParse(s, out t);
            if (t <= 0)
            {
                lnkbtnSTUser.Text = "(该流程参与者设置有问题)";
                return;
            }
            configData.Add(t);
        }
        long subDefOID = configData[0];
        long catalogOID = configData[1];
        long initBizDefOID = configData[2];
        ParticipantType partType = ParticipantType.USER;
        try
        {
            // A number matching none of the handled participant types falls through to the final
            // else branch.
            partType = (ParticipantType)configData[3];
        }
        catch
        {
            lnkbtnSTUser.Text = "(未知的参与者类型设置)";
            return;
        }
        // After the four header segments are removed, configData holds only the participant ids.
        configData.RemoveAt(0);
        configData.RemoveAt(0);
        configData.RemoveAt(0);
        configData.RemoveAt(0);

        // All users: any user may be picked, starting the picker at the fixed department id passed
        // here.
        if (partType == ParticipantType.ALL_USERS)
        {
            btnOK.Enabled = true;
            lnkbtnSTUser.Enabled = true;
            lnkbtnSTUser.Text = "点击选择";
            lnkbtnSTUser.OnClientClick = "return seluserfromdept(5000, false)";
        }
        else if (partType == ParticipantType.SELECTED_DEPT)
        {
            if (configData.Count == 0)
            {
                lnkbtnSTUser.Text = "(缺少参与者设置)";
                return;
            }
            btnOK.Enabled = true;
            lnkbtnSTUser.Enabled = true;
            lnkbtnSTUser.Text = "从指定机构选取";
            // With one department the picker opens on it directly; with several, the id list goes
            // to session for the multi-department picker.
            if (configData.Count == 1)
            {
                lnkbtnSTUser.OnClientClick = string.Format("return seluserfromdept({0}, false)", configData[0]);
            }
            else
            {
                lnkbtnSTUser.OnClientClick = "return seluserfromsomedepts(false)";
                Session["selfromsomedepts.deptoids"] = configData.ToArray();
            }
        }
        else if (partType == ParticipantType.SELECTED_POST || partType == ParticipantType.INIT_POST_SELECTED_POST)
        {
            if (configData.Count == 0)
            {
                lnkbtnSTUser.Text = "(缺少参与者设置)";
                return;
            }
            bool isMultiPostOrNoPost = true;
            // For a single post, the helper result is a string on error and an int 0 when the post
            // has no user. A nonzero int falls back to the picker. Otherwise it is a dictionary
            // whose user and post are filled in directly, with the link left disabled.
            if (configData.Count == 1)
            {
                isMultiPostOrNoPost = false;
                var obj = NewAssistant.GetPostUserFromOneUserPost(configData[0], true);
                if (obj is string)
                {
                    lnkbtnSTUser.Text = "(错误)";
                    Alert((string)obj);
                    return;
                }
                else if (obj is int)
                {
                    if ((int)obj == 0)
                    {
                        lnkbtnSTUser.Text = "(指定的岗位下没有找到用户)";
                        Alert("指定的岗位下没有找到用户，请检查流程编辑器设置。");
                        return;
                    }
                    else
                    {
                        isMultiPostOrNoPost = true;
                    }
                }
                else
                {
                    var dd = (Dictionary<string, string>)obj;
                    txtSTUser.Text = string.Format("{0},{1}", dd["userOID"], dd["postOID"]);
                    lnkbtnSTUser.Text = string.Format("{0}\\{1}({2})", dd["deptName"], dd["userName"], dd["postName"]);
                }
            }
            // OK is enabled on every path that reaches here, whether the initiator was auto-filled
            // or must still be picked.
            btnOK.Enabled = true;
            if (isMultiPostOrNoPost)
            {
                lnkbtnSTUser.Enabled = true;
                lnkbtnSTUser.Text = "从指定岗位选取";
                lnkbtnSTUser.OnClientClick = "return seluserfromsomeposts(false)";
                Session["selfromsomeposts.postoids"] = configData.ToArray();
            }
        }
        else
        {
            lnkbtnSTUser.Text = "(无效的参与者类型设置)";
        }
        // When usable, OK first runs the client onok check, and the subject is prefilled with the
        // business text.
        if (btnOK.Enabled)
        {
            btnOK.OnClientClick = "return onok()";
            txtNewSubject.Text = ddlSubBizs.SelectedItem.Text;
        }
    }
}
