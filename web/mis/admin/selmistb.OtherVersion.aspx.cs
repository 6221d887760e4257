/*
 * Lists the MIS_TB records that have no CATALOGOID as an HTML table for picking one. Page_Load
 * calls bindlist only on the first request, not on postbacks. bindlist queries the rows ordered by
 * TABLENAME and passes them to GetRenderHtml, then stores the resulting markup in dsHtmlString.
 */
using System;
using System.Data;
using norviNia.Core.Utility;
using System.Web.Profile;

public partial class mis_admin_selmistb : BasePageMIS
{
    #region 属性

    protected DefaultProfile Profile { get { return (DefaultProfile)this.Context.Profile; } }
    protected ASP.global_asax ApplicationInstance { get { return (ASP.global_asax)this.Context.ApplicationInstance; } }

    #endregion
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!this.IsPostBack)
        {
            bindlist();
        }
    }

    private void bindlist()
    {
        // ThreadAbortException is caught on its own and ignored. Any other failure clears the
        // response and shows the exception message.
        try
        {
            DataTable dt = _dbHelper.ExecuteDataTable(string.Format("select * from MIS_TB where CATALOGOID is null order by TABLENAME"));
            dsHtmlString = GetRenderHtml(dt);
        }
        catch (System.Threading.ThreadAbortException) { }
        catch (Exception ex)
        {
            NewAssistant.ClearResponseAndShowError(Response, ex.Message);
        }
    }

    private string GetRenderHtml(DataTable dt)
    {
        // With no rows, a single non-breaking space is returned instead of an empty table.
        if (dt.Rows.Count == 0)
        {
            return "&nbsp;";
        }
        string strHeadTdTemp = "<td class=\"dsCellHead\" nowrap>{0}</td>";
        string strTdTemp = "<td class=\"dsCell{0}\" nowrap>{1}</td>";
        string strTdTemp2 = "<td class=\"dsCell{0}\"><a href=\"javascript:selit('{1}');\" title=\"点击选择\" >{2}</a></td>";

        string tableString = "";
        tableString += "<table class=\"dsTable2\" style=\"width: 90%; margin: 1emm;\" border=\"0\" cellpadding=\"4\" cellspacing=\"0\">";
        tableString += "<tr class=\"dsRowHead\">";
        tableString += string.Format(strHeadTdTemp, "表名称");
        tableString += string.Format(strHeadTdTemp, "中文名称");
        tableString += "</tr>";
        for (int i = 0; i < dt.Rows.Count; i++)
        {
            string rowClassName = "";
            // Odd indexes get the Alt suffix, so row 0 uses dsRow/dsCell and row 1 uses
            // dsRowAlt/dsCellAlt.
            if (i % 2 != 0)
            {
                rowClassName = "Alt";
            }
            // On mouseover the row's class is saved in the script variable currentClassName, and
            // mouseout restores it.
            tableString += string.Format("<tr class=\"dsRow{0}\" onmouseover=\"currentClassName=this.className;this.className='dsRowMouseOver';\" onmouseout=\"this.className=currentClassName;\">", rowClassName);
            DataRow dr = dt.Rows[i];
            string tbName = dr["tablename"].ToString().ToUpper();
            string cnName = dr["cnname"].ToString().Trim();
            // A blank Chinese name falls back to the upper-cased table name, which selit also
            // receives.
            if (cnName == "")
            {
                cnName = tbName;
            }
            tableString += string.Format(strTdTemp, rowClassName, tbName);
            tableString += string.Format(strTdTemp2, rowClassName, tbName, cnName);
            tableString += "</tr>";
        }
        tableString += "</table>";
        return tableString;
    }
    
    
}
