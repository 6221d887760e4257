/*
 * Loads a folder row from MIS_TBCATALOG to rename it, or creates a new one under a parent,
 * depending on the "oid" and "poid" query values. On first load in edit mode, Page_Load reads the
 * current name into the text box and into oldName, which ViewState carries across the postback.
 * btnOK_Click validates the trimmed name. An edit runs a direct UPDATE. A creation calls a stored
 * procedure that returns the new OID. Both paths write an operation log entry and close the
 * window, passing the OID back.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using System.Data.Common;
using norviNia.Core;
using norviNia.Core.Database;

public class mis_admin_addfolder : BasePageMIS
{
    private long poid;
    private long oid;

    protected TextBox txtName;
    protected Button btnOK;
    protected System.Web.UI.HtmlControls.HtmlForm form1;

    protected void Page_Load(object sender, EventArgs e)
    {
        // TryParse leaves the field at 0 when the value is missing or not numeric, so oid > 0 is
        // the sole test for edit mode.
        long.TryParse(Request.QueryString["poid"], out poid);
        long.TryParse(Request.QueryString["oid"], out oid);

        if (oid > 0)
        {
            pageTitle = "修改目录";
        }

        if (!IsPostBack)
        {
            if (oid > 0)
            {
                try
                {
                    // Appending "" turns a null scalar result into an empty string, and the stored
                    // value is what btnOK_Click compares against to detect an unchanged name.
                    oldName = _dbHelper.ExecuteScalarString(string.Format("select name from MIS_TBCATALOG where oid={0}", oid)) + "";
                    txtName.Text = oldName;
                }
                catch (Exception ex)
                {
                    NewAssistant.ClearResponseAndShowError(Response, ex.Message);
                }
            }
        }
    }

    protected void btnOK_Click(object sender, EventArgs e)
    {
        txtName.Text = txtName.Text.Trim();
        if (txtName.Text == "")
        {
            NewAssistant.Alert(this, "请输入名称。");
            return;
        }
        // Any of these characters, including the space, rejects the name; a trimmed name can still
        // hold an inner space, e.g. "a b" is refused.
        string s = @"`~!@#$%^&*+={}\|:;""'<>,./? ";
        if (txtName.Text.IndexOfAny(s.ToCharArray()) >= 0)
        {
            NewAssistant.Alert(this, "输入的名称含有非法字符。");
            return;
        }

        try
        {
            if (oid > 0)
            {
                // An unchanged name closes the window without touching the database or writing a
                // log entry.
                if (txtName.Text == oldName)
                {
                    NewAssistant.CloseWindow(this);
                    return;
                }

                // The path is read before the UPDATE runs, so the log text pairs the path as it
                // stood then with the new name.
                string catalogPath = PublicAssistant.ecoGetTreeNamePath("MIS_TBCATALOG", oid);
                _dbHelper.ExecuteNonQuery(string.Format(
                        "update MIS_TBCATALOG set NAME='{1}' where OID={0}", 
                        oid, txtName.Text.Replace("'", "''")));
                PublicAssistant.NewOperationLog(NewAssistant.misModuleName, "控制台", "MIS_TBCATALOG", "修改目录",
                    oid.ToString(), string.Format("{0},{1}", catalogPath, txtName.Text));
            }
            else
            {
                DbParameter v_name = _dbHelper.CreateParameter("v_name"
                    , norviNiaDataType.String, txtName.Text);
                DbParameter v_parentOID = _dbHelper.CreateParameter("v_parentOID"
                    , norviNiaDataType.BigInt, poid > 0 ? (object)poid : null);
                // This branch only runs with oid <= 0, so the procedure receives null and fills
                // the InputOutput parameter with the created row's OID.
                DbParameter v_oid = _dbHelper.CreateParameter("v_oid"
                    , norviNiaDataType.BigInt, oid > 0 ? (object)oid : null, ParameterDirection.InputOutput);
                _dbHelper.ExecuteSPNonQuery("procMISCreateOrUpdateCatalog"
                    , new DbParameter[] { v_name, v_parentOID, v_oid }, true);

                oid = Convert.ToInt64(_dbHelper.GetParameterValue(v_oid));

                string catalogPath = PublicAssistant.ecoGetTreeNamePath("MIS_TBCATALOG", oid);
                PublicAssistant.NewOperationLog(NewAssistant.misModuleName, "控制台", "MIS_TBCATALOG", "添加目录",
                    oid.ToString(), catalogPath);
            }

            NewAssistant.CloseWindow(this, null, oid.ToString());
        }
        catch (System.Threading.ThreadAbortException)
        { }
        catch (Exception ex)
        {
            NewAssistant.Alert(this, ex.Message);
        }
    }

    #region Other Controller

    /// <summary>
    /// Returns "" when nothing was stored, e.g. in add mode, where Page_Load never sets it.
    /// </summary>
    private string oldName
    {
        get
        {
            if (ViewState["oldName"] == null)
                return "";
            else
                return (string)ViewState["oldName"];
        }
        set { ViewState["oldName"] = value; }
    }


    protected new ASP.global_asax ApplicationInstance
    {
        get { return (ASP.global_asax)this.Context.ApplicationInstance; }
    }

    protected new System.Web.Profile.DefaultProfile Profile
    {
        get { return (System.Web.Profile.DefaultProfile)this.Context.Profile; }
    }

    /// <summary>
    /// Page_Load replaces this default when oid &gt; 0.
    /// </summary>
    protected string pageTitle = "添加目录";

    #endregion
}
