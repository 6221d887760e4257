/*
 * Picks the inner page for a department picker from CheckType: "single" and "Muti" load the single
 * or multi pages with ExcUserOid=-1, and "DepUser" passes the caller's ExcUserOid on, URL-encoded.
 * Any other CheckType leaves mainUrl null.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using norviNia.Core;
      

public partial class SelectOptions_SelectWorkFlowDepIndex : BasePage
{
    protected long depOid;
    protected string mainUrl;
   
    protected void Page_Load(object sender, EventArgs e)
    {
        Response.CacheControl = "no-cache";

        // A missing ExcUserOid stays null, and the concatenation below then adds nothing after
        // "ExcUserOid=".
        string excIds = Request.QueryString["ExcUserOid"];

        // An empty depOid defaults to 1, as in the plain department index.
        depOid = GetParaValue("depOid")==""?1:long.Parse(GetParaValue("depOid"));

        if (GetParaValue("CheckType") == "single")
        {
            mainUrl = "SelectSingleDep.aspx?ExcUserOid=-1";
        }
        else if (GetParaValue("CheckType") == "Muti")
        {
            mainUrl = "SelectMutiDep.aspx?ExcUserOid=-1";
        }
        else if (GetParaValue("CheckType") == "DepUser")
        {
            mainUrl = "SelectDepPostUserSingleMain.aspx?ExcUserOid=" + HttpUtility.UrlEncode(excIds);
        }


    }
}
