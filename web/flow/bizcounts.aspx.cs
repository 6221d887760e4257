/*
 * Renders a table of process counts per business flow, either on the page or as a spreadsheet
 * download. Page_Load checks access first. After that, both buttons and the first load call
 * binddata before GetRenderHtml. binddata fills bizTB with one row per flow plus a trailing
 * free-flow row whose oid is null, writes each count into an added proccount column and sums the
 * counts into totals. GetRenderHtml reads those fields back. Counts are scoped to the current user
 * when no manageable department is found, otherwise to that department.
 */
using System;
using System.Data;
using System.Configuration;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using norviNia.Web.DataEntity;
using norviNia.Web.Common;
using norviNia.Web.Common.SysBizInfo;
using norviNia.Web.Business;
using norviNia.Web.Business.CurWork;
using norviNia.Core;
using norviNia.Core.Database;
using norviNia.Core.Meta;

public partial class flow_bizcounts : BasePageV3, System.Web.SessionState.IRequiresSessionState
{
    /// <summary>
    /// Filled by binddata. GetRenderHtml relies on its proccount column and on the free-flow row
    /// being the only row with a null oid.
    /// </summary>
    private DataTable bizTB;
    private DeptData mngDept;
    /// <summary>
    /// Starts at 0 with each page instance and is only ever added to, so binddata must run once
    /// before rendering.
    /// </summary>
    private long totals = 0;
    /// <summary>
    /// Markup written into the page; holds either the rendered table or a formatted error message.
    /// </summary>
    protected string dsHtmlString = "";
    private DatabaseHelper _dbHelper = new DatabaseHelper(SysBizString.Instance.DBCommandTimeout);
    private HandlerBll hdbll = new HandlerBll();

    protected void Page_Load(object sender, EventArgs e)
    {
        // Top-most users skip the right check. Anyone else needs the 流程检索权 right, or gets an error
        // and the response ends.
        if (!(NewAssistant.TopMostUserOIDs.Contains(NewAssistant.CurrentUserOID)
             || NewAssistant.IsCurrentUserHasRight("流程检索权")))
        {
            NewAssistant.ClearResponseAndShowError(Response, "未授权访问。");
            Response.End();
            return;
        }

        // On postback the table is built by whichever button handler fires instead.
        if (!IsPostBack)
        {
            // ThreadAbortException is swallowed below, so a response ended inside these calls does
            // not turn into an error message.
            try
            {
                binddata();
                dsHtmlString = GetRenderHtml(false);
            }
            catch (System.Threading.ThreadAbortException) { }
            catch (Exception ex)
            {
                dsHtmlString = String.Format(NewAssistant.HtmlFmtErrorSpan10pt, NewAssistant.ReplaceForInnerText(ex.Message));
            }
        }
    }

    protected void btnSearch_Click(object sender, EventArgs e)
    {
        try
        {
            binddata();
            dsHtmlString = GetRenderHtml(false);
        }
        catch (System.Threading.ThreadAbortException) { }
        catch (Exception ex)
        {
            dsHtmlString = String.Format(NewAssistant.HtmlFmtErrorSpan10pt, NewAssistant.ReplaceForInnerText(ex.Message));
        }
    }

    protected void btnExport_Click(object sender, EventArgs e)
    {
        try
        {
            binddata();
            string html = GetRenderHtml(true);

            // The hdUTF8 form field chooses UTF-8 over the server default encoding. The file name
            // includes the selected state text, or none when the first entry, which applies no
            // state filter, is chosen.
            NewAssistant.DownloadBuffer(Response, (Request.Form["hdUTF8"] == "1" ? Encoding.UTF8.GetBytes(html) : Encoding.Default.GetBytes(html)), "各流程" + (rdlistStates.SelectedIndex > 0 ? rdlistStates.SelectedItem.Text : "") + "业务量统计.xls");
            // Rendered again with screen styling so the page still shows the table after the
            // export.
            dsHtmlString = GetRenderHtml(false);
        }
        catch (Exception ex)
        {
            dsHtmlString = String.Format(NewAssistant.HtmlFmtErrorSpan10pt, NewAssistant.ReplaceForInnerText(ex.Message));
        }
    }

