/*
 * Sends the approval trace list of one workflow process to the browser as an .xls download. The
 * request must come from a logged-in user, carry the fixed dt value and a positive ProcessOID, and
 * pass at least one of several access checks. The trace rows then come from CurWorkBll, and a
 * missing title or a negative bizoid is filled in from the process record. ADClass2 renders the
 * rows as content that is written out as "<title>(审批单).xls".
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using norviNia.Web.Business.CurWork;
using norviNia.Core.Meta.Objects;
using norviNia.Web.Common;
using System.Text;
using System.Threading;

public partial class Archives_dltrace : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // An immediate expiry plus no-cache makes the browser fetch the sheet again every time.
        Response.Cache.SetExpires(DateTime.Now);
        Response.Cache.SetCacheability(HttpCacheability.NoCache);

        if (NewAssistant.CurrentUserOID <= 0)
        {
            NewAssistant.Alert(this.Page, "请登录。");
            return;
        }

        const string okey = "Zw3o7JdK3jspUgf58hf";
        try
        {
            // A missing dt, or any value other than the constant above, is rejected before any
            // lookup.
            if (Request.QueryString["dt"] != okey)
            {
                NewAssistant.Alert(this.Page, "获取审批单失败。");
                return;
            }

            long processOID, bizoid;

            // TryParse leaves 0 for missing or bad input, so such a ProcessOID fails the check
            // below.
            long.TryParse(Request.QueryString["ProcessOID"], out processOID);

            // Concatenating with an empty string turns a missing Title into an empty string
            // instead of null.
            string title = string.Concat(Request.QueryString["Title"], "");
            // A missing or unparsable bizoid becomes 0, which does not trigger the lookup further
            // down; only a negative value such as -1 does.
            long.TryParse(Request.QueryString["bizoid"], out bizoid);

            if (processOID <= 0)
            {
                NewAssistant.Alert(this.Page, "无法获取审批单: 无效业务。");
                return;
            }

            // Those the linking lists admit: archives, flow search and monitoring, and those who took part in the process.
            var rbll = new HandlerBll();
            Process rproc = rbll.getproc(processOID);
            TraceEntryList traces = rbll.gettrances(processOID, false);
            // Access is refused only when every check fails. Any one of these lets the request
            // through: the archive session flag, being a top-most user, holding the search right,
            // managing at least one department under the root search right, being the initiator,
            // or appearing in a trace as performer or consigner.
            if (Convert.ToString(Session["TopLinkGuiDang"]) != "1" && !NewAssistant.TopMostUserOIDs.Contains(NewAssistant.CurrentUserOID)
                && !NewAssistant.IsCurrentUserHasRight("流程检索权") && NewAssistant.GetDeptsThatCurrentUserCanManage(null, "根机构业务检索权").Count == 0
                && (rproc == null || rproc.InitiatorOID != NewAssistant.CurrentUserOID)
                && (traces == null || !traces.Exists(t => t.PerformerOID == NewAssistant.CurrentUserOID || t.ConsignerOID == NewAssistant.CurrentUserOID)))
            {
                NewAssistant.Alert(this.Page, "未授权访问。");
                return;
            }

            DataTable table;

            var bll = new CurWorkBll();
            table = bll.GetTraceEntryList(processOID);
            if (table == null || table.Rows.Count == 0)
            {
                NewAssistant.Alert(this.Page, string.Format("无法获取审批单，详细信息：\r\n{0}", bll.ErrMsg));
                return;
            }

            // When Title or bizoid is not usable, both are taken from the process record.
            if (title == "" || bizoid < 0)
            {
                var hbll = new HandlerBll();
                Process proc = hbll.getproc(processOID);
                if (proc == null)
                {
                    NewAssistant.Alert(this.Page, string.Format("无法获取审批单，获取业务信息失败：\r\n{0}", hbll.Error));
                    return;
                }

                title = proc.Subject;
                bizoid = proc.BizOID;
            }


            try
            {
                // Headers and content are cleared so that only the generated sheet is sent.
                Response.ClearHeaders();
                Response.ClearContent();
                Response.Clear();
            }
            catch
            {
                //no exception
            }

            var accc = new ADClass2();
            string content = accc.GenTraceListHtml(table, processOID, bizoid, title);

            // With utf8=1 the content is encoded as UTF-8; otherwise Encoding.Default is used.
            NewAssistant.DownloadBuffer(Response,
                                          Request.QueryString["utf8"] == "1" ? Encoding.UTF8.GetBytes(content) : Encoding.Default.GetBytes(content),
                                      string.Format("{0}(审批单).xls", title));
        }
        catch (ThreadAbortException)
        {
        }
        catch (Exception ex)
        {
            // Other failures are shown in an alert. A ThreadAbortException, which ASP.NET raises
            // when a response is ended early, is caught silently above.
            NewAssistant.Alert(this, ex.Message);
        }
    }
}
