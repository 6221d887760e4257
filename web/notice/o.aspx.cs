/*
 * Creates or edits a notice record and can publish it. Page_Load sends the user to not_auth.html
 * when NewAssistant.n_isInECOS is "false". On first load it sets the title and keeps the oid query
 * value in ntcOID. btnSave_Click starts a new BASENTC when oid reads as 0, or loads the existing
 * one and drops it if the access check fails. It then copies the form fields into the notice and
 * saves it. btnRelease_Click runs the save with a null sender, checks the notice again, and writes
 * a script that closes the window and refreshes the parent portal.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using norviNia.Core;
using norviNia.Core.Model;
using norviNia.Core.Utilities;
using System.Data.SqlClient;
using norviNia.Utility;
using norviNia.Web.Controls.Common;
using norviNia.Web.Common;

/// <summary>
/// 添加通知公告
/// </summary>
public partial class notice_o : norviNiaPage
{
    public string ntcOID = "0";
    public string pageTitle = "";

    protected void Page_Load(object sender, EventArgs e)
    {
        // This check runs before the IsPostBack return, so it also applies to every button
        // postback.
        if (NewAssistant.n_isInECOS == "false")
        {
            Response.Redirect("not_auth.html");
        }

        if (IsPostBack) return;

        pageTitle = "添加通知公告";
        // An oid of 0 marks a new notice, and btnSave_Click tests for that same value.
        ntcOID = Convert.ToString(RequestHelper.GetQueryString<Int32>("oid", 0));
    }

    public string htmlReceivers = null;

    protected void btnSave_Click(object sender, System.EventArgs e)
    {
        try
        {
            BASENTC ntc = null;
            if (RequestHelper.GetQueryString<Int32>("oid", 0) == 0)
            {
                ntc = new BASENTC();
                // FIELD7 is set to the current user's OID only for new notices, so an existing
                // notice keeps its value.
                ntc.FIELD7 = E5User.OID;
            }
            else 
            {
                ntc = BASENTC.GetByOID(Convert.ToDecimal(Request.QueryString["oid"]));
                // The notice is passed by ref, and a failed check nulls it, so nothing is copied
                // or saved.
                if (!PermissionHelper.CanCurrentUserAccess(ref ntc))
                {
                    ntc = null;
                }
            }
            if (!ReferenceEquals(ntc, null))
            {
                ntc.TITLE = txtTitle.Text;
                // Appending "" turns a null Text into an empty string before it is stored.
                ntc.BODY = txtBody.Text + "";
                ntc.RELEASETIME = lbRELEASETIME.Text;
                ntc.MALLEDOIDSSTR = txtReceivers.Text;
                ntc.Update();
                // 发布(sender 为 null)已有的通知时保存后不跳转, 以便执行后面的发布检查和关闭窗口
                if (!ReferenceEquals(ntc.OID, null) && (sender != null || RequestHelper.GetQueryString<Int32>("oid", 0) == 0))
                {
                    // A real Save click (non-null sender) always redirects. A release call (null
                    // sender) redirects only for a new notice. For example, releasing oid=12 skips
                    // the redirect, so btnRelease_Click can carry on.
                    Response.Redirect("n.aspx?oid=" + ntc.OID);
                }
            }
        }
        catch(Exception sbe){
            ClientScript.RegisterStartupScript(GetType(), "saveError", "alert('保存失败');", true);
        }
    }

    protected void btnRelease_Click(object sender, System.EventArgs e)
    {
        try
        {
            // The null sender stops btnSave_Click from redirecting away when the notice already
            // exists.
            btnSave_Click(null, null);
            // A new notice stops here. For a new notice the save above has already redirected to
            // n.aspx.
            if ((Request.QueryString["oid"] == "0") || Information.IsNothingOrEmptyString(Request.QueryString["oid"]))
            {
                return;
            }
            BASENTC ntc = BASENTC.GetByOID(Convert.ToDecimal(Request.QueryString["oid"]));
            if (ntc == null)
            {
                return;
            }
            if (!PermissionHelper.CanCurrentUserAccess(ref ntc))
            {
                return;
            }
        }
        catch
        {

        }
        // Any exception in the block above is swallowed, so this close-and-refresh script is still
        // written.
        string scr = "<script type=\"text/javascript\">window.close();window.parent.refreshPortal();</script>";
        Response.Write(scr);
        Response.End();
    }

    protected void btnAddAttach_Click(object sender, System.EventArgs e)
    {
    }

    protected void btnRemoveAttach_Click(object sender, System.EventArgs e)
    {
    }
}
