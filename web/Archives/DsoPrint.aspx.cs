/*
 * Builds, on each request, the source address of the embedded frame ecooffrm, which loads the
 * GenTraceList.aspx page for one process as a Word document, and also builds the dltrace.aspx link
 * kept in dlurl. ProcessOID, Title and bizoid come from the request, and the user name comes from
 * the session. A config flag decides whether the print button is shown, and OFramerOCXVersion
 * decides which of two viewer pages the frame uses.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using norviNia.Web.Common;
using norviNia.Web.Business.CurWork;
using norviNia.Web.Common.SysBizInfo;

public partial class Archives_DsoPrint : BasePage
{
    #region === 页面变量 ===
    //业务实例OID
    protected long ProcessOID;
    protected string ProcTitle;
    /// <summary>
    /// Filled in Page_Load and empty until then.
    /// </summary>
    protected string dlurl = "";

    protected string dsoToolbarsVisibility = "1";
    /// <summary>
    /// This is a CSS display value, so "none" keeps the print button hidden unless the config flag
    /// turns it on.
    /// </summary>
    protected string printbtndisplay = "none";
    #endregion

    protected void Page_Load(object sender, EventArgs e)
    {
        // Expiring now with no-cache keeps the browser from reusing an old copy of the page.
        Response.Cache.SetExpires(DateTime.Now);
        Response.Cache.SetCacheability(HttpCacheability.NoCache);

        if (NewAssistant.ParseConfigBoolean("allowprintdltrace",false))
        {
            printbtndisplay = "inline";
        }

        // long.Parse throws when ProcessOID is missing or not a valid long.
        ProcessOID = long.Parse(GetParaValue("ProcessOID"));
        ProcTitle = this.GetParaValue("Title");

        // bizoid is passed straight from the query string, while the title goes through
        // ReplaceQueryValues.
        var url = string.Format("/Archives/GenTraceList.aspx?ProcessOID={0}&Title={1}&bizoid={2}", ProcessOID, NewAssistant.ReplaceQueryValues(ProcTitle), Request.QueryString["bizoid"]);
        dlurl = string.Format("./dltrace.aspx?ProcessOID={0}&Title={1}&dt=Zw3o7JdK3jspUgf58hf&bizoid={2}", ProcessOID, NewAssistant.ReplaceQueryValues(ProcTitle), Request.QueryString["bizoid"]);

        const string str_attr = "00001";
        string str_type = "24";
        // Throws a NullReferenceException when the session has no UserCNName.
        string str_user = this.Session["UserCNName"].ToString();

        if (SysBizString.Instance.OFramerOCXVersion == null)
        {
            // Both branches send the same query, with an empty prvfun, so only the viewer page
            // path differs.
            ecooffrm.Attributes["src"] = string.Format(SysBizString.Instance.WebRootFullUrl + "/ntko/showNTKO.aspx?geturl={0}&type={1}&attr={2}&user={3}&prvfun={4}&ext=htm&fpid=Word.Document&sc=spd",
                StringUtil.ReplaceDocURLString(url), str_type, str_attr, str_user, "");
        }
        else
        {
            ecooffrm.Attributes["src"] = string.Format(SysBizString.Instance.WebRootFullUrl + "/OFramer/showOFramer.aspx?geturl={0}&type={1}&attr={2}&user={3}&prvfun={4}&ext=htm&fpid=Word.Document&sc=spd",
                 StringUtil.ReplaceDocURLString(url), str_type, str_attr, str_user, "");
        }
    }
}