    private void binddata()
    {
        // The left join keeps flows with no definition row, whose null version marks them
        // unpublished. The inner join drops flows whose department row is missing.
        bizTB = _dbHelper.ExecuteDataSet("select a.oid, a.name, a.departmentoid, a.catalogoid, " +
            "a.definitionoid, b.version, a.orderid, c.shortname as deptname from eng_business a left join eng_businessdefinition b " +
            "on a.definitionoid = b.oid inner join eng_department c on a.departmentoid = c.oid").Tables[0];

        mngDept = NewAssistant.GetFirstDeptThatCurrentUserCanManage(null, "根机构业务检索权");

        // Filters the view only long enough to count published flows, then clears the filter so
        // later code sees every row.
        bizTB.DefaultView.RowFilter = "version is not null";
        lbTips.Text = String.Format(">> 当前已发布流程共计 {0} 个。", bizTB.DefaultView.Count);
        bizTB.DefaultView.RowFilter = null;

        if (mngDept != null)
        {
            // For department 5000 the waiting-only checkbox is cleared and hidden, so no
            // assignment-state filter can apply.
            if (mngDept.OID == 5000L)
            {
                lbTips.Text += "各流程业务量统计：";

                chkWaitOrAcceptedOnly.Checked = false;
                chkWaitOrAcceptedOnly.Visible = false;
            }
            else
            {
                lbTips.Text += String.Format("【{0}】参与的各流程业务量统计：", mngDept.pathName);
            }
        }
        else
        {
            // Without a manageable department the counts are per user, and the checkbox is
            // relabelled to count only what this user is handling now.
            lbTips.Text += String.Format("用户【{0}】参与的各流程业务量统计：", NewAssistant.CurrentUserCNName);
            chkWaitOrAcceptedOnly.Text = "仅统计本用户正在办理的";
        }

        ProcessState[] curStates = null;
        // Index 0 leaves curStates null. Any other entry's value is parsed as a ProcessState
        // number, so it must be an integer string.
        if (rdlistStates.SelectedIndex > 0)
            curStates = new ProcessState[1] { (ProcessState)int.Parse(rdlistStates.SelectedValue) };
        AssignmentState[] aStates = null;
        // Clearing the checkbox here keeps aStates null and makes the link flag rendered later 0.
        if (rdlistStates.SelectedIndex > 2)
            chkWaitOrAcceptedOnly.Checked = false; //强制为不只包括等待办和接受办。
        if (chkWaitOrAcceptedOnly.Checked)
            aStates = new AssignmentState[3] { AssignmentState.初始化, AssignmentState.未签收, AssignmentState.签收未办 };

        // The column goes onto the table just loaded above, so each binddata call adds it to a
        // fresh table.
        bizTB.Columns.Add("proccount", typeof(long));
        long cnt = 0;
        foreach (DataRow snrow in bizTB.Rows)
        {
            // Unpublished flows (an empty version, as DBNull converts to "") get 0 and are neither
            // queried nor added to totals.
            if (snrow["version"].ToString() == "")
            {
                snrow["proccount"] = 0;
                continue;
            }

            long snOID = System.Convert.ToInt64(snrow["oid"]);
            if (mngDept == null)
            {
                // Per-user count restricted to this flow's OID, using the shared state filters
                // built above.
                cnt = hdbll.GetProcessesCountByUser(new long[1] { NewAssistant.CurrentUserOID }, 0, null, curStates,
                            DateTime.MinValue, DateTime.MinValue, null, 0, snOID, 0, null, null, aStates,
                            DateTime.MinValue, DateTime.MinValue, DateTime.MinValue, DateTime.MinValue, false, null, false, null,
                            false, false, true);
            }
            else
            {
                cnt = hdbll.getProcCountByBiz(snOID, 0, null, curStates, DateTime.MinValue, DateTime.MinValue, 0,
                        (mngDept.OID == 5000L) ? 0 : mngDept.OID, /*如果mngDept为根机构则去掉机构限制。*/
                        null, null, aStates, DateTime.MinValue, DateTime.MinValue, DateTime.MinValue, DateTime.MinValue, false, null, false, null);
            }
            totals += cnt;
            snrow["proccount"] = cnt;
        }

        // The extra row leaves oid null, which is how GetRenderHtml tells it apart from flow rows.
        // Its count is queried with business OID 0 where a flow OID would go.
        DataRow totalrow = bizTB.NewRow();
        totalrow["name"] = "(自由流程)";
        if (mngDept == null)
        {
            cnt = hdbll.GetProcessesCountByUser(new long[1] { NewAssistant.CurrentUserOID }, 0, null, curStates,
                        DateTime.MinValue, DateTime.MinValue, null, 0, 0, 0, null, null, aStates,
                        DateTime.MinValue, DateTime.MinValue, DateTime.MinValue, DateTime.MinValue, false, null, false, null,
                        false, false, true);
        }
        else
        {
            cnt = hdbll.getProcCountByBiz(0, 0, null, curStates, DateTime.MinValue, DateTime.MinValue, 0,
                    (mngDept.OID == 5000L) ? 0 : mngDept.OID, /*如果mngDept为根机构则去掉机构限制。*/
                    null, null, aStates, DateTime.MinValue, DateTime.MinValue, DateTime.MinValue, DateTime.MinValue, false, null, false, null);
        }
        // totals therefore equals the flow counts plus the free-flow count.
        totals += cnt;
        totalrow["proccount"] = cnt;
        bizTB.Rows.Add(totalrow);
    }

