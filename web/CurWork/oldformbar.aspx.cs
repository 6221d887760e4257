/*
 * Runs a toolbar page that saves the edited HTML of an existing work form. Page_Load requires a
 * logged-in user and reads the assignment and form ids from the query string. On first load it
 * decides which buttons to show, asking the business layer whether the user may edit; if not, it
 * tells the parent frame to go read-only. The save handler reloads the work item, refuses to save
 * unless the item is in an editable state, and cleans the posted HTML. It then finds the matching
 * form in the assignment's form list and saves it. When a session flag is set, intermediate HTML
 * and step markers are written to per-user files under a debug directory.
 */
using System;
using System.Configuration;
using System.IO;
using System.Text;
using System.Threading;
using System.Web;
using System.Web.UI;
using norviNia.Core.Meta;
using norviNia.Core.Meta.Objects;
using norviNia.Web.Business.CurWork;
using norviNia.Web.Common.SysBizInfo;

public partial class CurWork_oldformbar : BasePageV3
{
    protected long assignOID;
    protected long formOID;
    protected string formTitle;
    protected string urlQuery;
    protected int cansaveoldform;
    private bool debugMode;
    private WorkItem wkItem;
    private SysBizString cfg = SysBizString.Instance;
    private HandlerBll hdbll = new HandlerBll();

    protected void Page_Load(object sender, EventArgs e)
    {
        Response.Cache.SetExpires(DateTime.Now);
        Response.Cache.SetCacheability(HttpCacheability.NoCache);
        if (NewAssistant.CurrentUserOID <= 0)
        {
            NewAssistant.ClearResponseAndShowError(Response, "请登录。");
            return;
        }
        // Debug mode is on only when the session value is exactly "1"; it gates every file dump
        // and applog call.
        debugMode = Session["dbgflag_fm"] != null && Session["dbgflag_fm"].ToString() == "1";
        // TryParse leaves an id at 0 when the value is missing or malformed, and the later > 0
        // checks treat 0 as unusable.
        long.TryParse(Request.QueryString["assign"], out assignOID);
        long.TryParse(Request.QueryString["form"], out formOID);
        formTitle = Request.QueryString["title"] + "";
        urlQuery = "";
        // Keeps the raw text after '?', so "/x.aspx?assign=5" gives "assign=5", while "/x.aspx?"
        // leaves urlQuery empty because the length test fails (8 > 8 is false).
        int pos = Request.RawUrl.IndexOf("?");
        if (pos > 0 && Request.RawUrl.Length > pos + 1)
        {
            urlQuery = Request.RawUrl.Substring(pos + 1);
        }
        if (!IsPostBack)
        {
            // Save needs both ids positive and cansave=1; the edit check below can still hide the
            // button.
            imgbtnSave.Visible = assignOID > 0 && formOID > 0 && Request.QueryString["cansave"] == "1";
            imgbtnPrint.Visible = Request.QueryString["canprint"] == "1";
            string dlext = ConfigurationManager.AppSettings["formdlext"] + "";
            dlext = dlext.Trim();
            // Download appears only when the formdlext setting is non-blank after trimming.
            imgbtnDownload.Visible = dlext != "";
            if (imgbtnSave.Visible)
            {
                // A non-empty result is the reason editing is refused: save is hidden, the reason
                // is shown, and the parent frame is forced read-only.
                string err = hdbll.tryEditForm(assignOID, NewAssistant.CurrentUserOID, formOID);
                if (!string.IsNullOrEmpty(err))
                {
                    imgbtnSave.Visible = false;
                    lbErr.Text = string.Format("(暂不能保存此表单:{0})", err);
                    lbErr.Visible = true;
                    ClientScript.RegisterStartupScript(GetType(), "parent.forcefrmreadonlyJS_sak64Jfi9", string.Format(NewAssistant.JSFormatStringWithinTryCatch, "parent.forcefrmreadonly();"));
                }
            }
        }
        else
        {
            ClientScript.RegisterStartupScript(GetType(), "top.onactionJS_saf35423", string.Format(NewAssistant.JSFormatStringWithinTryCatch, "top.onaction(null, true);"));
        }
        // Exposes the save button's visibility as 1 or 0, taken after the edit check may have
        // hidden it.
        cansaveoldform = imgbtnSave.Visible ? 1 : 0;
    }

