/*
 * Lets the user pick one performer of a workflow process and returns that performer's OID to the
 * opening window. The first load lists performers from the process trace entries, skipping
 * suspended or terminated ones; the save button writes a script that sets window.returnValue to
 * the chosen OID and closes the window.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using norviNia.Web.Business.Major;
using norviNia.Web.Business.Console;
using norviNia.Core.Meta;
using norviNia.Core.Meta.Objects;
using norviNia.Web.Business.CurWork;



public partial class CurWork_FinishNotice : System.Web.UI.Page
{
    private long
        ProcessOID;

    protected void Page_Load(object sender, EventArgs e)
    {
        // This runs on every request, postbacks included. A missing parameter gives 0, and a
        // non-numeric one throws.
        ProcessOID = Convert.ToInt64(Request.QueryString["ProcessOID"]);

        if (!IsPostBack)
        {
            var sysBizString = norviNia.Web.Common.SysBizInfo.SysBizString.Instance;

            var handler = new HandlerBll();
            var lst = handler.gettrances(ProcessOID,false);

            foreach (TraceEntry item in lst)
            {
                if (item.ActState != ActivityState.Suspended & item.ActState != ActivityState.Terminated)//应该剔除挂起，强行中止
                {
                    // FindByValue keeps one entry per performer OID, so a performer with several
                    // traces appears once, labelled from the first trace kept.
                    if (rblUser.Items.FindByValue(item.PerformerOID.ToString()) == null)
                    {
                        rblUser.Items.Add(new ListItem(UserBll.GetUserCNNameByOid(item.PerformerOID) + " 【" + PostBll.GetDepUpPathByPost(item.PerformerPostOID) + "】", item.PerformerOID.ToString()));
                    }
                }
            }
        }
    }
    protected void btnSave_Click(object sender, EventArgs e)
    {
        // With nothing selected, no script is written and the window stays open.
        if (rblUser.SelectedIndex > -1)
        {
            string js = "<SCRIPT language=\"JavaScript\">" +
            "  window.returnValue='" + rblUser.SelectedValue + "';" +
            "  window.close(); " + "</SCRIPT>";

            Response.Write(js);
        }
    }
}
