/*
 * Confirms the reassignment of a work assignment to another user and post. Page_Load requires a
 * logged-in user, reads the old and new user names and three positive ids from the query string,
 * and on first load compares the top department of the assignment's post with that of the target
 * post, recording any difference in ViewState. btnOK_Click requires a non-blank reason, calls
 * reassignWork with the ids, reason and notification choices, and closes the window on a null
 * result or otherwise alerts the returned message.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.SessionState;
using System.Data.SqlClient;
using System.Web.Profile;

using norviNia.Web.Business;
using norviNia.Utility;

using norviNia.Web.Business.CurWork;
using norviNia.Core;
using norviNia.Core.Database;

public class custbiz_cfmreassign : BasePageV3, System.Web.SessionState.IRequiresSessionState
{
	protected string olduser;
	protected string newuser;

	protected long assignOID;
	protected long toUserOID;
	protected long toPostOID;

	protected TextBox txtReason;
    protected CheckBox chkSendSMS;
    protected CheckBox chkSendEmail;
	protected Button btnOK;
	protected Button btnCancel;

	protected HtmlForm form1;

	protected void Page_Load(object sender, System.EventArgs e)
	{
		Response.Cache.SetExpires(DateTime.Now);
		Response.Cache.SetCacheability(HttpCacheability.NoCache);
		
		if (NewAssistant.CurrentUserOID <= 0)
		{
            BaseHelper.WebClearResponseAndShowError("请登录。");
			return;
		}

        if (!IsPostBack)
        {
            // Checkbox defaults are set on first load only; on postback their states come from the
            // posted form.
            NewAssistant.initSMSAndEmailCheckBoxState(chkSendSMS, chkSendEmail, 0);
        }
        chkSendSMS.Enabled = true;
		// Appending "" turns a missing query value into an empty string before
		// ReplaceForInnerText.
		olduser = NewAssistant.ReplaceForInnerText(Request.QueryString["oldun"] + "");
		newuser = NewAssistant.ReplaceForInnerText(Request.QueryString["newun"] + "");

		// TryParse leaves 0 on a missing or invalid value, so such ids fail the check below.
		long.TryParse(Request.QueryString["assign"], out assignOID);
		long.TryParse(Request.QueryString["touser"], out toUserOID);
		long.TryParse(Request.QueryString["topost"], out toPostOID);

		if (assignOID <= 0 || toUserOID <= 0 || toPostOID <= 0)
		{
            BaseHelper.WebClearResponseAndShowError("");
			return;
		}

		if (!IsPostBack)
		{
			try
			{
				long assPostOID = _dbHelper.ExecuteScalarInt64(string.Format("select POSTOID from ENG_ASSIGNMENT where oid={0}", assignOID));

				// Any failure in this lookup is swallowed, which leaves assignDeptChanged at 0.
				long toDeptOID = Convert.ToInt64(((object[])PublicAssistant.GetTopDeptOIDByPostOID2(assPostOID))[0]);
				long fromDeptOID = Convert.ToInt64(((object[])PublicAssistant.GetTopDeptOIDByPostOID2(toPostOID))[0]);

				if (toDeptOID != fromDeptOID)
					assignDeptChanged = 1;
			}
			catch
			{
			}
		}
	}

	HandlerBll hdbll = new HandlerBll();
	protected int assignDeptChanged
	{
		// Reads 0 until a value is stored; once set to 1 it stays in ViewState across postbacks.
		get { return Convert.ToInt32(ViewState["assignDeptChanged"] == null ? "0" : ViewState["assignDeptChanged"]); }
		set { ViewState["assignDeptChanged"] = value; }
	}

	protected global::ASP.global_asax ApplicationInstance
	{
		get
		{
			return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
		}
	}
	protected global::System.Web.Profile.DefaultProfile Profile
	{
		get
		{
			return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
		}
	}

	protected void btnOK_Click(object sender, EventArgs e)
	{
		try
		{
			txtReason.Text = txtReason.Text.Trim();
			// A reason made only of spaces and line breaks counts as empty.
			if (txtReason.Text.Replace("\r", "").Replace("\n", "").Trim() == "")
			{
				BaseHelper.WebAlert("请输入改派原因。");
				return;
			}

            string ret = hdbll.reassignWork(assignOID, toUserOID, toPostOID, NewAssistant.CurrentUserOID, txtReason.Text, true, chkSendSMS.Checked, chkSendEmail.Checked);

            // Null means success; any other string is an error message shown to the user.
            if (ret == null)
            {
                BaseHelper.WebCloseWindow("改派成功。", "1");
            }
            else
            {
                BaseHelper.WebAlert(ret);
            }
		}
		catch (Exception ex)
		{
            BaseHelper.WebAlert(ex);
		}
	}

	private norviNia.Core.Database.DatabaseHelper _dbHelper = new norviNia.Core.Database.DatabaseHelper();
}
