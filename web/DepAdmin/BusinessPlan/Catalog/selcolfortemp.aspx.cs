/*
 * Offers the columns of the table named in the query string as a pick list, and on OK hands the
 * chosen column back as a "Name|DisplayName" string while closing the window. Page_Load first
 * checks for a signed-in user. On the first load it reads the table's formatted schema and fills
 * listCols. btnOK_Click later reads the selection that the list keeps across the postback. The t
 * query value decides which columns qualify.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using norviNia.Utility;
using norviNia.Web.Common;

public partial class DepAdmin_BusinessPlan_Catalog_selcolfortemp : BasePageV3
{
    norviNia.Core.Database.DatabaseHelper _dbHelper = new norviNia.Core.Database.DatabaseHelper();

    protected new System.Web.Profile.DefaultProfile Profile
    {
        get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
    }
    protected new ASP.global_asax ApplicationInstance
    {
        get { return (ASP.global_asax)this.Context.ApplicationInstance; }
    }


    protected string selType
    {
        // Joining with an empty string turns a missing t parameter into "" rather than null, and
        // Page_Load treats "" as invalid.
        get { return Request.QueryString["t"] + ""; }
    }

    protected string tbName
    {
        // The table name is upper-cased, so tb=orders and tb=ORDERS ask for the same schema.
        get { return (Request.QueryString["tb"] + "").ToUpper(); }
    }

    protected string tbCNName
    {
        get { return Request.QueryString["tbcn"] + ""; }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        // Setting expiry to the current time together with NoCache keeps the browser from reusing
        // an old column list.
        Response.Cache.SetExpires(DateTime.Now);
        Response.Cache.SetCacheability(HttpCacheability.NoCache);

        // A user OID of zero or less means no user is signed in, and the error stops the page
        // before any schema is read.
        if (NewAssistant.CurrentUserOID <= 0)
        {
            BaseHelper.WebClearResponseAndShowError("请登录。");
            return;
        }

        if (!IsPostBack)
        {
            // Both tb and t are required, and if either is missing the request ends with an empty
            // error message.
            if (tbName == "" || selType == "")
            {
                BaseHelper.WebClearResponseAndShowError("");
                return;
            }

            try
            {
                DataTable dt = NewAssistant.getFormattedSchemaTable(tbName);
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    XBizColumnSchema columnSchema = new XBizColumnSchema(dt, i);
                    // Built-in columns and multi-line string columns are never offered.
                    if (!columnSchema.IsBuidIn)
                    {
                        if (columnSchema.PresumedECODataType == norviNia.Core.Database.norviNiaDataType.MULTIPLELINESTRING)
                            continue;

                        bool isOK = false;
                        // With t=group, only columns with an empty ColExp qualify; any other t
                        // value offers only INT columns.
                        if (selType == "group")
                        {
                            isOK = columnSchema.ColExp == "";
                        }
                        else
                        {
                            isOK = columnSchema.PresumedECODataType == norviNia.Core.Database.norviNiaDataType.INT;
                        }

                        if (isOK)
                            listCols.Items.Add(new ListItem(columnSchema.DisplayName, columnSchema.Name));
                    }
                }

            }
            catch (System.Threading.ThreadAbortException)
            { }
            catch (Exception ex)
            {
                // A ThreadAbortException, as raised when a response is ended, is caught separately
                // and ignored, so only other failures reach this error display.
                BaseHelper.WebClearResponseAndShowError(ex);
            }
        }
    }
    protected void btnOK_Click(object sender, EventArgs e)
    {
        // The empty-list check also covers a table with no qualifying columns, where nothing can
        // be selected.
        if (listCols.Items.Count == 0 || listCols.SelectedIndex < 0)
        {
            BaseHelper.WebAlert("请选择字段。");
            return;
        }

        // For a column named AMOUNT shown as Amount, the string passed when closing is
        // "AMOUNT|Amount".
        BaseHelper.WebCloseWindow("", string.Format("{0}|{1}", listCols.SelectedItem.Value, listCols.SelectedItem.Text));
    }
}
