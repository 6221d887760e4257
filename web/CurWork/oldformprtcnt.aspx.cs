/*
 * Returns the stored HTML of a workflow form, either as page text or as a file download. Page_Load
 * reads the query string into the fields, checks login and the feature switch for the chosen mode,
 * then takes one of two routes: assignment plus form, or process plus form title, optionally read
 * from archive tables. Each route checks access, loads the content, can cut it down to the body's
 * inner HTML, and writes it out. Every failure is reported through NewAssistant.Alert in download
 * mode or through onformerr otherwise, and onformerr reads htmlcntonly, so both flags are set
 * before any check can fail.
 */
using System;
using System.Data;
using System.Configuration;
using System.Web;
using norviNia.Web.Business.CurWork;
using norviNia.Core.Database;
using norviNia.Core.Engine.Biz;
using norviNia.Core.Meta.Internal;
using norviNia.Core.Meta;
using norviNia.Core.Meta.Objects;
using norviNia.Core;
using norviNia.Web.Common.SysBizInfo;

public partial class CurWork_oldformprtcnt : System.Web.UI.Page
{
    private SysBizString cfg = SysBizString.Instance;
    private HandlerBll hdbll = new HandlerBll();
    /// <summary>
    /// Helper built with the configured command timeout; used only for the two direct scalar
    /// queries below.
    /// </summary>
    private DatabaseHelper _dbHelper = new DatabaseHelper(norviNia.Web.Common.SysBizInfo.SysBizString.Instance.DBCommandTimeout);

    /// <summary>
    /// The OIDs come from the query string and stay 0 when a value is missing or not a number,
    /// because TryParse writes 0 on failure.
    /// </summary>
    private long assignOID = 0;
    private long formOID = 0;
    private long procOID = 0;
    /// <summary>
    /// Starts as the query's title; on the assignment route in download mode it is replaced by the
    /// stored form title, and it becomes the download file name.
    /// </summary>
    private string formTitle = "";
    private string uisource = "";
    private long archiveOID = 0;
    private bool fordl = false;
    /// <summary>
    /// When set, only the body's inner HTML is returned, and onformerr emits a bare fragment
    /// instead of a page.
    /// </summary>
    private bool htmlcntonly = false;
    private string fileext = "";

