/*
 * Acts as a small command endpoint: Page_Load takes "cmd" from the query string, or from the
 * parsed form on a POST, runs one exec_ handler and writes the handler's string back as the
 * response text. Most handlers answer "1" plus data on success and "0" plus the exception message
 * on failure. The user multi-select commands share state across requests through a
 * List<selectedUserPost> kept in Session under the client-supplied "_sk" prefix followed by
 * "seluserposts". Init must run first to create that entry, because add and remove change nothing
 * when it is absent, and clear and clearsessions empty or drop it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using System.Text;
using norviNia.Core;

public partial class Common_utl : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
	    /// <summary>
	    /// Created fresh in Page_Load before any handler runs; initusermultisel needs it for its
	    /// name and department lookups.
	    /// </summary>
	    private norviNia.Core.Database.DatabaseHelper _dbHelper;

	    /// <summary>
	    /// 通用功能：实用工具。
	    /// </summary>
	    protected void Page_Load(object sender, EventArgs e)
	    {
	        // Expiring the response at once and disabling caching stops a browser or proxy from
	        // reusing an earlier answer for the same cmd URL.
	        Response.Cache.SetExpires(DateTime.Now); //超时
	        Response.Cache.SetCacheability(HttpCacheability.NoCache);  //缓存
	
	        try
	        {
	            _dbHelper = new norviNia.Core.Database.DatabaseHelper();
	
	            // Appending "" turns a missing parameter (null) into an empty string, so Trim
	            // cannot throw.
	            string cmd = Request.QueryString["cmd"] + "";
	            cmd = cmd.Trim();
	            // On a POST, a "cmd" field in the form overrides the query-string value.
	            if (Request.HttpMethod.ToUpper() == "POST")
	            {
	                // formValues is filled only here, so handlers that read it see an empty
	                // dictionary on a GET request.
	                formValues = NewAssistant.GetFormValuesInHttpRequest(this.Request, System.Text.Encoding.UTF8);
	                if (formValues.ContainsKey("cmd"))
	                {
	                    cmd = formValues["cmd"] + "";
	                    cmd = cmd.Trim();
	                }
	            }
	
	            string s = "";
	            // Commands run only when CurrentUserOID is positive; otherwise the response text
	            // is empty.
	            if (NewAssistant.CurrentUserOID > 0 && cmd.Length > 0)
	            {
	                switch (cmd)
	                {
	                    case "checksubdept":
	                        s = exec_checksubdept();
	                        break;
	                    case "initusermultisel":
	                        s = exec_initusermultisel();
	                        break;
	                    case "addusermultisel":
	                        s = exec_addusermultisel();
	                        break;
	                    case "removeusermultisel":
	                        s = exec_removeusermultisel();
	                        break;
	                    case "clearusermultisel":
	                        s = exec_clearusermultisel();
	                        break;
	                    case "translatepostusers":
	                        s = exec_translatepostusers();
	                        break;
	                    case "clearsessions":
	                        s = exec_clearsessions();
	                        break;
	                    case "regrequest":
	                        // Registers the one-shot request a work page checks (regRequest{oid}{source}: main.aspx, smain.aspx, wkagent.aspx).
	                        Session["regRequest" + Request.QueryString["sk"]] = DateTime.Now;
	                        s = "1";
	                        break;
	                    // An unknown command also leaves s empty, so the client gets an empty
	                    // body.
	                    default:
	                        break;
	                }
	            }
	
	            // Runs inside the try, so if parsing or a handler throws past its own catch, no
	            // response text is written.
	            NewAssistant.SetResponseText(this.Response, s);
	        }
	        catch (System.Threading.ThreadAbortException)
	        {
	        }
	        catch
	        {
	        }
	    }
	
	    /// <summary>
	    /// Starts empty rather than null so that handlers reached by GET can call ContainsKey
	    /// safely.
	    /// </summary>
	    Dictionary<string, string> formValues = new Dictionary<string, string>();
	
	    /// <summary>
	    /// 检查子部门。
	    /// </summary>
	    private string exec_checksubdept()
	    {
	        string s = "";
	        try
	        {
	            // Answers "1" when suboid is poid itself or lies under it, otherwise "0".
	            long poid = 0, suboid = 0;
	            bool nopoidstr0 = false;
	            // A missing or non-numeric value leaves the id at 0, which the next check turns
	            // into "0".
	            long.TryParse(Request.QueryString["poid"], out poid);
	            long.TryParse(Request.QueryString["suboid"], out suboid);
	            nopoidstr0 = Request.QueryString["nopoid"] == "1";
	            if (poid <= 0 || suboid <= 0)
	            {
	                s = "0";
	            }
	            else if (poid == suboid)
	            {
	                // With nopoid=1 a department does not count as its own child; for example
	                // poid=5, suboid=5 gives "0", while without nopoid it gives "1".
	                s = nopoidstr0 ? "0" : "1";
	            }
	            else if(poid == norviNia.Core.PublicAssistant.RootDeptOID)
	            {
	                s = "1";
	            }
	            else if(norviNia.Core.PublicAssistant.IsSameOrChildDeptOfAnother(suboid, poid))
	            {
	                s = "1";
	            }
	            else
	            {
	                s = "0";
	            }
	        }
	        catch (System.Threading.ThreadAbortException) { }
	        catch(Exception ex) { s = "0" + ex.Message; }
	        // On an exception the result is "0" followed by the message, so callers should test
	        // only the first character.
	        return s;
	    }
	
	    private string exec_initusermultisel()
	    {
	        string s = "";
	        try
	        {
	            string skpre = "";
	            string allselstr = "";
	            if (formValues.ContainsKey("_sk")) { skpre = formValues["_sk"]; }
	            skpre = skpre.Trim();
	            if (formValues.ContainsKey("selusers")) { allselstr = formValues["selusers"]; }
	
	            // setprop defaults to true when the field is absent; when present, only "1" turns
	            // name filling on.
	            List<selectedUserPost> ssps = initusermultisel(skpre, allselstr, !formValues.ContainsKey("setprop") || formValues["setprop"] == "1");
	            long postDeptOID0 = norviNia.Core.PublicAssistant.RootDeptOID;  //当公司用户
	            if (ssps.Count > 0) { postDeptOID0 = ssps[0].postDeptOID; }
	            // Returns "1" followed by the first entry's department id, or the root id when the
	            // list is empty; a first entry in department 37 gives "137".
	            s = "1" + postDeptOID0;
	        }
	        catch (System.Threading.ThreadAbortException) { }
	        catch (Exception ex) { s = "0" + ex.Message; }
	        return s;
	    }
	
	    /// <summary>
	    /// Parses the selection string and stores the list in Session under the prefix, even when
	    /// it is empty or setprop is false, before the names are filled in.
	    /// </summary>
	    private List<selectedUserPost> initusermultisel(string skpre, string allselstr, bool setprop)
	    {
	        List<selectedUserPost> ssps = selectedUserPost.createListBySelString(allselstr);
	        Session[skpre + "seluserposts"] = ssps;
	        if (ssps.Count == 0 || !setprop) { return ssps; }
	
	        // These per-call caches mean each distinct user, post or department id is looked up
	        // only once, even if it appears in many entries.
	        Dictionary<long, string> uidNames = new Dictionary<long, string>();
	        Dictionary<long, string> pidNames = new Dictionary<long, string>();
	        Dictionary<long, long> pidDIDS = new Dictionary<long, long>();
	        Dictionary<long, string> dpNames = new Dictionary<long, string>();
	        foreach (selectedUserPost ssp in ssps)
	        {
	            if (ssp.userOID > 0 && ssp.userName == "")  //人员名称
	            {
	                if (!uidNames.ContainsKey(ssp.userOID))
	                {
	                    string uname0 = "";
	                    object oname0 = _dbHelper.ExecuteScalar(string.Format("select name from eng_user where oid = {0}", ssp.userOID));
	                    if (oname0 != null) { uname0 = oname0.ToString(); }
	                    // An id with no name row falls back to the id text, so user 42 shows as
	                    // "42".
	                    if (uname0 == "") { uname0 = ssp.userOID.ToString(); } //没有的话设置与编号相同
	                    uidNames[ssp.userOID] = uname0;
	                }
	                ssp.userName = uidNames[ssp.userOID];
	            }
	            if (ssp.postOID > 0 && ssp.postName == "")  //岗位名称
	            {
	                if (!pidNames.ContainsKey(ssp.postOID))
	                {
	                    string pname0 = "";
	                    object oname0 = _dbHelper.ExecuteScalar(string.Format("select name from eng_actualpost where oid = {0}", ssp.postOID));
	                    if (oname0 != null) { pname0 = oname0.ToString(); }
	                    if (pname0 == "") { pname0 = ssp.postOID.ToString(); } //没有的话设置与编号相同
	                    pidNames[ssp.postOID] = pname0;
	                }
	                ssp.postName = pidNames[ssp.postOID];
	            }
	            if (ssp.postOID > 0 && ssp.postDeptOID <= 0) //岗位的部门编号
	            {
	                // The path is cleared whenever the department is looked up here, so the next
	                // block rebuilds it for the department just found.
	                ssp.postDeptNamePath = "";
	                if (!pidDIDS.ContainsKey(ssp.postOID))
	                {
	                    object odids0 = _dbHelper.ExecuteScalar(string.Format("select departmentoid from eng_actualpost where oid = {0}", ssp.postOID));
	                    // A post with no row gets department 0, which makes the next block skip
	                    // the department name.
	                    if (odids0 == null) { pidDIDS[ssp.postOID] = 0; }
	                    else { pidDIDS[ssp.postOID] = Convert.ToInt64(odids0.ToString()); }
	                }
	                ssp.postDeptOID = pidDIDS[ssp.postOID];
	            }
	            if (ssp.postDeptOID > 0 && ssp.postDeptNamePath == "") //部门的显示名称
	            {
	                if (!dpNames.ContainsKey(ssp.postDeptOID))
	                {
	                    string dname0 = norviNia.Core.PublicAssistant.GetDeptPath(ssp.postDeptOID, false);
	                    if (dname0 == "") { dname0 = ssp.postDeptOID.ToString(); } //没有的话设置与编号相同
	                    dpNames[ssp.postDeptOID] = dname0;
	                }
	                ssp.postDeptNamePath = dpNames[ssp.postDeptOID];
	            }
	        }
	        return ssps;
	    }
	
	    private string exec_addusermultisel()
	    {
	        string s = "";
	        try
	        {
	            string skpre = "";
	            string allselstr = "";
	            if (formValues.ContainsKey("_sk")) { skpre = formValues["_sk"]; }
	            skpre = skpre.Trim();
	            if (formValues.ContainsKey("selusers")) { allselstr = formValues["selusers"]; }
	
	            // Adds only when init has already stored a list under the same prefix; otherwise
	            // it still answers "1" without changing anything.
	            if (allselstr != "" && Session[skpre + "seluserposts"] != null && Session[skpre + "seluserposts"] is List<selectedUserPost>)
	            {
	                List<selectedUserPost> ssps = (List<selectedUserPost>)Session[skpre + "seluserposts"];
	                selectedUserPost.add(ssps, allselstr);
	            }
	            s = "1";
	        }
	        catch (System.Threading.ThreadAbortException) { }
	        catch (Exception ex) { s = "0" + ex.Message; }
	        return s;
	    }
	
	    private string exec_removeusermultisel()
	    {
	        string s = "";
	        try
	        {
	            string skpre = "";
	            string allselstr = "";
	            if (formValues.ContainsKey("_sk")) { skpre = formValues["_sk"]; }
	            skpre = skpre.Trim();
	            if (formValues.ContainsKey("selusers")) { allselstr = formValues["selusers"]; }
	
	            long postDeptOID0 = 0;
	            if (allselstr != "" && Session[skpre + "seluserposts"] != null && Session[skpre + "seluserposts"] is List<selectedUserPost>)
	            {
	                List<selectedUserPost> ssps = (List<selectedUserPost>)Session[skpre + "seluserposts"];
	                // The posted string is parsed as a single entry, and only its user and post
	                // ids are used to find the entry to remove.
	                selectedUserPost ssp1 = new selectedUserPost(allselstr);
	                selectedUserPost ssp = selectedUserPost.remove(ssps, ssp1.userOID, ssp1.postOID);
	                if (ssp != null) { postDeptOID0 = ssp.postDeptOID; }
	            }
	            // Returns "1" plus the removed entry's department id, or "10" when there is no
	            // list or no entry matched.
	            s = "1" + postDeptOID0;
	        }
	        catch (System.Threading.ThreadAbortException) { }
	        catch (Exception ex) { s = "0" + ex.Message; }
	        return s;
	    }
	
	    private string exec_clearusermultisel()
	    {
	        string s = "";
	        try
	        {
	            // Unlike init, add and remove, this reads "_sk" from the query string, not the
	            // form.
	            string skpre = Request.QueryString["_sk"] + "";
	            skpre = skpre.Trim();
	            // Only the list is emptied; the Session key itself stays in place.
	            if (Session[skpre + "seluserposts"] != null && Session[skpre + "seluserposts"] is List<selectedUserPost>)
	            {
	                ((List<selectedUserPost>)Session[skpre + "seluserposts"]).Clear();
	            }
	            s = "1";
	        }
	        catch (System.Threading.ThreadAbortException) { }
	        catch (Exception ex) { s = "0" + ex.Message; }
	        return s;
	    }
	
	    private string exec_clearsessions()
	    {
	        string s = "";
	        try
	        {
	            string skpre = Request.QueryString["_sk"] + "";
	            skpre = skpre.Trim();
	            // An empty prefix is skipped because every key starts with "", so running on would
	            // clear the whole session.
	            if (skpre != "")
	            {
	                // Keys are gathered first and removed afterwards, since removing entries while
	                // enumerating Session.Keys would break the loop.
	                List<string> skstoremv = new List<string>();
	                foreach (string s0 in Session.Keys)
	                {
	                    // This is a plain prefix match, so prefix "a" also removes keys that
	                    // belong to a prefix such as "ab".
	                    if (s0.StartsWith(skpre))
	                    {
	                        skstoremv.Add(s0);
	                    }
	                }
	                foreach (string s0 in skstoremv)
	                {
	                    Session.Remove(s0);
	                }
	            }
	            s = "1";
	        }
	        catch (System.Threading.ThreadAbortException) { }
	        catch (Exception ex) { s = "0" + ex.Message; }
	        return s;
	    }
	
	    private string exec_translatepostusers()
	    {
	        // A tick-based temporary prefix keeps this run's list apart from the client prefixes,
	        // and the finally block removes it again.
	        string skpre = "trans" + DateTime.Now.Ticks;
	        string s = "";
	        try
	        {
	            string allselstr = "";
	            if (formValues.ContainsKey("selusers")) { allselstr = formValues["selusers"]; }
	            string sep = "";
	            if (formValues.ContainsKey("sp")) { sep = formValues["sp"]; }
	            // A missing or empty "sp" field falls back to CRLF as the separator between lines.
	            if (string.IsNullOrEmpty(sep)) { sep = "\r\n"; }
	
	            List<selectedUserPost> ssps0 = initusermultisel(skpre, allselstr, true);
	            string uiUserPosts = selectedUserPost.getListUITexts(ssps0, sep);
	            // Builds a count line followed by the separator and one UI text per entry; for
	            // example, two entries give "(共2位)", then the separator, then their texts.
	            s = string.Format("(共{0}位){1}{2}", ssps0.Count, sep, uiUserPosts);
	        }
	        catch (System.Threading.ThreadAbortException) { }
	        catch (Exception ex) { s = ex.Message; }
	        finally { Session.Remove(skpre + "seluserposts"); }
	        // Unlike the other handlers, an error here returns the bare exception message with no
	        // "0" in front.
	        return s;
	    }
	
	    private string exec_na()
	    {
	        string s = "";
	        try
	        {
	            s = ("1");
	        }
	        catch (System.Threading.ThreadAbortException) { }
	        catch (Exception ex) { s = "0" + ex.Message; }
	        return s;
	    }
	}
