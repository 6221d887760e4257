/*
 * Lets a logged-in user pair one column of a MIS table (query "tb") with one column of a source
 * business table (query "biztb") and hands that pairing back to the window that opened the page.
 * On the first load, Page_Load fills two dropdowns from each table's formatted schema, and each
 * list starts with a placeholder item. btnOK_Click requires a real choice in both lists. It then
 * closes the window and passes back a string holding both the display pairing and the column-name
 * pairing.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using norviNia.Core.Database;
using System.Data;
using norviNia.Utility;
using norviNia.Web.Common;

public partial class mis_admin_misbizcol : BasePageV3
{
    DatabaseHelper _dbHelper = new DatabaseHelper();

    protected void Page_Load(object sender, EventArgs e)
    {
        // Expiring now and disabling caching makes the browser fetch fresh column lists each time
        // the dialog opens.
        Response.Cache.SetExpires(DateTime.Now);
        Response.Cache.SetCacheability(HttpCacheability.NoCache);

        if (NewAssistant.CurrentUserOID <= 0)
        {
            BaseHelper.WebClearResponseAndShowError("请登录。");
            return;
        }

        // Neither property returns null, so a missing query parameter shows up here as an empty
        // name and stops the page.
        if (this.MisTBName == "" || this.BizTBName == "")
        {
            BaseHelper.WebClearResponseAndShowError("");
            return;
        }

        if (!IsPostBack)
        {
            try
            {
                DataTable dt;
                MisColumnSchema mcs;
                XBizColumnSchema bcs;
                // The placeholder always sits at index 0 with an empty value, and btnOK_Click
                // treats index 0 as "nothing chosen".
                ddlMisCol.Items.Add(new ListItem("(请选择)", ""));
                dt = NewAssistant.getMisFormattedSchemaTable(this.MisTBName);
                for(int i=0;i<dt.Rows.Count;i++)
                {
                    mcs = new MisColumnSchema(dt, i);
                    // Only plain stored columns are offered: built-in columns, columns with an
                    // expression and gridsubsql columns are left out.
                    if(!mcs.IsBuidIn && mcs.ColExp=="" && mcs.PresumedECODataType != norviNiaDataType.gridsubsql)
                    {
                        ddlMisCol.Items.Add(new ListItem(mcs.DisplayName, mcs.Name));
                    }
                }
                ddlMisCol.SelectedIndex = 0;

                ddlBizCol.Items.Add(new ListItem("(请选择)", ""));
                dt = NewAssistant.getFormattedSchemaTable(this.BizTBName);
                for(int i=0;i<dt.Rows.Count;i++)
                {
                    bcs = new XBizColumnSchema(dt, i);
                    if(!bcs.IsBuidIn && bcs.ColExp=="" && bcs.PresumedECODataType != norviNiaDataType.gridsubsql)
                    {
                        ddlBizCol.Items.Add(new ListItem(bcs.DisplayName, bcs.Name));
                    }
                }
                ddlBizCol.SelectedIndex = 0;
            }
            catch (Exception ex)
            {
                BaseHelper.WebClearResponseAndShowError(ex);
                return;
            }
        }
    }

    protected void btnOK_Click(object sender, EventArgs e)
    {
        if (ddlMisCol.SelectedIndex == 0 || ddlBizCol.SelectedIndex == 0)
        {
            BaseHelper.WebAlert("请选取本表字段以及对应源表字段。");
            return;
        }

        // For display texts A and B and column names X and Y, the result is "本表.A=源表.B|X=Y":
        // readable labels before the "|", column names after it.
        string ret = string.Format("本表.{0}=源表.{1}|{2}={3}", ddlMisCol.SelectedItem.Text, ddlBizCol.SelectedItem.Text, ddlMisCol.SelectedValue, ddlBizCol.SelectedValue);
        string curCategory = "";
        BaseHelper.WebCloseWindow(curCategory, ret);
    }

    protected string MisTBName
    {
        get
        {
            // string.Format turns a null query value into "", and upper-casing lets callers pass
            // the table name in any case.
            return string.Format("{0}", Request.QueryString["tb"]).ToUpper();
        }
    }

    protected string BizTBName
    {
        get
        {
            return string.Format("{0}", Request.QueryString["biztb"]).ToUpper();
        }
    }
}
