/*
 * Lists the workflow processes that involve the current user, filtered by post, subject, state,
 * start or perform role, start-date range, department catalog and importance, with paging done in
 * the database. Page_Load reads the user OID on every request. On the first request it fills the
 * post and catalog lists and binds page 1. All querying goes through DataGridBind, which writes
 * the resulting page number and count into hidden fields; the pager buttons and row commands read
 * those fields back on the next postback. Row binding picks each row's action buttons and links
 * from its displayed state text. Row commands cancel, suspend or resume a process and then rebind
 * the same page.
 */
using System;
using System.Data;
using System.Configuration;
using System.Collections.Generic;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using norviNia.Core.Engine;
using norviNia.Core.Meta;
using norviNia.Core;
using norviNia.Utility;

using norviNia.Web.Common;
using norviNia.Web.Common.SysBizInfo;
using norviNia.Web.Business;
using norviNia.Web.Business.CurWork;
using norviNia.Web.Business.Console;

public partial class CurWork_WorkSearch : BasePage, System.Web.SessionState.IRequiresSessionState
{
    /// <summary>
    /// Set from the UserOid request parameter in Page_Load, which runs before the click and row
    /// events, so every handler and the row binding can rely on it.
    /// </summary>
    long UserOID;
    /// <summary>
    /// Shared by DataGridBind: its paging properties are set before the query, and its page number,
    /// page count and record count are read back after the query to fill the pager.
    /// </summary>
    CurWorkBll CurWorkOP = new CurWorkBll();

    /// <summary>
    /// Search-mode flag for the markup, always the opposite of the link button's CommandArgument:
    /// "1" when the argument is "0", otherwise "0".
    /// </summary>
    protected string stype;

    protected void Page_Load(object sender, EventArgs e)
    {
        // Read again on every request, including postbacks, because the field is not kept between
        // requests.
        UserOID = Convert.ToInt64(GetParaValueAndJudge("UserOid"));

        if (IsPostBack)
        {
            // Trimmed before any event handler runs, so a subject of only spaces becomes empty and
            // DataGridBind applies no subject filter.
            txtSubject.Text = txtSubject.Text.Trim();          
        }

        // The second grid column is shown only when the AllowSecretBiz setting parses as true;
        // false is the fallback.
        CtrlGrid.Columns[1].Visible = NewAssistant.ParseConfigBoolean("AllowSecretBiz", false);

        // During the link button's own postback this sees the argument before the toggle, and
        // lkbSearch_Click then overwrites stype with a value that agrees with this rule after the
        // toggle.
        if (lkbSearch.CommandArgument == "0")
        {
            stype = "1";
        }
        else
        {
            stype = "0";
        } 

        if (!IsPostBack)
        {
            // Built only on the first request and kept by view state afterwards; the first entry
            // has value 0 and stands for all posts.
            rblPost.Items.Clear();
            ListItem item = new ListItem("全部", "0");
            rblPost.Items.Add(item);

            DataTable dtallpost = UserBll.GetUserPostByOid(UserOID);
            foreach (DataRow dr in dtallpost.Rows)
            {
                ListItem li = new ListItem();
                li.Value = dr["PostOID"].ToString();
                li.Text = dr["PostName"].ToString();
                // The tooltip shows the post name and, on a second line, the department path for
                // the post, which costs one extra lookup per post.
                li.Attributes["title"] = "【岗位】" + dr["PostName"].ToString() + "\r\n【机构】" + PostBll.GetDepUpPathByPost(Convert.ToInt64(dr["PostOID"].ToString()));
                rblPost.Items.Add(li);
            }
            rblPost.SelectedIndex = 0; 

            // Filled before the first bind because DataGridBind converts the catalog's selected
            // value to a long.
            InitDropDownDeptCatalog();
            DataGridBind(1);
        }
        else
        {
            // Other postbacks are rebound by their event handlers. This branch rebinds the current
            // page, taken from the hidden field, only when the client posts lmtmaychanged=1.
            if (Request.Form["lmtmaychanged"] == "1")
            {
                DataGridBind(Convert.ToInt64(hidPageNumber.Value));
            }
        }
    }

