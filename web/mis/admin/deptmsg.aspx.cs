/*
 * Shows which departments are linked to a catalog in MIS_TBCATDEPTMSG, which marks them for email,
 * and toggles one link per postback. Page_Load requires a positive "cat" query value. On postback
 * it reads the hidden form fields fieldCmd and fieldArg, inserts or deletes one link row and logs
 * the change. It then calls bindlist on every request. bindlist queries the departments with their
 * link state, and GetRenderHtml turns the result into checkbox table markup held in dsHtmlString
 * for the page to render.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using norviNia.Core;
using norviNia.Core.Database;


public partial class mis_admin_deptmsg : BasePageMIS
{
    /// <summary>
    /// This placeholder stays in place when bindlist fails before assigning the markup.
    /// </summary>
    protected string dsHtmlString = "&nbsp;";

    private long catalogOID;

    #region Private Prop

    protected new ASP.global_asax ApplicationInstance
    {
        get { return (ASP.global_asax)this.Context.ApplicationInstance; }
    }

    protected new System.Web.Profile.DefaultProfile Profile
    {
        get { return (System.Web.Profile.DefaultProfile)this.Context.Profile; }
    }
    #endregion

    protected void Page_Load(object sender, EventArgs e)
    {
        long.TryParse(Request.QueryString["cat"], out catalogOID);
        // A missing, non-numeric or non-positive value stops here, so no change is applied and no
        // table is built.
        if (catalogOID <= 0)
        {
            NewAssistant.ClearResponseAndShowError(Response, "当前目录未知。");
            return;
        }

        if (IsPostBack)
        {
            try
            {
                // An empty command means a postback with nothing to toggle, and the list is simply
                // rebuilt.
                string fieldCmd = Convert.ToString(Request.Form["fieldCmd"]) + "";
                if (fieldCmd != "")
                {
                    // A missing or non-numeric fieldArg throws here, and the catch below shows the
                    // message as an alert.
                    long fieldArg = Convert.ToInt64(Request.Form["fieldArg"]);
                    string catalogPath = PublicAssistant.ecoGetTreeNamePath("MIS_TBCATALOG", catalogOID);
                    // The department name is fetched only for the log text.
                    string deptName = _dbHelper.ExecuteScalarString(string.Format("select SHORTNAME from ENG_DEPARTMENT where oid={0}", fieldArg)) + "";
                    string sql;
                    // Any command other than "add" is treated as a removal.
                    if (fieldCmd == "add")
                    {
                        sql = string.Format("insert into MIS_TBCATDEPTMSG(CATOID, DEPTOID) values({0},{1})", catalogOID, fieldArg);
                    }
                    else
                    {
                        sql = string.Format("delete from MIS_TBCATDEPTMSG where CATOID={0} and DEPTOID={1}", catalogOID, fieldArg);
                    }
                    _dbHelper.ExecuteNonQuery(sql);
                    PublicAssistant.NewOperationLog(NewAssistant.misModuleName, "控制台", "MIS_TBCATDEPTMSG", "邮件设置", string.Format("{0},{1}", catalogOID, fieldArg),
                        string.Format("{0},{1} {2}", catalogPath, fieldCmd == "add" ? "添加" : "移除", deptName));
                }
            }
            catch (Exception ex)
            {
                NewAssistant.Alert(this, ex.Message);
            }
        }

        // The table is built after the change, so it reflects the new link state.
        bindlist();
    }

    private void bindlist()
    {
        try
        {
            // The first SELECT yields a single row for department 5000, with a fixed label and
            // ORDERID -1 so it sorts first. The second yields its direct children that are neither
            // deleted nor groups. Because the join condition includes CATOID, CATOID is non-null
            // only when that department is linked to this catalog. For example, with cat=12, a
            // child linked to catalog 12 gets CATOID 12, and one linked only to catalog 7 gets
            // null. Rows with equal ORDERID sort by DEPTOID descending.
            string sql = string.Format(@"
                    select a.OID as DEPTOID, '(根机构直属用户)' as DEPTNAME, b.CATOID, -1 as ORDERID from 
                    ENG_DEPARTMENT a 
                    left join MIS_TBCATDEPTMSG b on a.oid=b.DEPTOID and b.CATOID={0}
                    where a.OID=5000
                    union
                    select a.OID as DEPTOID, a.SHORTNAME as DEPTNAME, b.CATOID, a.ORDERID from 
                    ENG_DEPARTMENT a 
                    left join MIS_TBCATDEPTMSG b on a.oid=b.DEPTOID and b.CATOID={0}
                    where a.PARENTOID=5000 and a.ISDELETED=0 and a.ISGROUP=0
                    order by ORDERID, DEPTOID desc
                ", catalogOID);
            DataTable dt = _dbHelper.ExecuteDataTable(sql);
            dsHtmlString = GetRenderHtml(dt);
        }
        catch (System.Threading.ThreadAbortException)
        { }
        catch (Exception ex)
        {
            NewAssistant.ClearResponseAndShowError(Response, ex.Message);
        }
    }

    private string GetRenderHtml(DataTable dt)
    {
        string th = "<td class=\"dsCellHead\" nowrap>{0}</td>";
        string th0 = "<td class=\"dsCellHead\" style=\"width: {1}px;\" nowrap>{0}</td>";
        string htmlText = "";
        htmlText += "<table class=\"dsTable\" border=\"0\" cellpadding=\"4\" cellspacing=\"0\">";
        htmlText += "<tr class=\"dsRowHead\">";
        htmlText += string.Format(th, "部门名称");
        htmlText += string.Format(th0, "发送eMail", 80);
        htmlText += "</tr>";
        string td = "<td class=\"dsCell{0}\">{1}</td>";
        string td1 = "<td class=\"dsCell{0}\"><input type=\"checkbox\" class=\"chkorrdbox\" onclick=\"onxxxcheckclicked('{1}')\" checked/></td>";
        string td0 = "<td class=\"dsCell{0}\"><input type=\"checkbox\" class=\"chkorrdbox\" onclick=\"onxxxcheckclicked('{1}')\"/></td>";
        for (int i = 0; i < dt.Rows.Count; i++)
        {
            string altFlag = "";
            // Odd rows take the "Alt" suffix, so row 0 uses dsRow/dsCell and row 1 uses
            // dsRowAlt/dsCellAlt.
            if (i % 2 != 0)
                altFlag = "Alt";
            htmlText += string.Format("<tr class=\"dsRow{0}\" onmouseover=\"currentClassName=this.className;this.className='dsRowMouseOver';\" onmouseout=\"this.className=currentClassName;\">", altFlag);
            DataRow dr = dt.Rows[i];
            long workoid = Convert.ToInt64(dr["DEPTOID"]);
            string WorkName = dr["DEPTNAME"].ToString();
            bool ready = dr["CATOID"] != DBNull.Value;
            htmlText += string.Format(td, altFlag, WorkName);
            // A linked department gets the pre-checked box. Each box passes its department OID to
            // the client-side click handler.
            htmlText += string.Format(ready ? td1 : td0, altFlag, workoid);
            htmlText += "</tr>";
        }
        htmlText += "</table>";
        return htmlText;
    }
}
