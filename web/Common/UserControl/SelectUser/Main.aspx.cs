/*
 * Lists a department's users as radio items labelled "ID【NAME】", with OID as the value. The DepOid
 * from the first request is kept in view state, so Show all can reload the list with GetAllUsers.
 * OK writes a script that sets window.returnValue to the choice and closes the window.
 */
#region

using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using norviNia.EConsole.Business;

#endregion

public partial class UserControl_SelectUser_Main : BasePage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        TipInfo.Text = "";

        if (!IsPostBack & Request["DepOid"] != null)
        {
            // Saved so that postbacks, such as btnShowAll_Click, can reuse the department id.
            SetViewState("DepOid", Request["DepOid"].ToString());

            var ubll = new UserBll();

            DataSet ds = ubll.GetUsers(long.Parse(GetViewState("DepOid")));

            int RowCount = ds.Tables[0].Rows.Count;
            DataRowCollection drc = ds.Tables[0].Rows;

            for (int i = 0; i < RowCount; i++)
            {
                var li = new ListItem(drc[i]["ID"] + "【" + drc[i]["NAME"] + "】", drc[i]["OID"].ToString());
                rbl.Items.Add(li);
            }
        }
    }

    protected void btnOk_Click(object sender, EventArgs e)
    {
        if (rbl.SelectedItem != null)
        {
            // For value 7 and text "u1【N】", Result is "7,u1【N】", followed by ",<path>" when a path
            // is given.
            var Result = rbl.SelectedValue + "," + rbl.SelectedItem.Text;

            if (Request.QueryString["path"] != null)
                Result += "," + Request.QueryString["path"];

            string rs = string.Format(
                "<SCRIPT language=\"JavaScript\">  window.returnValue='{0}';  window.close(); </SCRIPT>",
                HttpUtility.JavaScriptStringEncode(Result));
            Response.Write(rs);
        }
        else
        {
            // With no selection, an empty returnValue is passed back to the caller.
            string rs = string.Format(
                "<SCRIPT language=\"JavaScript\">  window.returnValue='';  window.close(); </SCRIPT></SCRIPT>");
            Response.Write(rs);
        }
    }

    protected void btnShowAll_Click(object sender, EventArgs e)
    {
        rbl.Items.Clear();
        var ubll = new UserBll();
        // Needs DepOid in view state from the first load; otherwise long.Parse fails.
        DataSet ds = ubll.GetAllUsers(long.Parse(GetViewState("DepOid")));

        int RowCount = ds.Tables[0].Rows.Count;
        DataRowCollection drc = ds.Tables[0].Rows;

        rbl.Items.Clear();
        for (int i = 0; i < RowCount; i++)
        {
            var li = new ListItem(drc[i]["ID"] + "【" + drc[i]["NAME"] + "】", drc[i]["OID"].ToString());
            rbl.Items.Add(li);
        }
    }
}