    /// <summary>
    /// Runs once per row. All action choices key off the state label text, so these state strings
    /// must match the ones the grid displays.
    /// </summary>
    protected void CtrlGrid_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            DataRowView prj = (DataRowView)e.Row.DataItem;
            HyperLink hlSubject = (HyperLink)e.Row.FindControl("hlSubject");

            NewAssistant.setClassNameByImportance(hlSubject, (int)prj["Importance"], true, (bool)prj["IsProcessDelayed"], "link");

            hlSubject.ToolTip = prj["Subject"].ToString();
            int cutlen;
            // Subject cut length follows the screen width: 1400 or more gives 100, 1280 to 1399
            // gives 80, anything narrower gives 40. The cut counts bytes and appends an ellipsis,
            // and angle brackets are escaped because HyperLink text renders as markup.
            if (NewAssistant.ClientScreenWidth >= 1400)
                cutlen = 100;
            else if (NewAssistant.ClientScreenWidth >= 1280)
                cutlen = 80;
            else
                cutlen = 40;

            hlSubject.Text = BaseHelper.GetSubStringByByteLen(prj["Subject"].ToString(), 0, cutlen, "…").Replace("<", "&lt;").Replace(">", "&gt;");
            // By default the link opens the process trace list. Under the new UI, when the row
            // carries an assignment of the current user, the link opens that work item instead.
            hlSubject.NavigateUrl = string.Format("javascript:ShowTraceEntryList({0});", prj["ProcessOID"]);

            if (NewAssistant.newui && prj["CurrentUserAssignOID"] != DBNull.Value)
            {
                long assigno2 = (long)prj["CurrentUserAssignOID"];
                hlSubject.NavigateUrl = string.Format("javascript:openwork({0});", assigno2);
            }

            // For a delayed running process the tooltip gains the limit date; if the value cannot
            // be cast to DateTime, the placeholder text stays.
            if ((bool)prj["IsProcessDelayed"] && (ProcessState)prj["ProcState"] == ProcessState.Running)
            {
                string limitstr = "[格式异常]";
                try
                {
                    limitstr = ((DateTime)prj["ProcessLimitDate"]).ToString(SysBizString.Instance.TimeLimitUIFormat);
                }
                catch { }
                hlSubject.ToolTip = hlSubject.ToolTip + "\r\n" + string.Format(SysBizString.Instance.ProcDelayedTipFmt, limitstr);
            }

            // Depends on column order: the state label sits in cell 7, and every action control is
            // looked up in or added to cell 8.
            Label curStateLab = (Label)e.Row.Cells[7].FindControl("labState");
            string subject = ((Label)e.Row.Cells[0].FindControl("labSubject")).Text;
            string curState = curStateLab.Text;

            // Read from DataKeys, so ProcessOID, InitiatorOID and CurAssignState must stay in the
            // grid's DataKeyNames.
            long filterPsi = Convert.ToInt64(CtrlGrid.DataKeys[e.Row.RowIndex]["ProcessOID"].ToString());
            long bizoid = 0;
            // TryParse leaves bizoid at 0 when BizOID is null or not numeric, and that 0 is passed
            // to the print link.
            Int64.TryParse(prj["BizOID"].ToString(), out bizoid);

            SysBizString syssetting = SysBizString.Instance;

