/*
 * Builds a filtered report of work items from the V_TakenTooLongProcesses view for one department
 * or one process initiator. It shows the report as a paged HTML table and can stream it as an
 * Excel-typed HTML download. Page_Load decides on first load whether the user may pick by
 * department and seeds the selection. btnOK_Click turns the form filters into matching list and
 * count SQL; getCountValue then fixes the page count, and getDataByPage renders page 1 and keeps
 * the list SQL in ViewState. The paging buttons reuse that stored SQL, while the export handlers
 * rebuild the query inside exportData and report the outcome through printWindowScript.
 */
using System;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using norviNia.Core.Utilities;
using System.Collections.Generic;
using Healthcare.Contracts.DataEntities;
using norviNia.Core;
using norviNia.Core.Model;
using norviNia.Core.Control.Grid;
using Healthcare;
using System.Reflection;


using System.Text;
using Healthcare.BLL;
using norviNia.Core.BizProcess.JBPMDomainObject;

public partial class common_delayeditems : System.Web.UI.Page
{
    /// <summary>
    /// Rows per page for the on-screen table and for the page arithmetic in both export handlers.
    /// Changing it moves every page boundary, because exportData skips pageSize * (frpage - 1) rows
    /// before writing.
    /// </summary>
    private const int pageSize = 20;

    /// <summary>
    /// HTML of the current page's table, rebuilt by getDataByPage and cleared by btnOK_Click before
    /// a new search. As a plain field it is not kept across postbacks, so each postback that needs
    /// the table must regenerate it.
    /// </summary>
    public string dsHtmlString = "";
    /// <summary>
    /// OID of the organisation the user may report on, kept in ViewState. It reads as the literal
    /// "temporg" until Page_Load sets it. exportData also uses it as the PrimaryOID filter when
    /// loading auxiliary user rows.
    /// </summary>
    public string rootDeptOIDForSelection
    {
        get
        {
            if (ViewState["rootDeptOIDForSelection"] == null)
                ViewState["rootDeptOIDForSelection"] = "temporg";
            return ViewState["rootDeptOIDForSelection"].ToString();
        }
        set
        {
            ViewState["rootDeptOIDForSelection"] = value;
        }
    }

    /// <summary>
    /// Display name paired with rootDeptOIDForSelection. It stays empty until Page_Load fills it,
    /// and it is copied into txtDeptOrUserName when department mode is enabled.
    /// </summary>
    public string rootDeptName
    {
        get
        {
            if (ViewState["rootDeptName"] == null)
                ViewState["rootDeptName"] = "";
            return ViewState["rootDeptName"].ToString();
        }
        set
        {
            ViewState["rootDeptName"] = value;
        }
    }

    /// <summary>
    /// Last list SQL from btnOK_Click, kept in ViewState so that paging postbacks can run it again.
    /// getDataByPage writes it when given SQL and reads it when given an empty string.
    /// </summary>
    private string listSql
    {
        get
        {
            if (ViewState["listSql"] == null)
                ViewState["listSql"] = "";
            return ViewState["listSql"].ToString();
        }
        set
        {
            ViewState["listSql"] = value;
        }
    }

    /// <summary>
    /// Total matching rows from the last count query, or 0 before any search. With 0, the first
    /// export link writes only the header and closing tags.
    /// </summary>
    private int recordCount
    {
        get
        {
            if (ViewState["recordCount"] == null)
                return 0;
            return (int)ViewState["recordCount"];
        }
        set
        {
            ViewState["recordCount"] = value;
        }
    }

    /// <summary>
    /// Runs its set-up only on the first load; on postbacks the controls keep their state through
    /// ViewState. It returns early, leaving the controls as declared in markup, when there is no
    /// current user or when the permission check fails.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            if (PIMTool.CurrentUser == null)
                return;

            //取出本系统的AppOID，分析权限时要用。
            string rootPath = Request.Url.AbsoluteUri.Split(new string[] { "?" }, StringSplitOptions.RemoveEmptyEntries)[0];
            // Drops the last path segment from the URL whose query string was split off above,
            // leaving the directory that holds this page. That directory is passed to
            // CheckAvailable as the application path.
            rootPath = rootPath.Substring(0, rootPath.LastIndexOf("/"));

