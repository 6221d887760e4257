/*
 * Builds the footer page from two base64 text resources embedded in the BizBll assembly. Each is
 * decoded at most once per process into a static cache under its own lock. The first is registered
 * as a client script block, plus a startup call to getOnlineUser after 8 seconds. The second is
 * injected as HTML into a table cell; when it is empty, the session is cleared instead. The logo
 * image is served as a web resource from the same assembly.
 */
using System;
using System.Data;
using System.IO;
using System.Text;

using norviNia.EConsole.Business;

using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

public class bottom : Base
{
    protected HiddenField hidTimerInterval;
    protected Label Label1;
    protected HyperLink hlnorvinia;
    protected HtmlForm form1;

    /// <summary>
    /// These are process-wide caches shared by all requests. Null means not yet loaded, while ""
    /// records an empty or failed load that is never retried.
    /// </summary>
    private static object _syncobj = new object();
    private static string _xhttpjs = null;
    private static object _syncobj1 = new object();
    private static string _auhtml = null;
    private string XHTTPJS
    {
        get
        {
            if (_xhttpjs == null)
            {
                lock (_syncobj)
                {
                    // This second null check stops a thread that waited on the lock from loading
                    // again after another thread has filled the cache.
                    if (_xhttpjs == null)
                    {
                        try
                        {
                            Stream xpdatastm = typeof(BizBll).Assembly.GetManifestResourceStream("norviNia.EConsole.Business.norviNia.xp.dat");

                            // Encoding.Default is the server's ANSI code page. It is used both to
                            // read the text and to turn the decoded bytes into a string.
                            StreamReader xpdatatxt = new StreamReader(xpdatastm, Encoding.Default);
                            string xpdata = xpdatatxt.ReadToEnd();
                            xpdatatxt.Close();

                            if (xpdata != null && xpdata.Length > 0)
                            {
                                _xhttpjs = Encoding.Default.GetString(Convert.FromBase64String(xpdata));
                            }
                            else
                            {
                                _xhttpjs = "";
                            }
                        }
                        catch
                        {
                            // A missing resource (a null stream makes StreamReader throw) or
                            // invalid base64 ends here and caches "".
                            _xhttpjs = "";
                        }
                    }
                }
            }
            return _xhttpjs;
        }
    }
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
                            Stream mstm = typeof(BizBll).Assembly.GetManifestResourceStream("norviNia.EConsole.Business.norviNia.aut.txt");

                            StreamReader sr = new StreamReader(mstm, Encoding.Default);
                            string txt = sr.ReadToEnd();
                            sr.Close();
                            // Unlike XHTTPJS, which checks only length, whitespace-only text
                            // counts as empty here.
                            if (txt == null || txt.Trim() == "")
                            {
                                _auhtml = "";
                            }
                            else
                            {
                                _auhtml = Encoding.Default.GetString(Convert.FromBase64String(txt));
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

    protected void Page_Load(object sender, EventArgs e)
    {
        // Passes the online-user timer interval to the client through a hidden field.
        hidTimerInterval.Value = NewAssistant.OnlineUserTimerInterval.ToString();


        // The delayed getOnlineUser call is registered only together with the script block, so
        // neither is emitted when the resource is empty.
        if (!string.IsNullOrEmpty(XHTTPJS))
        {
            this.Page.ClientScript.RegisterClientScriptBlock(typeof(Page), "jsXHTTP", string.Format(JSFormatString, XHTTPJS));

            this.Page.ClientScript.RegisterStartupScript(typeof(Page), "jsgetOnlineUser", string.Format(JSFormatString, "window.setTimeout(getOnlineUser, 8 * 1000);"));
        }

        hlnorvinia.Text = string.Format("<img src=\"{0}\" alt=\"\" style=\"border: 0px;\" >", Page.ClientScript.GetWebResourceUrl(typeof(BizBll), "norviNia.EConsole.Business.norviNia.logbar.bmp"));
        hlnorvinia.NavigateUrl = "http://www.vendor.example";
        hlnorvinia.Target = "_blank";

        // An empty or failed resource clears the whole session on every load of this page.
        if (string.IsNullOrEmpty(AUHTML))
        {
            Session.Clear();
        }
        else
        {
            // Writes the text into the second cell of the first row of the first table, wrapped in
            // a try/catch. Only double quotes are escaped for the JavaScript string literal.
            this.Page.ClientScript.RegisterStartupScript(typeof(Page), "jsAUHTML", string.Format(NewAssistant.JSFormatStringWithinTryCatch, string.Format("document.all.tags(\"TABLE\")[0].rows(0).cells(1).innerHTML = \"{0}\";", AUHTML.Replace("\"", "\\\""))));
        }
    }
}