            // For cancel, suspend and resume alike, the initiator setting applies when the current
            // user started the process, and the performer setting applies otherwise.
            if (curState == "运行中" || curState == "已暂停")
            {
                LinkButton btnCancelProc = (LinkButton)e.Row.Cells[8].FindControl("lnkbtnCancel");
                LinkButton btnSuspendProc = (LinkButton)e.Row.Cells[8].FindControl("lnkbtnSuspend");

                long curOwnerOID = Convert.ToInt64(CtrlGrid.DataKeys[e.Row.RowIndex]["InitiatorOID"].ToString());
                if ((syssetting.AllowInitiatorCancelProcess && curOwnerOID == UserOID)
                    || (syssetting.AllowPerformerCancelProcess && curOwnerOID != UserOID))
                {
                    btnCancelProc.Visible = true;
                    // The client function's return value decides the postback: when it returns
                    // false, no command is sent.
                    btnCancelProc.OnClientClick = "return CancelProc('" + NewAssistant.GetJsAlertMsgStringForHref(subject, true, true) + "')";
                }
                if (curState == "运行中")
                {
                    if ((syssetting.AllowInitiatorSuspendProcess && curOwnerOID == UserOID)
                        || (syssetting.AllowPerformerSuspendProcess && curOwnerOID != UserOID))
                    {
                        // A single button is reused: running rows get SuspendProc, suspended rows
                        // get ResumeProc with the text changed, and RowCommand dispatches on
                        // CommandName.
                        btnSuspendProc.Visible = true;
                        btnSuspendProc.Text = "暂停";
                        btnSuspendProc.CommandName = "SuspendProc";
                        btnSuspendProc.OnClientClick = "return SuspendProc('" + NewAssistant.GetJsAlertMsgStringForHref(subject, true, true) + "')";
                    }

                }
                if (curState == "已暂停")
                {
                    // On suspended rows the state label becomes clickable and opens the suspension
                    // info for this process.
                    curStateLab.ToolTip = "点击查看暂停信息";
                    curStateLab.CssClass = "hreflabel";
                    curStateLab.Attributes["onclick"] = string.Format("viewsuspendinfo({0});", filterPsi);


                    if ((syssetting.AllowInitiatorSuspendProcess && curOwnerOID == UserOID)
                        || (syssetting.AllowPerformerSuspendProcess && curOwnerOID != UserOID))
                    {
                        btnSuspendProc.Visible = true;
                        btnSuspendProc.Text = "恢复";
                        btnSuspendProc.CommandName = "ResumeProc";
                        btnSuspendProc.OnClientClick = "return ResumeProc('" + NewAssistant.GetJsAlertMsgStringForHref(subject, true, true) + "')";
                    }
                }
            }

            if (curState == "被中止")
            {
                curStateLab.ToolTip = "点击查看中止信息";
                curStateLab.CssClass = "hreflabel";
                curStateLab.Attributes["onclick"] = string.Format("viewcancelinfo({0});", filterPsi);
            }

            if (curState == "已结束")
            {
                // SubBizOIDs must hold a List<long>. The downstream link appears only when that
                // list is non-empty and the current user is the one who ended the process.
                List<long> subbizoids = (List<long>)prj["SubBizOIDs"];
                if (subbizoids.Count > 0
                    && NewAssistant.CurrentUserOID == Convert.ToInt64(prj["EnderOID"].ToString()))
                {
                    HyperLink showSubsHyper = new HyperLink();
                    showSubsHyper.Text = "下游流程";
                    showSubsHyper.NavigateUrl = "#";
                    showSubsHyper.Attributes.Add("onclick", string.Format("javascript:showsubs({0})", filterPsi));
                    e.Row.Cells[8].Controls.Add(showSubsHyper);

                    // A non-breaking space separates this link from the approval-form link added
                    // next in the same cell.
                    Literal lsb = new Literal();
                    lsb.Text = "&nbsp;";
                    e.Row.Cells[8].Controls.Add(lsb);
                }

            }
            // The approval-form link appears on completed rows, or on every row when the
            // alwaysshowdltrace setting is true.
            if (curState == "已结束" || NewAssistant.ParseConfigBoolean("alwaysshowdltrace", false))
            {
                HyperLink btnPrint = new HyperLink();
                btnPrint.Text = "审批单";

                btnPrint.Attributes.Add("onclick", "javascript:ShowPrint(" + filterPsi + ", '" + NewAssistant.GetJsAlertMsgStringForHref(subject, true, true) + "', " + bizoid + ")");
                btnPrint.NavigateUrl = "#";
                e.Row.Cells[8].Controls.Add(btnPrint);
            }

