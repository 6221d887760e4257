/*
 * For a month picked from a dropdown, builds an HTML table of xbiz_wpcgjhb rows grouped by wpmc,
 * ggxh and jsdw, with cgsl summed, and stores it in dsHtmlString. Page_Load refuses users who are
 * not logged in and fills the month list on first load, then selects the latest month and binds
 * it. Changing the selection binds again. bindData queries one whole month and hands the result to
 * getRenderHtml, or stores a red error message instead.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using norviNia.Core;
using norviNia.Core.Utility;
using norviNia.Core.Model;
using norviNia.Core.Database;
using System.Web.Security;
using norviNia.Customer.pelnelia;

public partial class Customer_pelnelia_pplans_rpt_fully_customized : System.Web.UI.Page
{
    /// <summary>
    /// Runs the query and is passed to PublicAssistant so the date expressions are built for it.
    /// </summary>
    DatabaseHelper dbHelper = new DatabaseHelper();

    /// <summary>
    /// Holds either the rendered table or an error span; it stays null until bindData runs.
    /// </summary>
    protected string dsHtmlString;
    protected string yyyyMM;

    protected void Page_Load(object sender, EventArgs e)
    {
        if (MyHelper.CurrentUserOID <= 0)
        {
            MyHelper.ClearResponseAndShowError("请登录。");
            return;
        }

        if (!IsPostBack)
        {
            ddlMonths.Items.Add(new ListItem("(请选择)", ""));
            //  2012年5月作为数据起始，到当月
            for (DateTime dtmCur = new DateTime(2012, 5, 1, 0, 0, 0), dtmEnd = DateTime.Now; dtmCur < dtmEnd; dtmCur = dtmCur.AddMonths(1))
            {
                // For example, if now is mid-March 2013, the months 2012-05 through 2013-03 are
                // added, because 2013-03-01 is still earlier than now.
                ddlMonths.Items.Add(new ListItem(dtmCur.ToString("(yyyy年MM月)"), dtmCur.ToString("yyyy-MM")));
            }
            if (ddlMonths.Items.Count > 1)
            {
                // Picks the last entry, the current month.
                ddlMonths.SelectedIndex = ddlMonths.Items.Count - 1;
                bindData();
            }
        }
    }

    protected void ddlMonths_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Index 0 is the placeholder with an empty value, which would fail to parse in bindData.
        if (ddlMonths.SelectedIndex < 1)
        {
            return;
        }

        bindData();
    }

    private void bindData()
    {
        try
        {
            // For example, "2012-05" gives 2012-05-01 00:00:00, and dtmEnd becomes 2012-06-01.
            DateTime dtmBeg = DateTime.Parse(ddlMonths.SelectedValue + "-01 00:00:00");
            //  该日期为起始日，采用＞＝和＜的判断方法
            DateTime dtmEnd = dtmBeg.AddMonths(1);
            string strSql = string.Format(@"select wpmc as ""物品名称"", ggxh as ""规格／型号"", jsdw as ""单位"", sum(cgsl) as ""数量合计"" from xbiz_wpcgjhb " +
                " where createtime >= {0} and createtime < {1} group by wpmc, ggxh, jsdw order by 1", PublicAssistant.GetStringToDateTimeExp(dbHelper, dtmBeg), PublicAssistant.GetStringToDateTimeExp(dbHelper, dtmEnd));
            DataSet ds = dbHelper.ExecuteDataSet(strSql);
            dsHtmlString = getRenderHtml(ds.Tables[0]);
        }
        catch (Exception ex)
        {
            // Any failure, whether parsing, SQL or rendering, replaces the table with this
            // message.
            dsHtmlString = string.Format("<span style=\"font-size: 11pt; font-weight: bold; color: Red\">错误：{0}</span>", MyHelper.RepInnerTxt(ex.Message));
        }
    }

    /// <summary>
    /// 生成渲染表格的html脚本
    /// </summary>
    /// <param name="dt"></param>
    /// <returns></returns>
    private string getRenderHtml(DataTable dt)
    {
        #region build script
        string strCell = "<td class=\"dsCell{0}\" nowrap>{1}</td>";
        string strCellHead = "<td class=\"dsCellHead\" nowrap>{0}</td>";
        string strHtml = "";

        strHtml += "<table class=\"dsTable\" border=\"0\" cellpadding=\"4\" cellspacing=\"0\">";

        #region columns
        strHtml += "<tr class=\"dsRowHead\">";
        foreach (DataColumn dc in dt.Columns)
        {
            // Header texts are the SQL column aliases.
            strHtml += string.Format(strCellHead, dc.ColumnName);
        }
        strHtml += "</tr>";
        #endregion

        // With no rows, only the header row is returned and the count footer is left out.
        if (dt.Rows.Count == 0)
        {
            strHtml += "</table>";
            return strHtml;
        }

        for (int i = 0; i < dt.Rows.Count; i++)
        {
            DataRow dr = dt.Rows[i];
            string segAlt = "";
            // Odd rows get the "Alt" suffix, so row 0 uses dsRow/dsCell and row 1 uses
            // dsRowAlt/dsCellAlt.
            if (i % 2 != 0)
            {
                segAlt = "Alt";
            }

            // The mouseover handler saves the row's class in the script variable currentClassName
            // so that mouseout can restore it.
            strHtml += string.Format("<tr class=\"dsRow{0}\" onmouseover=\"currentClassName=this.className;this.className='dsRowMouseOver';\" onmouseout=\"this.className=currentClassName;\">", segAlt);
            string strValue = "";
            for (int iDC = 0; iDC < dt.Columns.Count; iDC++)
            {
                strValue = dr[iDC].ToString().Trim();
                // Empty values become &nbsp; so the cell is still drawn; others are HTML-encoded.
                strHtml += string.Format(strCell, segAlt, (strValue == "" ? "&nbsp;" : HttpUtility.HtmlEncode(strValue)));
            }
            strHtml += "</tr>";
        }

        strHtml += "</table>";
        // The footer shows the number of grouped rows.
        strHtml += string.Format("<div style=\"width: 100%; font-size: 10pt; padding: 5px;\">(共{0}项)</div>", dt.Rows.Count);
        #endregion

        return strHtml;
    }
}
