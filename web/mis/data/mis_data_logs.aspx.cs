/*
 * Shows operation-log rows from CON_OPLOGO for the tables the user may view, one page at a time,
 * as an HTML table string that the page writes out. Page_Load clamps the page size on every
 * request, and on first load sets up the date pickers and hour/minute lists, then shows page 1.
 * btnSearch_Click turns the date range and search text into a SQL condition kept in view state as
 * lastFilters. The pager buttons work out a target page from CurrentPageNumber. Both handlers call
 * bindlist, which queries one page, stores the count and page number in view state, renders the
 * table and refreshes the pager.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI.WebControls;
using norviNia.Core;
using System.Data;

public partial class mis_data_logs : BasePageMIS
{
    /// <summary>
    /// Holds the finished table markup; the placeholder's render delegate in the designer part
    /// writes it out unchanged.
    /// </summary>
    protected string dsHtmlString;
    /// <summary>
    /// Set from txtPageSize in Page_Load before any click handler runs, so PageCount and bindlist
    /// see the current value.
    /// </summary>
    int pageSize = 0;

    protected void Page_Load(object sender, EventArgs e)
    {
        // 获取或调整每页显示记录数量
        int.TryParse(this.txtPageSize.Text, out pageSize);
        // Clamps to 5..500: empty or "abc" parses to 0 and becomes 5, and 1000 becomes 500.
        if (pageSize < 5) pageSize = 5;
        if (pageSize > 500) pageSize = 500;
        // Writes the value actually used back into the box.
        this.txtPageSize.Text = pageSize.ToString();

        //仅在初次加载时执行一次代码
        if (this.IsPostBack) return;

        //如果用户没有任何表浏览权限，则报错
        if (misCanViewTables.Count == 0)
        {
            // Stops here when no table is viewable, so bindlist never runs with an empty IN list.
            NewAssistant.ClearResponseAndShowError(this.Response, "(未找到您可浏览的数据表)");
            return;
        }

        //regist script
        NewAssistant.regDateTimeTextBoxNoInput(this.txtSearchDTFrom);
        NewAssistant.regDateTimeTextBoxNoInput(this.txtSearchDTTo);
        // Defaults of 0:00 and 23:59 make an unchanged range cover whole days.
        NewAssistant.bindDateTimeHH(this.ddlStartTimeHH, 0);
        NewAssistant.bindDateTimeMMorSS(this.ddlStartTimeMM, 0);
        NewAssistant.bindDateTimeHH(this.ddlEndTimeHH, 23);
        NewAssistant.bindDateTimeMMorSS(this.ddlEndTimeMM, 59);

        //初始化列表
        this.bindlist(1);
    }

    //按照指定的页码显示相关记录
    //如果pageNumber<=0,则显示最后一页
    private void bindlist(int pageNumber)
    {
        try
        {
            //验证和分析过滤条件
            string s = "";
            // Builds a quoted, comma-separated list; tables A and B give 'A','B'.
            foreach (misCanViewTableInfo t in this.misCanViewTables)
            {
                if (s == "") s = string.Format("'{0}'", t.tbName);
                else s += string.Format(",'{0}'", t.tbName);
            }
            // {0} is the table list, {1} is lastFilters (either empty or already starting with "
            // and "), and {2} is the module name.
            s = string.Format(@"
                select a.OID, a.OPTIME, a.USERNAME, a.OPTYPE, a.OPOBJECT, a.OPCONTENT, a.OPDES, b.CNNAME as OPOBJECTCNNAME, c.NAME as TBCATNAME
                from CON_OPLOGO a 
                left join MIS_TB b on a.OPOBJECT=b.TABLENAME
                left join MIS_TBCATALOG c on b.CATALOGOID=c.OID
                where a.OPLOCATION='协作门户' and a.OPMODEL='{2}' and a.OPOBJECT in({0}) {1}
                ", s, this.lastFilters, NewAssistant.misModuleName);
            string orderClause = "a.OID desc";

            //取得列表DataTable
            int recCount = 0;
            // pageNumber and recCount go by ref, and both are read after the call; Oracle gets
            // null for the column argument and other databases get "*".
            System.Data.DataTable dt = PublicAssistant.GetPagedDataTable(s,
                this.dbHelper.DatabaseType == norviNia.Core.Database.norviNiaDatabaseType.Oracle ? null : "*",
                orderClause,
                ref pageNumber,
                pageSize,
                ref recCount
                );
            this.TotalRecordCount = recCount;
            // With no records the page is stored as 0, which the pager tip then shows.
            if (this.TotalRecordCount == 0) this.CurrentPageNumber = 0;
            else this.CurrentPageNumber = pageNumber;

            //重构Html显示
            this.dsHtmlString = GetRenderHtml(dt);

            //刷新按钮状态
            NewAssistant.RefreshPageButtons(TotalRecordCount, CurrentPageNumber, PageCount, this.lbPageTip, this.txtGoToPage, this.imgbtnFirstPage, this.imgbtnPriorPage, this.imgbtnNextPage, this.imgbtnLastPage, this.imgbtnGotoPage);
        }
        catch (System.Threading.ThreadAbortException) { } 	//不用处理，一般为用户导出时，系统认为终止线程	
        catch (Exception ex)
        {
            NewAssistant.ClearResponseAndShowError(this.Response, ex.Message);
        }
    }

    //获取按内容渲染Html显示代码
    private string GetRenderHtml(System.Data.DataTable dt)
    {
        // In tdRTemplet, {0} is "" or "Alt", giving class dsCell or dsCellAlt to match the row.
        string tdRHTemplet = "<td class=\"dsCellHead\" nowrap>{0}</td>";
        string tdRHTempletW = "<td class=\"dsCellHead\" style=\"width: {1}px;\" nowrap>{0}</td>";
        string tdRTemplet = "<td class=\"dsCell{0}\" nowrap>{1}</td>";

        string onviewrecLinkHtml = "<a href=\"javascript:onviewrec('{0}', {1});\">详情</a>";
        // onviewtb is declared in the head script and forwards to parent.setSelTb; the catalog
        // path is passed as an empty string here.
        string onviewtbListLinkHtml = "<a href=\"javascript:onviewtb('{0}', '{1}', '{2}');\">详情</a>";

        string rtn = "";

        //显示表头
        rtn += "<table class=\"dsTable\" border=\"0\" cellpadding=\"4\" cellspacing=\"0\">";
        rtn += "<tr class=\"dsRowHead\">";
        rtn += string.Format(tdRHTempletW, "&nbsp;", 30);
        rtn += string.Format(tdRHTemplet, "操作用户");
        rtn += string.Format(tdRHTemplet, "操作类型");
        rtn += string.Format(tdRHTemplet, "操作对象");
        rtn += string.Format(tdRHTemplet, "操作内容");
        rtn += string.Format(tdRHTemplet, "操作时间");
        rtn += "</tr>";

        //显示数据行
        for (int i = 0; i < dt.Rows.Count; i++)
        {
            string alt = "";
            // Odd rows (1, 3, 5, …) get the Alt classes.
            if (i % 2 != 0) alt = "Alt";
            // The mouseover handler saves the row's class in the global currentClassName, and
            // mouseout restores it.
            rtn += string.Format("<tr class=\"dsRow{0}\" onmouseover=\"currentClassName=this.className;this.className='dsRowMouseOver';\" onmouseout=\"this.className=currentClassName;\">", alt);

            System.Data.DataRow dr = dt.Rows[i];

            string optype = dr["OPTYPE"].ToString().Trim();
            string misobject = dr["OPOBJECT"].ToString().ToUpper();
            string tbcatname = dr["TBCATNAME"].ToString().Trim();
            string opobjectcnname = dr["OPOBJECTCNNAME"].ToString().Trim();
            long opcontent = 0;
            // A non-numeric OPCONTENT stays 0, so an add/modify row then gets no link.
            long.TryParse(dr["OPCONTENT"].ToString(), out opcontent);

            // "查看"
            string tdvalue = "&nbsp;";
            // Import rows link to the table; add or modify rows link to the record when the id is
            // positive or -1; every other row gets a blank cell.
            if (optype == "导入")
            {
                tdvalue = string.Format(onviewtbListLinkHtml, misobject, "", opobjectcnname);
            }
            else if ((optype == "添加" || optype == "修改") && (opcontent > 0 || opcontent == -1))
            {
                tdvalue = string.Format(onviewrecLinkHtml, misobject, opcontent);
            }
            rtn += string.Format(tdRTemplet, alt, tdvalue);

            // 操作用户
            tdvalue = dr["USERNAME"].ToString().Trim();
            // Empty names become &nbsp; so the cell keeps its height; other text goes through
            // ReplaceForInnerText.
            rtn += string.Format(tdRTemplet, alt, tdvalue == "" ? "&nbsp;" : NewAssistant.ReplaceForInnerText(tdvalue));

            // 操作类型
            rtn += string.Format(tdRTemplet, alt, optype);

            // 操作对象
            rtn += string.Format(tdRTemplet, alt, opobjectcnname == "" ? "&nbsp;" : NewAssistant.ReplaceForInnerText(opobjectcnname));

            // 操作说明
            tdvalue = dr["OPDES"].ToString().Trim();
            rtn += string.Format(tdRTemplet, alt, tdvalue == "" ? "&nbsp;" : NewAssistant.ReplaceForInnerText(tdvalue));

            // 操作时间
            rtn += string.Format(tdRTemplet, alt, ((DateTime)dr["OPTIME"]).ToString("yyyy-MM-dd HH:mm:ss"));

            rtn += "</tr>";
        }

        rtn += "</table>";
        return rtn;
    }

    protected void btnPageButton_Click(object sender, System.Web.UI.ImageClickEventArgs e)
    {
        //btnView首先保证对象有值
        string btnName = "";
        // CommandArgument comes from CreatePageButton (first, previous, next, last, goto); a
        // sender that is not a button, or has no argument, falls back to first.
        if (sender != null && sender is IButtonControl) btnName = ((IButtonControl)sender).CommandArgument + "";
        btnName = btnName.Trim().ToLower();
        if (btnName == "") btnName = "first";

        //跳转到指定的页
        int pageNumber = this.CurrentPageNumber;
        switch (btnName)
        {
            case "first":
                pageNumber = 1;
                break;
            case "previous":
                // No bounds are checked here; previous from page 1 hands 0 to bindlist.
                pageNumber--;
                break;
            case "next":
                pageNumber++;
                break;
            case "last":
                pageNumber = PageCount;
                break;
            case "goto":
                // An unparsable page number leaves pageNumber at 0.
                int.TryParse(this.txtGoToPage.Text, out pageNumber);
                break;
            default:
                break;
        }
        this.bindlist(pageNumber);
    }
    protected void btnSearch_Click(object sender, EventArgs e)
    {
        txtSearchDTFrom.Text = txtSearchDTFrom.Text.Trim();
        txtSearchDTTo.Text = txtSearchDTTo.Text.Trim();
        // The text is placed inside a quoted like pattern below, so quote characters are removed
        // first.
        txtSearchText.Text = txtSearchText.Text.Replace("'", "").Replace("\"", "").Trim();

        //过滤日期
        string s = norviNia.Core.PublicAssistant.GetColumnDateTimeFilter("a.OPTIME", string.Format("{0} {1}:{2}", txtSearchDTFrom.Text, ddlStartTimeHH.SelectedValue, ddlStartTimeMM.SelectedValue), string.Format("{0} {1}:{2}", txtSearchDTTo.Text, ddlEndTimeHH.SelectedValue, ddlEndTimeMM.SelectedValue));

        //其他检索条件
        if (txtSearchText.Text != "")
        {
            // Joins the like condition onto the date condition; "abc" adds a.OPDES like '%abc%'.
            s = NewAssistant.connAndFilter(s, string.Format("a.OPDES like '%{0}%'", txtSearchText.Text));
        }

        //保存过滤条件
        if (s != "") s = " and " + s;
        // Kept in view state so later paging postbacks reuse the same filter.
        lastFilters = s;

        //绑定数据
        this.bindlist(1);
    }

    //Page changed
    private int CurrentPageNumber
    {
        get
        {
            // Before the first bind, a missing entry reads as 0.
            if (ViewState["CurrentPageNumber"] == null) return 0;
            else return (int)ViewState["CurrentPageNumber"];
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
            if (ViewState["TotalRecordCount"] == null) return 0;
            else return (int)ViewState["TotalRecordCount"];
        }
        set
        {
            this.ViewState["TotalRecordCount"] = value;
        }
    }
    private int PageCount
    {
        get
        {
            // Rounds up: 201 records at 100 per page gives 3 pages, and 0 records gives 0.
            return (int)Math.Ceiling((decimal)this.TotalRecordCount / (decimal)pageSize);
        }
    }

    //搜索记录保持
    private string lastFilters
    {
        get
        {
            // An empty result adds no condition to the query.
            if (ViewState["lastFilters"] == null) return "";
            else return (string)ViewState["lastFilters"];
        }
        set
        {
            this.ViewState["lastFilters"] = value;
        }
    }
}