            // Old UI only, and only when the user has a current assignment state. The jump link
            // targets the list page for that state group and passes the subject as a query filter.
            if (!NewAssistant.newui && CtrlGrid.DataKeys[e.Row.RowIndex]["CurAssignState"].ToString() != "")
            {
                HyperLink goto_page_class = new HyperLink();
                string assign_state = CtrlGrid.DataKeys[e.Row.RowIndex]["CurAssignState"].ToString();
                if (assign_state == "已签收" || assign_state == "已退回")
                {
                    goto_page_class.Text = "转至";
                    goto_page_class.ToolTip = "转至在办工作";
                    goto_page_class.NavigateUrl = "AcceptedWork.aspx" + "?Subject=" + NewAssistant.ReplaceQueryValues(subject);
                }
                if (assign_state == "等待签收" || assign_state == "拒绝分发")
                {
                    goto_page_class.Text = "转至";
                    goto_page_class.ToolTip = "转至待签收工作";
                    goto_page_class.NavigateUrl = "WorkWait.aspx" + "?Subject=" + NewAssistant.ReplaceQueryValues(subject);
                }
                if (assign_state == "拟办")
                {
                    goto_page_class.Text = "转至";
                    goto_page_class.ToolTip = "转至拟办工作";
                    goto_page_class.NavigateUrl = "WorkDraft.aspx" + "?Subject=" + NewAssistant.ReplaceQueryValues(subject);
                }
                if (assign_state == "已提交" || assign_state == "已分发")
                {
                    goto_page_class.Text = "转至";
                    goto_page_class.ToolTip = "转至可收回工作";
                    goto_page_class.NavigateUrl = "SubmittedWork.aspx" + "?Subject=" + NewAssistant.ReplaceQueryValues(subject);
                }

                e.Row.Cells[8].Controls.Add(goto_page_class);
            }
        }

        // Called for every row type, header and footer included, not only data rows.
        ChangeRowColor(e);
    }

    /// <summary>
    /// All pager buttons share this handler and are told apart by CommandArgument. Previous and
    /// next count from the number the last bind stored: on page 3, next asks for 4 and previous for
    /// 2.
    /// </summary>
    protected void btnPageButton_Click(object sender, System.Web.UI.ImageClickEventArgs e)
    {
        // 请求的页面的条目号
        string s = ((ImageButton)sender).CommandArgument;
        long PageNumber = 1;
        switch (s)
        {
            case "first":
                PageNumber = 1;
                break;
            case "previous":
                PageNumber = long.Parse(hidPageNumber.Value) - 1;
                break;
            case "next":
                PageNumber = long.Parse(hidPageNumber.Value) + 1;
                break;
            case "last":
                PageNumber = long.Parse(hidPageCount.Value);
                break;
            case "Goto":
                // An empty box is treated as page 1, and text that does not parse as a number also
                // falls back to 1.
                if (txtGoToPage.Value == "")
                    txtGoToPage.Value = "1";
                if (!long.TryParse(txtGoToPage.Value, out PageNumber))
                    PageNumber = 1;
                break;
            default:
                // Unknown arguments keep the initial PageNumber of 1.
                break;
        }

        DataGridBind(PageNumber);
    }

    private void DataGridBind(long PageNumber)
    {
        // The only path that queries and renders the grid. Every filter is read from the controls
        // at call time, so the current control values decide the result.
        CurWorkOP.EnablePaging = true;  // 设置分页方式为DataBase分页
        CurWorkOP.ProcessPageNumber = PageNumber;  // 设置页号
        // The CurWorkPageSize app setting must exist and be numeric; a missing key gives null, and
        // ToString then throws.
        CurWorkOP.ProcessPageSize = Convert.ToInt64(ConfigurationManager.AppSettings["CurWorkPageSize"].ToString()); // 设置页记录数

        // Null rather than an empty string marks the absence of a subject filter.
        string strFilterSubject = null;
        if (txtSubject.Text != "")
        {
            strFilterSubject = txtSubject.Text;
        }

        long FilterPostOID;
        // With no selection, 0 is sent, the same value as the all-posts entry.
        if (rblPost.SelectedIndex >= 0)
        {
            FilterPostOID = Convert.ToInt64(rblPost.SelectedValue);
        }
        else
        {
            FilterPostOID = 0;
        }

        // 选取流程状态
        ProcessState[] myStates;
        // "all" expands to the four states; any other value goes through GetProcessState.
        if (rblState.SelectedValue != "all")
        {
            myStates = new ProcessState[1];
            ProcessState myState = GetProcessState(rblState.SelectedValue);
            myStates[0] = myState;
        }
        else
        {
            myStates = new ProcessState[4];
            myStates[0] = ProcessState.Running;
            myStates[1] = ProcessState.Suspended;
            myStates[2] = ProcessState.Completed;
            myStates[3] = ProcessState.Canceled;
        }

        #region 例外

        bool FilterOnlyMyStart = false;
        bool FilterOnlyMyPerform = false;

        // Value 0 gives no restriction, 1 limits to processes the user started, and 2 to ones the
        // user performed; any other value leaves both flags false.
        if (rblStarteOnly.SelectedValue == "0")
        {
            FilterOnlyMyStart = false;
        }
        if (rblStarteOnly.SelectedValue == "1")
        {
            FilterOnlyMyStart = true;
        }
        if (rblStarteOnly.SelectedValue == "2")
        {
            FilterOnlyMyPerform = true;
        }

        #endregion

        #region 选取流程发起时间
        DateTime FilterStartStarttime = DateTime.MinValue;
        DateTime FilterEndStarttime = DateTime.MinValue;

        // The start bound is midnight and the end bound is 23:59:59, so both entered days are
        // included whole. An empty box leaves DateTime.MinValue, and text that is not a date makes
        // DateTime.Parse throw.
        if (txtStartTime.Text != "")
            FilterStartStarttime = DateTime.Parse(string.Format("{0} 00:00:00", txtStartTime.Text));

        if (txtEndTime.Text != "")
            FilterEndStarttime = DateTime.Parse(string.Format("{0} {1}", txtEndTime.Text, "23:59:59"));

        #endregion

        BusinessCharacter[] filterblot = null;

        // 0 is the all-catalogs entry; if catalog loading failed, the single entry carries -1.
        long selectcatoid = Convert.ToInt64(this.ddlDeptCatalog.SelectedValue);

        DataTable dtProcs = new DataTable();
        // A positional call: after the importance argument, everything is a constant except the
        // start and perform flags, so the argument order must match GetProcessListByUser exactly.
        dtProcs = CurWorkOP.GetProcessListByUser(UserOID,
            FilterPostOID,
            strFilterSubject,
            myStates,
            FilterStartStarttime,
            FilterEndStarttime,
            filterblot,
            selectcatoid,
            -1,//CategoryOID
            0,
            NewAssistant.GetWorkImportanceInDDL(this.ddlWorkImportance), null, null, DateTime.MinValue, DateTime.MinValue, DateTime.MinValue, DateTime.MinValue, false, null, false, null, null, FilterOnlyMyStart, FilterOnlyMyPerform, true, true, true
            );

        // A null result means failure, with the message in ErrMsg. Binding and pager refresh still
        // follow, so the grid shows empty.
        if (dtProcs == null)
        {
            ShowMessageBox(CurWorkOP.ErrMsg);
        }

        CtrlGrid.DataSource = dtProcs;
        CtrlGrid.DataBind();

        // Taken from CurWorkOP after the query, not from the requested number, and stored for the
        // pager and RowCommand to read later.
        hidPageCount.Value = CurWorkOP.ProcessPageCount.ToString();
        hidPageNumber.Value = CurWorkOP.ProcessPageNumber.ToString();
        lblPageNavigate.Text = string.Format("第{0}页 / 共{1}页 {2}条记录", CurWorkOP.ProcessPageNumber, CurWorkOP.ProcessPageCount, CurWorkOP.ProcessRecordCount);

        SetPageBtn(hidPageNumber.Value, hidPageCount.Value, btnFirstPage,
            btnPriorPage, btnNextPage, btnLastPage, btnGotoPage);
    }

    /// <summary>
    /// Maps the radio value to a state; any unrecognised value falls back to Running.
    /// </summary>
    private ProcessState GetProcessState(string StateName)
    {
        switch (StateName)
        {
            case "Running":
                return ProcessState.Running;
            case "Suspended":
                return ProcessState.Suspended;
            case "Completed":
                return ProcessState.Completed;
            case "Canceled":
                return ProcessState.Canceled;
            default:
                return ProcessState.Running;
        }
    }

    protected void btnSearch_Click(object sender, EventArgs e)
    {
        DataGridBind(1);
    }
    protected void CtrlGrid_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        try
        {
            if (e.CommandName == "CancelProc" ||
                       e.CommandName == "SuspendProc" || e.CommandName == "ResumeProc")
            {
                // CommandArgument carries the process OID; a non-numeric value throws and is
                // reported by the catch below.
                long currYwtsInfo = Convert.ToInt64(e.CommandArgument.ToString());
                string reason = hidReason.Value;
                bool issms = false;
                // Returns the reason text and sets issms through ref; that flag is passed on to
                // the handler call.
                reason = NewAssistant.CheckSendSMSInStr(reason, ref issms);
                // An empty reason blocks cancel and suspend, but resume goes ahead without one.
                if (reason == "")
                {
                    if (e.CommandName == "CancelProc" || e.CommandName == "SuspendProc")
                    {
                        ShowMessageBox("没有填写原因。");
                        return;
                    }
                }
                HandlerBll handler = new HandlerBll();
                // CommandName matches at most one of these independent checks, so only one handler
                // call runs.
                if (e.CommandName == "CancelProc")
                {
                    if (!handler.cancel(currYwtsInfo, UserOID, 0, true, reason, false, issms))
                        ShowMessageBox("中止失败：" + handler.Error);

                } if (e.CommandName == "SuspendProc")
                {

                    if (!handler.suspend(currYwtsInfo, UserOID, 0, true, reason, false, issms))
                        ShowMessageBox("暂停失败：" + handler.Error);
                }
                if (e.CommandName == "ResumeProc")
                {
                    // The reset mode starts from the LimitTimeResetModeWhenResume setting, or 3
                    // when unset. The reason text may then change it through ref, and the call
                    // returns the remaining reason.
                    int limittimemode = NewAssistant.ParseConfigInt32("LimitTimeResetModeWhenResume", 3);
                    reason = NewAssistant.CheckLimitTimeResetModeInStr(reason, ref limittimemode);

                    if (!handler.resume(currYwtsInfo, UserOID, 0, true, reason, limittimemode, false, issms))
                        ShowMessageBox("恢复失败：" + handler.Error);
                }
            }
        }
        catch (Exception ex)
        {
            ShowMessageBox(ex.Message);
        }
        // Runs after success, failure or exception, so the row shows its new state and buttons on
        // the same page.
        DataGridBind(Convert.ToInt64(hidPageNumber.Value));
    }

    // 初始化集团分类下拉
    private void InitDropDownDeptCatalog()
    {
        // Starts with an all entry of value 0. Any failure replaces the whole list with a single
        // entry showing the error text with value -1, so DataGridBind still gets a number.
        ddlDeptCatalog.Items.Clear();
        ddlDeptCatalog.Items.Add(new ListItem("(全部)", "0"));

        try
        {
            DataSet deptCatalogDs = PublicAssistant.GetDeptBizCatalogTreeDataByDeptOID(PublicAssistant.RootDeptOID, false);
            // The tree is ordered by orderid then name, linked by parentoid, with name as the text
            // and oid as the value.
            BaseHelper.WebBindTreeInDropDownListRecursive(ddlDeptCatalog, deptCatalogDs.Tables[0], null, "orderid, name", null, "parentoid",
                 null, false, "name", "oid", null, (short)111);
        }
        catch (Exception ex1)
        {
            ddlDeptCatalog.Items.Clear();

            ListItem li = new ListItem();
            li.Text = ex1.Message;
            li.Value = "-1";
            ddlDeptCatalog.Items.Add(li);
        }

    }

    protected void lkbSearch_Click(object sender, EventArgs e)
    {
        // A missing post selection is reset to the all entry so DataGridBind reads a valid post
        // value.
        if (rblPost.SelectedIndex < 0)
        {
            rblPost.SelectedIndex = 0;
        }

        // stype takes the argument before the toggle. Then the link text is set to the other
        // mode's label, CommandArgument flips between 0 and 1, and the grid rebinds from page 1.
        stype = lkbSearch.CommandArgument;

        if (stype == "0")
        {
            lkbSearch.Text = "高级检索";
            lkbSearch.CommandArgument = "1";
        }
        else
        {
            lkbSearch.Text = "常规检索";
            lkbSearch.CommandArgument = "0";
        }

        DataGridBind(1);
    }
}