    /// <summary>
    /// Builds the whole table as one string from bizTB and totals. forExport switches to bordered,
    /// class-free cells, adds a title row and drops the viewprocs and viewfreebiz links.
    /// </summary>
    private string GetRenderHtml(bool forExport)
    {
        string tmpliteralhead = "<td style=\"" + ConfigurationManager.AppSettings["exportTableRowHeadStyle"] + "\">{0}</td>";
        // The export cell template prints only argument {1}, so the same Format calls serve both
        // modes, with tmpalt passed as {0} but unused on export.
        string tmpliteralcell = "<td>{1}</td>";
        string tmpliteralrowhead = "<td class=\"dsCellHead\" nowrap>{0}</td>";
        string tmpliteralcellrow = "<td class=\"dsCell{0}\" nowrap>{1}</td>";
        string tmplit_mp = "<a href=\"javascript:viewprocs({0}, {1}, {2})\">{3}</a>";
        string tmplit_mpfree = "<a href=\"javascript:viewfreebiz()\">{0}</a>";
        string html = "";
        if (forExport)
        {
            html = "<table border=\"1\">";
        }
        else
        {
            html = "<table class=\"dsTable2\" border=\"0\" cellpadding=\"4\" cellspacing=\"0\">";
        }

        if (forExport)
        {
            // The title spans the 4 columns written below.
            html += string.Format("<tr><td style=\"{0}\" colspan=\"{1}\">{2}</td></tr>",
                    ConfigurationManager.AppSettings["exportTableHeadStyle"], 4, "各流程" + (rdlistStates.SelectedIndex > 0 ? rdlistStates.SelectedItem.Text : "") + "业务量统计");
        }

        if (forExport)
        {
            html += "<tr>";
        }
        else
        {
            html += "<tr class=\"dsRowHead\">";
        }

        html += string.Format((forExport ? tmpliteralhead : tmpliteralrowhead), "序号");
        html += string.Format((forExport ? tmpliteralhead : tmpliteralrowhead), "流程名称");
        html += string.Format((forExport ? tmpliteralhead : tmpliteralrowhead), "流程归口部门");
        html += string.Format((forExport ? tmpliteralhead : tmpliteralrowhead), "业务量");

        html += "</tr>";

        // Excludes the free-flow row and orders flows by department, catalog, order id and OID.
        bizTB.DefaultView.RowFilter = "oid is not null";
        bizTB.DefaultView.Sort = "departmentoid, catalogoid, orderid, oid";
        string tmpalt = "";
        for (int i = 0; i < bizTB.DefaultView.Count; i++)
        {
            tmpalt = "";
            // Odd positions get the Alt class suffix for row striping; the number shown is i + 1.
            if (i % 2 != 0)
            {
                tmpalt = "Alt";
            }

            if (forExport)
            {
                html += "<tr>";
            }
            else
            {
                html += String.Format("<tr class=\"dsRow{0}\" onmouseover=\"currentClassName=this.className;this.className='dsRowMouseOver';\" onmouseout=\"this.className=currentClassName;\">", tmpalt);
            }

            DataRow row = bizTB.DefaultView[i].Row;
            long oid = System.Convert.ToInt64(row["oid"]);
            long deptoid = System.Convert.ToInt64(row["departmentoid"]);
            string name = row["name"].ToString();
            string pubver = row["version"].ToString();
            string deptname = row["deptname"].ToString();
            long proccount = System.Convert.ToInt64(row["proccount"]);

            html += string.Format((forExport ? tmpliteralcell : tmpliteralcellrow), tmpalt, i + 1);
            // Unpublished flows show the name as plain text and a label in place of a count.
            if (pubver == "")
            {
                html += string.Format((forExport ? tmpliteralcell : tmpliteralcellrow),
                        tmpalt, NewAssistant.ReplaceForInnerText(name));

                // Department 5000 shows a blank cell instead of its name, here and for published
                // flows.
                html += string.Format((forExport ? tmpliteralcell : tmpliteralcellrow),
                        tmpalt, (deptoid == 5000L) ? "&nbsp;" : NewAssistant.ReplaceForInnerText(deptname));

                html += string.Format((forExport ? tmpliteralcell : tmpliteralcellrow), tmpalt, "(未发布)");

            }
            else
            {
                if (forExport)
                    html += string.Format(tmpliteralcell, tmpalt, NewAssistant.ReplaceForInnerText(name));
                else
                    html += string.Format(tmpliteralcellrow, tmpalt, string.Format(tmplit_mp, oid,
                            rdlistStates.SelectedIndex, chkWaitOrAcceptedOnly.Checked ? "1" : "0",
                            NewAssistant.ReplaceForInnerText(name)));

                html += string.Format((forExport ? tmpliteralcell : tmpliteralcellrow),
                        tmpalt, (deptoid == 5000L) ? "&nbsp;" : NewAssistant.ReplaceForInnerText(deptname));

                html += string.Format((forExport ? tmpliteralcell : tmpliteralcellrow), tmpalt, proccount);
            }

            html += "</tr>";
        }

        // Selects the free-flow row appended by binddata.
        bizTB.DefaultView.RowFilter = "oid is null";
        if (bizTB.DefaultView.Count > 0)
        {
            DataRow totalrow = bizTB.DefaultView[0].Row;

            string name = totalrow["name"].ToString();
            long proccount = System.Convert.ToInt64(totalrow["proccount"]);

            tmpalt = "";
            // The row continues the numbering and striping. For example, with 3 flows Rows.Count
            // is 4, so the row is numbered 4 and (4-1)%2 is 1, which gives Alt.
            if ((bizTB.Rows.Count - 1) % 2 != 0)
            {
                tmpalt = "Alt";
            }

            if (forExport)
            {
                html += "<tr>";
            }
            else
            {
                html += String.Format("<tr class=\"dsRow{0}\" onmouseover=\"currentClassName=this.className;this.className='dsRowMouseOver';\" onmouseout=\"this.className=currentClassName;\">", tmpalt);
            }

            html += string.Format((forExport ? tmpliteralcell : tmpliteralcellrow), tmpalt, bizTB.Rows.Count);
            // The viewfreebiz link appears only on screen, and only when counts are
            // department-scoped.
            if (forExport || mngDept == null)
            {
                html += string.Format((forExport ? tmpliteralcell : tmpliteralcellrow), tmpalt, NewAssistant.ReplaceForInnerText(name));
            }
            else
            {
                html += string.Format(tmpliteralcellrow, tmpalt,
                string.Format(tmplit_mpfree, NewAssistant.ReplaceForInnerText(name)));
            }

            html += string.Format((forExport ? tmpliteralcell : tmpliteralcellrow), tmpalt, "&nbsp;");
            html += string.Format((forExport ? tmpliteralcell : tmpliteralcellrow), tmpalt, proccount);

            html += "</tr>";
        }

        // The footer row shows totals, which already includes the free-flow count.
        html += "<tr>";

        html += string.Format((forExport ? tmpliteralhead : tmpliteralrowhead), "合计");
        html += string.Format((forExport ? tmpliteralhead : tmpliteralrowhead), "&nbsp;");
        html += string.Format((forExport ? tmpliteralhead : tmpliteralrowhead), "&nbsp;");
        html += string.Format((forExport ? tmpliteralhead : tmpliteralrowhead), totals);

        html += "</tr>";
        html += "</table>";

        return html;
    }
}