    protected void imgbtnSave_Click(object sender, ImageClickEventArgs e)
    {
        try
        {
            // The ids come from Page_Load, which runs before this click handler on the same
            // postback.
            if (assignOID <= 0 || formOID <= 0)
            {
                NewAssistant.Alert(this, "无法保存：无效调用。");
                return;
            }
            wkItem = hdbll.GetWorkItem(assignOID, false, false, false);
            if (wkItem == null)
            {
                NewAssistant.Alert(this, hdbll.Error);
                if (debugMode)
                    applog("hdbllGetWorkItem: " + hdbll.Error);
                return;
            }
            // Saving needs both process and activity running and the assignment Assigned or
            // Accepted; any other state stops here.
            if (wkItem.ProcState != ProcessState.Running
                || wkItem.ActState != ActivityState.Running
                || (wkItem.State != AssignmentState.Assigned && wkItem.State != AssignmentState.Accepted))
            {
                NewAssistant.Alert(this, "此工作项已不可编辑。");
                return;
            }
            string formHtml = Request.Form["formHtml"] + "";
            string cutHtml = Request.Form["cutHtml"] + "";
            if (cutHtml != "")
            {
                // Removes every occurrence of the posted cutHtml fragment from the form HTML.
                formHtml = formHtml.Replace(cutHtml, "");
            }
            if (debugMode)
            {
                try
                {
                    // Dumps s1 and s2 capture the HTML before and after the marker block is
                    // removed, and write errors are ignored.
                    string dumpFile1 = string.Format("{0}\\{1}.fmcnt.s1.{2}.txt", NewAssistant.DbgDir, NewAssistant.CurrentUserOID, assignOID);
                    File.WriteAllText(dumpFile1, formHtml, Encoding.Default);
                }
                catch
                {
                }
            }
            // Both markers are found case-insensitively by uppercasing both sides, and only the
            // first occurrence of each counts.
            int n1 = formHtml.ToUpper().IndexOf(NewAssistant.formSchemaJSStart.ToUpper());
            int n2 = formHtml.ToUpper().IndexOf(NewAssistant.formSchemaJSEnd.ToUpper());
            if (debugMode)
                applog(string.Format("n1={0},n2={1}", n1, n2));
            string crlf = "\r\n";
            // Only when both markers exist with the end after the start is the block between them,
            // markers included, cut out. CR/LF at the join is trimmed, so "a\r\nSxxE\r\nb" becomes
            // "ab".
            if (n1 >= 0 && n2 >= 0 && n2 > n1)
            {
                formHtml = formHtml.Substring(0, n1).TrimEnd(crlf.ToCharArray())
                    + formHtml.Substring(n2 + NewAssistant.formSchemaJSEnd.Length).TrimStart(crlf.ToCharArray());
            }
            if (debugMode)
            {
                try
                {
                    string dumpFile2 = string.Format("{0}\\{1}.fmcnt.s2.{2}.txt", NewAssistant.DbgDir, NewAssistant.CurrentUserOID, assignOID);
                    File.WriteAllText(dumpFile2, formHtml, Encoding.Default);
                }
                catch
                {
                }
                applog("P1");
            }
            // An empty result, including when no formHtml was posted, aborts without saving.
            if (formHtml == "")
            {
                NewAssistant.Alert(this, "未取到表单内容。");
                return;
            }
            WorkFormList forms = hdbll.GetWorkForms(assignOID, false);
            if (forms == null)
            {
                NewAssistant.Alert(this, hdbll.Error);
                if (debugMode)
                    applog("hdbllGetWorkForms: " + hdbll.Error);
                return;
            }
            if (debugMode)
                applog("P2");
            WorkForm workForm = null;
            // The form id must belong to this assignment's form list, and the first match is used.
            foreach (WorkForm item in forms)
            {
                if (item.OID == formOID)
                {
                    workForm = item;
                    break;
                }
            }
            if (workForm == null)
            {
                NewAssistant.Alert(this, "找不到要保存的表单。");
                return;
            }
            // Only the Content of the found form is replaced before it is saved.
            workForm.Content = formHtml;
            if (hdbll.SaveWorkForm(assignOID, workForm))
            {
                NewAssistant.Alert(this, "保存成功。");
            }
            else
            {
                NewAssistant.Alert(this, hdbll.Error);
                if (debugMode)
                    applog("hdbllSaveWorkForm: " + hdbll.Error);
            }
            if (debugMode)
                applog("P3");
        }
        catch (ThreadAbortException)
        {
        }
        catch (Exception ex)
        {
            if (debugMode)
                applog("ex:\r\n" + ex.ToString());
            NewAssistant.Alert(this, ex.Message);
        }
    }

    private void applog(string s)
    {
        try
        {
            // One log per user and assignment; each entry gets a timestamp header, and write
            // failures are swallowed.
            string logFile = string.Format("{0}\\{1}.fmsave.{2}.log", NewAssistant.DbgDir, NewAssistant.CurrentUserOID, assignOID);
            File.AppendAllText(logFile, string.Format("-- {0} -- \r\n{1}\r\n", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), s), Encoding.Default);
        }
        catch
        {
        }
    }
}
