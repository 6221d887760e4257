/*
 * Builds a page that, unless the login came from external links, stores a timer interval in a
 * hidden field, registers one of two embedded scripts with a timed start, sets up a logo link, and
 * then either puts embedded HTML into a table cell or clears the session. The two scripts and the
 * HTML come from Base64 manifest resources in the assembly of LoginInfoBll. Each is decoded once
 * per application domain into a static field guarded by its own lock object. NewAssistant.isInECOS
 * picks which script is used, and an empty decoded value skips the registration that depends on
 * it.
 */
using System;
using System.IO;
using System.Text;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using norviNia.Web.DataEntity;
using norviNia.Web.Business;
using norviNia.Core;
using System.Resources;
using norviNia.Utility;

public class Bottom : BasePage
{
    protected HtmlHead Head1;
    protected HiddenField hidTimerInterval;
    protected Label lblUserCount;
    protected HyperLink hlnorvinia;
    protected HtmlForm form1;

    /// <summary>
    /// Each lock guards one cached string. Null means not loaded yet. An empty string means the
    /// load failed or the resource was empty, and that result is cached too, so a failure is never
    /// retried.
    /// </summary>
    private static object _syncobj = new object();
    private static string _xhttpjs = null;
    private static object _syncobj2 = new object();
    private static string _xhttpjs2 = null;
    private static object _syncobj1 = new object();
    private static string _auhtml = null;

    protected void Page_Load(object sender, EventArgs e)
    {
        // Requests flagged as coming from external links get the error response and none of the
        // setup below.
        if (NewAssistant.IsLoginFromExtLinks)
        {
            NewAssistant.ClearResponseAndShowError(Response, null);
            return;
        }
        // The hidden field carries the interval to the client side of the page.
        hidTimerInterval.Value = NewAssistant.OnlineUserTimerInterval.ToString();
        if (NewAssistant.isInECOS)
        {
            // Both branches register under the same keys, so at most one script and one timer are
            // registered per page. Each timeout call expects a function of the given name to exist
            // in the page.
            if (!string.IsNullOrEmpty(this.XHTTPJS))
            {
                Page.ClientScript.RegisterClientScriptBlock(typeof(Page), "jsXHTTP", string.Format(base.JSFormatString, XHTTPJS));
                // setTimeout takes milliseconds, so 8 * 1000 waits eight seconds; the other
                // branch's 2 * 1000 waits two.
                Page.ClientScript.RegisterStartupScript(typeof(Page), "jsgetOnlineUser", string.Format(base.JSFormatString, "window.setTimeout(getOnlineUser, 8 * 1000);"));
            }
        }
        else if (!string.IsNullOrEmpty(this.XHTTPJS2))
        {
            Page.ClientScript.RegisterClientScriptBlock(typeof(Page), "jsXHTTP", string.Format(base.JSFormatString, XHTTPJS2));
            Page.ClientScript.RegisterStartupScript(typeof(Page), "jsgetOnlineUser", string.Format(base.JSFormatString, "window.setTimeout(updinout, 2 * 1000);"));
        }

        // The image URL points to a bitmap embedded in the LoginInfoBll assembly and served
        // through the web-resource handler.
        this.hlnorvinia.Text = string.Format("<img src=\"{0}\" alt=\"\" style=\"border: 0px;\" >", Page.ClientScript.GetWebResourceUrl(typeof(LoginInfoBll), "norviNia.Web.Business.norviNia.logbar.bmp"));
        this.hlnorvinia.NavigateUrl = @"http://www.product-vendor.example";
        this.hlnorvinia.Target = "_blank";
        // When the embedded HTML is empty or failed to load, the session is cleared instead of
        // injecting anything.
        if (string.IsNullOrEmpty(this.AUHTML))
        {
            Session.Clear();
        }
        else
        {
            // Double quotes are backslash-escaped so the HTML fits inside a JavaScript string
            // literal; for example a"b becomes a\"b. The script targets the second cell of the
            // first row of the first table and runs inside the try/catch format string.
            Page.ClientScript.RegisterStartupScript(typeof(Page), "jsAUHTML", string.Format(NewAssistant.JSFormatStringWithinTryCatch, string.Format("document.all.tags(\"TABLE\")[0].rows(0).cells(1).innerHTML = \"{0}\";", this.AUHTML.Replace("\"", "\\\""))));
        }
        
    }

