/*
 * Reads the options of a department, post and user picker page from the query string into
 * protected fields that the page markup reads. Page_Load checks the login, then sets whether
 * several entries may be chosen, whether an empty choice is allowed, and the starting department,
 * which is moved to rootdept when it lies outside it.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using norviNia.Core;
using norviNia.Core.Utility;
using norviNia.Core.Security;
using norviNia.Core.Model;
using norviNia.Core.Locale;
using norviNia.Core.ApplicationSetting;
using norviNia.Core.Globalization;
using norviNia.Core.Workflow;
using norviNia.Core.Database;
using norviNia.Core.AjaxControls;
using norviNia.ApplicationAdapters.DataBaseAdapter;

public class common_seluser_seldeptpostuser : System.Web.UI.Page
{
    protected Button btnClearSel;
    protected Button btnOK;
    protected Button btnCancel;
    protected HtmlForm form1;

    protected string frmselusers_display = "none";
    protected int noempty = 1;
    protected int multisel = 0;
    protected string _skpre = "";
    protected int useronce = 0;

    protected long initdept = 0;

    protected void Page_Load(object sender, EventArgs e)
    {
        Response.Cache.SetExpires(DateTime.Now);
        Response.Cache.SetCacheability(HttpCacheability.NoCache);
        if (NewAssistant.CurrentUserOID <= 0)
        {
            NewAssistant.ClearResponseAndShowError(Response, "请登录。");
            return;
        }
        // Prefix built from the current tick count, so each load gets its own value.
        _skpre = DateTime.Now.Ticks.ToString() + "_";
        // noempty keeps its default of 1 unless the parameter is given, because TryParse would set
        // it to 0 for a missing value.
        if (Request.QueryString["noempty"] != null && Request.QueryString["noempty"] != "")
        {
            int.TryParse(Request.QueryString["noempty"], out noempty);
        }

        // A missing or invalid multi parses to 0, which means single selection.
        int.TryParse(Request.QueryString["multi"], out multisel);
        if (multisel == 1)
        {
            frmselusers_display = "block";
            btnClearSel.Visible = true;
        }
        else
        {
            frmselusers_display = "none";
            // In single mode the clear button appears only when noempty is 0.
            btnClearSel.Visible = (noempty == 0);
        }
        int.TryParse(Request.QueryString["useronce"], out useronce);

        long.TryParse(Request.QueryString["initdept"], out initdept);
        long rootdept = 0;
        long.TryParse(Request.QueryString["rootdept"], out rootdept);
        // If initdept is not rootdept or below it, the root is used instead; if the check throws,
        // initdept stays as requested.
        if (rootdept > 0 && initdept > 0)
        {
            try
            {
                if (!PublicAssistant.IsSameOrChildDeptOfAnother(initdept, rootdept))
                    initdept = rootdept;
            }
            catch { }
        }
    }
}
