/*
 * Prepares a user selection page after checking that a user is logged in. It creates a fresh
 * session key prefix on every load and reads the noempty and multi query values. These decide
 * whether the selected-users frame and the clear button are shown.
 */
using System;

public partial class Common_seluser_seldeptpostuser : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    #region 成员

    //是否允许多选
    protected int multisel = 0;
    protected string frmselusers_display = "none";
    protected int noempty = 1;
    protected string _skpre;

    #endregion

    protected void Page_Load(object sender, System.EventArgs e)
    {
        Response.Cache.SetExpires(System.DateTime.Now);
        Response.Cache.SetCacheability(System.Web.HttpCacheability.NoCache);

        if (NewAssistant.CurrentUserOID <= 0)
        {
            NewAssistant.ClearResponseAndShowError(Response, "请登录。");
            return;
        }
        // Built from the current tick count, so each load gets a different prefix.
        _skpre = DateTime.Now.Ticks + "_";
        // 取否为空
        if (Request.QueryString["noempty"] != null && Request.QueryString["noempty"] != "")
        {
            int.TryParse(Request.QueryString["noempty"], out noempty);
        }

        // 是否多选
        int.TryParse(Request.QueryString["multi"], out multisel);
        // 根据引入参数确定其他工作任务
        if (multisel == 1)
        {
            frmselusers_display = "block";
            btnClearSel.Visible = true;
        }
        else
        {
            frmselusers_display = "none";
            // In single-select mode the selection can be cleared only when noempty is 0; its
            // default of 1 hides the button.
            btnClearSel.Visible = noempty == 0;
        }
    }
}
