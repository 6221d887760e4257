/*
 * Shows and edits, for one catalog given by the cat query string, whether each department may
 * view, modify or delete in it. A postback carries a column name in fieldCmd, a department OID in
 * fieldArg and a value in fieldVal1. Page_Load checks the column against a fixed list, updates or
 * inserts the matching MIS_TBCATDEPTRIGHT row and logs the change. On every request, after any
 * change, bindlist reads departments with their rights and GetRenderHtml turns them into the
 * checkbox grid held in dsHtmlString.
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

public partial class mis_admin_deptright : BasePageMIS
{
    protected string dsHtmlString = "&nbsp;";
    private long catalogOID; // 当前目录

    protected void Page_Load(object sender, EventArgs e)
    {
        // A missing or non-numeric cat leaves catalogOID at 0, which stops the page before any
        // update or listing.
        long.TryParse(Request.QueryString["cat"], out catalogOID);
        if (catalogOID <= 0)
        {
            NewAssistant.ClearResponseAndShowError(Response, "当前目录未知。");
            return;
        }

        if (IsPostBack)
        {
            try
            {
                string field = Request.Form["fieldCmd"] + "";
                field = BaseHelper.TrimStart1(field, "rt");
                // The column name is put directly into the SQL below, so only CANVIEW, CANMOD and
                // CANDEL, compared case-insensitively, get through; anything else blanks field and
                // nothing is written.
                if (field != "" && Array.IndexOf(new string[] { "CANVIEW", "CANMOD", "CANDEL" }, field.ToUpper()) < 0)
                {
                    field = "";
                }
                if(field != "")
                {
                    // Non-numeric form values make Convert throw, which lands in the catch and is
                    // shown as an alert.
                    long deptOID = Convert.ToInt64(Request.Form["fieldArg"]);
                    int setVal = Convert.ToInt32(Request.Form["fieldVal1"]);
                    string catalogName = PublicAssistant.ecoGetTreeNamePath("MIS_TBCATALOG", catalogOID);
                    string deptName = _dbHelper.ExecuteScalarString("select SHORTNAME from ENG_DEPARTMENT where oid=" + deptOID) ?? "";

                    string sql = string.Format("select count(*) from MIS_TBCATDEPTRIGHT where CATOID={0} and DEPTOID={1}", catalogOID, deptOID);
                    // Updates when the catalog and department pair already has a row, else inserts
                    // one that sets only the clicked column and not the other two.
                    if (_dbHelper.ExecuteScalarInt32(sql) > 0)
                    {
                        sql = "update MIS_TBCATDEPTRIGHT set {2}={3} where CATOID={0} and DEPTOID={1}";
                        sql = string.Format(sql, catalogOID, deptOID, field, setVal);
                    }
                    else
                    {
                        sql = "insert into MIS_TBCATDEPTRIGHT(CATOID, DEPTOID, {2}) values({0},{1},{3})";
                        sql = string.Format(sql, catalogOID, deptOID, field, setVal);
                    }
                    _dbHelper.ExecuteNonQuery(sql);
                    PublicAssistant.NewOperationLog(NewAssistant.misModuleName, "控制台", "MIS_TBCATDEPTRIGHT", "权限设置", string.Format("{0},{1}", catalogOID, deptOID), string.Format("{0},{1},{2}={3}", catalogName, deptName, field, setVal));
                }
            }
            catch(Exception ex)
            {
                NewAssistant.Alert(this, ex.Message);
            }
        }
        // Runs on first load and after every postback, so the grid is re-read after any change
        // just saved.
        bindlist();
    }

    private void bindlist() 
    {
        try
        {
            // The first part returns department 5000 itself under a fixed label with ORDERID -1 so
            // it sorts first; the second returns its non-deleted, non-group children. The left
            // joins keep departments with no rights row, whose rights come back null.
            string sql = @"
                    select a.OID as DEPTOID, '(根机构直属用户)' as DEPTNAME, b.CANVIEW, b.CANMOD, b.CANDEL, -1 as ORDERID from 
                    ENG_DEPARTMENT a 
                    left join MIS_TBCATDEPTRIGHT b on a.oid=b.DEPTOID and b.CATOID={0}
                    where a.OID=5000
                    union
                    select a.OID as DEPTOID, a.SHORTNAME as DEPTNAME, b.CANVIEW, b.CANMOD, b.CANDEL, a.ORDERID from 
                    ENG_DEPARTMENT a 
                    left join MIS_TBCATDEPTRIGHT b on a.oid=b.DEPTOID and b.CATOID={0}
                    where a.PARENTOID=5000 and a.ISDELETED=0 and a.ISGROUP=0
                    order by ORDERID, DEPTOID desc
                ";
            sql = string.Format(sql, catalogOID);

            DataTable dt = _dbHelper.ExecuteDataTable(sql);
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
        string cellHead = "<td class=\"dsCellHead\" nowrap>{0}</td>";
        string cellHeadOperater = "<td class=\"dsCellHead\" style=\"width: {1}px;\" nowrap>{0}</td>";
        string ele = ""; //用于记录拼接表格Html片段
        ele += "<table class=\"dsTable\" border=\"0\" cellpadding=\"4\" cellspacing=\"0\">";
        ele += "<tr class=\"dsRowHead\">";
        ele += string.Format(cellHead, "部门名称");
        ele += string.Format(cellHeadOperater, "查看权限", 80);
        ele += string.Format(cellHeadOperater, "修改权限", 80);
        ele += string.Format(cellHeadOperater, "删除权限", 80);
        ele += "</tr>";

        string mCell = "<td class=\"dsCell{0}\">{1}</td>";
        string chk1 = @"<td class=""dsCell{0}""><input type=""checkbox"" class=""chkorrdbox"" onclick=""onxxxcheckclicked('{1}', '{2}')"" checked/></td>";
        string chk2 = @"<td class=""dsCell{0}""><input type=""checkbox"" class=""chkorrdbox"" onclick=""onxxxcheckclicked('{1}', '{2}')""/></td>";

        // Odd rows get the Alt class suffix for striping; example: rows 0 and 2 use dsRow, row 1
        // uses dsRowAlt.
        for (int i = 0; i < dt.Rows.Count; i++)
        {
            string classAlt = "";
            if (i % 2 != 0) classAlt = "Alt";
            ele += string.Format("<tr class=\"dsRow{0}\" onmouseover=\"currentClassName=this.className;this.className='dsRowMouseOver';\" onmouseout=\"this.className=currentClassName;\">", classAlt);

            DataRow rw = dt.Rows[i];
            long deptOID = Convert.ToInt64(rw["DEPTOID"]);
            string name = rw["DEPTNAME"].ToString();
            // Null rights from the left join become an empty string, so only a stored 1 renders as
            // checked.
            bool canView = rw["CANVIEW"].ToString() == "1";
            bool canMod = rw["CANMOD"].ToString() == "1";
            bool canDel = rw["CANDEL"].ToString() == "1";

            ele += string.Format(mCell, classAlt, name);
            // Each checkbox passes its column name and the department OID to onxxxcheckclicked;
            // the names match the list Page_Load accepts.
            ele += string.Format(canView ? chk1 : chk2, classAlt, "CANVIEW", deptOID);
            ele += string.Format(canMod ? chk1 : chk2, classAlt, "CANMOD", deptOID);
            ele += string.Format(canDel ? chk1 : chk2, classAlt, "CANDEL", deptOID);
            ele += "</tr>";
        }

        ele += "</table>";
        return ele;
    }
}
