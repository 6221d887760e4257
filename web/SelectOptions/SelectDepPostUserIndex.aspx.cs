/*
 * Reads the selector's query parameters into protected fields that the page markup can use. It
 * also picks which pages serve as the main part and the left part of the selector.
 */
using System;

using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using norviNia.Web.Common.SysBizInfo;

public partial class SelectOptions_SelectDepPostUserIndex : BasePage
{
    protected long depOid;
    protected string ExcUserOid;
    protected string depPath;
    protected string isUp;
    protected string mainUrl;
    protected string isAll;
    protected string leftUrl;
    protected string IsSessionClear;
    protected string mainUrlwithData;

    protected void Page_Load(object sender, EventArgs e)
    {
        // Makes the response expire at once.
        Response.Cache.SetExpires(DateTime.Now);
       
        // Without depOid the selector starts at OID 1.
        depOid = GetParaValue("depOid") == "" ? 1 : long.Parse(GetParaValue("depOid"));
        ExcUserOid = GetParaValue("ExcUserOid");
        depPath = GetParaValue("depPath");
        isUp = GetParaValue("isUp");
        isAll = GetParaValue("isAll");
        IsSessionClear = GetParaValue("IsSessionClear");
        // CheckType "single" chooses SelectDepPostUserSingleMain.aspx; any other value, or none,
        // gives SelectDepPostUserMain.aspx.
        if (GetParaValue("CheckType") == "single")
        {
            mainUrl = "SelectDepPostUserSingleMain.aspx";
        }
        else
        {
            mainUrl = "SelectDepPostUserMain.aspx";
        }

        // Only depPath "1" swaps the left page for DepDownAndUpPath.aspx.
        if (depPath == "1")
        {
            leftUrl = "DepDownAndUpPath.aspx";
        }
        else
        {
            leftUrl = "SelectDepPostUserLeft.aspx";
        }

    }
}
