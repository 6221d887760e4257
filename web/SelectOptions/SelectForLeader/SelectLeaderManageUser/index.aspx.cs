/*
 * Parses userOid and depOid from the request into protected fields for the page; an empty or
 * non-numeric value makes long.Parse throw.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public partial class SelectOptions_SelectForLeader_SelectLeaderManageUser_index : BasePage
{
    protected long userOid;
    protected long depOid;
    protected void Page_Load(object sender, EventArgs e)
    {
        userOid = long.Parse(GetParaValue("userOid"));
        depOid = long.Parse(GetParaValue("depOid"));
    }
}