    protected void Page_Load(object sender, EventArgs e)
    {
        // Expiring now with NoCache makes every request fetch the content again.
        Response.Cache.SetExpires(DateTime.Now);
        Response.Cache.SetCacheability(HttpCacheability.NoCache);

        fordl = Request.QueryString["fordl"] == "1";
        htmlcntonly = Request.QueryString["htmlcntonly"] == "1";

        if (NewAssistant.CurrentUserOID <= 0)
        {
            if (fordl) NewAssistant.Alert(this.Page, "请登录。");
            else onformerr("请登录。");
            return;
        }

        if (fordl)
        {
            // Appending "" turns a missing setting into an empty string, so an unset or blank
            // extension means downloads are off.
            fileext = ConfigurationManager.AppSettings["formdlext"] + "";
            fileext = fileext.Trim().ToLower();
            if (fileext == "")
            {
                NewAssistant.Alert(this.Page, "表单下载功能未启用。");
                return;
            }
            // altext=1 swaps the format: "xls" becomes "htm", and "htm" or "html" becomes "xls";
            // any other extension stays as it is.
            if (Request.QueryString["altext"] == "1")
            {
                if (fileext == "xls") fileext = "htm";
                else if (fileext == "htm" || fileext == "html") fileext = "xls";
            }
        }
        else
        {
            // The plain display mode needs formprtflag to be true in configuration; it defaults to
            // false.
            if (!NewAssistant.ParseConfigBoolean("formprtflag", false))
            {
                onformerr("未完成业务的表单打印功能未启用。");
                return;
            }
        }

        long.TryParse(Request.QueryString["assign"], out assignOID);
        long.TryParse(Request.QueryString["form"], out formOID);
        uisource = Request.QueryString["source"] + "";
        uisource = uisource.Trim().ToLower();

        long.TryParse(Request.QueryString["proc"], out procOID);
        formTitle = Request.QueryString["title"] + "";

        long.TryParse(Request.QueryString["archive"], out archiveOID);

        try
        {
            string formContent = "";
            // With neither a positive assignment and form pair nor a positive process with a
            // title, the request ends as invalid.
            if (assignOID > 0 && formOID > 0)
            {
                if (uisource != "wkitem" && uisource != "traceitem")
                {
                    if (fordl) NewAssistant.Alert(this.Page, "拒绝访问。");
                    else onformerr("拒绝访问。");
                    return;
                }
                // A "wkitem" request is allowed only for the work item's own performer.
                if (uisource == "wkitem")
                {
                    norviNia.Core.Meta.Objects.WorkItem wkii = hdbll.GetWorkItem(assignOID, false, false, false);
                    if (wkii == null)
                    {
                        if (fordl) NewAssistant.Alert(this.Page, hdbll.Error);
                        else onformerr(hdbll.Error);
                        return;
                    }
                    if (wkii.PerformerOID != NewAssistant.CurrentUserOID)
                    {
                        if (fordl) NewAssistant.Alert(this.Page, "非法访问。");
                        else onformerr("非法访问。");
                        return;
                    }
                }
                else if (!NewAssistant.TopMostUserOIDs.Contains(NewAssistant.CurrentUserOID))
                {
                    // A "traceitem" request from a user outside TopMostUserOIDs is allowed only
                    // for the process initiator or a user who appears in the process trace as
                    // performer or consigner.
                    WorkItem wki = hdbll.GetWorkItem(assignOID, false, false, false);
                    // When wki is null, trcs is null too, so the first test in the condition
                    // short-circuits before wki is used.
                    TraceEntryList trcs = wki == null ? null : hdbll.gettrances(wki.ProcessOID, false);
                    if (trcs == null || (wki.InitiatorOID != NewAssistant.CurrentUserOID
                        && !trcs.Exists(te => te.PerformerOID == NewAssistant.CurrentUserOID || te.ConsignerOID == NewAssistant.CurrentUserOID)))
                    {
                        if (fordl) NewAssistant.Alert(this.Page, trcs == null ? hdbll.Error : "非法访问。");
                        else onformerr(trcs == null ? hdbll.Error : "非法访问。");
                        return;
                    }
                }
                // A null result means loading failed, and hdbll.Error holds the message shown.
                formContent = hdbll.GetAssignFormContent(assignOID, formOID, true, false);
                if (formContent == null)
                {
                    if (fordl) NewAssistant.Alert(this.Page, hdbll.Error);
                    else onformerr(hdbll.Error);
                    return;
                }
                if (fordl)
                {
                    // 取回表单名称。
                    string sqlftitle = string.Format("select formtitle from eng_activityform where oid = {0}", formOID);
                    object formtitobj = _dbHelper.ExecuteScalar(sqlftitle);
                    // With no row, the title from the query string is kept.
                    if (formtitobj != null) formTitle = formtitobj.ToString().Trim();
                }
            }
            else if (procOID > 0 && formTitle != "")
            {
                // Process access is checked with the same rule the CurWork_oldformcnt page uses.
                if (!CurWork_oldformcnt.CanReadProcessForm(hdbll, procOID))
                {
                    if (fordl) NewAssistant.Alert(this.Page, "非法访问。");
                    else onformerr("非法访问。");
                    return;
                }
                if (archiveOID > 0)
                {
                    // Any positive archive value only selects this branch; the query matches by
                    // process OID and by title, compared in lower case, with quotes doubled inside
                    // the literal. ExecuteScalar returns the first row's content.
                    string sqlftitle = string.Format(@"select b.content from frm_archives a inner join frm_archivescontent b on b.archivesoid = a.oid and b.isattach = 0 and lower(b.title) = '{0}' where a.processoid = {1} and a.isdeleted = 0", formTitle.ToLower().Replace("'", "''"), procOID);
                    object formcntobj = _dbHelper.ExecuteScalar(sqlftitle);
                    if (formcntobj == null)
                    {
                        if (fordl) NewAssistant.Alert(this.Page, "找不到指定表单。");
                        else onformerr("找不到指定表单。");
                        return;
                    }
                    formContent = formcntobj.ToString();
                }
                else
                {
                    formContent = hdbll.GetProcFormContent(procOID, formTitle, true, false);
                    if (formContent == null)
                    {
                        if (fordl) NewAssistant.Alert(this.Page, hdbll.Error);
                        else onformerr(hdbll.Error);
                        return;
                    }
                }
            }
            else
            {
                if (fordl) NewAssistant.Alert(this.Page, "请求无效。");
                else onformerr("请求无效。");
                return;
            }

            // Tags are found in an upper-cased copy so they match in any case, and the indexes are
            // then applied to the original text.
            if (htmlcntonly)
            {
                string lwrcnt = formContent.ToUpper();
                int idxbeg = lwrcnt.IndexOf("<BODY>");
                // Accepts both a plain <BODY> and a <BODY tag that has attributes.
                if (idxbeg < 0) idxbeg = lwrcnt.IndexOf("<BODY ");
                if (idxbeg < 0)
                {
                    onformerr("表单内容异常(<BODY)。");
                    return;
                }
                // idxend is the '>' that closes the opening body tag.
                int idxend = lwrcnt.IndexOf(">", idxbeg + 1);
                if (idxend < 0)
                {
                    onformerr("表单内容异常(<BODY>)。");
                    return;
                }
                idxbeg = lwrcnt.IndexOf("</BODY>", idxend);
                if (idxbeg < 0)
                {
                    onformerr("表单内容异常(</BODY>)。");
                    return;
                }
                // For example, in "<body>ab</body>" the tag closes at 5 and "</BODY>" starts at 8;
                // 8 - 5 = 3, so Substring(6, 2) gives "ab". An empty body gives a difference of 1
                // and yields "".
                if (idxbeg - idxend > 1)
                {
                    formContent = formContent.Substring(idxend + 1, idxbeg - idxend - 1);

                    lwrcnt = formContent.ToUpper();
                    // Only the first opening form tag is removed, with its attributes; the text
                    // before and after it is joined back together.
                    idxbeg = lwrcnt.IndexOf("<FORM>");
                    if (idxbeg < 0) idxbeg = lwrcnt.IndexOf("<FORM ");
                    if (idxbeg >= 0)
                    {
                        idxend = lwrcnt.IndexOf(">", idxbeg + 1);
                        if (idxend < 0)
                        {
                            onformerr("表单内容异常(<FORM>)。");
                            return;
                        }
                        string aftcnt = formContent.Substring(0, idxbeg);
                        string befcnt = "";
                        if (idxend + 1 < formContent.Length) befcnt = formContent.Substring(idxend + 1);
                        formContent = aftcnt + befcnt;
                        // The copy is rebuilt so the "</FORM>" search below uses indexes that
                        // match the shortened content.
                        lwrcnt = formContent.ToUpper();
                    }

                    idxbeg = lwrcnt.IndexOf("</FORM>");
                    if (idxbeg >= 0)
                    {
                        string aftcnt = formContent.Substring(0, idxbeg);
                        string befcnt = "";
                        // 7 is the length of "</FORM>"; only its first occurrence is removed.
                        if (idxbeg + 7 < formContent.Length) befcnt = formContent.Substring(idxbeg + 7);
                        formContent = aftcnt + befcnt;
                    }
                }
                else
                {
                    formContent = "";
                }
            }

            if (fordl)
            {
                try
                {
                    // Anything already buffered is discarded before the file is written; a failure
                    // while clearing is ignored.
                    Response.ClearHeaders();
                    Response.ClearContent();
                    Response.Clear();
                }
                catch { }

                formTitle = formTitle.Trim();
                if (formTitle == "")
                {
                    // A fallback title keeps the file name from being only ".ext".
                    formTitle = "(表单名称未知)";
                }

                // utf8=1 encodes the content as UTF-8; otherwise Encoding.Default is used, which
                // is the system ANSI code page on .NET Framework.
                bool utf8 = Request.QueryString["utf8"] == "1";

                NewAssistant.DownloadBuffer(Response, utf8 ? System.Text.Encoding.UTF8.GetBytes(formContent) : System.Text.Encoding.Default.GetBytes(formContent), string.Format("{0}.{1}", formTitle, fileext));
            }
            else
            {
                NewAssistant.SetResponseText(Response, formContent);
            }
        }
        catch (System.Threading.ThreadAbortException)
        {
        }
        catch(Exception ex)
        {
            // ThreadAbortException is caught separately above, so it is not reported; any other
            // exception shows its message through the mode's error path.
            if (fordl) NewAssistant.Alert(this.Page, ex.Message);
            else onformerr(ex.Message);
        }
    }

    /// <summary>
    /// Builds the error output: a minimal page, or only the div when htmlcntonly is set. The div id
    /// comes from the ecoErrorElementID setting, and the message passes through ReplaceForInnerText
    /// before it is placed into the HtmlFmtErrorSpan10pt format.
    /// </summary>
    private void onformerr(string err)
    {
        string msg = "";
        if (!htmlcntonly) msg += "<head><title>错误</title></head><body>";
        msg += string.Format("<div id='{0}' style='padding: 10px 10px 10px 10px;'>{1}</div>", System.Configuration.ConfigurationManager.AppSettings["ecoErrorElementID"], string.Format(NewAssistant.HtmlFmtErrorSpan10pt, NewAssistant.ReplaceForInnerText(err)));
        if (!htmlcntonly) msg += "</body></html>";
        NewAssistant.SetResponseText(Response, msg);
    }
}
