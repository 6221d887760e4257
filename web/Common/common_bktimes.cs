/*
 * Lists work items with how many times each was sent back, filtered by department or user,
 * business process, date range, process state, importance and a minimum count. Page_Load checks
 * login and management rights, wires the client scripts, seeds the hidden filter fields and binds
 * page 1; the OK and paging buttons call BindBkTimes with a page number. BindBkTimes reads the
 * filters, checks rights again, gets SQL from AsstBll, runs it through a paged stored procedure
 * and renders the rows with genHtml into dsHtmlString. Both export handlers run BindBkTimes first
 * so that sql, orderBy and the filter fields are set before they build a spreadsheet download. The
 * current page and total count persist across postbacks in ViewState.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Web;
using System.Web.SessionState;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using norviNia.Web.Common;
using norviNia.Web.Common.SysBizInfo;
using norviNia.Web.Business;
using norviNia.Web.DataEntity;
using norviNia.Web.Business.CurWork;
using norviNia.Core;
using norviNia.Core.Meta;
using norviNia.Core.Database;
using norviNia.Utility;
using System.Security.Principal;

public partial class common_bktimes : BasePageV3, System.Web.SessionState.IRequiresSessionState
{
    /// <summary>
    /// One helper per page instance, built with the configured command timeout. It runs the paged
    /// procedure, the export query and the name lookups.
    /// </summary>
    private DatabaseHelper _dbHelper = new DatabaseHelper(SysBizString.Instance.DBCommandTimeout);
    private SysBizString cfg = SysBizString.Instance;
    private HandlerBll hdbll = new HandlerBll();
    /// <summary>
    /// Protected so the page markup can output it. It holds either the rendered result table or an
    /// error span written by BindBkTimes.
    /// </summary>
    protected string dsHtmlString = "";

    /// <summary>
    /// DateTime.MinValue means no bound was entered. BindBkTimes only overwrites a value when its
    /// text box is not empty, and the export handlers test for MinValue when they build the date
    /// caption.
    /// </summary>
    private DateTime startDT = DateTime.MinValue, endDT = DateTime.MinValue;
    /// <summary>
    /// Both are reset to null at the start of BindBkTimes and filled only once the SQL is built. A
    /// null sql afterwards tells the export handlers that binding stopped early.
    /// </summary>
    private string sql, orderBy;
    /// <summary>
    /// 0 means deptOrUserOID holds a department OID; any other value means it holds a user OID.
    /// Read from hdLastSelType.
    /// </summary>
    private int selType;
    private Int64 deptOrUserOID, bizOID;
    /// <summary>
    /// Minimum number of send-backs a row must have. Parsed from txtBackTimes, and it must be at
    /// least 1.
    /// </summary>
    private int minTimes;

    private string tdhdfmt = "<td class=\"dsCellHead\" nowrap>{0}</td>";
    private string tdfmt = "<td class=\"dsCell{0}\">{1}</td>";
    /// <summary>
    /// Download cells ignore placeholder {0}, so the same className argument can be passed
    /// whichever format is chosen.
    /// </summary>
    private string tdfmt_dl = "<td>{1}</td>";
    private string tdfmt_nowrap = "<td class=\"dsCell{0}\" nowrap>{1}</td>";
    /// <summary>
    /// Placeholders are the row class suffix, the business OID, the activity id (quoted as a script
    /// string) and the link text.
    /// </summary>
    private string tdfmt_bizactname = "<td class=\"dsCell{0}\"><a href=\"javascript:wkcomm_viewactinfo2({1}, '{2}');\">{3}</a></td>";
    /// <summary>
    /// {0} is the process OID and {1} the first sent-back activity OID passed to showdetail, {2} is
    /// the subject text and {3} an importance-based attribute string.
    /// </summary>
    private string detailfmt = "<a {3} href=\"javascript:showdetail({0}, {1});\">{2}</a>";
    private string suspendstatefmt = "<a href=\"javascript:wkcomm_suspendinfo({0});\">已暂停</a>";
    private string cancelstatefmt = "<a href=\"javascript:wkcomm_cancelinfo({0});\">被中止</a>";

    /// <summary>
    /// Per-request cache of department paths, so GetDeptPath runs once for each distinct deptOID
    /// while the rows are rendered.
    /// </summary>
    private Dictionary<Int64, string> deptNames = new Dictionary<long, string>();
    /// <summary>
    /// Filled only by the export handlers before rendering for download. During normal on-screen
    /// binding they stay empty.
    /// </summary>
    private string deptOrUserName = "", bizName = "", dtStr = "";

    protected void Page_Load(object sender, EventArgs e)
    {
        // Runs on every request, postbacks included, before any controls are set up.
        if (NewAssistant.CurrentUserOID <= 0)
        {
            NewAssistant.ClearResponseAndShowError(Response, "请登录。");
            return;
        }

        if (!IsPostBack)
        {
            this.rdByDept.Attributes["onclick"] = "onseltypechange();";
            this.rdByUser.Attributes["onclick"] = "onseltypechange();";

            // Cancelling keydown stops typing in the date boxes; a date is picked through
            // ShowDateControl on double-click.
            this.txtStartDate.Attributes["onkeydown"] = "return false;";
            this.txtStartDate.Attributes["onblur"] = "dtjs_CheckDate()";
            this.txtStartDate.Attributes["ondblclick"] = "ShowDateControl(this);";
            this.txtEndDate.Attributes["onkeydown"] = "return false;";
            this.txtEndDate.Attributes["onblur"] = "dtjs_CheckDate()";
            this.txtEndDate.Attributes["ondblclick"] = "ShowDateControl(this);";

            // “退回次数”不允许输入小数点
            this.txtBackTimes.Attributes["onkeypress"] = "IsNumeric(false,3,0)";

            // Appending "" turns a missing setting into an empty string so Trim cannot fail on
            // null. The second export link is shown only when the setting has text, and that text
            // becomes its caption.
            string str = ConfigurationManager.AppSettings["dllabelBackedTimes"] + "";
            str = str.Trim();
            if (str != "")
            {
                lnkbtnExport2.Visible = true;
                lnkbtnExport2.Text = str;
            }

            #region 初始化“重要程度”选项
            // The importance-level list appears only when the config flag is true and the list has
            // items. Index 0 is selected, and BindBkTimes treats index 0 as no filter.
            if (NewAssistant.ParseConfigBoolean("searchByImpLevelText", false))
            {
                List<string> impLevel = PublicAssistant.GetImpLevels();
                if (impLevel.Count > 0)
                {
                    lbImpLevel.Visible = true;
                    ddlImpLevel.Visible = true;
                    lbImpLevel.Text = string.Format("{0}：", ConfigurationManager.AppSettings["impLevelText"]);
                    foreach (string item in impLevel)
                    {
                        ddlImpLevel.Items.Add(item);
                    }
                    ddlImpLevel.SelectedIndex = 0;
                }
            }
            #endregion

            // These boxes are filled by selection dialogs, so keyboard input is blocked.
            this.txtDeptOrUserName.Attributes["onkeydown"] = "return false;";
            this.txtBizName.Attributes["onkeydown"] = "return false;";

            // Initial filter: department mode, business OID -1 with caption "(全部)", and the
            // department set just below.
            this.hdLastSelType.Value = "0";
            this.hdSelBizOID.Value = "-1";
            txtBizName.Text = "(全部)";

            // A null result means the user may not manage any department under this right, so an
            // error is shown and nothing is bound.
            DeptData firstDept = NewAssistant.GetFirstDeptThatCurrentUserCanManage(null, "根机构退回次数统计权");
            if (firstDept == null)
            {
                NewAssistant.ClearResponseAndShowError(Response, "未授权访问。");
                return;
            }

            this.hdSelDeptOrUserOID.Value = firstDept.OID.ToString();

            // Kept in ViewState through rootDeptOIDForSelection so the markup can read it on later
            // requests.
            this.rootDeptOIDForSelection = firstDept.OID;
            // For OID 5000 the box shows "(全部)" and the heading label stays unset; any other
            // department shows its path in both.
            if (firstDept.OID == 5000)
            {
                this.txtDeptOrUserName.Text = "(全部)";
            }
            else
            {
                this.txtDeptOrUserName.Text = firstDept.pathName;
                lbMngRootDeptName.Text = string.Format("【{0}】", firstDept.pathName);
            }

            // Exports stay disabled until BindBkTimes finds at least one record.
            lnkbtnExport.Enabled = false;
            lnkbtnExport2.Enabled = false;
            BindBkTimes(1);
        }
    }

    /// <summary>
    /// Reads and checks the filters, builds the SQL, fetches one page through the stored procedure
    /// and renders it into dsHtmlString. It also stores the page number and total returned and
    /// updates the pager and export links. Validation failures are thrown as exceptions and shown
    /// in place of the table.
    /// </summary>
    private void BindBkTimes(int pageNumber)
    {
        try
        {
            // Reset first, so that an authorization failure or a thrown error leaves the exports
            // disabled and sql null, which the export handlers check.
            lnkbtnExport.Enabled = false;
            lnkbtnExport2.Enabled = false;
            sql = null;
            orderBy = null;

            // A failed parse leaves 0, so an unreadable hidden value falls back to department mode
            // with OID 0.
            Int32.TryParse(this.hdLastSelType.Value, out selType);
            Int64.TryParse(this.hdSelDeptOrUserOID.Value, out deptOrUserOID);
            Int64.TryParse(this.hdSelBizOID.Value, out bizOID);
            // The hidden fields come back from the client, so rights are checked again on each
            // bind. Access passes when the managing department is the root; otherwise the chosen
            // department, or in user mode that user's department, must be the managing department
            // or lie under it.
            DeptData mngDept = NewAssistant.GetFirstDeptThatCurrentUserCanManage(null, "根机构退回次数统计权");
            if (mngDept == null || (mngDept.OID != PublicAssistant.RootDeptOID && !PublicAssistant.IsSameOrChildDeptOfAnother(
                selType == 0 ? deptOrUserOID : PublicAssistant.GetDeptPostUserInfo(null, deptOrUserOID, 0, false).userDeptOID, mngDept.OID)))
            {
                NewAssistant.ClearResponseAndShowError(Response, "未授权访问。");
                return;
            }

            if (txtStartDate.Text != "")
            {
                // A start date gets midnight and an end date gets 23:59:59, so the range covers
                // whole days at both ends.
                startDT = DateTime.Parse(txtStartDate.Text + " 00:00:00");
            }
            if (txtEndDate.Text != "")
            {
                endDT = DateTime.Parse(txtEndDate.Text + " 23:59:59");
            }

            // The check runs only when both dates are given. Because the end carries 23:59:59,
            // equal start and end days pass; only an end day earlier than the start day fails.
            if (startDT != DateTime.MinValue && endDT != DateTime.MinValue
                && startDT >= endDT)
            {
                throw new Exception("统计条件中的起始日期必须小于终止日期。");
            }

            // Empty or non-numeric input parses to 0 and fails the check below, so at least 1 is
            // required.
            Int32.TryParse(this.txtBackTimes.Text, out minTimes);
            if (minTimes <= 0)
            {
                throw new Exception("请输入有效次数值。");
            }

            // In department mode the OID goes in the department argument and 0 in the user
            // argument; in user mode it is the reverse. The importance level is passed only when
            // its list is visible and not on the first item. orderBy is returned by ref for paging
            // and for the first export.
            sql = new AsstBll().ConstructBackTimesSqlString(selType == 0 ? deptOrUserOID : 0, selType == 0 ? 0 : deptOrUserOID,
                bizOID, startDT, endDT, int.Parse(ddlProcState.SelectedValue), minTimes,
                NewAssistant.GetWorkImportanceInDDL(ddlWorkImportance),
                ddlImpLevel.Visible && ddlImpLevel.SelectedIndex > 0 ? ddlImpLevel.SelectedValue : null,
                ref orderBy);

            // On Oracle the column list is passed as null and elsewhere as "*". The page number is
            // in-out, the total count and result cursor are outputs.
            DbParameter p1 = _dbHelper.CreateParameter("v_sql", norviNiaDataType.String, sql);
            DbParameter p2 = _dbHelper.CreateParameter("v_colNames", norviNiaDataType.String,
                _dbHelper.DatabaseType == norviNiaDatabaseType.Oracle ? null : "*");
            DbParameter p3 = _dbHelper.CreateParameter("v_orderBy", norviNiaDataType.String, orderBy);
            DbParameter p4 = _dbHelper.CreateParameter("v_pageNumber", norviNiaDataType.Int32, pageNumber, ParameterDirection.InputOutput);
            DbParameter p5 = _dbHelper.CreateParameter("v_pageSize", norviNiaDataType.Int32, this.PageSize);
            DbParameter p6 = _dbHelper.CreateParameter("v_totalRecordCount", norviNiaDataType.Int32, null, ParameterDirection.Output);
            DbParameter p7 = _dbHelper.CreateParameter("v_refCur", norviNiaDataType.Cursor, null, ParameterDirection.Output);

            string proName = "PKG_PUBLIC.GetPagedRecordSet";
            // MySQL uses an underscore name in place of the package-qualified one.
            if (_dbHelper.DatabaseType == norviNiaDatabaseType.MySql)
            {
                proName = "PKG_PUBLIC_GetPagedRecordSet";
            }
            DataSet resDataSet = _dbHelper.ExecuteSPDataSet(proName, new DbParameter[] { p1, p2, p3, p4, p5, p6, p7 }, true);
            // The page number the procedure actually used is read back along with the total and
            // stored in ViewState for the pager, PageCount and the export checks.
            this.CurrentPageNumber = Convert.ToInt32(_dbHelper.GetParameterValue(p4));
            this.TotalRecordCount = Convert.ToInt32(_dbHelper.GetParameterValue(p6));

            // The first table of the result set holds the rows of the requested page.
            dsHtmlString = genHtml(resDataSet.Tables[0], false);

            #region 刷新分页按钮的状态
            NewAssistant.RefreshPageButtons(TotalRecordCount, CurrentPageNumber, PageCount,
                this.lbPageTip,
                this.txtGoToPage,
                this.imgbtnFirstPage, this.imgbtnPriorPage, this.imgbtnNextPage, this.imgbtnLastPage, this.imgbtnGotoPage);
            #endregion

            // By default the export clicks are cancelled on the client. With records present they
            // call onexport with the total count.
            this.lnkbtnExport.OnClientClick = "return false";
            this.lnkbtnExport2.OnClientClick = "return false";
            if (TotalRecordCount > 0)
            {
                lnkbtnExport.Enabled = true;
                lnkbtnExport.OnClientClick = string.Format("return onexport({0})", this.TotalRecordCount);
                if (lnkbtnExport2.Visible)
                {
                    lnkbtnExport2.Enabled = true;
                    lnkbtnExport2.OnClientClick = string.Format("return onexport({0})", this.TotalRecordCount);
                }
            }
        }
        catch (System.Threading.ThreadAbortException)
        {
        }
        catch (Exception exc)
        {
            // Any other failure, including the validation exceptions above, replaces the table
            // with the message passed through ReplaceForInnerText.
            dsHtmlString = string.Format(NewAssistant.HtmlFmtErrorSpan10pt,
                NewAssistant.ReplaceForInnerText(exc.Message));
        }
    }

    /// <summary>
    /// Builds a full eight-column HTML table as one string. For download it writes a bordered table
    /// with a title row and config-styled headers. Otherwise it writes CSS-classed rows with detail
    /// and info links.
    /// </summary>
    private string genHtml(DataTable dataTable, bool forDownload)
    {
        string tdheadfmt = "<td style=\"" + ConfigurationManager.AppSettings["exportTableRowHeadStyle"] + "\">{0}</td>";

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
            // Uses the captions set by the export handlers. The count suffix appears only above 1,
            // for example minTimes 3 adds "(3次及以上)".
            string title = deptOrUserName + " 被退回次数统计";
            if (minTimes > 1)
            {
                title += string.Format("({0}次及以上)", minTimes);
            }
            if (!string.IsNullOrEmpty(bizName))
            {
                title += string.Format("<br />(流程：{0})", bizName);
            }
            // The colspan of 8 matches the eight header cells below.
            str += string.Format("<tr><td style=\"{0}\" colspan=\"{1}\">{2}</td></tr>",
                ConfigurationManager.AppSettings["exportTableHeadStyle"], 8, title);
        }

        if (forDownload)
        {
            str += "<tr>";
        }
        else
        {
            str += "<tr class=\"dsRowHead\">";
        }
        str += string.Format(forDownload ? tdheadfmt : tdhdfmt, "工作主题");
        str += string.Format(forDownload ? tdheadfmt : tdhdfmt, "被退回环节");
        str += string.Format(forDownload ? tdheadfmt : tdhdfmt, "被退回部门");
        str += string.Format(forDownload ? tdheadfmt : tdhdfmt, "被退回人");
        str += string.Format(forDownload ? tdheadfmt : tdhdfmt, "被退回次数");
        str += string.Format(forDownload ? tdheadfmt : tdhdfmt, "首次被退回时间");
        str += string.Format(forDownload ? tdheadfmt : tdhdfmt, "首次退回人");
        str += string.Format(forDownload ? tdheadfmt : tdhdfmt, "业务状态");
        str += "</tr>";

        // An empty result still returns the header row inside a closed table.
        if (dataTable.Rows.Count == 0)
        {
            str += "</table>";
            return str;
        }

        for (int i = 0; i < dataTable.Rows.Count; i++)
        {
            string className = "";
            // Odd indexes get the "Alt" suffix: row 0 uses dsRow, row 1 dsRowAlt, row 2 dsRow
            // again.
            if (i % 2 != 0)
            {
                className = "Alt";
            }

            if (forDownload)
            {
                str += "<tr>";
            }
            else
            {
                str += string.Format("<tr class=\"dsRow{0}\" onmouseover=\"currentClassName=this.className;this.className='dsRowMouseOver';\" onmouseout=\"this.className=currentClassName;\">", className);
            }


            DataRow dr = dataTable.Rows[i];
            // Convert.ToInt64 throws on DBNull, so procoid, deptoid, firstbkactoid and procstate
            // must not be null. A null bizdefoid is read as 0.
            Int64 procOID = Convert.ToInt64(dr["procoid"]);
            Int64 bizOID = 0;
            if (dr["bizdefoid"] != DBNull.Value)
            {
                bizOID = Convert.ToInt64(dr["bizdefoid"]);
            }
            string actID = dr["actid"].ToString();
            Convert.ToInt64(dr["useroid"]);
            Int64 deptOID = Convert.ToInt64(dr["deptoid"]);
            Int64 firstBackActOID = Convert.ToInt64(dr["firstbkactoid"]);
            ProcessState pState = (ProcessState)Convert.ToInt32(dr["procstate"]);
            string tmpStr = "";

            // “工作主题”
            tmpStr = NewAssistant.ReplaceForInnerText(dr["subject"].ToString());
            if (forDownload)
            {
                str += string.Format(tdfmt_dl, className, tmpStr);
            }
            else
            {
                // On screen the subject links to showdetail with the process OID and first
                // sent-back activity OID, styled by the row's importance.
                str += string.Format(tdfmt, className,
                    string.Format(detailfmt, procOID, firstBackActOID, tmpStr,
                                        NewAssistant.getClassAttrByImportance(Convert.ToInt32(dr["importance"]), true, false)));
            }

            // “被退回环节”
            tmpStr = "&nbsp;";
            // The activity name is shown only when a business OID is present; otherwise the cell
            // holds a non-breaking space. It is linked only on screen.
            if (bizOID > 0)
            {
                tmpStr = NewAssistant.ReplaceForInnerText(dr["actname"].ToString());
            }
            if (forDownload || bizOID <= 0)
            {
                str += string.Format(forDownload ? tdfmt_dl : tdfmt, className, tmpStr);
            }
            else
            {
                str += string.Format(tdfmt_bizactname, className, bizOID, actID, tmpStr);
            }

            // “被退回部门”
            if (deptNames.ContainsKey(deptOID))
            {
                tmpStr = deptNames[deptOID];
            }
            else
            {
                tmpStr = PublicAssistant.GetDeptPath(deptOID, false);
                deptNames[deptOID] = tmpStr;
            }
            str += string.Format(forDownload ? tdfmt_dl : tdfmt, className, tmpStr);

            // “被退回人”
            str += string.Format(forDownload ? tdfmt_dl : tdfmt, className, NewAssistant.ReplaceForInnerText(dr["username"].ToString()));

            // “被退回次数”
            str += string.Format(forDownload ? tdfmt_dl : tdfmt, className,
                                   dr["backedtimes"]);

            // “首次被退回时间”
            tmpStr = "&nbsp;";
            // firstbktime is cast straight to DateTime; a null value leaves a blank cell.
            if (dr["firstbktime"] != DBNull.Value)
            {
                tmpStr = ((DateTime)dr["firstbktime"]).ToString("yyyy-MM-dd HH:mm:ss");
            }
            str += string.Format(forDownload ? tdfmt_dl : tdfmt, className, tmpStr);

            // "首次退回人"
            tmpStr = NewAssistant.ReplaceForInnerText(dr["firstbkusername"].ToString());
            if (tmpStr == "")
            {
                tmpStr = "&nbsp;";
            }
            str += string.Format(forDownload ? tdfmt_dl : tdfmt, className, tmpStr);

            // “业务状态”
            tmpStr = "&nbsp;";
            // States other than these four leave a blank cell. Cancelled and suspended rows link
            // on screen to info scripts keyed by the process OID.
            if (pState == ProcessState.Running)
            {
                tmpStr = "运行中";
            }
            else if (pState == ProcessState.Completed)
            {
                tmpStr = "已结束";
            }
            else if (pState == ProcessState.Cancelled)
            {
                tmpStr = forDownload ? "被中止" : string.Format(this.cancelstatefmt, procOID);
            }
            else if (pState == ProcessState.Suspended)
            {
                tmpStr = forDownload ? "已暂停" : string.Format(this.suspendstatefmt, procOID);
            }
            // The state cell uses nowrap on screen.
            str += string.Format(forDownload ? tdfmt_dl : tdfmt_nowrap, className, tmpStr);

            str += "</tr>";
        }
        str += "</table>";

        return str;
    }

    /// <summary>
    /// A new search always restarts at page 1.
    /// </summary>
    protected void btnOK_Click(object sender, EventArgs e)
    {
        BindBkTimes(1);
    }

    /// <summary>
    /// The button's CommandArgument decides the target page, and an empty one means "first".
    /// Previous and next are worked out from the stored page without bounds. The page actually used
    /// is read back from the procedure.
    /// </summary>
    protected void btnPageButton_Click(object sender, ImageClickEventArgs e)
    {
        string cmdName = "";
        if (sender != null && sender is IButtonControl)
        {
            cmdName = ((IButtonControl)sender).CommandArgument + "";
        }
        cmdName = cmdName.Trim().ToLower();
        if (cmdName == "")
        {
            cmdName = "first";
        }

        int pageNumber = this.CurrentPageNumber;
        switch (cmdName)
        {
            case "first":
                pageNumber = 1;
                break;
            case "previous":
                pageNumber = pageNumber - 1;
                break;
            case "next":
                pageNumber = pageNumber + 1;
                break;
            case "last":
                pageNumber = this.PageCount;
                break;
            case "goto":
                // A failed parse of the go-to box gives page 0.
                Int32.TryParse(this.txtGoToPage.Text, out pageNumber);
                break; ;
            default:
                break;
        }

        BindBkTimes(pageNumber);
    }

    /// <summary>
    /// Calls BindBkTimes again with the current page to reload the filters, sql and orderBy, then
    /// stops when no SQL was built or there are no records. It exports every matching row, not just
    /// the shown page.
    /// </summary>
    protected void lnkbtnExport_Click(object sender, EventArgs e)
    {
        BindBkTimes(this.CurrentPageNumber);
        if (this.sql == null || this.TotalRecordCount == 0)
        {
            return;
        }

        try
        {
            this.deptOrUserName = "";
            // User mode reads the user's name from eng_user; department mode uses the department
            // path, except for OID 5000, which leaves the name empty.
            if (selType == 1)
            {
                deptOrUserName = _dbHelper.ExecuteScalar(string.Format("select name from eng_user where oid = {0}", deptOrUserOID)).ToString();
            }
            else if (deptOrUserOID != 5000)
            {
                deptOrUserName = PublicAssistant.GetDeptPath(deptOrUserOID, false);
            }

            this.bizName = "";
            // Only OIDs above 1 are looked up, so the default -1 gives no process caption.
            if (bizOID > 1)
            {
                bizName = _dbHelper.ExecuteScalar(string.Format("select name from eng_business where oid = {0}", this.bizOID)).ToString();
            }

            this.dtStr = "";
            // Only an end date gives "end前"; only a start date gives start to today; both give
            // start to end; neither leaves it empty.
            if (this.startDT == DateTime.MinValue)
            {
                if (this.endDT != DateTime.MinValue)
                {
                    this.dtStr = string.Format("{0}前", endDT.ToString("yyyy年MM月dd日"));
                }
            }
            else
            {
                if (endDT == DateTime.MinValue)
                {
                    this.dtStr = string.Format("{0}至{1}", startDT.ToString("yyyy年MM月dd日"), DateTime.Now.ToString("yyyy年MM月dd日"));
                }
                else
                {
                    this.dtStr = string.Format("{0}至{1}", startDT.ToString("yyyy年MM月dd日"), endDT.ToString("yyyy年MM月dd日"));
                }
            }

            string fileName = deptOrUserName;
            fileName += "被退回次数统计";
            fileName += ".xls";
            // Department paths can contain backslashes, which are replaced so the file name stays
            // valid.
            fileName = fileName.Replace("\\", "-");

            // Runs the full query without paging, with the saved orderBy appended.
            DataSet ds = _dbHelper.ExecuteDataSet(string.Format("{0} order by {1}", this.sql, this.orderBy));
            string outStr = genHtml(ds.Tables[0], true);

            // A hdUTF8 form value of "1" selects UTF-8; anything else uses Encoding.Default.
            NewAssistant.DownloadBuffer(Response, Request.Form["hdUTF8"] == "1" ? Encoding.UTF8.GetBytes(outStr) : Encoding.Default.GetBytes(outStr), fileName);
        }
        catch (System.Threading.ThreadAbortException)
        {
        }
        catch (Exception exc)
        {
            NewAssistant.Alert(this, exc.Message);
        }
    }

    /// <summary>
    /// Prepares the filters and captions the same way as the first export. ADClass2 then builds the
    /// file from sql and the captions, without orderBy, and an empty result is reported in an
    /// alert.
    /// </summary>
    protected void lnkbtnExport2_Click(object sender, EventArgs e)
    {
        BindBkTimes(this.CurrentPageNumber);
        if (this.sql == null || this.TotalRecordCount == 0)
        {
            return;
        }

        try
        {
            this.deptOrUserName = "";
            if (selType == 1)
            {
                deptOrUserName = _dbHelper.ExecuteScalar(string.Format("select name from eng_user where oid = {0}", deptOrUserOID)).ToString();
            }
            else if (deptOrUserOID != 5000)
            {
                deptOrUserName = PublicAssistant.GetDeptPath(deptOrUserOID, false);
            }

            this.bizName = "";
            if (bizOID > 1)
            {
                bizName = _dbHelper.ExecuteScalar(string.Format("select name from eng_business where oid = {0}", this.bizOID)).ToString();
            }

            this.dtStr = "";
            if (this.startDT == DateTime.MinValue)
            {
                if (this.endDT != DateTime.MinValue)
                {
                    this.dtStr = string.Format("{0}前", endDT.ToString("yyyy年MM月dd日"));
                }
            }
            else
            {
                if (endDT == DateTime.MinValue)
                {
                    this.dtStr = string.Format("{0}至{1}", startDT.ToString("yyyy年MM月dd日"), DateTime.Now.ToString("yyyy年MM月dd日"));
                }
                else
                {
                    this.dtStr = string.Format("{0}至{1}", startDT.ToString("yyyy年MM月dd日"), endDT.ToString("yyyy年MM月dd日"));
                }
            }

            string fileName = "考核要素-被退回情况统计";
            if (deptOrUserName != "")
            {
                fileName += string.Format("({0})", deptOrUserName);
            }
            fileName += ".xls";
            fileName = fileName.Replace("\\", "-");

            ADClass2 adc2 = new ADClass2();
            string outStr = adc2.GenAssess_BackedTimes(sql, deptOrUserName, bizName, dtStr);
            if (string.IsNullOrEmpty(outStr))
            {
                NewAssistant.Alert(this, "生成了空表格。");
                return;
            }

            NewAssistant.DownloadBuffer(Response, Request.Form["hdUTF8"] == "1" ? Encoding.UTF8.GetBytes(outStr) : Encoding.Default.GetBytes(outStr), fileName);
        }
        catch (System.Threading.ThreadAbortException)
        {
        }
        catch (Exception exc)
        {
            NewAssistant.Alert(this, exc.Message);
        }
    }

    #region #  Property Queryingint

    /// <summary>
    /// Zero until the first bind stores a value in ViewState.
    /// </summary>
    private int CurrentPageNumber
    {
        get
        {
            if (ViewState["CurrentPageNumber"] == null)
            {
                return 0;
            }
            return (int)ViewState["CurrentPageNumber"];
        }
        set
        {
            ViewState["CurrentPageNumber"] = value;
        }
    }

    private int TotalRecordCount
    {
        get
        {
            if (ViewState["TotalRecordCount"] == null)
            {
                return 0;
            }
            return (int)ViewState["TotalRecordCount"];
        }
        set
        {
            ViewState["TotalRecordCount"] = value;
        }
    }

    /// <summary>
    /// Rounds up: 23 records with page size 10 gives 3 pages; 0 records gives 0.
    /// </summary>
    private int PageCount
    {
        get
        {
            return (int)Math.Ceiling((decimal)TotalRecordCount / PageSize);
        }
    }

    /// <summary>
    /// Taken from the "ph" query value: ph 385 gives (385-125)/26 = 10 rows. Any result of 5 or
    /// fewer, such as ph 255 or ph 100, gives 5. A missing or non-positive value gives 10.
    /// </summary>
    private int PageSize
    {
        get
        {
            int ph, lines;
            Int32.TryParse(Request.QueryString["ph"], out ph);
            if (ph > 0)
            {
                ph = ph - 125;
                lines = ph / 26;
                if (lines <= 5)
                {
                    return 5;
                }
                else
                {
                    return lines;
                }
            }
            else
            {
                return 10;
            }
        }
    }

    /// <summary>
    /// Stores the first managed department from Page_Load in ViewState for the markup; 0 if it was
    /// never set.
    /// </summary>
    protected Int64 rootDeptOIDForSelection
    {
        get
        {
            if (ViewState["rootDeptOIDForSelection"] == null)
            {
                return 0;
            }
            return (Int64)ViewState["rootDeptOIDForSelection"];
        }
        set
        {
            ViewState["rootDeptOIDForSelection"] = value;
        }
    }
    #endregion
}
