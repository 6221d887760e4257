/*
 * Shows a notice and marks it read while it still counts as new. Page_Load sets the title label
 * and, on first load, ends the request with an alert unless the user has item permission 4. A raw
 * request body with no "hd" form field and action=nocomment holds "oid=…&key=…" values. That path
 * marks the notice read and writes a script that closes the window. Any other request takes oid
 * and key from the query string, marks the notice read the same way and fills pageTitle, cntUrl
 * and cntHtml. A notice counts as new when its age in whole days is at most NOTICENEWDAYS from
 * TB_GLOBALSETTING. That setting is looked up for the key first and falls back to the ROOT row.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.IO;
using norviNia.Core.Utilities;
using norviNia.Core;
using System.Data.SqlClient;

public partial class notice_r : norviNiaPage
{
    public string pageTitle;
    /// <summary>
    /// This holds either a script that points frame cntfrm at cntUrl, or the notice body with % and
    /// carriage returns escaped.
    /// </summary>
    public string cntHtml = "";
    public bool openLastAttach = false;
    public string cntUrl = "";
    public string attachHtml = "";
    public string ntcOID = "0";
    /// <summary>
    /// A shared buffer for the scripts written before the response ends.
    /// </summary>
    public string scr = "";

    protected void Page_Load(object sender, EventArgs e)
    {
        // This runs on every request, postbacks included, because it comes before the IsPostBack
        // return.
        SetTitleContent(ref lbTitle);

        if (IsPostBack) return;

        pageTitle = "通知公告详情";
        if (NewAssistant.n_isInECOS == "false")
        {
            pageTitle = "查看通知公告";
        }

        //确定是否有公告的权限 OID=4
        if(!PermissionHelper.HasItemPermission("OID", 4))
        {
            scr = "<script type=\"text/javascript\">alert('您不属于通知公告管理人员,无权发布通知公告');window.history.go(-1);</script>";
            Response.Write(scr);
            // Response.End stops the page here, so no notice is loaded or marked.
            Response.End();
        }

        BASENTC ntc = null;
        DataTable dtweb = null;
        DataRow[] _rs = null;
        DataRow[] _rs1 = null;
        string cntHtml_dest = "";
        int isnew = 0, ndays = 0;
        // The number of seconds in a day (24*60*60), used to turn the notice's age into days.
        double n = 86400.0d;
        Decimal dOID;
        // The body path is taken only when a body exists and no "hd" field was posted; otherwise
        // oid and key come from the query string.
        if ((Request.InputStream.Length > 0) && (ReferenceEquals(Request.Form["hd"], null)))
        {
            using (StreamReader _sr = new StreamReader(Request.InputStream))
            {
                string postdata = _sr.ReadToEnd();
                _sr.Close();
                // A body with any other action is read and ignored, and the page renders with its
                // default fields.
                if (Request.Params["action"] == "nocomment")
                {
                    // The body must give oid first and key second. For example, "oid=15&key=abc"
                    // gives ntcOID "15" and key "abc". The values are not URL-decoded.
                    string[] _d = postdata.Split('&');
                    if (_d.Length > 1)
                    {
                        try
                        {
                            ntcOID = _d[0].Replace("oid=", "").Trim();
                            if( !Information.IsDecimal(ntcOID) )
                            {
                                scr = "<script type=\"text/javascript\">alert('毋须提交');window.close();</script>";
                                Response.Write(scr);
                                Response.End();
                            }
                            else
                            {
                                dOID = Information.intval(ntcOID);
                                ntc = BASENTC.GetByOID(dOID);
                                if (ntc != null)
                                {
                                    // A notice that is already read skips the settings lookup
                                    // entirely.
                                    if (ntc.READ != 1)
                                    {
                                        string key = _d[1].Replace("key=", "").Trim();
                                        // Unlike the query-string path, this query also requires
                                        // FIELD3='R41'.
                                        dtweb = DBMgr.GetDataTable("SELECT * FROM TB_GLOBALSETTING WHERE FIELD1='NOTICENEWDAYS' AND FIELD2='ROOT' AND FIELD3='R41'");
                                        if (dtweb.Rows.Count > 0)
                                        {
                                            // With no settings rows, _rs stays null, so isnew and
                                            // ndays both stay 0. Since 0 <= 0, the notice is still
                                            // marked read.
                                            _rs = dtweb.Select("FIELD1='NOTICENEWDAYS'");
                                        }
                                        if (_rs != null && _rs.Length > 0)
                                        {
                                            // A row for this exact key wins. Single quotes are
                                            // doubled to fit DataTable.Select filter syntax.
                                            _rs1 = dtweb.Select("FIELD1='NOTICENEWDAYS' AND FIELD4='" + key.Replace("'", "''") + "'");
                                            if (_rs1.Length > 0) {
                                                ndays = Information.intval(_rs1[0]["VALUE1"].ToString());
                                            }
                                            else {
                                                // If neither the key row nor the ROOT row exists,
                                                // ndays stays 0.
                                                _rs1 = dtweb.Select("FIELD1='NOTICENEWDAYS' AND FIELD4='ROOT'");
                                                if (_rs1.Length > 0) {
                                                    ndays = Information.intval(_rs1[0]["VALUE1"].ToString());
                                                }
                                            }
                                            isnew = 0;
                                            if (ntc.CREATETIME != null)
                                            {
                                                TimeSpan ts = DateTime.Now.Subtract(ntc.CREATETIME_DT);
                                                double totalin = ts.TotalSeconds;
                                                double day = totalin / n;
                                                // Convert.ToInt32 rounds to the nearest whole
                                                // number, with halves going to the even number. With
                                                // ndays 3, a notice 3.4 days old gives 3 and is
                                                // marked read, while one 3.6 days old gives 4 and is
                                                // not.
                                                int days = Convert.ToInt32(day);
                                                isnew = days;
                                            }
                                            else
                                            {
                                                // With no creation time, isnew is set to ndays + 1,
                                                // so the notice is never marked read.
                                                isnew = ndays;
                                                isnew = isnew + 1;
                                            }
                                        }
                                        if (isnew <= ndays)
                                        {
                                            ntc.READ = 1;
                                            ntc.Update(true);
                                        }
                                    }
                                }
                                // The window is closed whether or not the notice was found or
                                // updated.
                                scr = "<script type=\"text/javascript\">window.close();</script>";
                                Response.Write(scr);
                                Response.End();
                            }
                        }
                        catch {
                            scr = "<script type=\"text/javascript\">window.close();</script>";
                            Response.Write(scr);
                            Response.End();
                        }
                    }
                    else {
                        scr = "<script type=\"text/javascript\">window.close();</script>";
                        Response.Write(scr);
                        Response.End();
                    }
                }
            }
        }
        else
        {
            object oidstr = Request.QueryString["oid"];
            string key = Convert.ToString(Request.QueryString["key"]);
            // A missing or non-decimal oid, or an empty key, ends the response with nothing
            // rendered.
            if (Information.IsNothing(oidstr) || !Information.IsDecimal(oidstr) || Information.IsNothingOrEmptyString(key))
            {
                Response.End();
            }
            else
            {
                ntcOID = Convert.ToString(oidstr);
                // IsDecimal was checked above, so this parse is expected to succeed.
                dOID = Decimal.Parse(ntcOID);
                ntc = BASENTC.GetByOID(dOID);

                try
                {
                    if (!ReferenceEquals(ntc, null))
                    {
                        if (!key.ToLower().StartsWith("u_"))
                        {
                            // The key is given a "u_" prefix, so "42" becomes "u_42". The check
                            // ignores case, so "U_42" is left as it is.
                            key = "u_" + key;
                        }
                        // This lookup has no FIELD3 filter, so it matches more rows than the body
                        // path's query.
                        dtweb = DBMgr.GetDataTable("SELECT * FROM TB_GLOBALSETTING WHERE FIELD1='NOTICENEWDAYS' AND FIELD2='ROOT'");
                        if (dtweb.Rows.Count > 0)
                        {
                            _rs = dtweb.Select("FIELD1='NOTICENEWDAYS'");
                        }
                        if (_rs != null && _rs.Length > 0)
                        {
                            _rs1 = dtweb.Select("FIELD1='NOTICENEWDAYS' AND FIELD4='" + key.Replace("'", "''") + "'");
                            if (_rs1.Length > 0)
                            {
                                ndays = Information.intval(_rs1[0]["VALUE1"].ToString());
                            }
                            else {
                                _rs1 = dtweb.Select("FIELD1='NOTICENEWDAYS' AND FIELD4='ROOT'");
                                if (_rs1.Length > 0)
                                {
                                    ndays = Information.intval(_rs1[0]["VALUE1"].ToString());
                                }
                            }
                            isnew = 0;
                            if (ntc.CREATETIME != null)
                            {
                                TimeSpan ts = DateTime.Now.Subtract(ntc.CREATETIME_DT);
                                double totalin = ts.TotalSeconds;
                                double day = totalin / n;
                                int days = Convert.ToInt32(day);
                                isnew = days;
                            }
                            else
                            {
                                isnew = ndays;
                                isnew = isnew + 1;
                            }
                        }
                        // There is no READ check here, so every view within the window saves the
                        // notice again.
                        if (isnew <= ndays)
                        {
                            ntc.READ = 1;
                            ntc.Update(true);
                        }
                        pageTitle += ":" + ntc.TITLE;
                        openLastAttach = true;
                        // The key is URL-encoded, but ATTACH_DEST is appended unchanged.
                        cntUrl = "/dm/dc/cm.aspx?d=hl&key=" + HttpUtility.UrlEncode(key) + "&e=" + ntc.ATTACH_DEST;
                        if (ReferenceEquals(ntc.BODY, null) || ntc.BODY.Length == 0)
                        {
                            // An empty body makes the frame load cntUrl instead, and only when
                            // cntfrm exists in the page.
                            cntHtml = "<script type=\"text/javascript\">if(cntfrm) cntfrm.src=\"" + HttpUtility.JavaScriptStringEncode(cntUrl) + "\";</script>";
                        }
                        else {
                            cntHtml_dest = ntc.BODY;
                            // % is escaped before \r, so the %0D added for a carriage return is
                            // not escaped again. For example, "50%\r" becomes "50%25%0D".
                            cntHtml = cntHtml_dest.Replace("%", "%25").Replace("\r", "%0D");
                        }
                    }
                    else
                    {
                        // An unknown oid ends the response with nothing rendered.
                        Response.End();
                        return;
                    }
                }
                catch(Exception ero)
                {
                    // Any failure while loading or marking the notice also ends the response with
                    // nothing rendered.
                    Response.End();
                    return;
                }
            }
        }
    }
}
