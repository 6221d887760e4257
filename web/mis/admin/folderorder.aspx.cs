/*
 * Lists the child catalogs of the catalog given by the poid query string and lets the user move
 * one up or down or reset the whole order. A postback names its command in fieldCmd; both commands
 * pass the table, column and selSql to PublicAssistant.ModifyTableRowOrderID and treat a non-null
 * return as an error message. After a successful change a script sets window.returnValue to 1. On
 * every request bindlist re-reads the list through selSql, and GetRenderHtml renders it into
 * dsHtmlString.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using norviNia.Utility;
using norviNia.Core;

public partial class mis_admin_folderorder : BasePageMIS
{
    protected string dsHtmlString = "&nbsp;";
    private long poid; // 父目录

    protected void Page_Load(object sender, EventArgs e)
    {   
        // A missing or unparsable poid stays 0, which selSql turns into the top-level catalogs
        // with a null PARENTOID.
        long.TryParse(Request.QueryString["poid"], out poid);        

        if (IsPostBack)
        {
            string cmd = Request.Form["fieldCmd"] + "";
            string cmdArg = Request.Form["fieldArg"] + "";

            try
            {
                if (cmd == "resetcolorders")
                {
                    // Reset passes a null row filter and true, whereas a single move passes an oid
                    // filter and the direction.
                    string ret = PublicAssistant.ModifyTableRowOrderID("MIS_TBCATALOG", "orderid", selSql, null, true);
                    if (ret != null) throw new Exception(ret);
                    ClientScript.RegisterClientScriptBlock(this.GetType(), "_js_orderchnged", string.Format(NewAssistant.JSFormatString, "window.returnValue=1;"));
                }
                else if (cmd == "changecolorder")
                {
                    long oid;
                    // An unparsable fieldArg yields oid 0 and the filter oid = 0.
                    long.TryParse(cmdArg, out oid);
                    string val = Request.Form["fieldVal1"] + "";
                    // The up arrow sends 1 and the down arrow 0 through onchangecolorder, and val
                    // == "1" turns that into the boolean passed here.
                    string ret = PublicAssistant.ModifyTableRowOrderID("MIS_TBCATALOG", "orderid", selSql, string.Format("oid = {0}", oid), val == "1");
                    if (ret != null) throw new Exception(ret);
                    ClientScript.RegisterClientScriptBlock(this.GetType(), "_js_orderchnged", string.Format(NewAssistant.JSFormatString, "window.returnValue=1;"));
                }
            }
            catch (Exception ex)
            {
                NewAssistant.Alert(this, ex.Message);
            }
        }
        bindlist();
    }

    private void bindlist()
    {
        try
        {
            DataTable dt = _dbHelper.ExecuteDataTable(selSql);
            dsHtmlString = GetRenderHtml(dt);
        }
        catch (System.Threading.ThreadAbortException) { } // ASPNET Ajax内部实现里是有处理服务器端的中断线程异常的
        catch (Exception ex)
        {
            NewAssistant.ClearResponseAndShowError(Response, ex.Message);
        }
    }

    private string GetRenderHtml(DataTable dt)
    {
        // Ordering needs at least two entries, so zero or one child catalog gets an info message
        // instead of a table.
        if (dt.Rows.Count< 2) return string.Format(NewAssistant.HtmlFmtInfoSpan, "(未找到子目录或子目录少于2个。)");

        string cellHead = "<td class=\"dsCellHead\" nowrap>{0}</td>";
        string cell = "<td class=\"dsCell{0}\" nowrap>{1}</td>";
        string orderDiv = "<div style=\"float: {0}; overflow: hidden;\">{1}</div>";

        string up = "<a href=\"javascript:onchangecolorder('{0}', 1);\" title=\"上移\" ><img src=\"../../Images/arrowup.gif\" style=\"border: 0px; cursor: hand;\" /></a>";
        string down = "<a href=\"javascript:onchangecolorder('{0}', 0);\" title=\"下移\" ><img src=\"../../Images/arrowdown.gif\" style=\"border: 0px; cursor: hand;\" /></a>";

        string ele = ""; //用于记录拼接表格Html片段

        ele += "<table class=\"dsTable\" border=\"0\" cellpadding=\"4\" cellspacing=\"0\">";

        ele += "<tr class=\"dsRowHead\">";
        ele += string.Format(cellHead, "名称");
        ele += string.Format(cellHead, "<a href=\"javascript:onresetcolorders();\" title=\"点击重置显示顺序\" >显示顺序</a>");
        ele += "</tr>";

        for (int i = 0; i < dt.Rows.Count; i++)
        {
            string classAlt = "";
            if (i % 2 != 0) classAlt = "Alt";
            ele += string.Format("<tr class=\"dsRow{0}\" onmouseover=\"currentClassName=this.className;this.className='dsRowMouseOver';\" onmouseout=\"this.className=currentClassName;\">", classAlt);

            DataRow rw = dt.Rows[i];
            long oid = Convert.ToInt64(rw["oid"]);
            string valName = rw["name"].ToString();            
            int orderID = 0;
            // A null or non-numeric orderid displays as 0.
            int.TryParse(rw["orderid"].ToString(), out orderID);
            ele += string.Format(cell, classAlt, valName);
            // Arrows depend on position: the first row gets only down, the last only up, the rest
            // both; with exactly two rows the first shows down and the second up.
            if(i==0) //第一条，不能再上移
            {  
                ele += string.Format(cell, classAlt, string.Format(orderDiv, "left", orderID) + string.Format(orderDiv, "right", string.Format(down, oid)));
            }
            else if(i==dt.Rows.Count-1) //最后一条，不能在下移
            {
                ele += string.Format(cell, classAlt, string.Format(orderDiv, "left", orderID) + string.Format(orderDiv, "right", string.Format(up, oid)));
            }
            else
            {
                ele += string.Format(cell, classAlt, string.Format(orderDiv, "left", orderID) + string.Format(orderDiv, "right", string.Format(up, oid) + string.Format(down, oid)));
            }
            ele += "</tr>";
        }

        ele += "</table>";
        return ele;
    }

    private string selSql
    {
        get
        {
            // Rebuilt on each read from poid and ordered by orderid, so the rendered list and the
            // reorder calls use the same rows in the same order.
            return string.Format("select * from MIS_TBCATALOG where {0} order by orderid", poid > 0 ? string.Format("PARENTOID={0}", poid) : "PARENTOID is null");
        }
    }
}
