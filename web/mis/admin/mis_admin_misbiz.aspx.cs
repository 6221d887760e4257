/*
 * Lists the collection sources recorded in MIS_TBBIZTB for the table named by the "tb" query
 * string, and deletes one on a postback. Page_Load rejects requests with no logged-in user, runs
 * any "del" command taken from hidden form fields, then rebuilds the list so the page shows the
 * result of that delete. bindList queries the rows and GetRenderHtml turns them into an HTML table
 * held in dsHtmlString for the markup to output. The edit and delete links call client-side onedit
 * and ondel with arguments escaped by JsAttrArg.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using System.Data.OleDb;
using norviNia.Utility;
using norviNia.Core;
using norviNia.Core.Database;


public partial class mis_admin_misbiz : BasePageV3
{
    private DatabaseHelper _dbHelper = new DatabaseHelper();

    protected void Page_Load(object sender, EventArgs e)
    {
        // Turning off caching makes every request re-query, so a deleted source no longer appears.
        Response.Cache.SetExpires(DateTime.Now);
        Response.Cache.SetCacheability(HttpCacheability.NoCache);

        // Returns before any database work when the user OID is zero or less.
        if (NewAssistant.CurrentUserOID <= 0)
        {
            BaseHelper.WebClearResponseAndShowError("请登录。");
            return;
        }

        // Only a postback whose fieldCmd is "del" deletes. fieldArg holds the source table name
        // and fieldVal1 its display name, which is used only in the log.
        if (IsPostBack && Request.Form["fieldCmd"] == "del")
        {
            try
            {
                string bizTbDtrTxt = Request.Form["fieldArg"] + "";
                string bizCNName = Request.Form["fieldVal1"] + "";
                // MisTBName is already upper-cased, so comparing it with upper(MISTBNAME) matches
                // regardless of stored case. Single quotes are doubled to keep the values inside
                // their SQL literals.
                string sql = string.Format("delete from MIS_TBBIZTB where upper(MISTBNAME)='{0}' and BIZTBNAME='{1}'", MisTBName.Replace("'", "''"), bizTbDtrTxt.Replace("'", "''"));
                _dbHelper.ExecuteNonQuery(sql);
                // The log entry is written only if the delete did not throw, because an exception
                // jumps past it.
                norviNia.Core.PublicAssistant.NewOperationLog(NewAssistant.misModuleName, "控制台", MisTBName, "删除采集源", bizTbDtrTxt, MisTBCNName + "：" + bizCNName);
            }
            catch (Exception ex)
            {
                // A failed delete is shown as an alert, and the list is still rebuilt below.
                BaseHelper.WebAlert(ex);
            }
        }
        bindList();
    }
    private void bindList() 
    {
        try 
        {
            // Uses NVL on Oracle and ISNULL on other databases. The name from ENG_BIZTABLE wins,
            // and ENG_XBIZTABLE's name is used only when the first is null.
            string sql = string.Format(@"
                select a.*, {0}(b.CNNAME, c.CNNAME) as BIZTBCNNAME 
                from MIS_TBBIZTB a 
                left join ENG_BIZTABLE b on a.BIZTBNAME=b.TABLENAME
                left join ENG_XBIZTABLE c on a.BIZTBNAME=c.TABLENAME
                where upper(a.MISTBNAME)='{1}'
                order by a.BIZTBNAME
                ", _dbHelper.DatabaseType == norviNiaDatabaseType.Oracle ? "NVL" : "ISNULL", MisTBName.Replace("'", "''"));

            DataTable dt = _dbHelper.ExecuteDataTable(sql);
            dsHtmlString = GetRenderHtml(dt);
        }
        catch (System.Threading.ThreadAbortException)
        {
        }
        catch (Exception ex)
        {
            // ThreadAbortException is caught and ignored above, so only other failures clear the
            // response and show the error.
            BaseHelper.WebClearResponseAndShowError(ex);
        }
    }

    #region -- private function ---------------

    private string GetRenderHtml(DataTable dt)
    {
        string tplCell = @"<td class=""dsCellHead"" nowrap>{0}</td>";
        string tplCellWidth = @"<td class=""dsCellHead"" style=""width: {1}px;"" nowrap>{0}</td>";
        string tplTdFormat = @"<td class=""dsCell{0}"">{1}</td>";
        string tplEdit = "<a href=\"javascript:onedit('{0}');\">修改</a>";
        string tplDel = "<a href=\"javascript:ondel('{0}', '{1}');\">删除</a>";
        string dataHtml = "";

        dataHtml += @"<table class=""dsTable"" border=""0"" cellpadding=""4"" cellspacing=""0"">";
        dataHtml += @"<tr class=""dsRowHead"">";
        dataHtml += string.Format(tplCell, "采集源表");                 //采集源表
        dataHtml += string.Format(tplCell, "源表采集条件");             //源表采集条件
        dataHtml += string.Format(tplCell, "采集方式");                 //采集方式
        dataHtml += string.Format(tplCell, "本表更新条件");             //本表更新条件
        dataHtml += string.Format(tplCellWidth, "&nbsp;", 50);          //操作
        dataHtml += "</tr>";

        for (int i = 0; i < dt.Rows.Count; i++)
        {
            string trClassName = "";
            // Odd rows get the "Alt" suffix on both row and cell classes. For example, i=1 gives
            // dsRowAlt and dsCellAlt.
            if (i % 2 != 0) trClassName = "Alt";
            // The hover handlers save the current class in the page-global currentClassName and
            // restore it on mouseout.
            dataHtml += string.Format(@"<tr class=""dsRow{0}"" onmouseover=""currentClassName=this.className;this.className='dsRowMouseOver';"" onmouseout=""this.className=currentClassName;"">", trClassName);

            DataRow dr = dt.Rows[i];
            int iMode = Convert.ToInt32(dr["INSERTMODE"]);

            //采集源表
            dataHtml += string.Format(tplTdFormat, trClassName, string.Format("{0}【{1}】", HttpUtility.HtmlEncode(dr["BIZTBNAME"] + ""), HttpUtility.HtmlEncode(dr["BIZTBCNNAME"] + "")));

            //源表采集条件
            string s = dr["BIZSRCFILTER"].ToString().Trim();
            dataHtml += string.Format(tplTdFormat, trClassName, s == "" ? "&nbsp;" : HttpUtility.HtmlEncode(s));

            //采集方式
            s = "";
            // INSERTMODE values 0 to 3 map to labels. Any other value leaves s empty, so the cell
            // shows &nbsp;.
            if (iMode == 0)
            {
                s = "始终插入";
            }
            else if (iMode == 1)
            {
                s = "始终更新";
            }
            else if (iMode == 2) 
            {
                s = "有则更新无则插入";
            }
            else if (iMode == 3)
            {
                s = "先删除再插入";
            }
            dataHtml += string.Format(tplTdFormat, trClassName, s == "" ? "&nbsp;" : s);

            //本表更新条件
            s = dr["INSERTKEYEXP"].ToString().Trim();
            dataHtml += string.Format(tplTdFormat,trClassName, s == "" ? "&nbsp;" : HttpUtility.HtmlEncode(s));


            //操作
            s = string.Format(tplEdit, JsAttrArg(dr["BIZTBNAME"]));
            // The delete link passes both the table name and its display name, each escaped
            // separately.
            s = s + "&nbsp;" + string.Format(tplDel, JsAttrArg(dr["BIZTBNAME"]), JsAttrArg(dr["BIZTBCNNAME"]));
            dataHtml += string.Format(tplTdFormat, trClassName, s);

            dataHtml += "</tr>";
        }

        dataHtml += "</table>";
        return dataHtml;
    }

    private static string JsAttrArg(object value)
    {
        // Backslashes are escaped first so the backslashes added for quotes and newlines are not
        // doubled. For example, a'b becomes a\'b, and then the result is attribute-encoded for the
        // href.
        string s = (value + "").Replace("\\", "\\\\").Replace("'", "\\'").Replace("\r", "\\r").Replace("\n", "\\n");
        return HttpUtility.HtmlAttributeEncode(s);
    }

    protected string MisTBName
    {
        get
        {
            // A missing "tb" parameter yields an empty string, so the queries match only rows
            // whose name is empty.
            return (Request.QueryString["tb"] + "").ToUpper();
        }
    }

    protected string MisTBCNName
    {
        get
        {
            return Request.QueryString["tbcn"] + "";
        }
    }

    /// <summary>
    /// Keeps &amp;nbsp; when bindList fails before assigning it.
    /// </summary>
    protected string dsHtmlString = "&nbsp;";


    #endregion
}
