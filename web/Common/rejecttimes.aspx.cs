/*
 * Builds a paged report of how many times work steps were rejected, filtered by department or
 * user, business, date range, process state, importance and a minimum rejection count. Page_Load
 * checks the login and the caller's managed department on the first request, attaches client
 * scripts to the filter controls and shows page 1. BindBkTimes is the one path for every query: it
 * reads the filters from controls and hidden fields, checks permission, gets the SQL from AsstBll,
 * runs it through a paging stored procedure and renders the rows with GetRenderHtml. The paging
 * buttons and both export links call BindBkTimes first, because the query fields it fills last
 * only for the current request.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.Common;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Threading;

using norviNia.Core;
using norviNia.Core.Database;
using norviNia.Core.Meta;
using norviNia.Web.Business.CurWork;
using norviNia.Web.Common;
using norviNia.Web.Common.SysBizInfo;
using norviNia.Web.DataEntity;

public partial class common_rjtimes : BasePageV3
{
    /// <summary>
    /// Shared by the paged query, the name lookups and the unpaged export query, all using the
    /// configured command timeout.
    /// </summary>
    private DatabaseHelper _dbHelper = new DatabaseHelper(norviNia.Web.Common.SysBizInfo.SysBizString.Instance.DBCommandTimeout);
    private norviNia.Web.Common.SysBizInfo.SysBizString cfg = norviNia.Web.Common.SysBizInfo.SysBizString.Instance;//这个实例只会在第一次调用时初始化。
    private HandlerBll hdbll = new HandlerBll();

    /// <summary>
    /// Holds either the rendered result table or an error span; BindBkTimes sets it, and its catch
    /// block replaces the table with the error text.
    /// </summary>
    protected string dsHtmlString = "";//主表数据的html

    /// <summary>
    /// sql through minTimes are filled by BindBkTimes from the posted controls and then read by the
    /// export handlers. They are per-request instance fields, so each export handler must call
    /// BindBkTimes before using them.
    /// </summary>
    private string sql;
    private string orderBy;
    private int selType;
    private long deptOrUserOID;
    private long bizOID;
    /// <summary>
    /// DateTime.MinValue means no bound was entered. Both the validation and the export title text
    /// test for this value.
    /// </summary>
    private DateTime startDT = DateTime.MinValue;
    private DateTime endDT = DateTime.MinValue;
    private int minTimes;

    // page size/page number.are to make paging work
    private int CurrentPageNumber
    {
        // Kept in ViewState so the paging buttons can move relative to the page shown before the
        // postback; it is 0 before any query has run.
        get
        {
            if (ViewState["CurrentPageNumber"] == null)
            {
                return 0;
            }
            return (int)ViewState["CurrentPageNumber"];
        }
        set { ViewState["CurrentPageNumber"] = value; }
    }

    private int TotalRecordCount
    {
        // This is the total that the paging procedure returns through its output parameter. It is
        // kept across postbacks so the export handlers and the "last" button can read it.
        get
        {
            if (ViewState["TotalRecordCount"] == null)
            {
                return 0;
            }
            return (int)ViewState["TotalRecordCount"];
        }
        set { ViewState["TotalRecordCount"] = value; }
    }

    private int PageCount
    {
        get
        {
            // Rounds up, so 23 records at a page size of 10 gives 3 pages; 0 records gives 0
            // pages.
            return (int)Math.Ceiling((decimal)this.TotalRecordCount / (decimal)this.PageSize);
        }
    }

    private int PageSize
    {
        // Derives the rows per page from the window height passed in the query string "ph". For
        // example, ph=385 gives (385-125)/26 = 10 rows. ph=200 gives 75/26 = 2, which is raised to
        // the minimum of 5. A missing or non-numeric ph gives 10.
        get
        {
            int ph;
            int.TryParse(Request.QueryString["ph"], out ph);
            if (ph <= 0)//不传递这个值的话，就按10来查询
            {
                return 10;
            }
            // Any ph above 0 but not above 125 becomes negative here and then falls into the
            // minimum of 5 below.
            ph -= 125;//125这个值是小于小窗口高度的其他高度之和
            int i = ph / 26;//一条记录行占26px
            if (i < 5)//如果高度小于这个数，则页面行数还是默认值
            {
                return 5;
            }
            return i;
        }
    }

    protected long rootDeptOIDForSelection//初始选择的部门OID，如果有权限查看全部，则为5000
    {
        get
        {
            // Returns 0 until the first load stores the managed department's OID.
            if (ViewState["rootDeptOIDForSelection"] == null)
            {
                return 0;
            }
            return (long)ViewState["rootDeptOIDForSelection"];
        }
        set
        {
            ViewState["rootDeptOIDForSelection"] = value;
        }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        #region check if current user login
        // This check runs on every request, including postbacks, before any control is touched.
        if (NewAssistant.CurrentUserOID <= 0)
        {
            NewAssistant.ClearResponseAndShowError(Response, "请登录。");
            return;
        }
        #endregion

        // Client-side attributes and initial values are set only on the first request; after that,
        // ViewState keeps them on postbacks.
        if (!IsPostBack)
        {
            #region initiate controls' attributes
            rdByDept.Attributes["onclick"] = "onseltypechange();";
            rdByUser.Attributes["onclick"] = "onseltypechange();";

            // Blocking keydown makes the date boxes editable only through the date picker opened
            // on double-click, so the text reaching DateTime.Parse comes from that picker.
            txtStartDate.Attributes["onkeydown"] = "return false;";
            txtStartDate.Attributes["onblur"] = "dtjs_CheckDate()";
            txtStartDate.Attributes["ondblclick"] = "ShowDateControl(this);";

            txtEndDate.Attributes["onkeydown"] = "return false;";
            txtEndDate.Attributes["onblur"] = "dtjs_CheckDate()";
            txtEndDate.Attributes["ondblclick"] = "ShowDateControl(this);";

            // Restricts typing in the minimum-count box to digits through the page script.
            txtBackTimes.Attributes["onkeypress"] = "IsNumeric(false,3,0)";

            // The concatenation with "" turns a missing app setting into an empty string. The
            // second export link then stays hidden, which also keeps it disabled in BindBkTimes.
            string lblname = "" + System.Configuration.ConfigurationManager.AppSettings["dllabelRejectTimes"];
            lblname = lblname.Trim();
            if (lblname != "")
            {
                lnkbtnExport2.Visible = true;
                lnkbtnExport2.Text = lblname;
            }

            // The importance-level filter appears only when the config flag is on and at least one
            // level exists. Its first item is selected here, and BindBkTimes treats index 0 as no
            // filter.
            if (NewAssistant.ParseConfigBoolean("searchByImpLevelText", false))
            {
                List<string> succ = PublicAssistant.GetImpLevels();
                if (succ.Count > 0)
                {
                    lbImpLevel.Visible = true;
                    ddlImpLevel.Visible = true;
                    lbImpLevel.Text = string.Format("{0}：", System.Configuration.ConfigurationManager.AppSettings["impLevelText"]);
                    foreach (var s in succ)
                    {
                        ddlImpLevel.Items.Add(s);
                    }
                    ddlImpLevel.SelectedIndex = 0;
                }
            }

            txtDeptOrUserName.Attributes["onkeydown"] = "return false;";

            txtBizName.Attributes["onkeydown"] = "return false;";
            #endregion

            #region initialize control values
            // The hidden fields carry the selector state between postbacks. Type 0 is department
            // and 1 is user, and the business OID -1 pairs with the "(全部)" text.
            hdLastSelType.Value = "0";//dept
            hdSelBizOID.Value = "-1";
            txtBizName.Text = "(全部)";

            // A user with no department that they manage under this right is refused before any
            // control gets a value.
            DeptData dept = NewAssistant.GetFirstDeptThatCurrentUserCanManage(null, "根机构拒签次数统计权");
            if (dept == null)
            {
                NewAssistant.ClearResponseAndShowError(Response, "未授权访问。");
                return;
            }
            #endregion

            hdSelDeptOrUserOID.Value = dept.OID.ToString();
            this.rootDeptOIDForSelection = dept.OID;

            #region initialize DisplayDept display
            // For OID 5000 the name box shows "(全部)" and lbMngRootDeptName stays unset; any other
            // department shows its full path in both places.
            if (dept.OID == 5000)
            {
                txtDeptOrUserName.Text = "(全部)";
            }
            else
            {
                txtDeptOrUserName.Text = dept.pathName;
                lbMngRootDeptName.Text = string.Format("【{0}】", dept.pathName);
            }
            #endregion

            // The export links start disabled; BindBkTimes enables them only when the query
            // returns records.
            lnkbtnExport.Enabled = false;
            lnkbtnExport2.Enabled = false;
            BindBkTimes(1);
        }
    }

    private void BindBkTimes(int pageNumber)
    {
        // The exports are disabled and sql/orderBy are reset first. As a result, any failure
        // before the query is built leaves sql null, and the export handlers then stop.
        try
        {
            lnkbtnExport.Enabled = false;
            lnkbtnExport2.Enabled = false;
            sql = null;
            orderBy = null;

            // A hidden value that does not parse leaves 0. For selType, 0 means department mode.
            int.TryParse(hdLastSelType.Value, out selType);
            long.TryParse(hdSelDeptOrUserOID.Value, out deptOrUserOID);
            long.TryParse(hdSelBizOID.Value, out bizOID);
            // Permission is checked again on every bind, because the hidden OIDs come back from
            // the client. Unless the managed department is PublicAssistant.RootDeptOID, the
            // selected department, or the department of the selected user in user mode, must be
            // that department or one of its children.
            DeptData mngDept = NewAssistant.GetFirstDeptThatCurrentUserCanManage(null, "根机构拒签次数统计权");
            if (mngDept == null || (mngDept.OID != PublicAssistant.RootDeptOID && !PublicAssistant.IsSameOrChildDeptOfAnother(
                selType == 0 ? deptOrUserOID : PublicAssistant.GetDeptPostUserInfo(null, deptOrUserOID, 0, false).userDeptOID, mngDept.OID)))
            {
                NewAssistant.ClearResponseAndShowError(Response, "未授权访问。");
                return;
            }

            #region referer: ap/procstat.aspx

            if (txtStartDate.Text != "")
            {
                // The start date is moved to 00:00:00 and the end date to 23:59:59. Choosing the
                // same day for both therefore covers the whole day and passes the start-before-end
                // check.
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
                    throw new Exception("统计条件中的起始日期必须小于终止日期。");
                }
            }

            // Empty or non-numeric text parses to 0 and is rejected. The thrown message is caught
            // below and shown in place of the table.
            int.TryParse(txtBackTimes.Text, out minTimes);
            if (minTimes <= 0)
            {
                throw new Exception("请输入有效次数值。");
            }

            // The selected OID goes into the department argument in department mode and into the
            // user argument in user mode; the other argument gets 0. The level filter is passed
            // only when its dropdown is visible and a choice other than the first is selected.
            // orderBy comes back by reference and is used both by the paging procedure and by the
            // plain export query.
            sql = new AsstBll().ConstructRejectTimesSqlString(
                selType == 0 ? deptOrUserOID : 0, selType == 0 ? 0 : deptOrUserOID, bizOID,
                startDT, endDT, int.Parse(ddlProcState.SelectedValue), minTimes,
                NewAssistant.GetWorkImportanceInDDL(ddlWorkImportance),
                ddlImpLevel.Visible && ddlImpLevel.SelectedIndex > 0 ? ddlImpLevel.SelectedValue : null,
                ref orderBy);
            #endregion

            DbParameter param2 = _dbHelper.CreateParameter("v_sql", norviNiaDataType.String, sql);
            // SQL Server gets null for the column list; other databases get "*".
            DbParameter param3 = _dbHelper.CreateParameter("v_colNames", norviNiaDataType.String, _dbHelper.DatabaseType == norviNiaDatabaseType.SqlServer ? null : "*");//*, mssql always uses this param as null!
            DbParameter param4 = _dbHelper.CreateParameter("v_orderBy", norviNiaDataType.String, orderBy);

            // v_pageNumber is InputOutput: the requested page goes in, and the page number the
            // procedure reports comes back and is stored in CurrentPageNumber.
            DbParameter param4_1 = _dbHelper.CreateParameter("v_pageNumber", norviNiaDataType.Int32, pageNumber,
            ParameterDirection.InputOutput);
            DbParameter param5 = _dbHelper.CreateParameter("v_pageSize", norviNiaDataType.Int32, this.PageSize);
            DbParameter param6 = _dbHelper.CreateParameter("v_totalRecordCount", norviNiaDataType.Int32, null,
                ParameterDirection.Output);
            DbParameter param7 = _dbHelper.CreateParameter("v_refCur", norviNiaDataType.Cursor, null, ParameterDirection.Output);

            string procName = "PKG_PUBLIC.GetPagedRecordSet";

            // MySQL has no package prefix, so it uses the underscored procedure name.
            if (_dbHelper.DatabaseType == norviNiaDatabaseType.MySql)
            {
                procName = "PKG_PUBLIC_GetPagedRecordSet";
            }

            // The result set comes back from the procedure in the cursor output parameter
            // v_refCur.
            DataSet ds = _dbHelper.ExecuteSPDataSet(procName,
                new DbParameter[] { param2, param3, param4, param4_1, param5, param6, param7 }, true);

            CurrentPageNumber = Convert.ToInt32(_dbHelper.GetParameterValue(param4_1));
            TotalRecordCount = Convert.ToInt32(_dbHelper.GetParameterValue(param6));

            // This is the on-screen form of the table, with links and row classes.
            dsHtmlString = GetRenderHtml(ds.Tables[0], false);

            NewAssistant.RefreshPageButtons(TotalRecordCount, CurrentPageNumber, PageCount, lbPageTip, txtGoToPage,
            imgbtnFirstPage, imgbtnPriorPage, imgbtnNextPage, imgbtnLastPage, imgbtnGotoPage);

            // Client clicks are cancelled by default, so a link stays inert unless rows exist;
            // with rows, onexport receives the record count.
            lnkbtnExport.OnClientClick = "return false";
            lnkbtnExport2.OnClientClick = "return false";
            if (TotalRecordCount > 0)
            {
                lnkbtnExport.Enabled = true;
                lnkbtnExport.OnClientClick
                    = String.Format("return onexport({0})", TotalRecordCount);
                if (lnkbtnExport2.Visible)
                {
                    lnkbtnExport2.Enabled = true;
                    lnkbtnExport2.OnClientClick = string.Format("return onexport({0})", TotalRecordCount);
                }
            }
        }
        catch (ThreadAbortException) { }//Server.Transfer
        catch (Exception e)
        {
            // Other failures, including the date and count validation errors above, replace the
            // table with an escaped error message.
            dsHtmlString = String.Format(NewAssistant.HtmlFmtErrorSpan10pt, NewAssistant.ReplaceForInnerText(e.Message));
        }
    }

    /// <summary>
    /// Caches each department's path for the current request, so rows sharing a department call
    /// GetDeptPath only once.
    /// </summary>
    private Dictionary<long, string> deptNames = new Dictionary<long, string>();

    private string tdhdfmt = "<td class=\"dsCellHead\" nowrap>{0}</td>";
    private string tdfmt = "<td class=\"dsCell{0}\">{1}</td>";
    /// <summary>
    /// This format ignores placeholder {0}, so the same argument list as tdfmt can be passed while
    /// the row class is dropped from exported cells.
    /// </summary>
    private string tdfmt_dl = "<td>{1}</td>";
    private string tdfmt_nowrap = "<td class=\"dsCell{0}\" nowrap>{1}</td>";
    /// <summary>
    /// Placeholders: {0} is the row class, {1} the business definition OID, {2} the activity id and
    /// {3} the escaped activity name.
    /// </summary>
    private string tdfmt_bizactname = "<td class=\"dsCell{0}\"><a href=\"javascript:wkcomm_viewactinfo2({1}, '{2}');\">{3}</a></td>";

    /// <summary>
    /// Placeholders: {0} is procoid, {1} firstrejectassignoid, {2} the escaped subject and {3} the
    /// importance class attribute.
    /// </summary>
    private string detailfmt = @"<a {3} href=""javascript:showdetail({0}, {1});"">{2}</a>";

    private string suspendstatefmt = @"<a href=""javascript:wkcomm_suspendinfo({0});"">已暂停</a>";

    private string cancelstatefmt = @"<a href=""javascript:wkcomm_cancelinfo({0});"">被中止</a>";

    private string deptOrUserName = "";
    private string bizName = "";
    private string dtStr = "";

    /// <summary>
    /// Renders the same eight columns either as a styled on-screen table with script links
    /// (forDownload false) or as a plain bordered table with a title row for the Excel-style
    /// download. The download form reads deptOrUserName, bizName and minTimes, so the export
    /// handler must fill those fields before calling it.
    /// </summary>
    private string GetRenderHtml(DataTable dataTable, bool forDownload)
    {
        string tdhdfmt_dl = "<td style=\"" + System.Configuration.ConfigurationManager.AppSettings["exportTableRowHeadStyle"] + "\">{0}</td>";

        #region construct headers of fetched data table
        string html = "";
        if (forDownload)
        {
            html = "<table border=\"1\">";
        }
        else
        {
            html = "<table class=\"dsTable\" border=\"0\" cellpadding=\"4\" cellspacing=\"0\">";
        }

        if (forDownload)
        {
            string title = deptOrUserName + " 拒签次数统计";
            // The threshold is added to the title only when it is above 1. The business name is
            // added on a new line only when one was looked up.
            if (this.minTimes > 1)
                title += string.Format("({0}次及以上)", minTimes);
            if (bizName != "")
                title += string.Format("<br />(流程：{0})", bizName);
            // The colspan of 8 matches the eight header cells written below.
            html += string.Format("<tr><td style=\"{0}\" colspan=\"{1}\">{2}</td></tr>", System.Configuration.ConfigurationManager.AppSettings["exportTableHeadStyle"], 8, title);
        }

        if (forDownload)
        {
            html += "<tr>";
        }
        else
        {
            html += "<tr class=\"dsRowHead\">";
        }

        html += string.Format(forDownload ? tdhdfmt_dl : tdhdfmt, "工作主题");
        html += string.Format(forDownload ? tdhdfmt_dl : tdhdfmt, "环节名称");
        html += string.Format(forDownload ? tdhdfmt_dl : tdhdfmt, "拒签人");
        html += string.Format(forDownload ? tdhdfmt_dl : tdhdfmt, "拒签人部门");
        html += string.Format(forDownload ? tdhdfmt_dl : tdhdfmt, "拒签次数");
        html += string.Format(forDownload ? tdhdfmt_dl : tdhdfmt, "首次拒签时间");
        html += string.Format(forDownload ? tdhdfmt_dl : tdhdfmt, "被拒签人");
        html += string.Format(forDownload ? tdhdfmt_dl : tdhdfmt, "业务状态");
        #endregion

        html += "</tr>";

        // An empty result still returns the header row, so the page shows the column titles with
        // no data.
        if (dataTable.Rows.Count == 0)
        {
            html += "</table>";

            return html;
        }

        for (int i = 0; i < dataTable.Rows.Count; i++)
        {
            string tclass = "";
            // Odd-indexed rows get the "Alt" suffix, which gives alternating dsRow/dsRowAlt
            // classes on screen.
            if (i % 2 != 0)
            {
                tclass = "Alt";
            }

            if (forDownload)
            {
                html += "<tr>";
            }
            else
            {
                html += String.Format("<tr class=\"dsRow{0}\" onmouseover=\"currentClassName=this.className;this.className='dsRowMouseOver';\" onmouseout=\"this.className=currentClassName;\">", tclass);
            }

            DataRow dr = dataTable.Rows[i];

            long procoid = Convert.ToInt64(dr["procoid"]);

            long useroid = Convert.ToInt64(dr["useroid"]);//环节中实际执行人
            long deptoid = Convert.ToInt64(dr["deptoid"]);

            long headid = Convert.ToInt64(dr["firstrejectassignoid"]);

            ProcessState state = (ProcessState)Convert.ToInt32(dr["procstate"]);

            string tdvalline = "";
            // The subject is escaped before it is placed in a cell. On screen it becomes a
            // showdetail link carrying procoid and the first rejected assignment OID.
            tdvalline = NewAssistant.ReplaceForInnerText(dr["subject"].ToString());//工作主题
            if (forDownload)
            {
                html += string.Format(tdfmt_dl, tclass, tdvalline);
            }
            else
            {
                html += string.Format(tdfmt, tclass, string.Format(detailfmt, procoid, headid, tdvalline,
                    NewAssistant.getClassAttrByImportance(Convert.ToInt32(dr["importance"]), true, false, null)));
            }

            tdvalline = "&nbsp;";
            long bizDefOID = 0;
            // A null or non-positive bizdefoid leaves the activity cell as &nbsp;; the activity
            // link is only built when the OID is above 0 and the table is for the screen.
            if (dr["bizdefoid"] != DBNull.Value)
            {
                bizDefOID = Convert.ToInt64(dr["bizdefoid"]);
            }
            string actid = dr["actid"].ToString();
            
            if (bizDefOID > 0)
            {
                tdvalline = NewAssistant.ReplaceForInnerText(dr["actname"].ToString());//环节名称
            }

            if (forDownload || bizDefOID <= 0)
            {
                html += String.Format(forDownload ? tdfmt_dl : tdfmt, tclass, tdvalline);
            }
            else
            {
                html += String.Format(tdfmt_bizactname, tclass, bizDefOID, actid, tdvalline);
            }
            
            html += string.Format(forDownload ? tdfmt_dl : tdfmt, tclass, NewAssistant.ReplaceForInnerText(dr["username"].ToString()));

            if (deptNames.ContainsKey(deptoid))
            {
                tdvalline = deptNames[deptoid];
            }
            else
            {
                tdvalline = PublicAssistant.GetDeptPath(deptoid, false);
                deptNames[deptoid] = tdvalline;
            }
            html += string.Format(forDownload ? tdfmt_dl : tdfmt, tclass, tdvalline);//环节中实际执行人组织结构全路径

            // The rejection count is written exactly as the database returned it, without
            // escaping.
            html += string.Format(forDownload ? tdfmt_dl : tdfmt, tclass, dr["rejecttimes"]);//环节拒签次数

            tdvalline = "&nbsp;";
            // A null first-rejection time shows as &nbsp;.
            if (dr["firstrejecttime"] != DBNull.Value)
            {
                tdvalline = ((DateTime)dr["firstrejecttime"]).ToString("yyyy-MM-dd HH:mm:ss");
            }
            html += string.Format(forDownload ? tdfmt_dl : tdfmt, tclass, tdvalline);

            tdvalline = NewAssistant.ReplaceForInnerText(dr["rejectedusername"].ToString());
            // An empty rejected-user name becomes &nbsp;, so the cell still renders.
            if (tdvalline == "")
                tdvalline = "&nbsp;";
            html += string.Format(forDownload ? tdfmt_dl : tdfmt, tclass, tdvalline);//环节被第一次拒签的人

            tdvalline = "&nbsp;";
            // Four process states have labels; any other state shows as &nbsp;. On screen,
            // cancelled and suspended states become links that take procoid.
            if (state == ProcessState.Running)
            {
                tdvalline = "运行中";
            }
            else if (state == ProcessState.Terminated)
            {
                tdvalline = "已结束";
            }
            else if (state == ProcessState.Terminated_Calcel)
            {
                tdvalline = forDownload ? "被中止" : string.Format(cancelstatefmt, procoid);
            }
            else if (state == ProcessState.Terminated_Suspend)
            {
                tdvalline = forDownload ? "已暂停" : string.Format(suspendstatefmt, procoid);
            }
            html += string.Format(forDownload ? tdfmt_dl : tdfmt_nowrap, tclass, tdvalline);//业务的状态

            html += "</tr>";
        }
        html += "</table>";
        return html;
    }

    #region actions
    protected void btnOK_Click(object sender, EventArgs e)
    {
        // A new search always starts again at page 1.
        BindBkTimes(1);
    } 
    #endregion

    #region for buttons
    protected void btnPageButton_Click(object sender, ImageClickEventArgs e)
    {
        string btn = "";
        // The image buttons name their action through CommandArgument, compared here in lower
        // case; an empty or missing argument is treated as "first".
        if (sender != null && sender is IButtonControl)
        {
            btn = ((IButtonControl)sender).CommandArgument + "";
        }

        btn = btn.Trim().ToLower();
        if (btn == "")
        {
            btn = "first";
        }
        // Moves relative to the page from ViewState. There is no range check here: "previous" on
        // page 1 sends 0, and unparsable goto text also sends 0, so the page that is actually used
        // is whatever the procedure returns.
        int pageNumber = this.CurrentPageNumber;
        switch (btn)
        {
            case "first":
                pageNumber = 1;
                break;
            case "previous":
                pageNumber--;
                break;
            case "next":
                pageNumber++;
                break;
            case "last":
                pageNumber = this.PageCount;
                break;
            case "goto":
                int.TryParse(txtGoToPage.Text, out pageNumber);
                break;
            default:

                break;
        }

        BindBkTimes(pageNumber);
    } 
    #endregion

    protected void lnkbtnExport_Click(object sender, EventArgs e)
    {
        // Rebinding the current page refills sql, orderBy and the filter fields from the posted
        // controls and checks permission again. It stops when validation failed, when permission
        // was refused or when there are no records.
        BindBkTimes(this.CurrentPageNumber);
        if (this.sql == null || TotalRecordCount == 0)
        {
            return;
        }

        try
        {
            deptOrUserName = "";
            // In user mode the title uses the user's name. In department mode it uses the
            // department path, and it stays empty for OID 5000.
            if (selType == 1)
            {
                deptOrUserName = _dbHelper.ExecuteScalar("select name from eng_user where oid = " + deptOrUserOID).ToString();
            }
            else if (deptOrUserOID != 5000)
            {
                deptOrUserName = PublicAssistant.GetDeptPath(deptOrUserOID, false);
            }

            bizName = "";
            // The business name is looked up only for OIDs above 1, so the default -1 gives no
            // business line in the title.
            if (bizOID > 1)
            {
                bizName = _dbHelper.ExecuteScalar("select name from eng_business where oid = " + bizOID).ToString();
            }
            dtStr = "";
            // The date text has three forms: end only is written as "<end>前", start only runs to
            // today's date, and both gives start to end. With neither date it stays empty.
            if (startDT == DateTime.MinValue)
            {
                if (endDT != DateTime.MinValue)
                {
                    dtStr = string.Format("{0}前", endDT.ToString("yyyy年MM月dd日"));
                }
            }
            else if (endDT == DateTime.MinValue)
            {
                dtStr = string.Format("{0}至{1}",
                    startDT.ToString("yyyy年MM月dd日"), DateTime.Now.ToString("yyyy年MM月dd日"));
            }
            else
            {
                dtStr = string.Format("{0}至{1}",
                    startDT.ToString("yyyy年MM月dd日"), endDT.ToString("yyyy年MM月dd日"));
            }

            // Backslashes in the department path are replaced with "-" so that the download name
            // contains no backslashes.
            string fileName = deptOrUserName;
            fileName += "拒签次数统计";
            fileName += ".xls";
            fileName = fileName.Replace("\\", "-");

            // Runs the same filter SQL without paging, adding the returned order, so every
            // matching row is exported and not just the current page.
            DataSet ds = _dbHelper.ExecuteDataSet(sql + " order by " + orderBy);
            string resultHtml = GetRenderHtml(ds.Tables[0], true);

            // A posted hdUTF8 of "1" selects UTF-8; otherwise the server's default ANSI encoding
            // is used.
            NewAssistant.DownloadBuffer(Response,
                Request.Form["hdUTF8"] == "1"
                ? Encoding.UTF8.GetBytes(resultHtml) : Encoding.Default.GetBytes(resultHtml),
                fileName);
        }
        catch (ThreadAbortException) { }//Server.Transfer
        catch (Exception ex)
        {
            NewAssistant.Alert(this, ex.Message);
        }
    }
    protected void lnkbtnExport2_Click(object sender, EventArgs e)
    {
        // Uses the same rebind-then-check order as lnkbtnExport_Click, so sql and the filter
        // fields are current before the external generator runs.
        BindBkTimes(this.CurrentPageNumber);
        if (this.sql == null || TotalRecordCount == 0)
        {
            return;
        }

        try
        {
            deptOrUserName = "";
            if (selType == 1)
            {
                deptOrUserName = _dbHelper.ExecuteScalar("select name from eng_user where oid = " + deptOrUserOID).ToString();
            }
            else if (deptOrUserOID != 5000)
            {
                deptOrUserName = PublicAssistant.GetDeptPath(deptOrUserOID, false);
            }

            bizName = "";
            if (bizOID > 1)
            {
                bizName = _dbHelper.ExecuteScalar("select name from eng_business where oid = " + bizOID).ToString();
            }
            dtStr = "";
            if (startDT == DateTime.MinValue)
            {
                if (endDT != DateTime.MinValue)
                {
                    dtStr = string.Format("{0}前", endDT.ToString("yyyy年MM月dd日"));
                }
            }
            else if (endDT == DateTime.MinValue)
            {
                dtStr = string.Format("{0}至{1}",
                    startDT.ToString("yyyy年MM月dd日"), DateTime.Now.ToString("yyyy年MM月dd日"));
            }
            else
            {
                dtStr = string.Format("{0}至{1}",
                    startDT.ToString("yyyy年MM月dd日"), endDT.ToString("yyyy年MM月dd日"));
            }

            // The file name gets the department or user in parentheses only when that name is not
            // empty.
            string fileName = "考核要素-无理拒签情况统计";
            if (deptOrUserName != "")
            {
                fileName += string.Format("({0})", deptOrUserName);
            }
            fileName += ".xls";
            fileName = fileName.Replace("\\", "-");

            // ADClass2 builds the whole export from the filter SQL plus the names and date text;
            // here dtStr is passed on. A null or empty result is reported to the user and no
            // download is sent.
            string resultHtml = new norviNia.Web.Common.ADClass2().GenAssess_RejectTimes(sql, deptOrUserName, bizName, dtStr);
            if (string.IsNullOrEmpty(resultHtml))
            {
                NewAssistant.Alert(this, "生成了空表格。");
                return;
            }
            NewAssistant.DownloadBuffer(Response,
                Request.Form["hdUTF8"] == "1"
                ? Encoding.UTF8.GetBytes(resultHtml) : Encoding.Default.GetBytes(resultHtml),
                fileName);
        }
        catch (ThreadAbortException) { }//Server.Transfer
        catch (Exception ex)
        {
            NewAssistant.Alert(this, ex.Message);
        }
    }
}
