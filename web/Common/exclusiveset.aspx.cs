/*
 * Lets the corporate admin post or the system admin choose which host may log in exclusively,
 * stored as pval of the 'exclusivehost' row in con_params. A null or blank value maps to option 0
 * (off), a valid IP to option 2 (that computer) and any other value to option 1 (server only). On
 * first load the page reads the value, creates the row if it is missing and selects the option.
 * Changing the option toggles the IP box and the local-IP button, and saving writes the matching
 * value and logs it.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using norviNia.Core;
using norviNia.Utility;
using norviNia.Core.Database;

public partial class Common_exclusiveset : BasePageV3
{
    private DatabaseHelper _dbHelper = new DatabaseHelper();

    protected void Page_Load(object sender, EventArgs e)
    {
        Response.Cache.SetExpires(DateTime.Now);
        Response.Cache.SetCacheability(HttpCacheability.NoCache);

        if (NewAssistant.CurrentUserOID <= 0)
        {
            NewAssistant.ClearResponseAndShowError(Response, null);
            return;
        }

        // Pass if either the admin post or the user matches; everyone else gets the unauthorized
        // error.
        if (NewAssistant.CurrentAdminPostOID != norviNia.EConsole.Entity.ConstData.GetCorpAdminOid()
            && NewAssistant.CurrentUserOID != norviNia.EConsole.Business.ConstBll.GetSysAdminOid())
        {
            NewAssistant.ClearResponseAndShowError(Response, "未授权访问。");
            return;
        }

        if (!this.IsPostBack)
        {
            try
            {
                this.rdlistSettings.SelectedIndex = 0;
                object obj = _dbHelper.ExecuteScalar(
                    "select t.pval from con_params t where lower(t.pname) = 'exclusivehost'");
                // A stored IP shows option 2 with that address in the box; any other non-blank
                // text, such as 'serveronly', shows option 1.
                if (obj == null || obj.ToString().Trim() == "")
                    this.rdlistSettings.SelectedIndex = 0;
                else if (BaseHelper.IsValidIp(obj.ToString().Trim()))
                {
                    rdlistSettings.SelectedIndex = 2;
                    this.txtIP.Text = obj.ToString().Trim();
                }
                else
                    rdlistSettings.SelectedIndex = 1;

                // Creating the row when the query returns null gives the update statements in
                // btnSave_Click an existing row to change.
                if (obj == null)
                {
                    _dbHelper.ExecuteNonQuery(
                        "insert into con_params(pname, pval) values('exclusivehost', null)");
                }
            }
            catch (Exception ex)
            {
                NewAssistant.ClearResponseAndShowError(Response, ex.Message);
                return;
            }
            // The IP box and the local-IP button are usable only for option 2, and the CSS class
            // changes to match.
            this.txtIP.Enabled = (rdlistSettings.SelectedIndex == 2);
            this.txtIP.CssClass = txtIP.Enabled ? "inputbox" : "inputTxtR";
            this.btnLocalIP.Enabled = this.txtIP.Enabled;
        }
    }

    protected void rdlistSettings_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Reapplies the load-time rule each time the option changes.
        this.txtIP.Enabled = (rdlistSettings.SelectedIndex == 2);
        this.txtIP.CssClass = txtIP.Enabled ? "inputbox" : "inputTxtR";
        this.btnLocalIP.Enabled = this.txtIP.Enabled;
    }

    protected void btnSave_Click(object sender, EventArgs e)
    {
        // Only option 2 needs an address; an empty or invalid IP stops the save with an alert.
        if (rdlistSettings.SelectedIndex == 2)
        {
            this.txtIP.Text = this.txtIP.Text.Trim();
            if (txtIP.Text == "" || !BaseHelper.IsValidIp(this.txtIP.Text))
            {
                NewAssistant.Alert(this, "请输入有效IP地址。");
                return;
            }
        }

        try
        {
            string sql;
            string obj = null;
            string newobj = null;

            // Each option writes the value that Page_Load maps back to it: null for option 0,
            // 'serveronly' for option 1 and the IP for option 2.
            if (rdlistSettings.SelectedIndex == 0)
            {
                sql = "update con_params set pval = null where lower(pname) = 'exclusivehost'";
                obj = "不启用";
            }
            else if (rdlistSettings.SelectedIndex == 1)
            {
                sql = "update con_params set pval = 'serveronly' where lower(pname) = 'exclusivehost'";
                obj = "仅服务器";
            }
            else
            {
                sql = string.Format("update con_params set pval = '{0}' where lower(pname) = 'exclusivehost'",
                    this.txtIP.Text);
                obj = "指定计算机";
                newobj = this.txtIP.Text;
            }

            _dbHelper.ExecuteNonQuery(sql);

            // The log records the option label and, for option 2, the chosen IP.
            PublicAssistant.NewOperationLog("登录限制", "控制台", "CON_PARAMS", "设置", obj, newobj);
        }
        catch (Exception ex)
        {
            NewAssistant.Alert(this, ex.Message);
        }
    }

    protected void btnLocalIP_Click(object sender, EventArgs e)
    {
        try
        {
            // Fills the box with the requesting client's IP; any exception is ignored and the box
            // is left as it was.
            this.txtIP.Text = norviNia.Utility.BaseHelper.GetClientIPInHttpRequest(Request);
        }
        catch
        {
        }
    }
}
