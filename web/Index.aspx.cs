/*
 * Serves the main page after login. A session that came in through an external link gets an error
 * and nothing else. A session without a user id or name is redirected to Login.aspx. Otherwise the
 * page loads the user's name, the action query value and the dialog flag, then checks for reminder
 * memos. When any reminder exists, Showremind registers a script that opens TipInfo.aspx in a
 * popup.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using norviNia.Web.Business.PersonalAssistant;
using System.Data;

public partial class Index : BasePage
{
    protected long userOid;
    protected string action;
    protected string UserNameCn;
    protected bool alowdlg;

    protected void Page_Load(object sender, EventArgs e)
    {
        //如果是以扩展url方式登录，不能进行任何业务操作
        if (NewAssistant.IsLoginFromExtLinks)
        {
            NewAssistant.ClearResponseAndShowError(Response, "外部链接登录中，请先处理外部链接所导航的页面。");
            return;
        }

        if (Session["UserOid"] == null || Session["UserCNName"] == null )
        {
            Response.Redirect("Login.aspx");
        }
        else
        {
            UserNameCn = Session["UserCNName"].ToString();
            action = Request.QueryString["action"];
            // A missing action is stored as an empty string, so later uses never see null.
            if (action == null)
                action = "";
            userOid = long.Parse(Session["UserOid"].ToString());
            try
            {
                // alowdlg is true only when the allowdialog value renders as "1"; any exception
                // from the query or conversion is swallowed and leaves it at its default false.
                alowdlg = (new norviNia.Core.Database.DatabaseHelper().ExecuteScalar(string.Format("select allowdialog from eng_user where oid = {0}", userOid)).ToString()) == "1";
            }
            catch
            {

            }
            Showremind();
        }
    }
    protected void Showremind()
    {
        PersonalMemoBll bll = new PersonalMemoBll();
        DataTable list = bll.GetRemindMemoListOnLogin(userOid);
        if (list != null && list.Rows.Count > 0)
        {
            RegisterClientScript("openwindow('TipInfo.aspx','','600','400')");
        }
    }
}
