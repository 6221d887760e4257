/*
 * Shows the forms HTML for one catalog along with a heading built from the catalog's number,
 * business name, optional group and catalog name. The two buttons either reload the page or go
 * back to the data-source definition page for the same catalog.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.Security;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.SessionState;
using System.Data;
using norviNia.EConsole.Business;
using norviNia.EConsole.Entity;
using norviNia.EConsole.Common.Utils;

public partial class DepAdmin_BusinessPlan_Catalog_czxforms : DepartWebBase
{
    private CatalogTreeService ps;
    #region 返回数据
    protected string dsHtmlString, catalogOID;
    protected string codeName;
    #endregion
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Page.IsPostBack == false)
        {
            ps = new CatalogTreeService();
            ps.Url = UDTSWebservice;

            catalogOID = Request.QueryString["catalogOID"];

            #region 取出Html
            dsHtmlString = ps.CreateFormsHTML(catalogOID);
            #endregion
            DataSet tmpds = ps.GetCatalogByOid(catalogOID);
            DataRow dr = tmpds.Tables[0].Rows[0];
            string catalog_num = dr["C_NUMBER"].ToString();
            string catalog_name = dr["C_BIZ_NAME"].ToString();
            // For example, with number A01, business name Tax, group 3 and catalog name Rates, the
            // heading is A01Tax&nbsp;3&nbsp;-&nbsp;Rates. When the group is empty, the heading is
            // A01Tax&nbsp;Rates.
            codeName = catalog_num + catalog_name + "&nbsp;";
            if (dr["C_GROUP_NUM"].ToString() != "")
            {
                codeName += dr["C_GROUP_NUM"].ToString();
                codeName += "&nbsp;-&nbsp;";
            }
            codeName += dr["C_CATALOG_NAME"].ToString();
        }
    }
    protected void btnAdd_Click(object sender, EventArgs e)
    {
        // Redirecting to the same URL turns the request into a fresh GET, so Page_Load runs its
        // first-load branch again.
        Response.Redirect(Request.RawUrl);
    }
    protected void btnReturn_Click(object sender, EventArgs e)
    {
        if (catalogOID == null)
        {
            catalogOID = Request.QueryString["catalogOID"];
        }
        // The OID is URL-encoded so that characters such as & or spaces don't split the query
        // string.
        Response.Redirect("FormDsDefine.aspx?catalog=" + HttpUtility.UrlEncode(catalogOID));
    }
}
