/*
 * Shows a paged, filterable list of overdue work items for a department or a user, and exports
 * that list as a spreadsheet-style HTML download. Page_Load checks login and management rights,
 * then fills in defaults on the first visit. BindDelaysData reads the hidden selection fields,
 * checks access again, builds the query through AsstBll and fetches one page from a paging stored
 * procedure. GetRenderHtml then turns the rows into an HTML table, either for the screen or for
 * download. The paging buttons and both export handlers all go back through BindDelaysData, so
 * each one rebuilds the query state that it relies on.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.Common;
using System.Text;
using norviNia.Core;
using norviNia.Core.Database;
using norviNia.Core.Meta;
using norviNia.Utility;
using norviNia.Web.Business.CurWork;
using norviNia.Web.Common;
using norviNia.Web.Common.SysBizInfo;
using norviNia.Web.DataEntity;

public partial class common_delayeditems : BasePageV3, System.Web.SessionState.IRequiresSessionState
{
    /// <summary>
    /// Shared by the paged query, the export queries and the name lookups, with the command timeout
    /// taken from the SysBizString settings.
    /// </summary>
    private DatabaseHelper _dbHelper = new DatabaseHelper(SysBizString.Instance.DBCommandTimeout);
    private SysBizString cfg = SysBizString.Instance;
    HandlerBll hdbll = new HandlerBll();
    /// <summary>
    /// BindDelaysData fills these on every bind. The export handlers read them afterwards to run
    /// the full, unpaged query with the same filter and order.
    /// </summary>
    private string sql, orderBy;

    /// <summary>
    /// Holds the table HTML, or an error span, from the last bind. It is protected so the page
    /// markup can read it.
    /// </summary>
    protected string dsHtmlString = "";

    /// <summary>
    /// These are parsed from the hidden fields on each bind. selType 0 means deptOrUserOID is a
    /// department; any other value means it is a user.
    /// </summary>
    private int selType;
    private long deptOrUserOID, bizOID;
    /// <summary>
    /// MinValue means no date bound was entered. Because these are instance fields, they start over
    /// at MinValue on each request.
    /// </summary>
    private DateTime startDT = DateTime.MinValue, endDT = DateTime.MinValue;

    private string tdhdfmt = "<td class=\"dsCellHead\" nowrap>{0}</td>";
    private string tdfmt = "<td class=\"dsCell{0}\">{1}</td>";
    /// <summary>
    /// Has no {0} placeholder, so the class argument that callers pass is ignored and download
    /// cells stay unstyled.
    /// </summary>
    private string tdfmt_dl = "<td>{1}</td>";
    private string tdfmt_nowrap = "<td class=\"dsCell{0}\" nowrap>{1}</td>";
    private string tdfmt_bizactname = "<td class=\"dsCell{0}\"><a href=\"javascript:wkcomm_viewactinfo2({1}, '{2}');\">{3}</a></td>";
    /// <summary>
    /// The placeholders are process OID, assignment OID, link text, and an extra attribute string
    /// that marks importance.
    /// </summary>
    private string detailfmt = "<a {3} href=\"javascript:showdetail({0}, {1});\">{2}</a>";
    private string tdfmt_delayreason = "<td class=\"dsCell{0}\"><a href=\"javascript:view_delayreason({1});\" title=\"点击查看延迟原因\">{2}</a>{3}</td>";
    private string hdctrl_delayreason = "<textarea id=\"hdtxt_dr_{0}\" style=\"display: none;\">{1}</textarea>";
    private string tdfmt_lmt_dealyed = "<td class=\"dsCell{0}\" style=\"color: red;\">{1}</td>";
    private string tdfmt_lmt_dealyed_hl = "<td class=\"dsCell{0}\"><a class=\"redlink\" href=\"javascript:modifyactlmtdt({1});\" title=\"点击修改环节办理时限\">{2}</a></td>";
    private string suspendstatefmt = "<a href=\"javascript:wkcomm_suspendinfo({0});\">已暂停</a>";
    private string cancelstatefmt = "<a href=\"javascript:wkcomm_cancelinfo({0});\">被中止</a>";

    /// <summary>
    /// Caches department paths by OID during one render, so rows that share a department call
    /// GetDeptPath only once.
    /// </summary>
    private Dictionary<long, string> deptNames = new Dictionary<long,string>();
    private string deptOrUserName = "";
    private string bizName = "";
    private string dtStr = "";

    /// <summary>
    /// Kept in ViewState so the page number survives postbacks. It reads as 0 before any bind has
    /// stored it.
    /// </summary>
    private int CurrentPageNumber
    {
        get
        {
            if (this.ViewState["CurrentPageNumber"] == null)
            {
                return 0;
            }
            return (int)this.ViewState["CurrentPageNumber"];
        }
        set
        {
            this.ViewState["CurrentPageNumber"] = value;
        }
    }
    private int TotalRecordCount
    {
        get
        {
            if (this.ViewState["TotalRecordCount"] == null)
            {
                return 0;
            }
            return (int)this.ViewState["TotalRecordCount"];
        }
        set
        {
            this.ViewState["TotalRecordCount"] = value;
        }
    }
    /// <summary>
    /// Rounds up, so a partial last page still counts as a page. For example, 23 records with a
    /// page size of 10 give 3 pages, and 0 records give 0 pages.
    /// </summary>
    private int PageCount
    {
        get
        {
            return (int)Math.Ceiling((decimal)TotalRecordCount / PageSize);
        }
    }

    /// <summary>
    /// Derives the rows per page from the "ph" query value, which is a pixel height: 125 is taken
    /// off for fixed content and the rest is divided by 26 per row. For example, ph=800 gives
    /// 675/26 = 25 rows, while ph=200 gives 75/26 = 2, which is raised to the floor of 5. A
    /// missing, non-numeric or non-positive ph gives 10.
    /// </summary>
    private int PageSize
    {
        get
        {
            int ph;
            int.TryParse(Request.QueryString["ph"], out ph);
            if (ph <= 0)
            {
                return 10;
            }
            ph -= 125;
            int pageSize = ph / 26;
            if (pageSize < 5)
            {
                return 5;
            }
            return pageSize;
        }
    }

    /// <summary>
    /// The OID of the first department the user may manage, saved on the first load. It is
    /// protected so the page markup can use it as the root of the selection tree.
    /// </summary>
    protected long rootDeptOIDForSelection
    {
        get
        {
            if (this.ViewState["rootDeptOIDForSelection"] == null)
            {
                return 0;
            }
            return (long)this.ViewState["rootDeptOIDForSelection"];
        }
        set
        {
            this.ViewState["rootDeptOIDForSelection"] = value;
        }
    }


    protected void Page_Load(object sender, EventArgs e)
    {
        // Anonymous requests are stopped here, before any control setup or data access.
        if (NewAssistant.CurrentUserOID <= 0)
        {
            NewAssistant.ClearResponseAndShowError(Response, "请登录。");
            return;
        }

        if (!IsPostBack)
        {
            // Both radio buttons call the same client handler when the choice between department
            // and user changes.
            this.rdByDept.Attributes["onclick"] = "onseltypechange();";
            this.rdByUser.Attributes["onclick"] = "onseltypechange();";

            // Blocking key presses makes the date boxes editable only through the date picker,
            // which opens on double-click. This keeps the text in a form that DateTime.Parse
            // accepts later.
            this.txtStartDate.Attributes["onkeydown"] = "return false;";
            this.txtStartDate.Attributes["onblur"] = "dtjs_CheckDate()";
            this.txtStartDate.Attributes["ondblclick"] = "ShowDateControl(this);";
            this.txtEndDate.Attributes["onkeydown"] = "return false;";
            this.txtEndDate.Attributes["onblur"] = "dtjs_CheckDate()";
            this.txtEndDate.Attributes["ondblclick"] = "ShowDateControl(this);";

            // The second export link appears only when this app setting is present and not blank,
            // and the setting's text becomes the link label.
            string dllabelDelayedItemsLabel = (ConfigurationManager.AppSettings["dllabelDelayedItems"] + "");
            dllabelDelayedItemsLabel = dllabelDelayedItemsLabel.Trim();
            if (dllabelDelayedItemsLabel != "")
            {
                lnkbtnExport2.Visible = true;
                lnkbtnExport2.Text = dllabelDelayedItemsLabel;
            }

            // The importance-level filter is shown only when the config flag is on and at least
            // one level exists. The first item stays selected, and BindDelaysData treats index 0
            // as no filter.
            if (NewAssistant.ParseConfigBoolean("searchByImpLevelText", false))
            {
                List<string> ils = PublicAssistant.GetImpLevels();
                if (ils.Count > 0)
                {
                    this.lbImpLevel.Visible = true;
                    this.ddlImpLevel.Visible = true;
                    lbImpLevel.Text = string.Format("{0}：", System.Configuration.ConfigurationManager.AppSettings["impLevelText"]);
                    foreach (string il in ils)
                    {
                        this.ddlImpLevel.Items.Add(il);
                    }
                    ddlImpLevel.SelectedIndex = 0;
                }
            }

            // The name boxes can't be typed into either, so a selection reaches the server only
            // through the hidden OID fields.
            this.txtDeptOrUserName.Attributes["onkeydown"] = "return false;";
            this.txtBizName.Attributes["onkeydown"] = "return false;";
            // These defaults match what BindDelaysData parses: selection type 0 (department),
            // business OID -1, and the managed department as the starting selection.
            hdLastSelType.Value = "0";
            hdSelBizOID.Value = "-1";
            txtBizName.Text = "(全部)";

            // A user with no department under this management right sees an error instead of the
            // page.
            DeptData bdd = NewAssistant.GetFirstDeptThatCurrentUserCanManage(null, "根机构延时统计权");
            if (bdd == null)
            {
                NewAssistant.ClearResponseAndShowError(Response, "未授权访问。");
                return;
            }

            this.hdSelDeptOrUserOID.Value = bdd.OID.ToString();
            this.rootDeptOIDForSelection = bdd.OID;

            // When the managed department's OID is 5000, the name box shows "(全部)" and no manager
            // label is set. Any other department shows its path in both places.
            if (bdd.OID == 5000)
            {
                txtDeptOrUserName.Text = "(全部)";
            }
            else
            {
                txtDeptOrUserName.Text = bdd.pathName;
                lbMngRootDeptName.Text = string.Format("【{0}】", bdd.pathName);
            }
            // The export links stay disabled until a bind finds at least one record.
            lnkbtnExport.Enabled = false;
            lnkbtnExport2.Enabled = false;
            BindDelaysData(1);
        }
        else
        {
            // On a postback that carries a non-empty "fieldCmd" form value, the current page is
            // rebound. Other postbacks leave binding to their event handlers.
            string fieldCmd = (Request.Form["fieldCmd"] + "");
            if (fieldCmd != "")
            {
                BindDelaysData(CurrentPageNumber);
            }
        }
    }

    /// <summary>
    /// Rebuilds every filter field from the controls, so it can run from any postback. It disables
    /// both exports up front and enables them again only when the result has rows. Any failure
    /// becomes an error span in dsHtmlString instead of an exception.
    /// </summary>
    private void BindDelaysData(int pageNumber)
    {
        try
        {
            this.lnkbtnExport.Enabled = false;
            this.lnkbtnExport2.Enabled = false;
            sql = null;
            orderBy = null;
            int.TryParse(hdLastSelType.Value, out selType);
            long.TryParse(hdSelDeptOrUserOID.Value, out deptOrUserOID);
            long.TryParse(hdSelBizOID.Value, out bizOID);
            // Access is checked again on every bind, since the hidden selection fields come back
            // from the client. If the managed department is not the root, the selected department
            // must equal it or lie below it. For a user selection, the user's department is tested
            // instead, and that lookup runs only when selType is not 0.
            DeptData mngDept = NewAssistant.GetFirstDeptThatCurrentUserCanManage(null, "根机构延时统计权");
            if (mngDept == null || (mngDept.OID != PublicAssistant.RootDeptOID && !PublicAssistant.IsSameOrChildDeptOfAnother(
                selType == 0 ? deptOrUserOID : PublicAssistant.GetDeptPostUserInfo(null, deptOrUserOID, 0, false).userDeptOID, mngDept.OID)))
            {
                NewAssistant.ClearResponseAndShowError(Response, "未授权访问。");
                return;
            }
            if (txtStartDate.Text != "")
            {
                // The start date gets the beginning of its day and the end date the last second of
                // its day, so both whole days are included. Picking the same day for both still
                // passes the check, since 00:00:00 is before 23:59:59.
                startDT = DateTime.Parse(txtStartDate.Text + " 00:00:00");
            }
            if (txtEndDate.Text != "")
            {
                endDT = DateTime.Parse(txtEndDate.Text + " 23:59:59");
            }
            if (startDT != DateTime.MinValue && endDT != DateTime.MinValue)
            {
                if (startDT >= endDT)
                {
                    // Thrown inside the try, so it ends up as an error span in the table area and
                    // no query runs.
                    throw new Exception("统计条件中的起始日期必须小于终止日期。");
                }
            }
            // The selected OID goes into the department slot or the user slot depending on
            // selType, and the other slot gets 0. The importance level is null when that filter is
            // hidden or on its first item. orderBy is filled through ref and kept for the paged
            // and export queries.
            sql = new AsstBll().ConstructDelayedItemsSqlString(selType == 0 ? deptOrUserOID : 0,
                selType == 0 ? 0 : deptOrUserOID,
                bizOID,
                startDT,
                endDT,
                int.Parse(this.ddlWorkItemState.SelectedValue),
                int.Parse(this.ddlProcState.SelectedValue),
                NewAssistant.GetWorkImportanceInDDL(ddlWorkImportance),
                (ddlImpLevel.Visible && ddlImpLevel.SelectedIndex > 0) ?
                this.ddlImpLevel.SelectedValue : null,
                ref orderBy);
            // A null query means nothing to search. The page renders the header row only, and the
            // paging state is reset.
            if (sql==null)
            {
                CurrentPageNumber = 0;
                TotalRecordCount = 0;
                dsHtmlString = GetRenderHtml(new System.Data.DataTable(), false);
            }
            else
            {
                DbParameter param_sql = _dbHelper.CreateParameter("v_sql", norviNiaDataType.String, sql);
                // SQL Server gets a null column list, and the other databases get "*".
                DbParameter param_colNames = _dbHelper.CreateParameter("v_colNames", norviNiaDataType.String, (_dbHelper.DatabaseType == norviNiaDatabaseType.SqlServer) ? null : "*");
                DbParameter param_orderBy = _dbHelper.CreateParameter("v_orderBy", norviNiaDataType.String, orderBy);
                // The page number is InputOutput, so the value the procedure returns is stored as
                // the current page instead of the requested one.
                DbParameter param_pageNumber = _dbHelper.CreateParameter("v_pageNumber", norviNiaDataType.Int32, pageNumber, ParameterDirection.InputOutput);
                DbParameter param_pageSize = _dbHelper.CreateParameter("v_pageSize", norviNiaDataType.Int32, this.PageSize);
                DbParameter param_totalRecordCount = _dbHelper.CreateParameter("v_totalRecordCount", norviNiaDataType.Int32, null, ParameterDirection.Output);
                DbParameter param_refCur = _dbHelper.CreateParameter("v_refCur", norviNiaDataType.Cursor, null, ParameterDirection.Output);

                string sq = "PKG_PUBLIC.GetPagedRecordSet";
                // MySQL has no package, so there the procedure uses an underscore name instead of
                // the dotted package name.
                if (_dbHelper.DatabaseType == norviNiaDatabaseType.MySql)
                {
                    sq = "PKG_PUBLIC_GetPagedRecordSet";
                }

                DataSet ds = _dbHelper.ExecuteSPDataSet(sq, new DbParameter[] { param_sql, param_colNames, param_orderBy, param_pageNumber, param_pageSize, param_totalRecordCount, param_refCur }, true);

                CurrentPageNumber = Convert.ToInt32(_dbHelper.GetParameterValue(param_pageNumber));
                TotalRecordCount = Convert.ToInt32(_dbHelper.GetParameterValue(param_totalRecordCount));
                dsHtmlString = GetRenderHtml(ds.Tables[0], false);
            }
            // The paging controls are refreshed on both branches, so an empty result also updates
            // their state.
            NewAssistant.RefreshPageButtons(TotalRecordCount, CurrentPageNumber, PageCount,
                    lbPageTip, txtGoToPage, imgbtnFirstPage, imgbtnPriorPage, imgbtnNextPage, imgbtnLastPage, imgbtnGotoPage);

            // Client clicks are blocked by default. When there are rows, the handler is replaced
            // with onexport, which receives the record count.
            this.lnkbtnExport.OnClientClick = "return false";
            this.lnkbtnExport2.OnClientClick = "return false";
            if (TotalRecordCount > 0)
            {
                this.lnkbtnExport.Enabled = true;
                this.lnkbtnExport.OnClientClick = string.Format("return onexport({0})", TotalRecordCount);
                if (lnkbtnExport2.Visible)
                {
                    lnkbtnExport2.Enabled = true;
                    lnkbtnExport2.OnClientClick = string.Format("return onexport({0})", TotalRecordCount);
                }
            }
        }
        catch (System.Threading.ThreadAbortException)
        {
            // do nothing
        }
        catch (Exception ex)
        {
            // Error text is escaped through ReplaceForInnerText before it goes into the page.
            dsHtmlString = string.Format(NewAssistant.HtmlFmtErrorSpan10pt, NewAssistant.ReplaceForInnerText(ex.Message));
        }
    }

    /// <summary>
    /// Builds the whole table as one string, in one of two forms. The screen form has styled cells,
    /// links, hidden delay reasons and a supervision column. The download form has a plain bordered
    /// table, a title row, and no links or supervision column. The delay-time column appears only
    /// when TotalizeDelayedTime is on, which it is by default.
    /// </summary>
    private string GetRenderHtml(System.Data.DataTable dataTable, bool forDownload)
    {
        bool totalizeDelayedTime = NewAssistant.ParseConfigBoolean("TotalizeDelayedTime", true);

        string rowHeadStyle = System.Configuration.ConfigurationManager.AppSettings["exportTableRowHeadStyle"];
        string tdfmt_dl_header = "<td style=\"" + rowHeadStyle + "\">{0}</td>";
        string str = "";

        if (forDownload)
        {
            str = "<table border=\"1\">";
        }
        else
        {
            str = "<table class=\"dsTable\" border=\"0\" cellpadding=\"4\" cellspacing=\"0\">";
        }

        if (forDownload)
        {
            // The title uses the names that the export handler looked up. During an on-screen bind
            // these are still empty.
            string hdtext = string.Format("{0} 延时工作项统计", this.deptOrUserName);
            if (this.bizName != "")
            {
                hdtext += string.Format("<br />(流程：{0})", this.bizName);
            }
            // The colspan matches the download column count: 10 fixed columns, or 11 with the
            // delay-time column.
            str = str + string.Format("<tr><td style=\"{0}\" colspan=\"{1}\">{2}</td></tr>",
                System.Configuration.ConfigurationManager.AppSettings["exportTableHeadStyle"],
                (totalizeDelayedTime ? 11 : 10), hdtext
                );
        }

        if (forDownload)
        {
            str += "<tr>";
        }
        else
        {
            str += "<tr class=\"dsRowHead\">";
        }
        str += string.Format(forDownload ? tdfmt_dl_header : tdhdfmt, "工作主题");
        str += string.Format(forDownload ? tdfmt_dl_header : tdhdfmt, "延迟环节");
        str += string.Format(forDownload ? tdfmt_dl_header : tdhdfmt, "处理人");
        str += string.Format(forDownload ? tdfmt_dl_header : tdhdfmt, "岗位");
        str += string.Format(forDownload ? tdfmt_dl_header : tdhdfmt, "部门");
        str += string.Format(forDownload ? tdfmt_dl_header : tdhdfmt, "到达时间");
        str += string.Format(forDownload ? tdfmt_dl_header : tdhdfmt, "离开时间");
        str += string.Format(forDownload ? tdfmt_dl_header : tdhdfmt, "办理时限");
        if (totalizeDelayedTime)
        {
            str += string.Format(forDownload ? tdfmt_dl_header : tdhdfmt, "延时时间");
        }
        str += string.Format(forDownload ? tdfmt_dl_header : tdhdfmt, "延时原因");
        str += string.Format(forDownload ? tdfmt_dl_header : tdhdfmt, "业务状态");
        if (!forDownload)
        {
            str += string.Format(tdhdfmt, "督办");
        }
        str += "</tr>";

        // An empty table still gets its header row, so the user sees the columns with no data.
        if (dataTable.Rows.Count == 0)
        {
            str += "</table>";
            return str;
        }

        for (int i = 0; i < dataTable.Rows.Count; i++ )
        {
            string classAttr = "";
            // Odd rows get the "Alt" class suffix, which gives alternating row styles on screen.
            if (i % 2 != 0)
            {
                classAttr = "Alt";
            }

            if (forDownload)
            {
                str += "<tr>";
            }
            else
            {
                str += string.Format("<tr class=\"dsRow{0}\" onmouseover=\"currentClassName=this.className;this.className='dsRowMouseOver';\" onmouseout=\"this.className=currentClassName;\">", classAttr);
            }

            System.Data.DataRow dr = dataTable.Rows[i];
            long procOID = Convert.ToInt64(dr["procoid"]);
            long bizDefOID = 0;
            if (dr["bizdefoid"] != DBNull.Value)
            {
                bizDefOID = Convert.ToInt64(dr["bizdefoid"]);
            }
            string activityID = dr["activityid"].ToString();
            long assignOID = Convert.ToInt64(dr["assignoid"]);
            long performerOID = Convert.ToInt64(dr["performeroid"]);
            // This local holds the row's department and hides the field of the same name inside
            // the loop.
            long deptOrUserOID = Convert.ToInt64(dr["deptOID"]);
            ProcessState procState = (ProcessState)Convert.ToInt32(dr["procstate"]);
            ActivityState actState = (ActivityState)Convert.ToInt32(dr["actstate"]);
            AssignmentState asignState = (AssignmentState)Convert.ToInt32(dr["assignstate"]);
            // limitdate is cast directly, without a DBNull check, so the query is expected to
            // always return it.
            DateTime limitDate = (DateTime)dr["limitdate"];
            DateTime leaveTime = DateTime.MinValue;
            if (dr["leavetime"] != DBNull.Value)
            {
                leaveTime = (DateTime)dr["leavetime"];
            }

            string cellData = "";
            cellData = NewAssistant.ReplaceForInnerText(dr["subject"].ToString());
            if (forDownload)
            {
                str += string.Format(tdfmt_dl, classAttr, cellData);
            }
            else
            {
                str += string.Format(tdfmt, classAttr, string.Format(detailfmt,
                    procOID, assignOID, cellData, NewAssistant.getClassAttrByImportance(Convert.ToInt32(dr["importance"]), true, false, null)
                    ));
            }

            cellData = "&nbsp;";
            // Only rows with a business definition show the activity name. On screen it links to
            // the activity info by definition OID and activity ID. Other rows get a blank cell.
            if (bizDefOID > 0)
            {
                cellData = NewAssistant.ReplaceForInnerText(dr["activityname"].ToString());
            }
            if (!forDownload && bizDefOID > 0)
            {
                str += string.Format(tdfmt_bizactname, classAttr, bizDefOID, activityID, cellData);
            }
            else
            {
                str += string.Format(forDownload ? tdfmt_dl : tdfmt, classAttr, cellData);
            }

            str += string.Format(forDownload ? tdfmt_dl : tdfmt, classAttr, NewAssistant.ReplaceForInnerText(dr["username"].ToString()));
            str += string.Format(forDownload ? tdfmt_dl : tdfmt, classAttr, NewAssistant.ReplaceForInnerText(dr["postname"].ToString()));

            if (deptNames.ContainsKey(deptOrUserOID))
            {
                cellData = deptNames[deptOrUserOID];
            }
            else
            {
                cellData = PublicAssistant.GetDeptPath(deptOrUserOID, false);
                deptNames[deptOrUserOID] = cellData;
            }

            str += string.Format(forDownload ? tdfmt_dl : tdfmt, classAttr, cellData);

            cellData = "&nbsp;";
            if (dr["entertime"] != DBNull.Value)
            {
                DateTime entertime = (DateTime)dr["entertime"];
                cellData = entertime.ToString("yyyy-MM-dd HH:mm:ss");
            }
            str += string.Format(forDownload ? tdfmt_dl : tdfmt, classAttr, cellData);

            cellData = "&nbsp;";
            if (dr["leavetime"] != DBNull.Value)
            {
                cellData = ((DateTime)dr["leavetime"]).ToString("yyyy-MM-dd HH:mm:ss");
            }
            str += string.Format(forDownload ? tdfmt_dl : tdfmt, classAttr, cellData);

            // The on-screen limit is always red. It becomes a link for changing the limit only
            // when the process is running, the activity is in a Leave state, the assignment is
            // still active, the user has the right to change limits, and either a business
            // definition exists or free time limits are enabled.
            cellData = limitDate.ToString(cfg.TimeLimitUIFormat);
            if (forDownload)
            {
                str += string.Format(tdfmt_dl, classAttr, cellData);
            }
            else
            {
                if ((bizDefOID > 0 || cfg.FreeTimeLimitEnabled) && procState == ProcessState.Running &&
                    (actState == ActivityState.Leave || actState == ActivityState.LeaveWithBiz) &&
                    (asignState == AssignmentState.Running || asignState == AssignmentState.CreateNewWork || asignState == AssignmentState.NewProcess) &&
                    NewAssistant.IsCurrentUserCanModifyLimitDate)
                {
                    str += string.Format(tdfmt_lmt_dealyed_hl, classAttr, assignOID, cellData);
                }
                else
                {
                    str += string.Format(tdfmt_lmt_dealyed, classAttr, cellData);
                }
            }

            // Active assignments measure the delay from the limit up to now, and only while the
            // process is running. Finished assignments measure it from the limit to the leave
            // time. For example, a limit of 10:00 and a leave time of 12:30 give 150 minutes. A
            // missing leave time stays at MinValue, is never after the limit, and so gives no
            // delay.
            if (totalizeDelayedTime)
            {
                int delayminutes = 0;
                if (asignState == AssignmentState.Running || asignState == AssignmentState.CreateNewWork || asignState == AssignmentState.NewProcess)
                {
                    if (procState == ProcessState.Running && DateTime.Now > limitDate)
                    {
                        TimeSpan ts = DateTime.Now - limitDate;
                        delayminutes = (int)Math.Floor(ts.TotalMinutes);
                    }
                }
                else
                {
                    if (leaveTime > limitDate)
                    {
                        delayminutes = (int)Math.Floor((leaveTime - limitDate).TotalMinutes);
                    }
                }
                cellData = "&nbsp;";
                // Zero or negative delays show a blank cell instead of "0".
                if (delayminutes > 0)
                {
                    cellData = BaseHelper.MinutesToTimeTextDescription(delayminutes);
                }

                if (forDownload)
                {
                    str += string.Format(tdfmt_dl, classAttr, cellData);
                }
                else
                {
                    str += string.Format(tdfmt_lmt_dealyed, classAttr, cellData);
                }
            }

            // A blank or whitespace-only reason gives an empty cell. On screen, a longer reason is
            // cut to 20 bytes with an ellipsis. The full escaped text goes into a hidden textarea
            // whose ID carries the assignment OID, which is the same OID the link passes.
            if (dr["delayreason"].ToString().Trim() == "")
            {
                str += string.Format(forDownload ? tdfmt_dl : tdfmt, classAttr, "&nbsp;");
            }
            else
            {
                cellData = (dr["delayreason"] + "").Trim();
                if (forDownload)
                {
                    str += string.Format(tdfmt_dl, classAttr, NewAssistant.ReplaceForInnerText(cellData));
                }
                else
                {
                    string shortReason = BaseHelper.CutStringByByteLen(cellData, 20, 0, "…");
                    str += string.Format(tdfmt_delayreason, classAttr, assignOID, NewAssistant.ReplaceForInnerText(shortReason), string.Format(hdctrl_delayreason, assignOID, NewAssistant.ReplaceForInnerText(cellData)));
                }
            }

            // Running and ended processes get plain text. On screen, cancelled and suspended
            // processes link to their details. Any other state leaves the cell blank.
            cellData = "&nbsp;";
            if (procState == ProcessState.Running)
            {
                cellData = "运行中";
            }
            else if (procState == ProcessState.End)
            {
                cellData = "已结束";
            }
            else if (procState == ProcessState.Cancel)
            {
                cellData = forDownload ? "被中止" : string.Format(cancelstatefmt, procOID);
            }
            else if (procState == ProcessState.Suspend)
            {
                cellData = forDownload ? "已暂停" : string.Format(suspendstatefmt, procOID);
            }

            str += string.Format(forDownload ? tdfmt_dl : tdfmt_nowrap, classAttr, cellData);

            if (!forDownload)
            {
                cellData = "&nbsp;";
                // The supervision icon appears only for an active, overdue step whose performer is
                // someone other than the current user. The subject and user name are escaped with
                // ReplaceQueryValues because they go inside a JavaScript string.
                if (procState == ProcessState.Running && (actState == ActivityState.Leave || actState == ActivityState.LeaveWithBiz) &&
                    (asignState == AssignmentState.Running || asignState == AssignmentState.CreateNewWork || asignState == AssignmentState.NewProcess) &&
                    performerOID != NewAssistant.CurrentUserOID)
                {
                    cellData = string.Format("<a href=\"javascript:onduban({0}, '{1}', {2}, '{3}', {4});\"><img src=\"../Images/CurWork/DuBan.gif\" border=\"0\" style=\"cursor: hand;\" /></a>",
                        procOID, NewAssistant.ReplaceQueryValues(dr["subject"].ToString()), performerOID, NewAssistant.ReplaceQueryValues(dr["username"].ToString()), assignOID);
                }

                str += string.Format(tdfmt, classAttr, cellData);
            }

            str += "</tr>";
        }

        str += "</table>";
        return str;
    }

    protected void btnOK_Click(object sender, System.EventArgs e)
    {
        // A new search always starts again from page 1.
        BindDelaysData(1);
    }


    protected void btnPageButton_Click(object sender, System.Web.UI.ImageClickEventArgs e)
    {
        // The page comes from the clicked button's CommandArgument, and an empty argument counts
        // as "first". Previous and next only add or subtract one, and the bind passes that number
        // to the procedure as InputOutput. If the "goto" text is not a number, TryParse leaves the
        // page at 0.
        string cmdName = "";
        if (sender != null && sender is System.Web.UI.WebControls.IButtonControl)
        {
            cmdName = ((System.Web.UI.WebControls.IButtonControl)sender).CommandArgument + "";
        }
        cmdName = cmdName.Trim().ToLower();
        if (cmdName == "") cmdName = "first";
        int newPageNumber = CurrentPageNumber;
        switch (cmdName)
        {
            case "first":
                newPageNumber = 1;
                break;
            case "previous":
                newPageNumber--;
                break;
            case "next":
                newPageNumber++;
                break;
            case "last":
                newPageNumber = PageCount;
                break;
            case "goto":
                int.TryParse(this.txtGoToPage.Text, out newPageNumber);
                break;
        }

        BindDelaysData(newPageNumber);
    }

    protected void lnkbtnExport_Click(object sender, EventArgs e)
    {
        // Binds again first. This rebuilds sql, orderBy and the selection fields for this request
        // and checks access again, so the export uses the current filters. Nothing is downloaded
        // when there is no query or no records.
        BindDelaysData(this.CurrentPageNumber);
        if (this.sql == null || this.TotalRecordCount == 0)
        {
            return;
        }
        try
        {
            deptOrUserName = "";
            if (selType == 1)
            {
                // For a user selection, the title gets the user's name. For a department, it gets
                // the path, and OID 5000 leaves the title prefix empty.
                deptOrUserName = _dbHelper.ExecuteScalar(string.Format("select name from eng_user where oid = {0}", deptOrUserOID)).ToString();
            }
            else
            {
                if (deptOrUserOID != 5000)
                {
                    deptOrUserName = PublicAssistant.GetDeptPath(deptOrUserOID, false);
                }
            }
            bizName = "";
            // The business name is looked up only for OIDs above 1, so the default of -1 leaves it
            // empty.
            if (bizOID > 1)
            {
                bizName = _dbHelper.ExecuteScalar(string.Format("select name from eng_business where oid = {0}", bizOID)).ToString();
            }
            dtStr = "";
            // Builds a date-range text. With only an end date it reads "<end>前", and with only a
            // start date the range ends today. This handler does not use the text further.
            if (startDT == DateTime.MinValue)
            {
                if (endDT != DateTime.MinValue)
                {
                    dtStr = string.Format("{0}前", endDT.ToString("yyyy年MM月dd日"));
                }
            }
            else
            {
                if (endDT == DateTime.MinValue)
                {
                    dtStr = string.Format("{0}至{1}", startDT.ToString("yyyy年MM月dd日"), DateTime.Now.ToString("yyyy年MM月dd日"));
                }
                else
                {
                    dtStr = string.Format("{0}至{1}", startDT.ToString("yyyy年MM月dd日"), endDT.ToString("yyyy年MM月dd日"));
                }
            }

            string strFilename = deptOrUserName;
            strFilename += "延时工作项统计";
            strFilename += ".xls";
            // Backslashes in the name are replaced with hyphens, so the download file name
            // contains none.
            strFilename = strFilename.Replace(@"\", "-");
            // Runs the saved query with its order but without paging, so the export holds every
            // matching record and not just the current page.
            DataSet ds = _dbHelper.ExecuteDataSet(string.Format("{0} order by {1}", sql, orderBy));
            string strhtml = this.GetRenderHtml(ds.Tables[0], true);
            // The client sets the hdUTF8 form field to ask for UTF-8. Otherwise the system default
            // ANSI code page is used.
            if (Request.Form["hdUTF8"] == "1")
            {
                // 下载
                NewAssistant.DownloadBuffer(Response, Encoding.UTF8.GetBytes(strhtml), strFilename);
            }
            else
            {
                NewAssistant.DownloadBuffer(Response, Encoding.Default.GetBytes(strhtml), strFilename);
            }
        }
        catch (System.Threading.ThreadAbortException)
        {
            // do nothing
        }
        catch (Exception err)
        {
            NewAssistant.Alert(this, err.Message);
        }

    }

    protected void lnkbtnExport2_Click(object sender, EventArgs e)
    {
        // Rebinds and checks for records in the same way as the first export, so the filter state
        // is current.
        BindDelaysData(this.CurrentPageNumber);
        if (this.sql == null || this.TotalRecordCount == 0)
        {
            return;
        }
        try
        {
            deptOrUserName = "";
            if (selType == 1)
            {
                deptOrUserName = _dbHelper.ExecuteScalar(string.Format("select name from eng_user where oid = {0}", deptOrUserOID)).ToString();
            }
            else
            {
                if (deptOrUserOID != 5000)
                {
                    deptOrUserName = PublicAssistant.GetDeptPath(deptOrUserOID, false);
                }
            }
            bizName = "";
            if (bizOID > 1)
            {
                bizName = _dbHelper.ExecuteScalar(string.Format("select name from eng_business where oid = {0}", bizOID)).ToString();
            }
            dtStr = "";
            if (startDT == DateTime.MinValue)
            {
                if (endDT != DateTime.MinValue)
                {
                    dtStr = string.Format("{0}前", endDT.ToString("yyyy年MM月dd日"));
                }
            }
            else
            {
                if (endDT == DateTime.MinValue)
                {
                    dtStr = string.Format("{0}至{1}", startDT.ToString("yyyy年MM月dd日"), DateTime.Now.ToString("yyyy年MM月dd日"));
                }
                else
                {
                    dtStr = string.Format("{0}至{1}", startDT.ToString("yyyy年MM月dd日"), endDT.ToString("yyyy年MM月dd日"));
                }
            }

            // Here the department or user name goes in parentheses after a fixed title, and is
            // left out when empty.
            string strFilename = "考核要素-延时情况统计";
            if (deptOrUserName != "")
            {
                strFilename += string.Format("({0})", deptOrUserName);
            }
            strFilename += ".xls";
            strFilename = strFilename.Replace(@"\", "-");

            ADClass2 adc = new ADClass2();
            // This export's HTML comes from ADClass2, which gets the raw query, the names and the
            // date-range text instead of using GetRenderHtml. An empty result raises an alert, and
            // nothing is downloaded.
            string strhtml = adc.GenAssess_Delays(sql, this.deptOrUserName, this.bizName, dtStr);
            if (string.IsNullOrEmpty(strhtml))
            {
                NewAssistant.Alert(this, "生成了空表格。");
                return;
            }

            if (Request.Form["hdUTF8"] == "1")
            {
                // 下载
                NewAssistant.DownloadBuffer(Response, Encoding.UTF8.GetBytes(strhtml), strFilename);
            }
            else
            {
                NewAssistant.DownloadBuffer(Response, Encoding.Default.GetBytes(strhtml), strFilename);
            }
        }
        catch (System.Threading.ThreadAbortException)
        {
            // 无需处理这个错误
        }
        catch (Exception err)
        {
            NewAssistant.Alert(this, err.Message);
        }
    }
}
