/*
 * Builds a report that counts, per process and participant name, the linked work records of type 5
 * and lists the rows at or above a threshold. The list can be filtered by acceptance date,
 * business state and work importance, and narrowed to a department, user or process selection.
 * Page_Load runs only on the first request and presets the department or user selection from the
 * departments the current user manages. bindGrid turns the form into SQL fragments held in hidden
 * fields and assembles a batch that fills a #TBACK temp table and selects from it. It then pages
 * that result through DatabaseDirectCommon; the pager buttons and the OK button both end in
 * bindGrid. The batch text is kept in dsHtmlString, which ExportDataGrids runs again after calling
 * bindGrid, renders into a GridView and passes as XML to ExportToExcel, which streams it as a
 * spreadsheet download.
 */
using System;
using System.Data;
using System.Globalization;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text;
using System.Collections.Generic;
using norviNia.Core;
using norviNia.Core.Model;
using norviNia.Core.ActionEngine;
using norviNia.Core.Security;
using norviNia.Core.WorkFlow;
using norviNia.Core.Utilities;
using System.Data.SqlClient;
using norviNia.Core.WorkFlow.DataAccessInterface;
using norviNia.Core.Utility;
using System.IO;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing;

public partial class common_bktimes : AppBasePage
{
    /// <summary>
    /// On postbacks nothing here runs, so the selection made on the first request lives on in
    /// hdSelDeptOrUserOID and txtDeptOrUserName.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!Page.IsPostBack)
        {
            semObjType = ModuleConstants.SelUserForSem;
            Guid uid = FrameworkBaseClass.CurrentUser.UserID;
            try
            {
                DataTable dtMngRootDept = New.Security.Departments.GetMngDeptsForUser(uid);
                string sMngRootDeptOID, sMngRootDeptName;
                // With several managed departments, a script is written that offers each
                // department in its own confirm dialog. Every accepted dialog overwrites the two
                // fields, so the last accepted department is the one kept.
                if (dtMngRootDept.Rows.Count > 1)
                {
                    string str = Tools.GetMessageFromRM(1, "busi_pleaseselsomeobject", FrameworkBaseClass.CurrentHttpContext);
                    HttpContext.Current.Response.Write("<script language=javascript>");
                    string str2;
                    DataRow dataRow;
                    for (int i = 0; i < dtMngRootDept.Rows.Count; i++)
                    {
                        dataRow = dtMngRootDept.Rows[i];
                        // The name is JavaScript-escaped because it is placed inside single-quoted
                        // script literals twice: once in the confirm text and once in the textbox
                        // value.
                        str2 = HttpUtility.JavaScriptStringEncode(Libs.GetLocalizedOption(dataRow, "OptionText"));
                        HttpContext.Current.Response.Write("if(confirm('" + str + "【" + str2 + "】？'))");
                        HttpContext.Current.Response.Write("{");
                        HttpContext.Current.Response.Write("document.getElementById('hdSelDeptOrUserOID').value='"
                            + dataRow["ORGOID"].ToString() + "';"); ;
                        HttpContext.Current.Response.Write("document.getElementById('txtDeptOrUserName').value='"
                            + str2 + "';");
                        HttpContext.Current.Response.Write("}");
                    }
                    HttpContext.Current.Response.Write("</script>");
                }
                else if (dtMngRootDept.Rows.Count == 1)
                {
                    sMngRootDeptOID = dtMngRootDept.Rows[0]["ORGOID"].ToString();
                    sMngRootDeptName = Libs.GetLocalizedOption(dtMngRootDept.Rows[0], "OptionText");
                    hdSelDeptOrUserOID.Value = sMngRootDeptOID;
                    txtDeptOrUserName.Text = sMngRootDeptName;
                }
                else
                {
                    // With no managed department, the current user's ID and name become the
                    // selection.
                    hdSelDeptOrUserOID.Value = uid.ToString();
                    txtDeptOrUserName.Text = FrameworkBaseClass.CurrentUser.UserName;
                }
                // The label always shows the first department. For a 19-character name among
                // several departments, appending " ..." gives 23 characters, and the cut to 20
                // keeps the name plus a trailing space.
                if (dtMngRootDept.Rows.Count > 0)
                {
                    sMngRootDeptOID = dtMngRootDept.Rows[0]["ORGOID"].ToString();
                    sMngRootDeptName = Libs.GetLocalizedOption(dtMngRootDept.Rows[0], "OptionText");
                    if (dtMngRootDept.Rows.Count > 1) sMngRootDeptName += " ...";
                    if (sMngRootDeptName.Length > 20)
                    {
                        sMngRootDeptName = sMngRootDeptName.Substring(0, 20);
                    }
                    lbMngRootDeptName.Text = sMngRootDeptName;
                    setModalFeature(width: 650, height: 700);
                    // rootDeptOIDForSelection is written into the page head as the script variable
                    // rootDeptOID when the page pre-renders.
                    rootDeptOIDForSelection = sMngRootDeptOID;
                }
            }
            catch (Exception ex)
            {
                string str = ex.ToString();
            }
        }
    }



    /// <summary>
    /// Holds the last data batch built by bindGrid. ExportDataGrids runs it again, and the form's
    /// divList literal writes it out at PreRender. It stays empty when bindGrid stops before
    /// assembling the query.
    /// </summary>
    protected string dsHtmlString = "";

    /// <summary>
    /// The page number comes from hidPageNumber, where empty means 1, and the page size from
    /// InitPageSize. A parseable start date is required, while the end date is optional.
    /// </summary>
    private void bindGrid()
    {
        InitPageSize();
        int[] arrpages = { pageSize, this.hidPageNumber.Value == "" ? 1 : Convert.ToInt32(this.hidPageNumber.Value) };

        string startDate =   txtStartDate.Text.Trim();
        int start =   DateTime.Parse(startDate).Year* 12 +    DateTime.Parse(startDate).Month;
        string endDate =   txtEndDate.Text.Trim();

        int end =  0;
        if (endDate != "")
        {
            end =DateTime.Parse(endDate).Year * 12 + DateTime.Parse(endDate).Month;
            // A start date after the end date shows a localized alert and returns before any
            // hidden field, paging field or dsHtmlString changes.
            if (Convert.ToDateTime(startDate) > Convert.ToDateTime(endDate))
            {
                Response.Write("<script language=javascript>alert('" + Tools.GetMessageFromRM(1, "busi_opendate_cannotafter", FrameworkBaseClass.CurrentHttpContext) + "');</script>");
                return;
            }
        }
        
        // With both dates the condition is a BETWEEN over invariant yyyy-MM-dd text. With only a
        // start date it is an open-ended >=.
        if (endDate != "")
        {
            hdBizOpenDateVar.Value = "BETWEEN '" + DateTime.Parse(startDate).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture)
                + "' AND '" + DateTime.Parse(endDate).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) + "'";
        }
        else
        {
            hdBizOpenDateVar.Value = ">='" + DateTime.Parse(startDate).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) + "'";
        }
        // The "all" option, value -1, expands to the four state values the dropdown offers: 2, 4,
        // 10 and 14. Any other value is parsed as an integer and re-rendered, so a non-numeric
        // value throws instead of reaching the "= n" fragment.
        bool allPros = ddlProcState.SelectedValue == "-1";
        if (allPros)
        {
            hdBizProcessStateVar.Value = " IN (2,4,10,14)";
        }
        else
        {
            hdBizProcessStateVar.Value = "= " + int.Parse(ddlProcState.SelectedValue, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
        }

        // In the same way, -1 expands to the three importance values 0, 1 and 2 offered by
        // ddlWorkImportance.
        if (ddlWorkImportance.SelectedValue == "-1")
        {
            hdImportanceVar.Value = " IN (0,1,2)";//'所有
        }
        else
        {
            hdImportanceVar.Value = "= " + int.Parse(ddlWorkImportance.SelectedValue, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
        }

        // dsIndex becomes the ATTR_OID used to look up the selection in APP_TO_GEN. By department:
        // no process and no department gives 4, a department only gives 0, a process only gives 4,
        // and both give 2. By user: no process gives 1 and a process gives 3. The department check
        // runs second, so its 4 replaces a 2.
        bool byOrg = rdByDept.Checked;
        int dsIndex = 0;

        hdSelBizOIDStr.Value = hdSelBizOIDStr.Value.Trim();
        if (hdSelBizOIDStr.Value == "")
        {
            hdSelBizOID.Value = "null";
            if (!byOrg)
            {
                dsIndex = 1;
            }
        }
        else
        {
            if (byOrg)
            {
                dsIndex = 2;
            }
            else
            {
                dsIndex = 3;
            }
        }

        hdSelDeptOrUserOIDStr.Value = hdSelDeptOrUserOIDStr.Value.Trim();
        if (hdSelDeptOrUserOIDStr.Value == "")
        {
            hdSelDeptOrUserOID.Value = "null";
            if (byOrg)
            {
                dsIndex = 4;
            }
        }
        // Records the grouping used for this run: "0" means by department and "1" means by user.
        hdLastSelType.Value = byOrg ? "0" : "1";

        // The placeholders are: {0} the participant types of the row set, {1} state, {2}
        // importance, {3} the participant types whose records are counted, {4} the minimum count,
        // and {5} the ACPTEDDATE condition. Per process and participant name, the batch counts the
        // distinct rows that join those participants to OM_WORKTOBE records with WORKTYPE 5, keeps
        // counts at or above {4} in #TBACK, and orders them by count descending. ISNULL treats a
        // missing count as 0.
        string sqlFormat = @"SELECT DISTINCT 
                AUIDS.AUIDSNAME ROW_NAME,AUIDS.INSTANCEOID ROW_OID,ISNULL(TBACK.BACKTIMES,0) BACKTIMES
           INTO #TBACK
    FROM 
            (SELECT P.TYPE_,P.INSTANCEOID,P.AUIDSNAME 
             FROM  
                 OM_PARTICIPANT P
             LEFT JOIN 
                 OM_BIZPROCESS BP
             ON    P.TYPE_=1 AND P.INSTANCEOID=BP.BIZPROCESSOID
             WHERE 
                 P.PARTICIPANTTYPE IN ('{0}') AND P.ACTORTYPE='USER'
             AND  
                 BP.ACPTEDDATE{5}
             AND  
                 BP.BizState{1}
             AND  
                 BP.WIMPORTLEVEL{2}
             ) ALL_USER_IN_DEPT
      LEFT JOIN
            (SELECT P.TYPE_,P.INSTANCEOID,P.AUIDSNAME 
             FROM 
                OM_PARTICIPANT P
             LEFT JOIN 
                OM_BIZPROCESS BP
             ON    P.TYPE_=1 AND P.INSTANCEOID=BP.BIZPROCESSOID
             WHERE 
                P.PARTICIPANTTYPE IN ('{3}') AND P.ACTORTYPE='USER'
              AND 
                P.PARTICIPANTSTATE=0 AND P.ISEFFECTIVE=0
             AND 
                BP.ACPTEDDATE{5}
             AND 
                BP.BizState{1}
             AND 
                BP.WIMPORTLEVEL{2}
             GROUP BY 
                P.TYPE_,P.INSTANCEOID,P.AUIDSNAME) AUIDS 
     ON
                ALL_USER_IN_DEPT.TYPE_=AUIDS.TYPE_ AND ALL_USER_IN_DEPT.INSTANCEOID=AUIDS.INSTANCEOID
     LEFT JOIN
           (SELECT TYPE_,INSTANCEOID,AUIDSNAME,COUNT(AUIDSNAME) BACKTIMES 
            FROM 
	          (SELECT DISTINCT 
		         P.TYPE_,P.INSTANCEOID,P.AUIDSNAME,OID.REFOID 
              FROM
		          (SELECT AUIDSNAME,TYPE_,INSTANCEOID,REFOID,PARTICIPANTSTATE,ISEFFECTIVE 
                   FROM 
		              OM_PARTICIPANT
                   WHERE 
		              PARTICIPANTTYPE IN ('{3}') AND ACTORTYPE='USER'
                   AND 
		              PARTICIPANTSTATE=0 AND ISEFFECTIVE=0) P
              LEFT JOIN
                  (SELECT ORACTIVITYINSTANCEOID,REFOID 
                   FROM 
                       OM_WORKTOBE
                   WHERE 
                       WORKTYPE=5) OID
              ON P.REFOID=OID.ORACTIVITYINSTANCEOID) A 
	      GROUP BY 
              TYPE_,INSTANCEOID,AUIDSNAME
          ) TBACK
     ON
          AUIDS.TYPE_=TBACK.TYPE_ AND AUIDS.INSTANCEOID=TBACK.INSTANCEOID
     WHERE 
         ISNULL(TBACK.BACKTIMES,0)>={4}    
    ORDER BY 
	      ISNULL(TBACK.BACKTIMES,0) DESC;
";
        // Outside n_isInECOS, hdSelDeptOrUserOID is URL-decoded in place. The type list stays
        // empty while that field holds "null".
        string sqlUser = "";
        if (n_isInECOS)
        {//'CO+系统(审批部门)
            sqlUser = "CC,APPROVEROLECC";
        }
        else
        {//'EC系统(辅办主办)
            hdSelDeptOrUserOID.Value = HttpUtility.UrlDecode(hdSelDeptOrUserOID.Value.Trim());
            if (hdSelDeptOrUserOID.Value != "null")
            {
                sqlUser = "SUPERVISOR,ASSISTANT";
            }
        }
        int backTimes;
        // A blank or non-numeric threshold leaves backTimes at 0, so every row passes the >=
        // filter.
        int.TryParse(txtBackTimes.Text.Trim(), out backTimes);
        // Each comma becomes ',' inside the quoted IN list, so CC,APPROVEROLECC yields IN
        // ('CC','APPROVEROLECC'). The fixed argument CC','OWNER likewise yields IN ('CC','OWNER').
        string ds1 = string.Format(sqlFormat, sqlUser.Replace(",", "','"), hdBizProcessStateVar.Value, hdImportanceVar.Value, "CC','OWNER", backTimes, hdBizOpenDateVar.Value);
        // dsTemp keeps only the part that builds #TBACK, so the count query can reuse the same
        // prefix.
        string dsTemp = ds1;

        // The two selection strings are joined into one FROM_OID key. Single quotes are doubled
        // because the key sits inside a quoted SQL literal.
        string filterAuid = hdSelBizOIDStr.Value + hdSelDeptOrUserOIDStr.Value;
        if (filterAuid != "")
        {
            ds1 += string.Format(@"SELECT ROW_NAME,ROW_OID,BACKTIMES FROM #TBACK 
                WHERE ROW_OID IN (SELECT TO_OID FROM  APP_TO_GEN WHERE ATTR_OID={0} AND FROM_OID='{1}')", dsIndex, filterAuid.Replace("'", "''"));
        }
        else
        {
            ds1 += "SELECT ROW_NAME,ROW_OID,BACKTIMES FROM  #TBACK";
        }

        // ds1.Substring(dsTemp.Length) is just the trailing SELECT. ds2 therefore rebuilds #TBACK
        // itself and then counts the rows that SELECT returns.
        string ds2 = dsTemp + "SELECT COUNT(1) TOTAL FROM (" + ds1.Substring(dsTemp.Length) + ")TRESULT";
        string sortTmp = "BACKTIMES";
        string sortExpression = "roworder";
        dsHtmlString = ds1;

        int finalCount = 0;
        // ds2 supplies the total through finalCount, and ds1 supplies the rows of the page
        // described by arrpages.
        DataTable recordsDataTable = DatabaseDirectCommon.GetDataTableSortPageInDataSet(ds2, ds1, ref finalCount, sortExpression, sortTmp, arrpages, reseedOnSort, false, out errMessage);
        if (recordsDataTable != null)
        {
            // This is ceiling division: 45 rows at 20 per page gives (45+19)/20 = 3 pages. The
            // current page is read back from the first row's pagenum column, or "0" for an empty
            // page.
            hidPageCount.Value = ((finalCount + pageSize - 1) / pageSize).ToString();
            hidPageNumber.Value = recordsDataTable.Rows.Count > 0 ? recordsDataTable.Rows[0]["pagenum"].ToString() : "0";
            sortExpression = "roworder";
            lbPageTip.Text = HttpUtility.HtmlEncode("第" + hidPageNumber.Value + "页 / 共" + hidPageCount.Value + "页");
        }
    }
    #region C#

    #region 分页

    /// <summary>
    /// Each pager button carries its action in CommandArgument, and the chosen number is stored in
    /// hidPageNumber before bindGrid requests that page. "first" and unknown arguments give 0, and
    /// "last" gives the page count minus one: 3 pages gives "2". "previous" and "next" step by one
    /// and stay between 0 and the page count minus one.
    /// </summary>
    protected void btnPageButton_Click(object sender, ImageClickEventArgs e)
    {
        ImageButton ib = (ImageButton)sender;
        string commandArgs = ib.CommandArgument;
        int allPages;
        switch (commandArgs)
        {
            case "last":
                allPages = int.Parse(hidPageCount.Value);
                value = (allPages - 1).ToString();
                dgCollab.CurrentPageIndex = allPages - 1;
                break;
            case "previous":
                allPages = int.Parse(hidPageNumber.Value);
                if (allPages > 0)
                {
                    allPages -= 1;
                    value = allPages.ToString();
                    dgCollab.CurrentPageIndex = allPages - 1;
                }
                break;
            case "next":
                allPages = int.Parse(hidPageNumber.Value);
                if (allPages < hidPageCount.Value.ToInt(0)-1)
                {
                    allPages += 1;
                    value = allPages.ToString();
                    dgCollab.CurrentPageIndex = allPages - 1;
                }
                
                break;
            // The typed page is one-based and is stored one lower, so entering 3 stores "2". A
            // non-number, or a value of 0 or less, shows a localized alert.
            case "goto":
                value = txtGoToPage.Text;
                if (!int.TryParse(value,out allPages))
                {
                    Response.Write("<script language='javascript'>alert('"+Tools.GetMessageFromRM(1,"busi_checkpageindexvalidity",FrameworkBaseClass.CurrentHttpContext)+"');</script>");
                    value = (allPages-1).ToString();
                }
                else if (allPages <= 0)
                {
                    Response.Write("<script language='javascript'>alert('" + Tools.GetMessageFromRM(1, "busi_pageindexgreaterorequalzero", FrameworkBaseClass.CurrentHttpContext) + "');</script>");
                    value = (allPages - 1).ToString();
                }
                else
                {
                    value = allPages-1+"";
                    dgCollab.CurrentPageIndex = allPages - 1;
                }
                break;
            case "first":
            default:
                value = "0";
                dgCollab.CurrentPageIndex = 0;
                break;
        }
        // The Session entry is the current URL parameters plus ps1 (page size) and pn1 (page
        // number), kept for the PDF and Excel exports.
        this.hidPageNumber.Value = value;
        // 保存 URL 到 Session，用于导出 PDF、导出 excel
        Session[mainGridStateName] = Tools.GetUrlParameters() + "&ps1=" + pageSize + "&pn1=" + hidPageNumber.Value;
        bindGrid();
    }

    #endregion

    /// <summary>
    /// The client-side checksels() must return true for this postback to happen.
    /// </summary>
    protected void btnOK_Click(object sender, EventArgs e)
    {
        bindGrid();
    }

    protected void lnkbtnExport_Click(object sender, EventArgs e)
    {
        ExportDataGrids(Request.QueryString["oids"]);
    }

    /// <summary>
    /// Builds a temporary GridView whose columns mirror dgCollab's header: a fixed user-name column
    /// first, then one bound column per matched header cell, named by that cell's text. A BACKTIMES
    /// cell adds only a column, while any other cell is paired with the first V_STR column and also
    /// adds a &lt;PropertyName&gt; entry to the header text that ExportToExcel scans.
    /// </summary>
    private void ExportDataGrids(string oids)
    {
        GridView dgExportData = new GridView();
        GridView dgCollabTemp = dgCollab;
        dgExportData.PageIndex = 0;
        List<TemplateField> lits = new List<TemplateField>();
        StringBuilder header = new StringBuilder();
        header.Append("用户名");
        
        dgExportData.Columns.Add(new BoundField() { HeaderText = "用户名" });
        
        foreach (TableCell cell in dgCollabTemp.HeaderRow.Cells)
        {
            int cellIndex = dgCollabTemp.HeaderRow.Cells.GetCellIndex(cell);
            // DataField is read by reflection because the property lives on the concrete column
            // types, not on the base column type.
            object field = dgCollabTemp.Columns[cellIndex].GetType().GetProperty("DataField", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance).GetValue(dgCollabTemp.Columns[cellIndex], null);
            if ((string)field == "BACKTIMES")
            {
                dgExportData.Columns.Add(new BoundField()
                {
                    DataField = cell.Text,
                    HeaderText=cell.Text,
                });
                lits.Add(null);
            }
            else
            {
                for (int i = 0; i < dgCollabTemp.Columns.Count; i++)
                {
                    field = dgCollabTemp.Columns[i].GetType().GetProperty("DataField", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance).GetValue(dgCollabTemp.Columns[i], null);
                    if ((string)field == "V_STR")
                    {
                        lits.Add((TemplateField)dgCollabTemp.Columns[i]);
                        header.Append("<PropertyName>");
                        header.Append(cell.Text);
                        header.Append("</PropertyName>");
                        dgExportData.Columns.Add(new BoundField()
                        {
                            DataField = cell.Text,
                            HeaderText = cell.Text,
                        });
                        break;
                    }
                }
            }
        }

        // bindGrid runs again so dsHtmlString holds the batch for the current filters. On an
        // invalid date range it stays empty, and the check below alerts that there is nothing to
        // print.
        bindGrid();
        DataTable dtable = dsHtmlString == "" ? null : DatabaseDirectCommon.GetDataTableFromDBByCommandType(dsHtmlString, out errMessage);
        if (dtable == null || dtable.Rows.Count == 0)
        {
            HttpContext.Current.Response.Write("<script language='javascript'>alert('没有内容可供打印！');</script>");
            return;
        }
        dgExportData.DataSource = dtable;
        dgExportData.DataBind();
        dgExportData.RowDataBound += new GridViewRowEventHandler(dgExportData_RowDataBound);
        System.IO.TextWriter tw = new System.IO.StringWriter();
        HtmlTextWriter hw = new HtmlTextWriter(tw);
        // The grid is rendered through the dgCollabExcle container into a string rather than into
        // the response.
        dgCollabExcle.Controls.Add(dgExportData);
        dgCollabExcle.DataBind();
        dgCollabExcle.RenderControl(hw);

        // 拼写导出Excel 文件信息
        StringBuilder sb = new StringBuilder();
        // The XML holds the header text, then the rendered table with each literal <TD> content
        // wrapped in a String Data element, all inside <DataGrid>.
        sb.Append(@"<?xml version=""1.0"" encoding=""utf-8""?>");
        sb.Append(@"<DataGrid>");

        // 加入导出Excel 的表头
        sb.Append(header.ToString());

        // 加入导出Excel 的数据
        sb.Append(tw.ToString().Replace("<TD>", "<TD><Data ss:Type=\"String\">").Replace("</TD>", "</Data></TD>"));
        sb.Append(@"</DataGrid>");

        ExportToExcel(sb.ToString());
    }

    /// <summary>
    /// Hides the second cell only for data rows with more than 19 cells; header and footer rows are
    /// left alone.
    /// </summary>
    protected void dgExportData_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            if (e.Row.Cells.Count >19)
            {
                e.Row.Cells[1].Visible = false;
            }
        }
    }
    #region 宏方法

    /// <summary>
    /// Sends inXml as an attachment with the Excel MIME type and a URL-encoded UTF-8 file name. The
    /// whole input is written first, and the spreadsheet markup produced by the loop comes after
    /// it.
    /// </summary>
    private void ExportToExcel(string inXml)
    {
        string tempStyle;
        bool headerCreated = false;
        // 输出、下载excel 表格文件
        Response.ContentType = "application/vnd.ms-excel";
        Response.AddHeader("Content-Transfer-Encoding", "base64");
        Response.AddHeader("content-disposition", "attachment; filename=" + HttpUtility.UrlEncode(Encoding.UTF8.GetBytes("退回数统计.xls")));
        // 创建流对象，用于动态定义文档类型，载入指定文档格式： xml 表格文档
        StreamWriter writer = new StreamWriter(Response.OutputStream, System.Text.Encoding.UTF8);
        writer.Write(inXml);
        // The loop ends when IndexOf returns -1 for either tag. 14 and 15 are the lengths of
        // <PropertyName> and </PropertyName>: the name starts 14 characters past the opening tag,
        // and the search resumes 15 past the closing tag.
        int myStart = 0;
        while (myStart >= 0)
        {
            myStart = inXml.IndexOf("<PropertyName>", myStart);
            if (myStart >= 0)
            {
                int myEnd = inXml.IndexOf("</PropertyName>", myStart);
                if (myEnd >= 0)
                {
                    myStart += 14;
                    string propName = inXml.Substring(myStart, myEnd - myStart);
                    GridView dgCollabTemp = dgCollab;
                    // The style, worksheet and column markup is written once, just before the
                    // first property cell. Input without any <PropertyName> gets none of it.
                    if (!headerCreated)
                    {
                        headerCreated = true;
                        // 载入表格校正样式
                        tempStyle = "<Style Name=\"1\"><Alignment Horizontal=\"Center\" Vertical=\"Center\" WrapText =\"1\"/><Borders><Border Position=\"Bottom\" LineStyle=\"Continuous\" Weight=\"1\"/><Border Position=\"Left\" LineStyle=\"Continuous\" Weight=\"1\"/><Border Position=\"Right\" LineStyle=\"Continuous\" Weight=\"1\"/><Border Position=\"Top\" LineStyle=\"Continuous\" Weight=\"1\"/></Borders><Interior ss:Color=\"#8080ff\" ss:Pattern=\"Solid\"/></Style>";
                        writer.Write(tempStyle);
                        writer.Write("<Style Name=\"2\"><Alignment Horizontal=\"Default\" Vertical=\"Center\" WrapText =\"1\"/><Borders><Border Position=\"Bottom\" LineStyle=\"Continuous\" Weight=\"1\"/><Border Position=\"Left\" LineStyle=\"Continuous\" Weight=\"1\"/><Border Position=\"Right\" LineStyle=\"Continuous\" Weight=\"1\"/><Border Position=\"Top\" LineStyle=\"Continuous\" Weight=\"1\"/></Borders></Style>");
                        writer.Write("<Style Name=\"default\"><Alignment/><Borders/><Font/><Interior/><NumberFormat/><Protection/></Style>");

                        // 载入工作表属性
                        writer.Write("<Worksheet><Names><NamedRange Name=\"datagrid\" RefersTo=\"=datagrid!R1C1:R" + (dgCollabTemp.PageCount - 2) + "C" + dgCollabTemp.Columns.Count + "\"/></Names><Table FullColumns=\"1\" FullRows=\"1\" x:FullRows=\"1\" x:FullColumns=\"1\">");

                        // 载入导出文件的头信息
                        foreach (TableCell cell in dgCollabTemp.HeaderRow.Cells)
                        {
                            // Writes one fixed-width Column element for each dgCollab header cell.
                            writer.Write("<Column ss:Index=\"1\" ss:AutoFitWidth=\"1\" ss:StyleID=\"2\" ss:Width=\"90\"/>");
                        }
                    }
                    myStart = myEnd + 15;
                    // Each property name becomes a String cell with style 2.
                    writer.Write("<Cell ss:StyleID=\"2\"><Data ss:Type=\"String\">");
                    writer.Write(propName);
                    writer.Write("</Data></Cell>");
                }
                else
                {
                    break;
                }
            }
            else
            {
                break;
            }
        }

        // These closing tags are written whether or not the loop found any property name.
        writer.Write(@"</Row>");
        writer.Write("</Table></Worksheet></Workbook>");
        writer.Close();
    }

    #endregion

    #endregion
}
