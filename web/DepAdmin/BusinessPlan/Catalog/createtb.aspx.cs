/*
 * On first load it reads the catalog OID from the query string, builds the catalog's dictionary
 * HTML and reads its business name, prefix and column count. On save it creates a form through the
 * same web service and shows an alert for each failure code.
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

public partial class DepAdmin_BusinessPlan_Catalog_createtb : DepartWebBase
{
    /// <summary>
    /// A new page instance handles each request, so this is null again on a postback; the save
    /// handler creates its own.
    /// </summary>
    private CatalogTreeService tds = null;
    protected string tbName, catalogOID;
    protected string dsHtmlString, xbizName, xbizPre, colListCount;
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Page.IsPostBack == false)
        {
            tbName = Request.QueryString["TabName"];
            catalogOID = Request.QueryString["catalogOID"];

            tds = new CatalogTreeService();
            tds.Url = UDTSWebservice;

            // A false result is only logged, and loading goes on to build the HTML anyway.
            if (!tds.CatalogDefine(catalogOID))
            {
                FileUtils.WriteWebAppLog("创建表单出现逻辑性错误");
            }

            dsHtmlString = tds.DictToHTML(catalogOID);
            // This expects at least one catalog row for the OID; only the first row is read.
            DataRow drCatalog = tds.GetCatalogByOid(catalogOID).Tables[0].Rows[0];
            xbizName = drCatalog["C_BIZ_NAME"].ToString();
            xbizPre = drCatalog["C_BIZPRE"].ToString();
            colListCount = drCatalog["V_COLCOUNT"].ToString();
        }
    }
    protected void lnkbtnSave_Click(object sender, EventArgs e)
    {
        if (tds == null)
        {
            tds = new CatalogTreeService();
            tds.Url = UDTSWebservice;
        }
        if (tbName == null)
        {
            tbName = Request.QueryString["TabName"];
        }
        // The result code -1 means the table exists, -2 means the business name is taken and 0
        // means failure. Any other value shows no alert.
        int flag = tds.CreateForm(tbName, txtBizName.Text, txtBizCNName.Text);
        if (flag == -1)
        {
            lbErr.Text = "<script>alert('该表已经存在！')</script>";
        }
        if (flag == -2)
        {
            lbErr.Text = "<script>alert('该业务名称已经被使用！')</script>";
        }
        if (flag == 0)
        {
            lbErr.Text = "<script>alert('创建失败！')</script>";
        }
    }
}
