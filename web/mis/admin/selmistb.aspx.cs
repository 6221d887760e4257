/*
 * Lists the database tables whose names start with MISBZ_ as links that call selit with the table
 * name, for a picker page. The catalog query depends on the database type. With noused=1, tables
 * already listed in MIS_TB are left out. The links are built into dsHtmlString for the page
 * markup, with a placeholder text when none remain.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Threading;
using norviNia.Utility;
using norviNia.Core.Database;
using norviNia.Core;

public partial class mis_admin_selmistb : BasePageMIS, System.Web.SessionState.IRequiresSessionState
{
    protected HtmlForm form1;

    protected string dsHtmlString = "";

    protected void Page_Load(object sender, EventArgs e)
    {
        // Caching is switched off so the list always reflects the tables present at the time of
        // the request.
        Response.Cache.SetExpires(DateTime.Now);
        Response.Cache.SetCacheability(HttpCacheability.NoCache);

        try
        {
            string sql;
            if (_dbHelper.DatabaseType == norviNiaDatabaseType.Oracle)
                sql = "select table_name as tbname from tabs where upper(table_name) like 'MISBZ_%' order by table_name";
            else
                sql = "select name as tbname from sys.tables where upper(name) like 'MISBZ_%' order by name";

            DataSet ds = _dbHelper.ExecuteDataSet(sql);
            DataTable dtTbs = null;

            if (Request.QueryString["noused"] == "1")
            {
                dtTbs = _dbHelper.ExecuteDataTable("select upper(tablename) as tbname from MIS_TB");
            }

            string s;
            foreach (DataRow r in ds.Tables[0].Rows)
            {
                s = r["tbname"].ToString().ToUpper();
                // Both sides are compared upper-cased, so the MIS_TB match ignores case.
                if (dtTbs == null || dtTbs.Select(string.Format("tbname='{0}'", s)).Length <= 0)
                {
                    dsHtmlString += string.Format("<a href=\"javascript:selit('{0}')\"><span style=\"font-size: 10pt;\">{0}<span><a><br />", s);
                }
            }
            if (dsHtmlString == "")
            {
                dsHtmlString = "(没有可用的数据表)";
            }
        }
        catch (ThreadAbortException)
        {
        }
        catch (Exception ex)
        {
            // Errors replace the response with the exception message.
            NewAssistant.ClearResponseAndShowError(Response, ex.Message);
        }

    }


    #region 页面通用属性
    protected new System.Web.Profile.DefaultProfile Profile
    {
        get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
    }
    protected new ASP.global_asax ApplicationInstance
    {
        get { return (ASP.global_asax)Context.ApplicationInstance; }
    }
    #endregion
}
