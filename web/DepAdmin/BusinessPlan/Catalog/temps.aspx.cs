/*
 * Shows a site administrator the template rows of one business table, meaning the rows whose
 * IsTemp flag is 1, as links that each call onedit with the row's OID. Page_Load checks sign-in,
 * the required query parameters and access rights, then loads the matching rows into _dtData.
 * dsHtmlString turns those rows into one HTML div per row. Because _dtData is filled only on a
 * first, non-postback load, a postback renders an empty list.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using norviNia.Core.Database;
using norviNia.Utility;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using norviNia.EConsole.Business;

public partial class DepAdmin_BusinessPlan_Catalog_temps : BasePageV3
{
    /// <summary>
    /// This field is filled only on a non-postback load that passes every check, and it stays null
    /// otherwise.
    /// </summary>
    DataTable _dtData;
    norviNia.Core.Database.DatabaseHelper _dbHelper = new norviNia.Core.Database.DatabaseHelper();
    protected new System.Web.Profile.DefaultProfile Profile
    {
        get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
    }
    protected new ASP.global_asax ApplicationInstance
    {
        get { return (ASP.global_asax)this.Context.ApplicationInstance; }
    }
    protected string tbName
    {
        get { return (Request.QueryString["tb"] + "").ToUpper(); }
    }
    protected string tbCNName
    {
        get { return Request.QueryString["tbcn"] + "".ToUpper(); }
    }
    protected void Page_Load(object sender, EventArgs e)
    {
        Response.Cache.SetExpires(DateTime.Now);
        Response.Cache.SetCacheability(HttpCacheability.NoCache);

        // A user OID of zero or less means no user is signed in, so the page stops before any
        // access check or query.
        if (NewAssistant.CurrentUserOID <= 0)
        {
            BaseHelper.WebClearResponseAndShowError("请登录。");
            return;
        }

        if (!IsPostBack)
        {
            // Both tb and tbcn must be present, or the request ends with an empty error message.
            if (tbName == "" || tbCNName == "")
            {
                BaseHelper.WebClearResponseAndShowError("");
                return;
            }

            bool bExp = false;
            // Access is denied to anyone who is not a site admin, and also to a site admin when
            // the table's columns carry a non-empty role security expression, so only admins of
            // unrestricted tables get through.
            if (!norviNia.EConsole.Entity.ESGroupManager.IsCurrentUserAnySiteAdmin())
                bExp = true;
            else
            {
                XBizSchema xBizSch = new XBizSchema(NewAssistant.getFormattedSchemaTable(tbName), tbName);
                if (xBizSch.Columns.RoleSecurityExpression != "")
                    bExp = true;
            }
            if (bExp)
            {
                BaseHelper.WebClearResponseAndShowError("您没有权限访问此页面。");
                return;
            }

            try
            {
                // Any ] in the name is doubled so the name stays inside the bracketed identifier;
                // isnull counts a null IsTemp as 0, so only rows flagged 1 are listed, newest
                // createddate first.
                string strSQL = string.Format("select * from [{0}] where isnull(IsTemp,0)=1 order by createddate desc", tbName.Replace("]", "]]"));
                _dtData = _dbHelper.ExecuteDataTable(strSQL);
            }
            catch (System.Threading.ThreadAbortException)
            { }
            catch (Exception ex)
            {
                BaseHelper.WebClearResponseAndShowError(ex);
            }
        }
    }

    protected string dsHtmlString
    {
        get
        {
            // An empty string is returned when nothing was loaded, which includes every postback.
            if (_dtData == null || _dtData.Rows.Count == 0)
                return "";

            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            for (int j = 0; j < _dtData.Rows.Count; j++)
            {
                string strTempName = _dtData.Rows[j]["_TempName"] + "";

                System.Text.StringBuilder sbClass = new System.Text.StringBuilder();
                sbClass.Append("<a href=\"javascript:onedit(");
                // The _OID value passes through SafeInt before it is written into the script call,
                // so an OID of 42 yields javascript:onedit(42).
                sbClass.Append(StringHelper.SafeInt(_dtData.Rows[j]["_OID"]));
                sbClass.Append(")\">");
                // The template name comes from stored data and is HTML-encoded before it is
                // written as link text.
                sbClass.Append(BaseHelper.HtmlEncode(strTempName));
                sbClass.Append("</a>");

                sb.Append("<div class=\"itemdiv\">");
                sb.Append(sbClass.ToString());
                sb.Append("</div>");
            }

            return sb.ToString();
        }
    }
}