    /// <summary>
    /// Loads lazily with double-checked locking. The outer null test skips the lock once the value
    /// is cached, and the inner test stops a thread that waited on the lock from loading a second
    /// time.
    /// </summary>
    private string XHTTPJS
    {
        get
        {
            if (_xhttpjs == null)
            {
                lock (_syncobj)
                {
                    if (_xhttpjs == null)
                    {
                        try
                        {
                            // A missing resource yields a null stream, which makes the
                            // StreamReader constructor throw; the catch turns that into an empty
                            // cached value.
                            Stream s1 = typeof(LoginInfoBll).Assembly.GetManifestResourceStream(@"norviNia.Web.Business.norviNia.xp.dat");
                            StreamReader r1 = new StreamReader(s1, Encoding.Default);
                            string t1 = r1.ReadToEnd();
                            r1.Close();
                            if (t1 != null && t1.Length > 0)
                            {
                                // The resource text is Base64, and its decoded bytes are turned
                                // back into text with the system default code page.
                                _xhttpjs = Encoding.Default.GetString(Convert.FromBase64String(t1));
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
    /// <summary>
    /// Same loading pattern as XHTTPJS, with a different resource, lock and cache field.
    /// </summary>
    private string XHTTPJS2
    {
        get
        {
            if (_xhttpjs2 == null)
            {
                lock (_syncobj2)
                {
                    if (_xhttpjs2 == null)
                    {
                        try
                        {
                            Stream s1 = typeof(LoginInfoBll).Assembly.GetManifestResourceStream(@"norviNia.Web.Business.norviNia.xp2.dat");
                            StreamReader r1 = new StreamReader(s1, Encoding.Default);
                            string t1 = r1.ReadToEnd();
                            r1.Close();
                            if (t1 != null && t1.Length > 0)
                            {
                                _xhttpjs2 = Encoding.Default.GetString(Convert.FromBase64String(t1));
                            }
                            else
                            {
                                _xhttpjs2 = "";
                            }
                        }
                        catch
                        {
                            _xhttpjs2 = "";
                        }
                    }
                }
            }
            return _xhttpjs2;
        }
    }
    /// <summary>
    /// Unlike the two script properties, this one treats whitespace-only content as empty because
    /// the text is trimmed before the test. Non-empty text with surrounding whitespace still
    /// decodes, since Convert.FromBase64String ignores whitespace.
    /// </summary>
    private string AUHTML
    {
        get
        {
            if (_auhtml == null)
            {
                lock (_syncobj1)
                {
                    if (_auhtml == null)
                    {
                        try
                        {
                            Stream s1 = typeof(LoginInfoBll).Assembly.GetManifestResourceStream(@"norviNia.Web.Business.norviNia.aut.txt");
                            StreamReader r1 = new StreamReader(s1, Encoding.Default);
                            string t1 = r1.ReadToEnd();
                            r1.Close();
                            if (t1 == null || t1.Trim() == "")
                            {
                                _auhtml = "";
                            }
                            else
                            {
                                _auhtml = Encoding.Default.GetString(Convert.FromBase64String(t1));
                            }
                        }
                        catch
                        {
                            _auhtml = "";
                        }
                    }
                }
            }
            return _auhtml;
        }
    }

    /// <summary>
    /// These hide the base members and cast the context's profile and application instance to
    /// concrete types.
    /// </summary>
    protected new System.Web.Profile.DefaultProfile Profile
    {
        get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
    }
    protected new ASP.global_asax ApplicationInstance
    {
        get { return (ASP.global_asax)this.Context.ApplicationInstance; }
    }
}
