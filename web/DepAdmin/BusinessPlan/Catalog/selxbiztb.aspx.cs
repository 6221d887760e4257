/*
 * Lists database tables whose names start with BIZ_ or XBIZ_, each as a link that calls the client
 * function selit with the table name, and builds them into dsHtmlString for the markup. The table
 * query depends on the database type: Oracle's tabs view or SQL Server's sys.tables. With
 * noused=1, tables already named in eng_biztable or eng_xbiztable are skipped.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using norviNia.Core.Utility;
using norviNia.Core.Database;
using norviNia.EConsole.Entity;
using norviNia.EConsole.Business;
using System.Data;

public partial class DepAdmin_BusinessPlan_Catalog_selxbiztb : System.Web.UI.Page
{
    protected string dsHtmlString = "";
    DatabaseHelper dbHelper = new DatabaseHelper();


    protected void Page_Load(object sender, EventArgs e)
    {
        // Disables caching so the list reflects the tables present at request time.
        Response.Cache.SetExpires(DateTime.Now);
        Response.Cache.SetCacheability(HttpCacheability.NoCache);

        try
        {
            string sql;
            if (dbHelper.DatabaseType == norviNiaDatabaseType.Oracle)
            {
                sql = "select table_name as tbname from tabs where upper(table_name) like 'BIZ_%' or upper(table_name) like 'XBIZ_%' order by table_name";
            }
            else
            {
                sql = "select name as tbname from sys.tables where upper(name) like 'BIZ_%' or upper(name) like 'XBIZ_%' order by name";
            }
            DataSet ds = dbHelper.ExecuteDataSet(sql);

            //只显示未使用过的表
            DataTable dtnoused = null;
            if (Request.QueryString["noused"] == "1")
            {
                // Names are uppercased here and in the loop below, so the match ignores case.
                dtnoused = dbHelper.ExecuteDataTable("select upper(tablename) as tbname from eng_biztable union select upper(tablename) as tbname from eng_xbiztable");
            }

            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                string tbname = dr["tbname"].ToString().ToUpper();
                if (dtnoused != null && dtnoused.Select(string.Format("tbname='{0}'", tbname)).Length > 0)
                {
                    continue;
                }
                dsHtmlString += string.Format("<a href=\"javascript:selit('{0}')\"><span style=\"font-size: 10pt;\">{0}<span><a><br />", tbname);
            }
            // When no table is left after filtering, a fixed message is shown instead of an empty
            // list.
            if (dsHtmlString == "")
            {
                dsHtmlString = "(没有可用的数据表)";
            }
        }
        catch (System.Threading.ThreadAbortException) { } 
        catch (Exception ex)
        {
            // Other errors replace the response with the message; ThreadAbortException, which
            // Response.Redirect and Response.End raise, is ignored by the catch above.
            NewAssistant.ClearResponseAndShowError(Response, ex.Message);
        }
    }
}
