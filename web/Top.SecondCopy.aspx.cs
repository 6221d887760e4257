/*
 * Sets up the console's top frame: it fills display strings for the user and post, picks the home
 * frame URL by role, and registers client scripts. An embedded Base64 resource supplies a script
 * block, decoded once into a static cache behind a lock; when it yields nothing, a null xmlHttp
 * declaration is registered under the same key instead. A query value of action=mod, the value the
 * login page adds to its index URL when the password equals the login ID, opens a password change
 * page.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using norviNia.EConsole.Business;
using norviNia.EConsole.Entity;

public class Top : BasePage
{
    protected System.Web.UI.HtmlControls.HtmlHead Head1;
    protected System.Web.UI.WebControls.HiddenField hidTimerInterval;
    protected System.Web.UI.HtmlControls.HtmlForm form1;
    protected string homeUrl;
    protected string UserNameCn;
    protected string PostName;
    protected string toptitletdbkurl;
    protected string toprighttdbkurl;
    protected string lockhlDisplay = "inline";

    protected void Page_Load(object sender, EventArgs e)
    {
        // The markup's lockhlDisplay style switches from inline to none when NewAssistant.isInECOS
        // is true.
        if (NewAssistant.isInECOS)
        {
            lockhlDisplay = "none";
        }
        this.hidTimerInterval.Value = NewAssistant.OnlineUserTimerInterval.ToString();
        toptitletdbkurl = this.Page.ClientScript.GetWebResourceUrl(typeof(BizBll), "norviNia.EConsole.Business.norviNia.title.jpg");
        toprighttdbkurl = this.Page.ClientScript.GetWebResourceUrl(typeof(BizBll), "norviNia.EConsole.Business.norviNia.right.jpg");
        // Either way a block is registered under the jsXHTTP key, so at least an xmlHttp variable
        // set to null is declared.
        if (String.IsNullOrEmpty(XHTTPJS))
        {
            this.Page.ClientScript.RegisterClientScriptBlock(typeof(System.Web.UI.Page), "jsXHTTP", String.Format(JSFormatString, "var xmlHttp = null;"));
        }
        else
        {
            this.Page.ClientScript.RegisterClientScriptBlock(typeof(System.Web.UI.Page), "jsXHTTP", String.Format(JSFormatString, XHTTPJS));
        }
        // The periodic update is scheduled two seconds after load, except in custom browse mode.
        if (this.InCustomBrowse != 1)
        {
            this.Page.ClientScript.RegisterStartupScript(typeof(System.Web.UI.Page), "jsupdateMe", String.Format(JSFormatString, "window.setTimeout(updateMe, 2 * 1000);"));
        }
        UserNameCn = GetParaValue("UserNameCn");
        // A post name is shown only when a PostOid value exists; long.Parse throws for a
        // non-numeric value, and the name passes through CutString with 20 before being bracketed.
        if (GetParaValue("PostOid") != "")
        {
            ActualpostBll apbll = new ActualpostBll();
            string aptext = apbll.GetModel(long.Parse(GetParaValue("PostOid"))).Name;
            PostName = "【" + CutString(aptext, 20) + "】";
        }
        // Role S, which the login page sets for the system administrator, opens the SysAdmin
        // frame; any other value, including empty, falls to DepAdmin.
        if (GetParaValue("Role") == "S")
        {

            homeUrl = "SysAdmin/Frame.aspx";
        }
        else
        {
            homeUrl = "DepAdmin/Frame.aspx";
        }
        // Custom browse mode opens ChgPass.aspx directly; otherwise pass.aspx is opened through
        // openWin.
        if (Request.QueryString["action"] != null && Request.QueryString["action"].ToString() == "mod")
        {
            if (GetParaValue("Incustombrowse") == "1")
            {
                this.RegisterClientScript("window.open(\"../ChgPass.aspx\")");
            }
            else
            {
                this.RegisterClientScript("openWin('../pass.aspx','更改密码','1,4',0)", "", true);
            }
        }

    }

    /// <summary>
    /// Reads the xp.dat resource once, Base64-decodes it with the default encoding and caches the
    /// text for all requests. An empty resource, or any read or decode failure, caches an empty
    /// string, so the load is not retried.
    /// </summary>
    private string XHTTPJS
    {
        get
        {
            if (_xhttpjs == null)
            {
                // The second null check inside the lock keeps two threads from both loading the
                // resource.
                lock (_syncobj)
                {
                    if (_xhttpjs == null)
                    {
                        try
                        {
                            System.IO.Stream stm = typeof(BizBll).Assembly.GetManifestResourceStream("norviNia.EConsole.Business.norviNia.xp.dat");
                            System.IO.StreamReader sr = new System.IO.StreamReader(stm, System.Text.Encoding.Default);
                            string t = sr.ReadToEnd();
                            sr.Close();
                            if (t != null && t.Length > 0)
                            {
                                _xhttpjs = System.Text.Encoding.Default.GetString(Convert.FromBase64String(t));
                            }
                            else
                            {
                                _xhttpjs = "";
                            }
                        }
                        catch
                        {
                            _xhttpjs = "";
                        }
                    }
                }
            }
            return _xhttpjs;
        }
    }

    private static object _syncobj = new object();
    private static string _xhttpjs = null;
}
