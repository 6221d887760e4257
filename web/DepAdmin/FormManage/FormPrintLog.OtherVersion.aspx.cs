/*
 * Lists print log records from INFO1021 in a GridView, each joined to its PF_PROCESS row and
 * limited to the current enterprise, a date range and the print users that
 * ProcessFormHelper.FindAllPrinters returns for the session user. Page_Load on the first request
 * and CtrlGrid_PageIndexChanging on paging build the same SQL text and parameter dictionary, then
 * bind the result of INFO1002BLL.GetsqlStr to CtrlGrid; both get their date bounds from dealTime.
 * The search buttons run no query themselves: they redirect to FormPrintLog.aspx and carry any
 * filter in the "s" query string, which the load and paging paths parse. CtrlGrid_RowDataBound
 * styles each data row and builds its subject link.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Collections.Generic;
using System.Data.Sql;
using System.Data.SqlClient;
using norviNia.Util;
using norviNia.EConsole.Business.Management;
using norviNia.EConsole.Common.Helper;

public partial class FormManage_FormPrintLog : System.Web.UI.Page
{
    /// <summary>
    /// Runs on every request. The date controls are set before the postback check, so dealTime sees
    /// these values both on the first load and in the paging handler, which runs after this method.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        txtStartDate.Param = GloFunSite.NowUtcStrMonthFirstDay;
        txtEndDate.Param = GloFunSite.NowUtcStrMonthLastDay;

        if (!Page.IsPostBack)
        {
            INFO1002BLL info1002BLL = new INFO1002BLL();
            // An empty login user ID is treated as a timed-out session: the script shows an alert
            // and sends the top frame to Index.aspx, and Response.End stops the rest of the page
            // from running.
            if (String.IsNullOrEmpty(GloFunSite.CurrLoginUserOID))
            {
                Response.Write("<script language='javascript'>alert('系统已超时，请登录后重试！');top.location='../../Index.aspx';</script>");
                Response.End();
            }
            if (!String.IsNullOrEmpty(Request.QueryString["s"]))
            {
                btnSearchAll.Visible = true;
                // The value is "field,text" as written by btnSearch_Click; a search text that
                // contains a comma keeps only the part before its first comma.
                string[] sa = Request.QueryString["s"].ToString().Split(new char[] { ',' });
                if (sa != null && sa.Length >= 2)
                {
                    // Any field name other than "printusername" selects PROCESSSUBJECT.
                    drpFilterType.SelectedValue = sa[0].ToString() == "printusername" ? "printusername" : "PROCESSSUBJECT";
                    txtValue.Text = sa[1].ToString();
                }
            }

            // These two enterprise settings, together with the session user's path, decide which
            // print users FindAllPrinters returns.
            int DefBUYER = GloFunSite.CurrentEnterprise.DefBUYER;
            int IfSeeBySelfEnterprise = GloFunSite.CurrentEnterprise.IfSeeBySelfEnterprise;
            Dictionary<string, object> dict = new Dictionary<string, object>();
            dict.Add("@ENTERPRISEID", Session["CurrEnterpriseOID"]);
            // Rows are numbered newest print first. Style 5 gives dd-mm-yy and the dashes become
            // dots, then style 108 adds hh:mi:ss, e.g. "05.03.24 14:07:09". Each printusername
            // subquery must return at most one row, or SQL Server raises an error.
            string strSql = @"select a.*
                                    from
                                        (select ROW_NUMBER() OVER(ORDER BY a.printdate DESC) 
                                        as row,a.id,a.processoid ProcessOID,a.printtimes printedcount,REPLACE(CONVERT(CHAR(10), a.printdate, 5), '-', '.') 
                                        +' '+CONVERT(CHAR(8), a.printdate, 108) creatertime,c.PROCESSSUBJECT,c.PROCESSID,i.OID,i.ShortName,i.EnterpriseId,
                                        (select COUNT(*) from INFO1022 where PrintLogID=a.id and RecordStatus='A') countno,
                                        (select Name from INFO1001 where Entity1Id=a.printuserid and RecordStatus='A') printusername
                                        from INFO1021 a inner join
                                        PF_PROCESS c on a.processoid=c.OID 
                                        inner join INFO1001 d on a.printuserid=d.Entity1Id ";

            // Index 0 is the inclusive start and index 1 the exclusive end, both yyyy-MM-dd
            // strings sent as parameters.
            string[] strTime = dealTime();
            string strDateStart = strTime[0];
            string strDateEnd = strTime[1];


            List<OID_EntityID_Name_EnterpriseId> myPrinter = ProcessFormHelper.FindAllPrinters(
                        ProcessFormHelper.GetUnderlinePath(Session["CurrUserOID"].ToString()),
                        IfSeeBySelfEnterprise, DefBUYER);
            string printerIds = "(";
            //使用打印管理的用户
            for (int i = 0; i < myPrinter.Count; i++)
            {
                // With three printers the list becomes "(@printer0,@printer1,@printer2," before
                // trimming, and each name gets a parameter holding that printer's EntityId.
                printerIds += "@printer" + i + ",";
                dict.Add("@printer" + i, myPrinter[i].EntityId);
            }

            // Removes the comma left after the last parameter before the list is closed.
            // With no printers the list becomes "(NULL)", which matches no rows.
            printerIds = printerIds.TrimEnd(',');
            printerIds += myPrinter.Count == 0 ? "NULL)" : ")";
            
            // "-1" means no text filter, so only the enterprise, the printer list and the date
            // range apply.
            if (drpFilterType.SelectedValue.ToString() == "-1")
            {
                dict.Add("@startdate", strDateStart);
                dict.Add("@enddate", strDateEnd);
                strSql += @" inner join
                                        INFO1002 i on a.PRINTUSERID= i.Entity1Id
                                        where i.EnterpriseId=@ENTERPRISEID 
                                        and a.printuserid IN " + printerIds + " and a.printdate>=@startdate and a.printdate<@enddate";
            }
            else
            {
                dict.Add("@startdate", strDateStart);
                dict.Add("@enddate", strDateEnd);
                // The % on both sides makes LIKE match the text anywhere in like_zh_cn; % or _
                // typed by the user keep their LIKE meaning.
                dict.Add("@paramname", "%" + txtValue.Text + "%");
                // The dropdown value itself is compared with WI_CODE, so its values must match
                // that column's codes.
                dict.Add("@wicode", drpFilterType.SelectedValue.ToString());
                strSql += @" inner join
                                         (select * from
                                         INFO1002  where Entity1Id in" + printerIds + @" 
                                            and   Entity1Id in (SELECT [User_Id] FROM [UF_UserGrok]
                                                                                where [WI_CODE]= @wicode 
                                                                                and like_zh_cn like @paramname) 
                                         ) i on a.printuserid= i.Entity1Id";
                // In this branch the printer restriction sits inside the derived table, so the
                // outer WHERE only adds enterprise and dates.
                strSql += @" where i.EnterpriseId=@ENTERPRISEID and a.printdate>=@startdate and a.printdate<@enddate";
            }
            // Closes the derived table aliased "a"; the outer select returns all of its columns,
            // including row.
            strSql += "  ) a ";

            // The data is bound on every load rather than kept, because a GridView does not keep
            // its DataSource across postbacks.
            CtrlGrid.DataSource = info1002BLL.GetsqlStr(strSql, CommandType.Text, dict);
            CtrlGrid.DataBind();
        }
    }

    private string[] dealTime()
    {
        string[] strTime = new string[2];
        // Only the yyyy-MM-dd part of each date is kept, with no time zone shift. @enddate is the
        // day after the end date, so every print on the end date falls before it.
        DateTime dtime = Convert.ToDateTime(txtStartDate.Param);
        // dRu holds the same value as dtime.
        DateTime dRu = Convert.ToDateTime(dtime);
        DateTime endtime = Convert.ToDateTime(txtEndDate.Param);
        // .Date drops any time of day before the day is added, so an end date on the last day of a
        // month gives the first day of the next month.
        DateTime endUTC = Convert.ToDateTime(endtime).Date.AddDays(1);
        string str = dRu.ToString("yyyy-MM-dd");
        string str1 = endUTC.ToString("yyyy-MM-dd");
        strTime[0] = str;
        strTime[1] = str1;
        return strTime;
    }

    protected void btnSearch_Click(object sender, EventArgs e)
    {
        // A DropDownList's Text is its selected value. If "-1" is selected, the reloaded page maps
        // it to PROCESSSUBJECT, because only "printusername" is kept as is.
        Response.Redirect("FormPrintLog.aspx?s=" + drpFilterType.Text.ToString() + "," + HttpUtility.UrlEncode(txtValue.Text) + "");

    }

    protected void btnSearchAll_Click(object sender, EventArgs e)
    {
        // Reloads without "s", so the list is unfiltered and btnSearchAll is not made visible by
        // the load code.
        Response.Redirect("FormPrintLog.aspx");

    }
    protected void CtrlGrid_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        // Compares enum names as strings, so header, footer and pager rows are skipped.
        if (string.Equals(e.Row.RowType.ToString(), "DataRow"))
        {
            // RowState is a flags enum; a row that is alternate and also in another state prints
            // as "Alternate, Selected" and gets white.
            if (string.Equals(e.Row.RowState.ToString(), "Alternate"))
            {
                e.Row.BackColor = System.Drawing.ColorTranslator.FromHtml("#F7F7F7");
            }
            else
            {
                e.Row.BackColor = System.Drawing.Color.White;
            }
            // The global script variable v keeps the row's previous color so that onmouseout can
            // restore it.
            e.Row.Attributes.Add("onmouseover", "javascript:v=this.style.backgroundColor;this.style.backgroundColor='#c1ebfe';");
            e.Row.Attributes.Add("onmouseout", "this.style.backgroundColor=v;");

            HyperLink hyPROCESSSUBJECT = (HyperLink)e.Row.FindControl("hyPROCESSSUBJECT");
            Label lblid = (Label)e.Row.FindControl("lblid");
            string processSubject = DataBinder.Eval(e.Row.DataItem, "PROCESSSUBJECT").ToString();
            // The subject is HTML-encoded for display and URL-encoded as the title parameter, and
            // each query value is encoded separately.
            hyPROCESSSUBJECT.Text = HttpUtility.HtmlEncode(processSubject);
            hyPROCESSSUBJECT.NavigateUrl = "../BackLog/DepAdminLogMain.aspx?flag=10&pop=0&ifcj=1&oid=" + HttpUtility.UrlEncode(DataBinder.Eval(e.Row.DataItem, "PROCESSID").ToString()) +
                "&userid=" + HttpUtility.UrlEncode(GloFunSite.CurrLoginUserOID) + "&title=" + HttpUtility.UrlEncode(processSubject) + "";
            // The window name ends with lblid's text, which gives each row its own name. The
            // handler returns OpenURL's result, so a false return cancels the link's own
            // navigation.
            hyPROCESSSUBJECT.Attributes["onClick"] = "javascript:return OpenURL('#','AdminLogMain" + lblid.Text + "')";
        }
    }
    /// <summary>
    /// Repeats Page_Load's query so the grid can be bound again for the new page, since the earlier
    /// result is not kept between requests.
    /// </summary>
    protected void CtrlGrid_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        // Set before DataBind so the new page is shown.
        CtrlGrid.PageIndex = e.NewPageIndex;

        INFO1002BLL info1002BLL = new INFO1002BLL();
        // Same session timeout check as on first load.
        if (String.IsNullOrEmpty(GloFunSite.CurrLoginUserOID))
        {
            Response.Write("<script language='javascript'>alert('系统已超时，请登录后重试！');top.location='../../Index.aspx';</script>");
            Response.End();
        }
        // Applies the same "s" filter again so the new page matches the list already shown.
        if (!String.IsNullOrEmpty(Request.QueryString["s"]))
        {
            btnSearchAll.Visible = true;
            string[] sa = Request.QueryString["s"].ToString().Split(new char[] { ',' });
            if (sa != null && sa.Length >= 2)
            {
                drpFilterType.SelectedValue = sa[0].ToString() == "printusername" ? "printusername" : "PROCESSSUBJECT";
                txtValue.Text = sa[1].ToString();
            }
        }

        int DefBUYER = GloFunSite.CurrentEnterprise.DefBUYER;
        int IfSeeBySelfEnterprise = GloFunSite.CurrentEnterprise.IfSeeBySelfEnterprise;
        Dictionary<string, object> dict = new Dictionary<string, object>();
        dict.Add("@ENTERPRISEID", Session["CurrEnterpriseOID"]);
        // Same query as in Page_Load; a change to one must be made in the other.
        string strSql = @"select a.*
                                    from
                                        (select ROW_NUMBER() OVER(ORDER BY a.printdate DESC) 
                                        as row,a.id,a.processoid ProcessOID,a.printtimes printedcount,REPLACE(CONVERT(CHAR(10), a.printdate, 5), '-', '.') 
                                        +' '+CONVERT(CHAR(8), a.printdate, 108) creatertime,c.PROCESSSUBJECT,c.PROCESSID,i.OID,i.ShortName,i.EnterpriseId,
                                        (select COUNT(*) from INFO1022 where PrintLogID=a.id and RecordStatus='A') countno,
                                        (select Name from INFO1001 where Entity1Id=a.printuserid and RecordStatus='A') printusername
                                        from INFO1021 a inner join
                                        PF_PROCESS c on a.processoid=c.OID 
                                        inner join INFO1001 d on a.printuserid=d.Entity1Id ";

        string[] strTime = dealTime();
        string strDateStart = strTime[0];
        string strDateEnd = strTime[1];


        List<OID_EntityID_Name_EnterpriseId> myPrinter = ProcessFormHelper.FindAllPrinters(
        ProcessFormHelper.GetUnderlinePath(Session["CurrUserOID"].ToString()),
                    IfSeeBySelfEnterprise, DefBUYER);
        // Built the same way as in Page_Load, where a list with no printers becomes "(NULL)".
        string printerIds = "(";
        //使用打印管理的用户
        for (int i = 0; i < myPrinter.Count; i++)
        {
            printerIds += "@printer" + i + ",";
            dict.Add("@printer" + i, myPrinter[i].EntityId);
        }

        printerIds = printerIds.TrimEnd(',');
        printerIds += myPrinter.Count == 0 ? "NULL)" : ")";

        if (drpFilterType.SelectedValue.ToString() == "-1")
        {
            dict.Add("@startdate", strDateStart);
            dict.Add("@enddate", strDateEnd);
            strSql += @" inner join
                                        INFO1002 i on a.PRINTUSERID= i.Entity1Id
                                        where i.EnterpriseId=@ENTERPRISEID 
                                        and a.printuserid IN " + printerIds + " and a.printdate>=@startdate and a.printdate<@enddate";
        }
        else
        {
            dict.Add("@startdate", strDateStart);
            dict.Add("@enddate", strDateEnd);
            dict.Add("@paramname", "%" + txtValue.Text + "%");
            dict.Add("@wicode", drpFilterType.SelectedValue.ToString());
            strSql += @" inner join
                                         (select * from
                                         INFO1002  where Entity1Id in" + printerIds + @" 
                                            and   Entity1Id in (SELECT [User_Id] FROM [UF_UserGrok]
                                                                                where [WI_CODE]= @wicode 
                                                                                and like_zh_cn like @paramname) 
                                         ) i on a.printuserid= i.Entity1Id";
            strSql += @" where i.EnterpriseId=@ENTERPRISEID and a.printdate>=@startdate and a.printdate<@enddate";
        }
        strSql += "  ) a ";

        // Binds the full result, and the GridView shows the page at CtrlGrid.PageIndex.
        CtrlGrid.DataSource = info1002BLL.GetsqlStr(strSql, CommandType.Text, dict);
        CtrlGrid.DataBind();
    }
}
