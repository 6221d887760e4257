/*
 * Reads the request to pick a starting department and the inner page to load: the single-choice
 * page when CheckType is "single", the multi-choice page for any other value.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using norviNia.Core;

public partial class SelectOptions_SelectDepIndex : BasePage
{
    protected long depOid;
    protected string mainUrl;

    protected void Page_Load(object sender, EventArgs e)
    {
        Response.CacheControl = "no-cache";
        // An empty depOid falls back to 1; any other text goes to long.Parse, which throws if it
        // is not a whole number.
        depOid = GetParaValue("depOid") == "" ? 1 : long.Parse(GetParaValue("depOid"));

        if (GetParaValue("CheckType") == "single")
        {
            mainUrl = "SelectSingleDep.aspx";
        }
        else
        {
            mainUrl = "SelectMutiDep.aspx";
        }
    }
}
