/*
 * Lists the workflow processes visible to the logged-in user in a grid, and lets the user filter,
 * page through, suspend, resume and cancel them. On the first request, Page_Load fills the
 * category dropdown and post radio list and applies query-string presets. Every search, paging
 * click and row command then goes through SearchWorkAction. SearchWorkAction fetches rows from
 * WfcBaseService, narrows them with a DataView row filter, recomputes the paging state kept in
 * hidden fields, and binds a copy of the rows to CtrlGrid. The dsWorkSearch field carries the
 * fetched rows from SearchWorkAction to FilterData within one request.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text;

public partial class CurWork_WorkSearch : System.Web.UI.Page
{
    /// <summary>
    /// Created fresh on every request in Page_Load, before any click handler runs; SearchWorkAction
    /// depends on it already being set.
    /// </summary>
    WMCOM.WfcBaseService m_service;
    /// <summary>
    /// Holds the "stype" query-string value, but only on the first request, because it is assigned
    /// only when the page is not a postback.
    /// </summary>
    protected string stype;
    /// <summary>
    /// Data-source setup runs only on the first request, because view state restores the list items
    /// on postbacks. Creating m_service and reading the query-string presets run on every request.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Page.IsPostBack == false)
        {
            // The "全部" (all) entry has value "0" and stays first. SearchWorkAction recognises it
            // by its text, not by its value.
            this.ddlDeptCatalog.Items.Add(new ListItem("全部", "0"));
            DataSet ds = new WMCOM.WfcBaseService().GetProcessTypeCatalog();
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                ListItem item = new ListItem();
                item.Value = dr["PTCatalog"].ToString();
                item.Text = dr["PTCatalog"].ToString();
                // A value longer than 10 characters is shown as its first 4 characters plus an
                // ellipsis, while the full catalog name stays in Value. For example, a
                // 12-character catalog shows 4 characters followed by "……".
                if (item.Value.Length > 10)
                    item.Text = item.Text.Substring(0, 4) + "……";
                // The "A." prefix is display-only; SearchWorkAction strips it again from the
                // selected text before using it as a department scope.
                if (dr["PTCatalog"].ToString() == "个人工作")
                    item.Text = "A." + item.Text;
                // ListItemCollection.Contains compares both Text and Value, so repeated catalog
                // rows from the data set are added only once.
                if (!ddlDeptCatalog.Items.Contains(item))
                    ddlDeptCatalog.Items.Add(item);
            }
            // A fixed entry is appended after the catalog rows. Its value is matched by
            // FindByValue in SearchWorkAction, and its "B." text prefix is not stripped there.
            ListItem itme = new ListItem();
            itme.Text = "B.自动发起";
            itme.Value = "自动发起";
            if (!ddlDeptCatalog.Items.Contains(itme))
                ddlDeptCatalog.Items.Add(itme);
            this.ShowPostByInitiatorDept();
            // Any value of "CurOnly", even an empty one, locks the state radio list.
            if (Page.Request.QueryString["CurOnly"] != null)
            {
                this.rblState.Enabled = false;
            }
            // lkbSearch_Click searches only when the argument is "1", so "0" turns the link into a
            // no-op unless the stype logic below sets it back to "1".
            if (NewAssistant.AppConfig.n_InECOS == 0)
            {
                lkbSearch.CommandArgument = "0";
            }

        }
        m_service = new WMCOM.WfcBaseService();
        if (!IsPostBack)
        {
            // A "key" parameter pre-fills the subject box, but no search runs until the user
            // clicks.
            string str = Request.QueryString["key"];
            if (str != null)
                txtSubject.Text = str;

            // 高级查询展开
            string str1 = Request.QueryString["stype"];
            if (str1 != null)
            {
                stype = str1;
                // stype "1" gives btnSearch the argument "0" and lkbSearch the argument "-1",
                // which makes the link inert. Any other stype value sets both to "1".
                if (stype == "1")
                {
                    btnSearch.CommandArgument = "0";
                    lkbSearch.CommandArgument = "-1";
                }
                else
                {
                    btnSearch.CommandArgument = "1";
                    lkbSearch.CommandArgument = "1";
                }
            }
        }
    }
    #region 数据绑定
    /// <summary>
    /// Binds every post from GetAllPost to rblPost, using PostName as text and PostOID as value,
    /// then preselects an item.
    /// </summary>
    protected void ShowPostByInitiatorDept()
    {
        DataSet m_ds = new WMCOM.WfcBaseService().GetAllPost();
        if (m_ds != null && m_ds.Tables.Count > 0)
        {
            RadioButtonList ddlposttype = this.rblPost;
            ddlposttype.DataTextField = "PostName";
            ddlposttype.DataValueField = "PostOID";
            ddlposttype.DataSource = m_ds;
            ddlposttype.DataBind();
            // SelectListItem matches either text or value, so the "posttype" parameter may carry a
            // post OID or a post name. Without it, the item whose text or value is "全部" gets
            // selected, if one exists.
            if (Request.QueryString["posttype"] == null)
                SelectListItem(ddlposttype, "全部");
            else
            {
                SelectListItem(rblPost, Request.QueryString["posttype"].ToString());
            }
        }
    }
    #endregion
    /// <summary>
    /// Works out the current page from the hidden page-number field, then writes the page number
    /// and count back into the hidden fields and the navigation label. cmd is "next", "previous",
    /// "first", "last" or "Goto"; any other value keeps the current page.
    /// </summary>
    private void PageRebind(string cmd, int max, int pagecount)
    {
        int pagenumber;
        // An empty or non-numeric hidden value counts as page 1.
        if (!Int32.TryParse(this.hidPageNumber.Value, out pagenumber))
            pagenumber = 1;
        this.hidPageCount.Value = pagecount.ToString();
        this.hidPageNumber.Value = pagenumber.ToString();

        // The moves are clamped to the page range. For example, with 3 pages, "next" on page 3
        // stays on page 3, and "previous" on page 1 stays on page 1.
        if (cmd == "next")
        {
            ++pagenumber;
            if (pagenumber > pagecount) pagenumber = pagecount;
        }
        else if (cmd == "previous")
        {
            --pagenumber;
            if (pagenumber < 1) pagenumber = 1;
        }
        else if (cmd == "first")
        {
            pagenumber = 1;
        }
        else if (cmd == "last")
        {
            pagenumber = pagecount;
        }
        else if (cmd == "Goto")
        {

            // Goto needs 1 <= max <= pagecount. When max is out of range, for example 5 with 3
            // pages, the box is cleared and the method returns early. The label is not updated,
            // but the hidden fields already hold the old page and the new count.
            if (!(max <= pagecount && max >= 1))
            {
                txtGoToPage.Value = "";
                return;
            }
            if (pagecount > 0)
            {
                pagenumber = max;
            }
            else
            {
                pagenumber = 1;
            }
        }
        // When SearchWorkAction calls "first" with pagecount 0, the label reads page 1 of 0.
        lblPageNavigate.Text = "第" + pagenumber + "页 / 共" + pagecount + "页";
        this.hidPageCount.Value = pagecount.ToString();
        this.hidPageNumber.Value = pagenumber.ToString();
    }
    /// <summary>
    /// Defaults to true. In this class only the viewUnified property reads or writes it.
    /// </summary>
    private bool m_viewUnified = true;
    public bool viewUnified
    {
        set { m_viewUnified = value; }
        get { return (m_viewUnified); }
    }
    #region 工具方法
    /// <summary>
    /// Returns the Text and Value of the first selected item as a two-element array, or null when
    /// nothing is selected or the collection is empty.
    /// </summary>
    private string[] GetSelectedListItem(ListItemCollection items)
    {
        int n = items.Count;
        int i;
        for (i = 0; i < n; i++)
        {
            if (items[i].Selected)
                break;
        }
        if (i == n)
            return null;
        string[] item = new string[2];
        item[0] = items[i].Text;
        item[1] = items[i].Value;
        return item;
    }

    /// <summary>
    /// Selects every item whose Text or Value equals text and deselects all others. When nothing
    /// matches, the control is left with no selection.
    /// </summary>
    private void SelectListItem(ListControl ctrl, string text)
    {
        if (ctrl != null)
        {
            for (int i = 0; i < ctrl.Items.Count; i++)
            {
                ctrl.Items[i].Selected = (ctrl.Items[i].Text == text || ctrl.Items[i].Value == text);
            }
        }
    }

    /// <summary>
    /// Ceiling division: 25 rows with a page size of 10 gives (25+9)/10 = 3, and 0 rows gives 0. A
    /// pageSize of 0 throws DivideByZeroException.
    /// </summary>
    protected int GetPageCount(int totalRowCount, int pageSize)
    {
        return (totalRowCount + pageSize - 1) / pageSize;
    }

    /// <summary>
    /// Each option is appended with "&amp;", so url must already contain a query string. When both
    /// flags are set, the combined environment and navigation parameters are appended.
    /// </summary>
    private string GetStateURL(string url, bool viewinecos, bool viewinorg)
    {
        if (viewinecos && viewinorg)
        {
            return url + "&env=organization&ecosNavi=Process";
        }
        else if (viewinecos)
            return url + "&ecosNavi=Process";
        else if (viewinorg)
            return url + "&orgNavi=Process";
        else
            return url;
    }
    #endregion

    #region 工作查询
    /// <summary>
    /// Decides whether a process passes the UI filters (state, importance, start date and end
    /// date), reading these fields from the first row of data only. The subject text is matched
    /// against every row, and the matching ProcessOIDs are gathered into three local quoted,
    /// comma-separated lists.
    /// </summary>
    private bool ProcessMatchUICondition(DataTable data, ListControl ctrlState, TextBox txtSubject)
    {
        bool resultmatch = true;
        //流程状态
        if (ctrlState != null)
        {
            string[] stateinfo = GetSelectedListItem(ctrlState.Items);
            if (stateinfo != null)
            {
                // The "all" value skips the state check. A state list with no selection also skips
                // it, because GetSelectedListItem returns null.
                if (stateinfo[1] != "all")
                {
                    try
                    {
                        // An empty table makes Rows[0] throw, and the catch below turns that into
                        // a non-match.
                        string pstate = data.Rows[0]["State"].ToString();
                        string pstatus = data.Rows[0]["CurAssignState"].ToString();
                        // Running and Canceled are checked against the process State, and
                        // Suspended against CurAssignState. Completed matches if State is
                        // Completed or Exited, or if CurAssignState is Completed.
                        if (
                            (stateinfo[1] == "Running" && pstate != "Running")
                            ||
                            (stateinfo[1] == "Suspended" && pstatus != "Suspended")
                            ||// 有些驳回的流程还被挂起，但点“被暂停”开关的时候查不到
                            (stateinfo[1] == "Canceled" && pstate != "Canceled")
                            ||
                            (stateinfo[1] == "Completed" && (pstate != "Completed" && pstatus != "Completed" && pstate != "Exited"))
                            )
                            resultmatch = false;
                    }
                    catch (Exception e)
                    {
                        resultmatch = false;
                    }
                }
            }
        }
        if (resultmatch == true)
        {
            //工作重要程度
            if (this.ddlWorkImportance != null && this.ddlWorkImportance.SelectedValue != "-1")
            {
                // Importance is compared by list value against the WorkUrgency field. A missing
                // row or column is caught and counts as a non-match.
                string[] workimportenceinfo = GetSelectedListItem(this.ddlWorkImportance.Items);
                try
                {
                    string strworkimportance = data.Rows[0]["WorkUrgency"].ToString();
                    if (strworkimportance != workimportenceinfo[1])
                    {
                        resultmatch = false;
                    }
                }
                catch (Exception e)
                {
                    resultmatch = false;
                }
            }
            // Empty date boxes leave these null, which turns off the matching date check below.
            string starttime = null, endtime = null;
            if (txtStartTime.Text.Length > 0)
            {
                starttime = txtStartTime.Text;
            }
            if (txtEndTime.Text.Length > 0)
            {
                endtime = txtEndTime.Text;
            }
            System.Text.StringBuilder strSubject = new System.Text.StringBuilder();
            System.Text.StringBuilder strinitator = new System.Text.StringBuilder();
            System.Text.StringBuilder strender = new System.Text.StringBuilder();
            if (resultmatch == true)
            {
                //主题匹配
                if (txtSubject != null)
                {
                    if (txtSubject.Text.Length > 0)
                    {
                        bool b;
                        // Each field is split on line feeds, and a row matches when any one line
                        // contains the typed text (case-sensitive IndexOf). For example, a
                        // matching row adds 'OID' to the list, or ,'OID' when the list already has
                        // entries.
                        foreach (DataRow dr in data.Rows)
                        {
                            b=false;
                            foreach (string s in dr["Subject"].ToString().Split((char)10))
                            {
                                if (s.IndexOf(txtSubject.Text) >= 0)
                                    b = true;
                            }
                            if (b)
                            {
                                if (strSubject.Length > 0)
                                    strSubject.Append(",");
                                strSubject.Append("'" + dr["ProcessOID"].ToString() + "'");
                            }

                            b = false;
                            foreach (string s in dr["InitiatorAlias"].ToString().Split((char)10))
                            {
                                if (s.IndexOf(txtSubject.Text) >= 0)
                                    b = true;
                            }
                            if (b)
                            {
                                if (strinitator.Length > 0)
                                    strinitator.Append(",");
                                strinitator.Append("'"+dr["ProcessOID"].ToString()+"'");
                            }
                            
                            b = false;
                            foreach (string s in dr["EnderAlias"].ToString().Split((char)10))
                            {
                                if (s.IndexOf(txtSubject.Text) >= 0)
                                    b = true;
                            }
                            if (b)
                            {
                                if (strender.Length > 0)
                                    strender.Append(",");
                                strender.Append("'" + dr["ProcessOID"].ToString() + "'");
                            }
                        }
                    }
                }
            }
            //发起时间
            if (starttime != null)
            {
                string pstarttime = data.Rows[0]["StartTime"].ToString();
                // The filter day starts at 00:00:01, so a process started at exactly midnight on
                // that day compares as earlier and fails the filter. An unparsable date throws
                // here, because this step is outside any try block.
                int createDateIndex = DateTime.Parse(pstarttime).CompareTo(DateTime.Parse(starttime + " 00:00:01"));
                if (createDateIndex < 0)
                {
                    resultmatch = false;
                }
            }
            //结束时间
            if (endtime != null)
            {
                int endDateIndex;
                DateTime dt = DateTime.Now;
                string pendtime = data.Rows[0]["EndTime"].ToString();

                // An EndTime that will not parse, such as an empty one for an unfinished process,
                // is given index 1. Such a process therefore always fails an end-date filter;
                // otherwise the end time must be at or before 23:59:59 of the entered day.
                if (!DateTime.TryParse(pendtime, out dt))
                    endDateIndex = 1;
                else endDateIndex = DateTime.Parse(pendtime).CompareTo(DateTime.Parse(endtime + " 23:59:59"));

                if (endDateIndex > 0)
                {
                    resultmatch = false;
                }
            }
        }
        return resultmatch;
    }
    #endregion
    /// <summary>
    /// Set by SearchWorkAction just before FilterData reads from it. It is not kept across
    /// postbacks.
    /// </summary>
    DataSet dsWorkSearch;

    /// <summary>
    /// A new search starts with paging mode 0, so the page is reset to the first one.
    /// </summary>
    protected void btnSearch_Click(object sender, EventArgs e)
    {
        this.SearchWorkAction(0, null, 0);
    }
    /// <summary>
    /// Does nothing until a search has stored a page count. The target page comes from the raw
    /// "txtGoToPage" form field; an unparsable entry gives 0, which Goto rejects.
    /// </summary>
    protected void btnPageButton_Click(object sender, ImageClickEventArgs e)
    {
        if (string.IsNullOrEmpty(this.hidPageCount.Value))
            return;
        ImageButton btnPageButton = sender as ImageButton;
        string cmd = btnPageButton.CommandArgument; int max; int.TryParse(Request["txtGoToPage"], out max);
        this.SearchWorkAction(1, cmd, max);
    }
    /// <summary>
    /// Searches only when the link's CommandArgument is "1", which Page_Load sets from the stype
    /// and n_InECOS values.
    /// </summary>
    protected void lkbSearch_Click(object sender, EventArgs e)
    {
        LinkButton lkbSearch = sender as LinkButton;
        if (lkbSearch.CommandArgument == "1")
        {
            //私有方法封装
            this.SearchWorkAction(0, null, 0);
        }

    }
    /// <summary>
    /// Writes a script straight into the response that clears the dialog's returnValue and closes
    /// the window. Neither parameter is read.
    /// </summary>
    private void ShowDescription(string OID, DataSet ds)
    {
        string _script = "<script>window.returnValue = null; window.close();</script>";
        Response.Write(_script);
    }
    /// <summary>
    /// Replaces the English state codes in the labPartState and labState labels of a data row with
    /// Chinese display text. Codes without a case are left as they are, and Exited and Terminated
    /// share one label.
    /// </summary>
    protected void BinspecialDataRow(GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            Label labPartState = (Label)e.Row.FindControl("labPartState");
            if (labPartState != null)
            {
                switch (labPartState.Text)
                {
                    case "Completed":
                        labPartState.Text = "已完成";
                        break;
                    case "Running":
                        labPartState.Text = "处理中";
                        break;

                    case "Pending":
                        labPartState.Text = "挂起中";
                        break;
                    case "WaitingAlways":
                        labPartState.Text = "无限循环等待";
                        break;
                    case "Suspended":
                        labPartState.Text = "已暂停";
                        break;
                    case "Pooling":
                        labPartState.Text = "取用中";
                        break;
                    case "Canceled":
                        labPartState.Text = "已终止";
                        break;
                    case "Reason":
                        labPartState.Text = "留言";
                        break;
                    case "Cancelingpending":
                        labPartState.Text = "等待终止";
                        break;
                    default:
                        break;
                }
            }
            Label labState = (Label)e.Row.FindControl("labState");
            if (labState != null)
            {
                switch (labState.Text)
                {
                    case "OnTracking":
                        labState.Text = "跟踪中";
                        break;
                    case "Running":
                        labState.Text = "运行中";
                        break;
                    case "Completed":
                        labState.Text = "完成";
                        break;
                    case "Exited":
                    case "Terminated":
                        labState.Text = "退出";
                        break;
                    case "Rejected":
                        labState.Text = "退回";
                        break;
                    case "Facultative":
                        labState.Text = "任选";
                        break;
                    case "Canceled":
                        labState.Text = "终止";
                        break;
                    case "Joined":
                        labState.Text = "会签";
                        break;
                    case "Suspended":
                        labState.Text = "暂停";
                        break;
                    case "Mutexed":
                        labState.Text = "互斥";
                        break;
                    case "Pending":
                        labState.Text = "挂起";
                        break;
                    case "WaitingAlways":
                        labState.Text = "无限循环等待";
                        break;
                    case "Pooling":
                        labState.Text = "取用中";
                        break;
                    default:
                        break;
                }
            }
        }
    }


    /// <summary>
    /// Runs for every grid row. It must translate the state labels before the button logic, because
    /// that logic compares labState.Text with the translated "运行中".
    /// </summary>
    protected void CtrlGrid_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        // Header and footer rows have no DataItem and are skipped. For each data row, the hidden
        // field grows by "||OID,reason1、reason2,状态 : " followed by the SuspendString value. The
        // reasons come from Canceledreason split on vertical-tab characters.
        if (hidReason != null && e.Row.DataItem != null)
        {
            string[] reasonArr = ((DataRowView)e.Row.DataItem)["Canceledreason"].ToString().Split((char)11);
            hidReason.Value += "||" + ((DataRowView)e.Row.DataItem)["ProcessOID"].ToString() + ",";
            for (int i = 0; i < reasonArr.Length; i++)
            {
                hidReason.Value += reasonArr[i];
                if (i < reasonArr.Length - 1)
                    hidReason.Value += "、";
            }
            hidReason.Value += ",";
            hidReason.Value += "状态 : " + ((DataRowView)e.Row.DataItem)["SuspendString"];
        }
        this.BinspecialDataRow(e);
        if (e.Row.RowType == DataControlRowType.DataRow && e.Row.DataItemIndex >= 0)
        {
            //暂停
            String ProcessOID = (String)((DataRowView)e.Row.DataItem)["ProcessOID"];
            Label labState = (e.Row.FindControl("labState") as Label);
            LinkButton lnkbtnSuspend = (e.Row.FindControl("lnkbtnSuspend") as LinkButton);
            LinkButton lnkbtnCancel = (e.Row.FindControl("lnkbtnCancel") as LinkButton);
            String initiatorOID = (String)((DataRowView)e.Row.DataItem)["InitiatorOID"];
            string CurAssignState = (String)((DataRowView)e.Row.DataItem)["CurAssignState"];
            if (lnkbtnSuspend != null && lnkbtnCancel != null)
            {
                // This red "↑Suspended" markup is not produced by the translation above, so it can
                // only match label text that already contains this exact markup.
                if (labState.Text == "<font color=\"red\">↑Suspended</font>")
                {
                    lnkbtnCancel.Visible = false;
                    lnkbtnSuspend.Visible = false;
                    e.Row.Cells[1].Text = "";
                }
                else
                {
                    // Only the process initiator gets the cancel link and the suspend/resume link,
                    // and only while the process is running. An empty SuspendString offers "暂停"
                    // (suspend); otherwise the link offers "启用" (resume) and the second cell shows
                    // "已暂停" (suspended). Session["LOGON_USER"] must be set, or the ToString call
                    // throws.
                    if (initiatorOID == Session["LOGON_USER"].ToString() && labState.Text == "运行中")
                    {
                        lnkbtnCancel.Visible = true;
                        if (string.IsNullOrEmpty(((DataRowView)e.Row.DataItem)["SuspendString"].ToString()))
                        {
                            lnkbtnSuspend.Text = "暂停";
                            lnkbtnSuspend.OnClientClick = "return SuspendProc('" + ProcessOID + "','" + (String)((DataRowView)e.Row.DataItem)["DefaultProcDefKey"] + "');";
                        }
                        else
                        {
                            lnkbtnSuspend.Text = "启用";
                            lnkbtnSuspend.OnClientClick = "return RecoveryProc('" + ProcessOID + "');";
                            e.Row.Cells[1].Text = "已暂停";
                        }
                        lnkbtnSuspend.Visible = true;
                    }
                    else
                    {
                        // For other users, a running process whose assignment is Suspended shows
                        // "已挂起" in the second cell, and every other row clears that cell.
                        if (labState.Text == "运行中" && CurAssignState == "Suspended")
                        {
                            e.Row.Cells[1].Text = "已挂起";
                        }
                        else
                        {
                            e.Row.Cells[1].Text = "";
                        }
                        lnkbtnCancel.Visible = false;
                        lnkbtnSuspend.Visible = false;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Every command handled here, and any other command name, ends with a fresh search reset to
    /// page 1. The one exception is a SuspendProc call that throws: the handler then returns
    /// without refreshing the grid.
    /// </summary>
    protected void CtrlGrid_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        if (e.CommandName == "CancelProc")
        {
            string result = "";
            string strProcessOID = (string)(e.CommandArgument);
            if (!CPSendSubject(strProcessOID, "", ref result))
            {
            }
        }
        // Suspend and resume both call SuspendProc with the same "1" argument.
        if (e.CommandName == "SuspendProc" || e.CommandName == "RecoveryProc")
        {
            string result = "";
            string strProcessOID = (string)(e.CommandArgument);
            try
            {
                new WMCOM.WfcBaseService().SuspendProc(strProcessOID, "1", ref result);
            }
            catch (Exception er)
            {
                return;
            }
        }
        this.SearchWorkAction(0, null, 0);
    }
    /// <summary>
    /// Terminates the process, then marks each of its executing work items as Completed. The method
    /// returns false only when fetching or updating those items throws, and in that case result
    /// holds the exception message.
    /// </summary>
    private bool CPSendSubject(string strProcessOID, string reason, ref string result)
    {
        bool k = new WMCOM.WfcBaseService().TerminateProc(strProcessOID, reason, ref result);
        if (k)
        {
            try
            {
                DataSet sp = new WMCOM.WfcBaseService().GetExecutingWorkItems(strProcessOID, 0);
                string strATID;
                int n;
                // The SerialNumber cast to Int32 throws if the column holds another type, and that
                // error is reported through the catch below.
                for (int i = 0; i < sp.Tables[0].Rows.Count; i++)
                {
                    strATID = sp.Tables[0].Rows[i]["ActivityDefID"].ToString();
                    n = (Int32)sp.Tables[0].Rows[i]["SerialNumber"];
                    new WMCOM.WfcBaseService().UpdateWorkItemState(strProcessOID, strATID,
                       n, WMCOM.WorkItemStateConstants.Completed, ref result);
                }
            }
            catch (Exception er)
            {
                result = er.Message;
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Binds the table named WORKSEARCH, so the data set passed in must contain a table with that
    /// exact name.
    /// </summary>
    private void LoadSearchResult(DataSet ds)
    {
        CtrlGrid.DataSource = ds.Tables["WORKSEARCH"];
        CtrlGrid.DataBind();

        // The "labXZ" label is made visible in the first grid row only.
        if (CtrlGrid.Rows.Count > 0)
        {
            Label labXZ = (Label)this.CtrlGrid.Rows[0].FindControl("labXZ");
            if (labXZ != null)
                labXZ.Visible = true;
        }
    }

    /// <summary>
    /// Parses strDate and returns the result, with extra checks on the month or day segment
    /// depending on n. Because TryParse overwrites dt, an unparsable string returns
    /// DateTime.MinValue, not the current time.
    /// </summary>
    private DateTime Date(string strDate, int n)
    {
        DateTime dt = DateTime.Now;
        // The segment checks below split on '-', so they assume a year-month-day string. Once
        // TryParse has succeeded, every path returns the same date that Parse gives.
        if (!DateTime.TryParse(strDate, out dt))
        {
            return dt;
        }
        if (n == Constants.DateFlag.Month)
        {
            if ((int.Parse(strDate.Split('-')[1])) > 12)
            {
                return dt;
            }
        }
        if (n == Constants.DateFlag.Day)
        {
            // The bound is the day of the date one month later minus one day. For example, a
            // parsed 15th gives 15 then 14, so a day segment of 15 takes the early return with the
            // same parsed value.
            if ((int.Parse(strDate.Split('-')[2])) > dt.AddMonths(1).AddDays(-1).Day)
            {
                return dt;
            }
        }
        return DateTime.Parse(strDate);
    }

    #region 方法封装

    /// <summary>
    /// cmd_k chooses the paging mode: 0 resets to the first page, and 1 applies cmd and max through
    /// PageRebind. The flow is to fetch the user's processes, apply the optional initiator and
    /// definition filters, build each row's DrawLink, update the paging state, and bind the rows.
    /// </summary>
    private void SearchWorkAction(int cmd_k, string cmd, int max)
    {
        int more;
        string DepScope = null;
        int viewinecos = 0, viewinorg = 0;
        string acProcessOID;
        ListItem item;
        string regDept;
        // This first fetch is replaced by one of the m_service.WorkSearch calls below on every
        // path.
        DataSet ds = (new WMCOM.WfcBaseService()).WorkSearch(((NewAssistant)this.Master).UserOID);
        if (!string.IsNullOrEmpty(Request.QueryString["DepScope"]))
        {
            //目前ecos目前没有用部门范围查询
            DepScope = Request.QueryString["DepScope"];
        }
        else
        {
            DepScope = this.ddlDeptCatalog.SelectedItem.Text;
        }
        // A scope other than "全部" renames a dropdown item to the scope text. The "A." prefix is
        // stripped first, and the item is found by the value "自动发起" or "1".
        if (DepScope != "全部")
        {
            if (DepScope.StartsWith("A."))
                DepScope = DepScope.Substring(2);
            //针对是由流程才会使用的，因为标记默认的字段部门类别有两个都为1
            if (DepScope == "自动发起")
                item = this.ddlDeptCatalog.Items.FindByValue("自动发起");
            else
                item = this.ddlDeptCatalog.Items.FindByValue("1");
            if (item != null)
                item.Text = DepScope;
        }
        // rblStarteOnly value "1" keeps only processes the user started, and value "2" keeps only
        // those started by others. With neither selected, strWhere stays null.
        string strWhere = null;
        if (rblStarteOnly != null)
        {
            ListItem item1 = rblStarteOnly.Items.FindByValue("1");
            ListItem item0 = rblStarteOnly.Items.FindByValue("2");
            if (item1 != null && item1.Selected)
            {
                strWhere = "initiatorOID='" + ((NewAssistant)Master).UserOID + "'";
            }
            else if (item0 != null && item0.Selected)
            {
                strWhere = "initiatorOID<>'" + ((NewAssistant)Master).UserOID + "'";
            }
            // A "FolderOID" parameter switches to the WorkItemList category. Otherwise the
            // category depends on the nInECOS and nInOrgLevel settings.
            if (Request.QueryString["FolderOID"] != null)
            {
                ds = m_service.WorkSearch(
                    ((NewAssistant)Master).UserOID   //我办主角UserOID
                    , 0
                    , ((NewAssistant)Master).DeptOID //我办主角DepartmentOID
                    , BPMConstants.ProcessCategoryConstants.WorkItemList
                    );
            }
            else
            {
                string stateInECOS = WMCOM.NewAssistant.nInECOS == 0 ? Request.QueryString["env"] : "InECOS";
                ds = m_service.WorkSearch(
                    ((NewAssistant)Master).UserOID
                    , 0
                    , ((NewAssistant)Master).DeptOID
                    , WMCOM.NewAssistant.nInECOS == 0 ? BPMConstants.ProcessCategoryConstants.WorkSearch
                    : NewAssistant.nInOrgLevel == 0 ? BPMConstants.ProcessCategoryConstants.WorkSearchInECOS
                    : BPMConstants.ProcessCategoryConstants.WorkSearchInECOSOrg
                    );
            }
        }
        else
        {
            if (Request.QueryString["FolderOID"] != null)
                ds = m_service.WorkSearch(
                    ((NewAssistant)Master).UserOID
                    , 0
                    , ((NewAssistant)Master).DeptOID
                    , BPMConstants.ProcessCategoryConstants.WorkItemList
                    );
            else
            {
                string stateInECOS = WMCOM.NewAssistant.nInECOS == 0 ? Request.QueryString["env"] : "InECOS";
                ds = m_service.WorkSearch(
                    ((NewAssistant)Master).UserOID
                    , 0
                    , ((NewAssistant)Master).DeptOID
                    , WMCOM.NewAssistant.nInECOS == 0 ? BPMConstants.ProcessCategoryConstants.WorkSearch
                    : NewAssistant.nInOrgLevel == 0 ? BPMConstants.ProcessCategoryConstants.WorkSearchInECOS
                    : BPMConstants.ProcessCategoryConstants.WorkSearchInECOSOrg
                    );
            }
        }

        // The filter runs when a DefKey parameter or an initiator condition is present. The two
        // conditions are joined with " and ", and quotes in DefKey are doubled so that it stays a
        // valid DataColumn expression literal.
        if (Request.QueryString["DefKey"] != null || strWhere != null)
        {
            //工作查询条件,根据默认的流程定义
            DataRow[] rows;
            if (strWhere == null) strWhere = "";
            else if (Request.QueryString["DefKey"] != null) strWhere += " and ";
            if (Request.QueryString["DefKey"] != null)
                strWhere += "DefaultProcDefKey='" + Request.QueryString["DefKey"].Replace("'", "''") + "'";
            rows = ds.Tables["WORKSEARCH"].Select(strWhere);
            DataView dv = ds.Tables["WORKSEARCH"].DefaultView;
            // The filtered view is turned into a new table that replaces WORKSEARCH. Because
            // ToTable keeps only the rows the filter lets through, later steps see just those
            // rows.
            dv.RowFilter = strWhere;
            DataSet dtSet = new DataSet();
            dtSet.Merge(dv.ToTable());
            ds.Tables.Remove("WORKSEARCH");
            ds.Tables.Add(dtSet.Tables[0].Copy());
            ds.Tables[0].TableName = "WORKSEARCH";
        }

        more = 0;
        // DrawLink is rebuilt for every row. It opens the process through showProcessWindow, using
        // the dialog flag and the viewinecos value that getOrgMode returns.
        foreach (DataRow dr in ds.Tables["WORKSEARCH"].Rows)
        {
            regDept = dr["RegionPath"].ToString();
            if (regDept == "") regDept = "C0260,";
            acProcessOID = dr["ProcessOID"].ToString();
            NewAssistant.getOrgMode(ref viewinecos, ref viewinorg);
            dr["DrawLink"] = "javaScript:showProcessWindow('" + acProcessOID + "', " + NewAssistant.n_viewWorkInDialog + ", " + viewinecos + ")";
        }
        // A new search passes a page count of 0, and paging clicks reuse the count stored in
        // hidPageCount. No other method in this class writes a page count into that field.
        if (cmd_k == 0)
        {
            this.PageRebind("first", max, 0);
        }
        else if (cmd_k == 1)
        {
            this.PageRebind(cmd, max, Convert.ToInt32(hidPageCount.Value));
        }
        //根据分页传参查询筛选数据
        dsWorkSearch = ds;
        // The grid is bound to a copy of the data, so FilterData can clear and refill that copy
        // while dsWorkSearch keeps the full result.
        DataSet dsFilter = new DataSet();
        dsFilter.Tables.Add(ds.Tables[0].Copy());
        FilterData(null, dsFilter, int.Parse(hidPageNumber.Value));
        LoadSearchResult(dsFilter); //载原始的DataSet
    }

    /// <summary>
    /// 对反回dataset进行二次查询
    /// </summary>
    /// <param name="lst">查询出所有数据行集合</param>
    /// <param name="dsSearch">原始数据</param>
    /// <param name="pagenum">页号</param>
    private void FilterData(List<int> lst, DataSet dsSearch, int pagenum)
    {
        // An empty list clears the table, and a null list reloads every row from dsWorkSearch.
        // Otherwise each entry is a 1-based row number: for example, {1, 3} imports rows 0 and 2
        // of dsWorkSearch.Tables[0].
        if (lst != null && lst.Count <= 0)
        {
            dsSearch.Tables[0].Clear();
            return;
        }
        if (lst != null)
        {
            dsSearch.Tables[0].Clear();
            foreach (int item in lst)
            {
                dsSearch.Tables[0].ImportRow(dsWorkSearch.Tables[0].Rows[item - 1]);
            }
        }
        else
        {
            dsSearch.Tables[0].Clear();
            // Clear runs first, so loading through a data reader from the source table leaves a
            // full copy without duplicate rows.
            dsSearch.Tables[0].Load(dsWorkSearch.Tables[0].CreateDataReader(), LoadOption.PreserveChanges);
        }
    }
    #endregion
}
