/*
 * Shows a list of posts as radio buttons so the user can pick one and hand it back to the window
 * that opened this page. The first load binds posts from ActualpostBll.GetList, passing the depOid
 * query value (or -1 without it) as both arguments. btnShowAll rebinds with -1 and depOid, leaving
 * out rows whose UNDERLYINGPOSTOID is 10100. btnOk writes script that returns the choice and
 * closes the window.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using norviNia.EConsole.Entity;
using norviNia.EConsole.Business;

public partial class UserControl_SelectUpPost_Main : BasePage
{
    protected string shortName;
    protected long depoid;
    /// <summary>
    /// Stays -1 when depOid is absent; a non-numeric depOid makes long.Parse throw.
    /// </summary>
    protected long OID = -1;
    protected void Page_Load(object sender, EventArgs e)
    {
        Response.CacheControl = "no-cache";

        if (GetParaValue("depOid") != "")
        {
            this.OID = long.Parse(GetParaValue("depOid"));
        }

        //开始页面被加载时显示这个机构下的所有岗位
        if (!IsPostBack)
        {
            ActualpostBll detailBll = new ActualpostBll();
            DataSet ds = detailBll.GetList(OID, OID);
            rbl.DataSource = ds.Tables[0].DefaultView;
            rbl.DataValueField = "OID";
            rbl.DataTextField = "NAME";
            rbl.DataBind();
        }
    }
    protected void btnOk_Click(object sender, EventArgs e)
    {
        if (rbl.SelectedItem != null)
        { 
            // For example, value 5 and text "A" give "5,A", escaped to fit the single-quoted
            // literal.
            string postInfoValue = rbl.SelectedValue + "," + rbl.SelectedItem.Text;
            string js = string.Format("<SCRIPT language=\"JavaScript\">" +
            " window.returnValue='{0}'; " +
            " window.close(); </SCRIPT>", HttpUtility.JavaScriptStringEncode(postInfoValue));
            Response.Write(js);
            return;
        }

        else
        {
            string js = string.Format("<SCRIPT language=\"JavaScript\">" +
             " alert('你没有选择任何岗位') </SCRIPT>");
            Response.Write(js);
        }

    }
    protected void btnShowAll_Click(object sender, EventArgs e)
    {
        // Without depOid the click leaves the current list unchanged.
        if (GetParaValue("depOid") != "")
        {
            long depOid = long.Parse(GetParaValue("depOid"));
            ActualpostBll detailBll = new ActualpostBll();
            DataSet ds = detailBll.GetList(-1, depOid);
            DataView dv = new DataView(ds.Tables[0]);
            dv.RowFilter = string.Format("UNDERLYINGPOSTOID<>10100");
            rbl.DataSource = dv;
            rbl.DataValueField = "OID";
            rbl.DataTextField = "NAME";
            rbl.DataBind(); 
        }
    }
}