            //检测权限
            if (PIMTool.HasChecked == false && PIMTool.CheckAvailable(rootPath, PIMTool.CurrentUser.OID, true) == false)
            {
                return;
            }
            else
            {
                // Hands the application object resolved during the check to the business layer for
                // later calls.
                SecurityBLL.CurrentAppObj = PIMTool.CurrentAppObj;
            }
            //权限检测完了
            bool potent = PIMTool.IsUserInApplicationsRole(PIMTool.CurrentUser.OID, "sys_Administrator", PIMTool.CurrentAppObj.SYSAppSystem.OID);
            // Users in this application's sys_Administrator role may choose department or user
            // mode and start from their own department. The management-scope label is hidden for
            // them.
            if (potent)
            {
                rdByDept.Enabled = true;
                rdByUser.Enabled = true;
                lbMngRootDeptName.Visible = false;

                rootDeptOIDForSelection = PIMTool.CurrentUser.HR_Departments.OID;
                rootDeptName = PIMTool.CurrentUser.HR_Departments.DeptName;
            }
            else
            {
                // Other users are limited to the scope returned for "deptmng". With no scope, the
                // mode, selection and search controls are disabled and a message is shown instead.
                OrgMngBLL bll = new OrgMngBLL();
                //只能是部级的组织管理员
                EI_OrgMngScope scope = bll.GetEI_OrgMngScopeByScopeName("deptmng", -1, PIMTool.CurrentUser);
                if (scope == null)
                {
                    rdByDept.Enabled = false;
                    rdByUser.Enabled = false;
                    lbMngRootDeptName.Text = "你没有本部门或管理范围内的部门";
                    btnSelDeptOrUser.Enabled = false;
                    btnOK.Enabled = false;
                }
                else
                {
                    lbMngRootDeptName.Text = "管理的机构是：" + scope.AccessableOrgName;
                    // The scope's organisation becomes the selection root, so searches default to
                    // it.
                    rootDeptOIDForSelection = scope.AccessibleOrgOID;
                    rootDeptName = scope.AccessableOrgName;
                }
            }
            //初始化部门或用户框内容
            if (rdByDept.Enabled == true)
            {
                // Department mode is preselected only when the code above left it enabled. It
                // fills in the root organisation, marks the last selection type as "d" and enables
                // the first export link. Otherwise the selection stays empty, the type is "u" and
                // that export link is disabled.
                rdByDept.Checked = true;
                txtDeptOrUserName.Text = rootDeptName;
                hdSelDeptOrUserOID.Value = rootDeptOIDForSelection;
                hdLastSelType.Value = "d";
                lnkbtnExport.Enabled = true;
            }
            else
            {
                rdByDept.Checked = false;
                txtDeptOrUserName.Text = "";
                hdSelDeptOrUserOID.Value = "";
                hdLastSelType.Value = "u";
                lnkbtnExport.Enabled = false;
            }
        }
    }



    /// <summary>
    /// Builds two statements with identical FROM, JOIN and WHERE clauses, one listing rows and one
    /// counting them, so the page count matches the list. Each dropdown value must parse as an
    /// integer, and -1 means no filter; an empty impact level is turned into -1. Both dates must
    /// match yyyy-M-d exactly, or ParseExact throws.
    /// </summary>
    protected void btnOK_Click(object sender, EventArgs e)
    {
        StringBuilder dSql = new StringBuilder();
        StringBuilder csql = new StringBuilder();
        DateTime startDate = DateTime.ParseExact(txtStartDate.Text, "yyyy-M-d", System.Globalization.CultureInfo.InvariantCulture);

        DateTime endDate = DateTime.ParseExact(txtEndDate.Text, "yyyy-M-d", System.Globalization.CultureInfo.InvariantCulture);

        int workState = int.Parse(this.ddlWorkItemState.SelectedValue);

        int bizState = int.Parse(ddlProcState.SelectedValue);

        int workImp = int.Parse(ddlWorkImportance.SelectedValue);

        int impLevel = ddlImpLevel.SelectedValue == "" ? -1 : int.Parse(ddlImpLevel.SelectedValue);


        dSql.Append("SELECT V.Subject,V.Localtion,V.ProcessOID,V.ProcessInstanceOID,V.HandWriteCount,V.PublicCount,V.Action,V.ActivityInstanceName,V.WorkItemState,CONVERT(int,V.WorkImportance) WorkImportance,V.ArriveDate,V.WorkImpLevel,V.BizProcessState,V.BuilderName,V.StartDate,V.EndDate from V_TakenTooLongProcesses V");
        csql.Append("SELECT COUNT(V.ProcessInstanceOID) FROM V_TakenTooLongProcesses V");

        // The inner join keeps only work items with a builder row, which the user filter reads
        // through VP.PIInitialUserOID. The left join keeps items that have no BPM_ProcessInstances
        // row, but a business-state filter on BP.ProcessState then excludes them.
        dSql.Append(" INNER JOIN DBO.V_ProcessBuilder VP ON V.ProcessInstanceOID=VP.InstanceOID");
        csql.Append(" INNER JOIN DBO.V_ProcessBuilder VP ON V.ProcessInstanceOID=VP.InstanceOID");

        dSql.Append(" LEFT JOIN BPM_ProcessInstances BP ON V.ProcessInstanceOID =BP.OID");
        csql.Append(" LEFT JOIN BPM_ProcessInstances BP ON V.ProcessInstanceOID =BP.OID");

        // Single quotes are doubled because the OID is placed inside a quoted SQL literal below.
        string selOID = hdSelDeptOrUserOID.Value.Replace("'", "''");
        // The radio button decides whether the OID is matched as a department or as the user who
        // started the process.
        if (rdByDept.Checked)
        {
            dSql.AppendFormat(" where departmentoid='{0}'", selOID);
            csql.AppendFormat(" where departmentoid='{0}'", selOID);
        }
        else
        {
            dSql.AppendFormat(" where VP.PIInitialUserOID='{0}'", selOID);
            csql.AppendFormat(" where VP.PIInitialUserOID='{0}'", selOID);
        }

        // Both date bounds are written as yyyy-MM-dd text: rows must start on or after the start
        // date and end on or before the end date.
        dSql.AppendFormat(" and V.StartDate>='{0:yyyy-MM-dd}' and V.EndDate<='{1:yyyy-MM-dd}'", startDate, endDate);
        csql.AppendFormat(" and V.StartDate>='{0:yyyy-MM-dd}' and V.EndDate<='{1:yyyy-MM-dd}'", startDate, endDate);

        if (workState != -1)  //工作状态
        {
            dSql.AppendFormat(" and V.WorkItemState={0}", workState);
            csql.AppendFormat(" and V.WorkItemState={0}", workState);
        }

        if (bizState != -1)    //业务状态
        {
            dSql.AppendFormat(" and BP.ProcessState={0}", bizState);
            csql.AppendFormat(" and BP.ProcessState={0}", bizState);
        }

        if (workImp != -1) //工作紧急性
        {
            dSql.AppendFormat(" and V.WorkImportance={0}", workImp);
            csql.AppendFormat(" and V.WorkImportance={0}", workImp);
        }

        if (impLevel != -1)  //事件影响
        {
            dSql.AppendFormat(" and V.WorkImpLevel={0}", impLevel);
            csql.AppendFormat(" and V.WorkImpLevel={0}", impLevel);
        }

        // Only the list query is ordered, because COUNT needs no order: highest WorkImportance
        // first, then earliest ArriveDate.
        dSql.Append(" ORDER BY V.WorkImportance DESC,V.ArriveDate ASC");

        dsHtmlString = "";
        // The count must run first, because it sets hidPageCount, which getDataByPage parses to
        // clamp the page label.
        getCountValue(csql.ToString());
        getDataByPage(dSql.ToString(), 1);


    }


    /// <summary>
    /// Shared by every query on this page instance, using the MDConnection connection string from
    /// configuration. A new helper is created with each page object, so nothing in it survives
    /// between requests.
    /// </summary>
    DBHelper dbHelper = new DBHelper(System.Configuration.ConfigurationManager.ConnectionStrings["MDConnection"].ConnectionString);
    #region 获取本算法总记录数
    /// <summary>
    /// Reads the first field of the count query, or uses 0 when no row comes back, stores it in
    /// recordCount and takes the page count by ceiling division. For example, 45 rows give 3 pages,
    /// 40 give 2, and 0 give 0, shown as page 0 of 0. It also resets the current page to 1 and
    /// enables the four navigation buttons only when there are at least two pages.
    /// </summary>
    private void getCountValue(string countSql)
    {
        dbHelper.Open(countSql, null, "RecordCount");
        int num = 0;
        if (!dbHelper.EOF)
            num = Convert.ToInt32(dbHelper.GetField(0));
        recordCount = num;
        int pageCount = num % pageSize == 0 ? num / pageSize : num / pageSize + 1;
        hidPageCount.Value = pageCount.ToString();
        hidPageNumber.Value = "1";
        lbPageTip.Text = string.Format("第{0}页 / 共{1}页", pageCount == 0 ? 0 : 1, pageCount);

        bool canPage = pageCount >= 2;
        imgbtnNextPage.Enabled = canPage;
        imgbtnLastPage.Enabled = canPage;

        imgbtnPriorPage.Enabled = canPage;
        imgbtnFirstPage.Enabled = canPage;
    }
    #endregion

    #region 获取数据方法方法
    /// <summary>
    /// Renders one page as an HTML table: a header row of column names, then data rows, with every
    /// cell HTML-encoded. The whole result is loaded into a DataSet and only rows
    /// pageSize*(pageNum-1) up to pageSize further are copied, so page 2 shows rows 20 to 39, and a
    /// page past the end shows only the header. An empty sql argument reuses listSql, a non-empty
    /// one replaces it, and a page below 1 or no SQL at all leaves the table as it was.
    /// </summary>
    private void getDataByPage(string sql, int pageNum)
    {
        if (pageNum < 1)//页码须大于0
        {
            return;
        }
        if (sql.Length == 0)
        {
            sql = listSql;
        }
        else
        {
            listSql = sql;
        }
        if (sql.Length == 0)
        {
            return;
        }
        int num = pageSize * (pageNum - 1);
        DataSet d = new DataSet();
        dbHelper.Open(sql, ref d, "listTable");
        DataTable table = d.Tables[0];

        StringBuilder sbHtml = new StringBuilder();
        sbHtml.Append("<table border=\"0\" cellpadding=\"0\" cellspacing=\"0\" class=\"TableBorder\">");
        sbHtml.Append("<tr class=\"ListTitle\">");
        foreach (DataColumn column in table.Columns)
        {
            sbHtml.Append("<td><strong>" + HttpUtility.HtmlEncode(column.ColumnName) + "</strong></td>");
        }
        sbHtml.Append("</tr>");
        for (int i = num; i < table.Rows.Count && i < num + pageSize; i++)
        {
            sbHtml.Append("<tr>");
            foreach (object value in table.Rows[i].ItemArray)
            {
                sbHtml.Append("<td>" + HttpUtility.HtmlEncode(Convert.ToString(value)) + "</td>");
            }
            sbHtml.Append("</tr>");
        }
        sbHtml.Append("</table>");
        dsHtmlString = sbHtml.ToString();

        // The page number is stored before the clamp below, so the clamp changes only the label
        // text.
        hidPageNumber.Value = (pageNum).ToString();
        int num2;

        // hidPageCount must already hold a number, set by getCountValue; otherwise int.Parse
        // throws.
        num2 = int.Parse(hidPageCount.Value);

        //当前页数一定要小于或等总页数
        pageNum = pageNum > num2 ? num2 : pageNum;

        lbPageTip.Text = string.Format("第{0}页 / 共{1}页", pageNum, num2);
    }


    /// <summary>
    /// Shared handler for the navigation image buttons, chosen by CommandArgument: first, previous,
    /// next, last or goto. The current page comes from hidPageNumber (1 if unreadable) and the
    /// total from hidPageCount (0 if unreadable). Previous and next stop at the ends, and goto
    /// clamps to 1..pageCount, so entering 7 with 3 pages gives 3, while an empty box keeps the
    /// current page. With 0 pages, last and goto yield 0, which getDataByPage ignores. A null event
    /// argument resets to page 1.
    /// </summary>
    protected void btnPageButton_Click(Object sender, ImageClickEventArgs e)
    {
        int curPageNumber;
        if (!Int32.TryParse(hidPageNumber.Value, out curPageNumber))
        {
            curPageNumber = 1;
        }
        int pageCount;
        Int32.TryParse(hidPageCount.Value, out pageCount);
        if (e == null)
        {
            curPageNumber = 1;
        }
        else
        {
            switch (((ImageButton)sender).CommandArgument)
            {
                //首页
                case "first":
                    curPageNumber = 1;
                    break;
                //前一页
                case "previous":
                    if (curPageNumber > 1)
                    {
                        curPageNumber--;
                    }
                    break;
                //下一页
                case "next":
                    if (curPageNumber < pageCount)
                    {
                        curPageNumber++;
                    }
                    break;
                //最后一页
                case "last":
                    curPageNumber = pageCount;
                    break;
                //跳页
                case "goto":
                    if (txtGoToPage.Text != "")
                    {
                        curPageNumber = Int32.Parse(txtGoToPage.Text);
                        if (curPageNumber <= 1)
                        {
                            curPageNumber = 1;
                        }
                        if (curPageNumber > pageCount)
                        {
                            curPageNumber = pageCount;
                        }
                    }
                    break;
            }
        }

        // Empty SQL makes getDataByPage reuse listSql from the last search.
        getDataByPage("", curPageNumber);
    }

    /// <summary>
    /// Exports every counted row starting at page 1, but only when recordCount is within
    /// NewAssistant.maxExportRows. Above that limit it returns with no output and no script.
    /// printWindowScript gets 0 on success and 100 on failure.
    /// </summary>
    protected void lnkbtnExport_Click(object sender, EventArgs e)
    {
        if (recordCount <= NewAssistant.maxExportRows)
        {
            if (exportData(recordCount, 1))
                printWindowScript(0);
            else
                printWindowScript(100);
        }
        else
        {
            return;
        }
    }

    /// <summary>
    /// 点击指定下载数据的按钮事件
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void lnkbtnExport2_Click(object sender, EventArgs e)
    {
        // The posted mode is "from;to" page numbers or "from;all"; with no mode the export starts
        // at page 1 and takes all rows. For a page range, num becomes the last row index of
        // toPage. With 45 rows, "2;3" gives 3*20+20-20 = 60, and reading simply stops after row
        // 45. "3;3" uses the 5-row last page and gives 3*20+5-20 = 45.
        string exportMode = Request.Form["fieldSelectedExportMode"] ?? "";
        string[] modeParts = exportMode.Split(';');
        int frPage = (!exportMode.Equals("")) ? Convert.ToInt32(modeParts[0]) : 1;
        int num;
        if (modeParts.Length < 2 || modeParts[1] == "all")
        {
            num = recordCount;
        }
        else
        {
            int toPage = Convert.ToInt32(modeParts[1]);
            num = ((recordCount % pageSize == 0) || (toPage != frPage)) ? pageSize : recordCount % pageSize;
            num = toPage * pageSize + num - pageSize;
        }
        if (exportData(num, frPage))
            printWindowScript(0);
        else
            printWindowScript(100);
    }



    /// <summary>
    /// Streams an HTML table to the response as an .xls attachment: the fixed header first, then
    /// one flushed row per record, then the closing tags. absoluteNum is an exclusive upper row
    /// index over the whole result, not a count from frpage, and the rows before
    /// pageSize*(frpage-1) are read and skipped. Any exception inside is caught and reported as
    /// false.
    /// </summary>
    public bool exportData(int absoluteNum, int frpage) //absoluteNum为下载的数据量，frpage为从哪一页开始下载
    {
        try
        {
            string s1 = @"<!DOCTYPE HTML PUBLIC ""-//W3C//DTD HTML 4.01//EN"">
                          <html>
                          <head>
                          <meta charset=""utf-8"">
                          <link href=""/Business_Support_Platform/CSS/exportCss.css"" type=""text/css"" rel=""stylesheet"" /> <!--导出用CSS，和页面css无关-->
                          <title>流程统计</title>
                          </head>
                          <body>
                          <table width=""100%"" height=""5"" border=""0"" cellpadding=""0"" cellspacing=""0"">
                            <tr>
                              <td width=""900"" align=""center""><canvas id=""BarChart_1"" width=""0"" height=""0""></canvas></td>
                            </tr>
                          </table>
                          <table border=""0"" cellpadding=""0"" cellspacing=""0"" class=""TableBorder"">
                             <tr class=""ListTitle"">
                               <td><strong>序号</strong></td>
                               <td width=""10%""><strong>流程名称</strong></td>      
                               <td width=""10%""><strong>流程标题</strong></td>
                               <td width=""8%""><strong>发起人</strong></td>              
                               <td width=""5%""><strong>当前处理人</strong></td>
                               <td width=""6%""><strong>估计业时</strong></td>
                               <td width=""6%""><strong>实际业时</strong></td>
                               <td width=""6%""><strong>办理时间</strong></td>
                               <td width=""8%""><strong>事件影响</strong></td>
                               <td width=""5%""><strong>紧急程度</strong></td>
                               <td width=""10%""><strong>业务开始时间</strong></td>
                               <td width=""10%""><strong>预计业务结束时间</strong></td>
                               <td width=""10%""><strong>实际结束时间</strong></td>
                               <td width=""5%""><strong>截止状态</strong></td>
                             </tr> ";

            String FirstDataString = s1;

            HttpResponse res = HttpContext.Current.Response;
            // The name is the current time in sortable format with dashes and colons replaced by
            // underscores, plus .xls.
            string fileName = DateTime.Now.ToString("s");
            fileName = fileName.Replace('-', '_').Replace(':', '_') + ".xls";
            res.ContentType = "Application/vnd.ms-excel";
            res.ContentEncoding = System.Text.Encoding.UTF8;
            res.AppendHeader("Content-Disposition", "attachment;filename=\"" + fileName + "\"");
            res.Write(FirstDataString);

            StringBuilder dSql = new StringBuilder();

            DateTime startDate = DateTime.ParseExact(txtStartDate.Text, "yyyy-M-d", System.Globalization.CultureInfo.InvariantCulture)  ;
            DateTime endDate = DateTime.ParseExact(txtEndDate.Text, "yyyy-M-d", System.Globalization.CultureInfo.InvariantCulture); 

            int workState = int.Parse(this.ddlWorkItemState.SelectedValue);

            int bizState = int.Parse(ddlProcState.SelectedValue);

            int workImp = int.Parse(ddlWorkImportance.SelectedValue);

            int impLevel = ddlImpLevel.SelectedValue == "" ? -1 : int.Parse(ddlImpLevel.SelectedValue);

            // Same filters and order as btnOK_Click, rebuilt from the current form values, with
            // V.ProDdue added for the deadline column. The shared order keeps export page
            // boundaries in line with the on-screen pages.
            dSql.Append("SELECT V.Subject,V.Localtion,V.ProcessOID,V.ProcessInstanceOID,V.HandWriteCount,V.PublicCount,V.Action,V.ActivityInstanceName,V.WorkItemState,CONVERT(int,V.WorkImportance) WorkImportance,V.ArriveDate,V.WorkImpLevel,V.BizProcessState,V.BuilderName,V.StartDate,V.EndDate,V.ProDdue from V_TakenTooLongProcesses V");
            dSql.Append(" INNER JOIN DBO.V_ProcessBuilder VP ON V.ProcessInstanceOID=VP.InstanceOID");
            dSql.Append(" LEFT JOIN BPM_ProcessInstances BP ON V.ProcessInstanceOID =BP.OID");

            string selOID = hdSelDeptOrUserOID.Value.Replace("'", "''");
            if (rdByDept.Checked)
            {
                dSql.AppendFormat(" where departmentoid='{0}'", selOID);
            }
            else
            {
                dSql.AppendFormat(" where VP.PIInitialUserOID='{0}'", selOID);
            }

            dSql.AppendFormat(" and V.StartDate>='{0:yyyy-MM-dd}' and V.EndDate<='{1:yyyy-MM-dd}'", startDate, endDate);

            if (workState != -1)  //工作状态
            {
                dSql.AppendFormat(" and V.WorkItemState={0}", workState);
            }

            if (bizState != -1)    //业务状态
            {
                dSql.AppendFormat(" and BP.ProcessState={0}", bizState);
            }

            if (workImp != -1) //工作紧急性
            {
                dSql.AppendFormat(" and V.WorkImportance={0}", workImp);
            }

            if (impLevel != -1)  //事件影响
            {
                dSql.AppendFormat(" and V.WorkImpLevel={0}", impLevel);
            }

            dSql.Append(" ORDER BY V.WorkImportance DESC,V.ArriveDate ASC");

            int pageCount = absoluteNum / pageSize;
            int recordIndex = 0;//记录顺序

            // Caps frpage at one page past the last full page of absoluteNum. With absoluteNum 45,
            // pageCount is 2, so any frpage above 3 becomes 3.
            frpage = frpage > (pageCount + 1) ? (pageCount + 1) : frpage;

            dbHelper.Open(dSql.ToString(), null, "listTable");
            // recordIndex also counts skipped rows, so the serial column shows each row's position
            // in the whole result, for example 21 for the first row of page 2. Reading stops at
            // the end of data, at absoluteNum, or once maxExportRows rows have been read.
            while (!dbHelper.EOF && recordIndex < NewAssistant.maxExportRows)//保证导出的行数不超过上限
            {
                if (recordIndex < absoluteNum)
                {
                    if (recordIndex < pageSize * (frpage - 1))
                    {
                        dbHelper.MoveNext();
                        recordIndex++;
                        continue;
                    }
                    string sParameter = (absoluteNum / pageSize) > (frpage - 1) ? "style=mso-number-format:'yyyy-mm-dd'>" : ("style=mso-number-format:'yyyy-mm-dd'>");
                    StringBuilder sbHtml = new StringBuilder();
                    sbHtml.Append("<tr>");
                    sbHtml.Append("<td>" + (recordIndex + 1) + "</td>");  //序号
                    sbHtml.Append("<td>" + dbHelper.GetField("Localtion") + "</td>");  //事件名称  （即流程名称）
                    // Each optional column is wrapped so that a failing field read writes an empty
                    // cell instead of abandoning the row.
                    try
                    {
                        sbHtml.Append("<td>" + dbHelper.GetField("Subject") + "</td>");  //标题
                        LogHelper.LogInfo("标题：" + dbHelper.GetField("Subject"));
                    }
                    catch
                    {
                        sbHtml.Append("<td></td>");
                    }
                    try
                    {
                        sbHtml.Append("<td>" + dbHelper.GetField("STARTUSER") + "</td>");  //事件发起部门
                        LogHelper.LogInfo("发起人：" + dbHelper.GetField("STARTUSER"));
                    }
                    catch
                    {
                        sbHtml.Append("<td></td>");
                    }
                    try
                    {
                        sbHtml.Append("<td>" + dbHelper.GetField("dgrantto") + "</td>");  //工作处理人
                    }
                    catch
                    {
                        sbHtml.Append("<td></td>");
                    }

                    try
                    {
                        // Users in the department with this specific name see DGrantTo directly;
                        // all other users get a name derived from InitialUserOID.
                        if (PIMTool.CurrentUser.HR_Departments.DeptName.Equals("前期科"))
                        {
                            if (dbHelper.GetField("DGrantTo") == null)
                            {
                                sbHtml.Append("<td></td>");
                            }
                            else
                            {
                                sbHtml.Append("<td>" + dbHelper.GetField("DGrantTo") + "</td>");  //转办部门
                            }
                        }
                        else
                        {
                             string bizType;
                            // A missing or empty InitialUserOID falls back to the current user's
                            // department name.
                            if (dbHelper.GetField("InitialUserOID") == null || dbHelper.GetField("InitialUserOID").ToString() == "")
                            { bizType= PIMTool.CurrentUser.HR_Departments.DeptName;
                            }
                            else
                            {
                                EI_OrgUsers mUser = dbHelper.GetEntity<EI_OrgUsers>(Convert.ToInt32(dbHelper.GetField("InitialUserOID")));
                                // In multi-organisation mode, an initiator from the primary
                                // organisation is shown by real name. Otherwise, the matching row
                                // among the active auxiliary rows under the selection root
                                // supplies SpecifiedReadMetadataName. If no row matches, the
                                // lookup throws and the catch below writes an empty cell.
                                if (ApplicationDevelopEnvironment.isMultipleOrgProcess)
                                {
                                    List<string> accessDeptFields = new List<string>() { "OID", "RealName" };
                                    string where;//结构要求 where PrimaryOID= ''
                                    where = "Where PrimaryOID ='" + rootDeptOIDForSelection.Replace("'", "''") + "' AND Status = 1";
                                    List<EI_UserAuxi> uaListAllCanRead;
                                    uaListAllCanRead = dbHelper.GetEntityCollection<EI_UserAuxi>(where, accessDeptFields);
                                    if (ApplicationDevelopEnvironment.primaryOrgOID.Equals(mUser.OrgOID))
                                    {
                                        bizType = mUser.RealName;
                                    }
                                    else
                                    {
                                        EI_UserAuxi ua = uaListAllCanRead.Find(UserAux => UserAux.Secondaryoid == mUser.OrgOID);
                                        string sourceUserOrbizType = ua.SpecifiedReadMetadataName;
                                        bizType = sourceUserOrbizType;
                                    }
                                }
                                else
                                {
                                   bizType= mUser.RealName;
                                }
         

                            }
                            sbHtml.Append("<td>" + bizType + "</td>");  //转办部门
                            LogHelper.LogInfo("部门源方法：" + dbHelper.GetField("DGrantTo"));
                        } 
                    }
                    catch
                    {
                        sbHtml.Append("<td></td>");
                    }
                    sbHtml.Append("<td>" + dbHelper.GetField("Action") + "</td>");  //事件状态
                    LogHelper.LogInfo("环节：" + dbHelper.GetField("Action"));
                    sbHtml.Append("<td>" + dbHelper.GetField("HandWriteCount") + "</td>");  //手工库记录次数
                    sbHtml.Append("<td>" + dbHelper.GetField("PublicCount") + "</td>");  //公共库记录次数
                    sbHtml.Append("<td>" + dbHelper.GetField("HandWriteCount") + "次 /" + dbHelper.GetField("PublicCount")
                        + "条</td>");  //修改次数
                    sbHtml.Append("<td>" + dbHelper.GetField("WorkImpLevel") + "</td>");  //事件影响
                    sbHtml.Append("<td>" + dbHelper.GetField("WorkImportance") + "</td>");  //紧急程度
                    sbHtml.Append("<td " + sParameter + dbHelper.GetField("StartDate") + "</td>");  //业务开始时间
                    string d;
                    string j;
                    // A non-null EndDate marks the item as finished: the date is written as
                    // yyyy-MM-dd and j gets the finished wording. Otherwise both values get the
                    // in-progress wording.
                    if (dbHelper.GetField("EndDate") != null)
                    {
                        d = Convert.ToDateTime(dbHelper.GetField("EndDate")).ToString("yyyy-MM-dd");
                        j = "已完成";
                    }
                    else
                    {
                        d = "仍处于此";
                        j = "处理";
                    }
                    sbHtml.Append("<td " + sParameter + d + "</td>");  //实际完成时间
                    sbHtml.Append("<td " + sParameter + dbHelper.GetField("EndDate") + "</td>");  //实际完成时间
                    string sci;
                    string dotime;
                    // The status text starts as "modified" when either count is above zero and
                    // "not modified" otherwise. Both branches then take the whole days from
                    // ArriveDate to EndDate, or to now if the item is unfinished, and compare them
                    // with ProDdue. With 12 days elapsed and ProDdue 10, the text becomes an
                    // overdue-by-2-days message that ends with the wording from j.
                    if (Convert.ToInt32(dbHelper.GetField("HandWriteCount")) > 0 || Convert.ToInt32(dbHelper.GetField("PublicCount")) > 0)
                    {
                        sci = "修改过";
                        if (dbHelper.GetField("EndDate") != null)
                        {
                            dotime = (Convert.ToDateTime(dbHelper.GetField("EndDate")) - Convert.ToDateTime(dbHelper.GetField("ArriveDate"))).Days.ToString();
                            if (Convert.ToInt32(dotime) > Convert.ToInt32(dbHelper.GetField("ProDdue")))  //事件数据表中的截止期小于查询到的截止期
                            {
                                sci = "预计超时" + (Convert.ToInt32(dotime) - Convert.ToInt32(dbHelper.GetField("ProDdue"))) + "天，已经" + j;
                            }
                        }
                        else
                        {
                            dotime = (DateTime.Now - Convert.ToDateTime(dbHelper.GetField("ArriveDate"))).Days.ToString();
                            if (Convert.ToInt32(dotime) > Convert.ToInt32(dbHelper.GetField("ProDdue")))  //事件数据表中的截止期小于查询到的截止期
                            {
                                sci = "预计超时" + (Convert.ToInt32(dotime) - Convert.ToInt32(dbHelper.GetField("ProDdue"))) + "天，正在" + j;
                            }
                        }
                    }
                    else
                    {
                        sci = "未修改过";
                        if (dbHelper.GetField("EndDate") != null)
                        {
                            dotime = (Convert.ToDateTime(dbHelper.GetField("EndDate")) - Convert.ToDateTime(dbHelper.GetField("ArriveDate"))).Days.ToString();
                            if (Convert.ToInt32(dotime) > Convert.ToInt32(dbHelper.GetField("ProDdue")))  //业时大于的截止时长
                            {
                                sci = "预计超时" + (Convert.ToInt32(dotime) - Convert.ToInt32(dbHelper.GetField("ProDdue"))) + "天，已经" + j;
                            }
                        }
                        else   //事件未完成
                        {
                            dotime = (DateTime.Now - Convert.ToDateTime(dbHelper.GetField("ArriveDate"))).Days.ToString();
                            if (Convert.ToInt32(dotime) > Convert.ToInt32(dbHelper.GetField("ProDdue")))  //业时大于的截止时长
                            {
                                sci = "预计超时" + (Convert.ToInt32(dotime) - Convert.ToInt32(dbHelper.GetField("ProDdue"))) + "天，正在" + j;
                            }
                        }
                    }
                    sbHtml.Append("<td>" + sci + "</td>");  //截止状态 
                    sbHtml.Append("</tr>");
                    dbHelper.MoveNext();
                    recordIndex++;
                    // Each row is written and flushed as soon as it is built, so a large export
                    // reaches the client row by row instead of as one buffered string.
                    res.Write(sbHtml.ToString());
                    res.Flush();
                }
                else
                {
                    break;
                }
            }

            // Runs after reading stops for any of its three reasons, so the table and document are
            // always closed when no exception occurred.
            dbHelper.Close();
            res.Write("</table></body></html>");
            res.Flush();
            return true;
        }
        catch
        {
            return false;
        }
    }
    #endregion



    /// <summary>
    /// Registers a script that runs on document ready. It writes the posted fieldCmd and fieldArg
    /// back into their fields, sets hidCompleted to 1 and puts isErr (0 or 100 from the callers
    /// here) into hidIsError. The posted values are JavaScript-string-encoded because they sit
    /// inside single-quoted literals, and jQuery's $ must be loaded on the client.
    /// </summary>
    public void printWindowScript(int isErr)
    {
        System.Text.StringBuilder script = new System.Text.StringBuilder();
        script.Append("$(function(){");
        script.Append("$(\"#fieldCmd\").val('" + HttpUtility.JavaScriptStringEncode(Request.Form["fieldCmd"] ?? "") + "');");
        script.Append("$(\"#fieldArg\").val('" + HttpUtility.JavaScriptStringEncode(Request.Form["fieldArg"] ?? "") + "');");
        script.Append("$(\"#hidCompleted\").val('1');");
        script.AppendFormat("$(\"#hidIsError\").val('{0}');", isErr.ToString());
        script.Append("});");
        ClientScript.RegisterStartupScript(GetType(), "printWindow", script.ToString(), true);
    }

}
