/*
 * Lists the child processes of the parent process whose oid is given in the "parent" query string.
 * Page_Load checks the id, reads the parent's subject and queries children in states 2, 4, 10 or
 * 14, newest first. GetRenderHtml turns the result into an HTML table string in dsHtmlString. Any
 * exception along the way clears the response and shows its message as an error.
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

using norviNia.Core.Database;
using norviNia.Core.Utility;
using norviNia.Core.Meta;
using norviNia.Utility;
using norviNia.Web.Business.CurWork;

public class CurWork_subproclist : BasePage, System.Web.SessionState.IRequiresSessionState
{
    private DatabaseHelper _dbHelper = new DatabaseHelper();

    protected string parentSubject;
    protected string dsHtmlString;

    protected HtmlForm form1;

    protected new System.Web.Profile.DefaultProfile Profile
    {
        get { return (System.Web.Profile.DefaultProfile)((HttpContext)Context).Profile; }
    }

    protected new ASP.global_asax ApplicationInstance
    {
        get { return (ASP.global_asax)((HttpContext)Context).ApplicationInstance; }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {
            long x;
            // A missing or non-numeric value parses to 0 and is rejected below. Because x is a
            // long, only a number can reach the SQL text.
            long.TryParse(Request.QueryString["parent"], out x);
            if (x <= 0)
            {
                throw new Exception("参数错误。");
            }

            object oobj = this._dbHelper.ExecuteScalar(string.Format("select subject from eng_process where oid = {0}", x));
            // ExecuteScalar yields null when no process has this oid.
            if (oobj == null)
            {
                throw new Exception("找不到上游流程。");
            }
            this.parentSubject = "上游流程：" + HttpUtility.HtmlEncode(oobj.ToString());

            // GetRenderHtml reads columns by position: 0 subject, 1 starttime, 2 state, 3
            // opusername, 4 stusername. Reordering the SELECT list shifts the cells. The left
            // joins keep processes whose users are not found, and their names render as empty
            // cells.
            DataSet ds = _dbHelper.ExecuteDataSet(string.Format("select a.subject, a.starttime, a.state, b.name as opusername, c.name as stusername from eng_process a left join eng_user b on a.draftuseroid = b.oid left join eng_user c on a.initiatoroid = c.oid where a.parentprocessoid = {0} and a.state in (2, 4, 10, 14) order by starttime desc", x));
            dsHtmlString = GetRenderHtml(ds.Tables[0]);
        }
        catch (Exception ex)
        {
            NewAssistant.ClearResponseAndShowError(Response, ex.Message);
        }
    }


    /// <summary>
    /// Builds the table by string concatenation in display order: subject, operator, initiator,
    /// start time, state. Every empty value becomes &amp;nbsp;.
    /// </summary>
    private string GetRenderHtml(DataTable dataTable)
    {
        string hs = "";
        hs += "<table class=\"dsTable\" border=\"0\" cellpadding=\"4\" cellspacing=\"0\">";
        hs += "<tr class=\"dsRowHead\">";
        hs += "<td class=\"dsCellHead\" nowrap>工作主题</td>";
        hs += "<td class=\"dsCellHead\" nowrap>操作人</td>";
        hs += "<td class=\"dsCellHead\" nowrap>发起人</td>";
        hs += "<td class=\"dsCellHead\" nowrap>发起时间</td>";
        hs += "<td class=\"dsCellHead\" nowrap>状态</td>";
        hs += "</tr>";

        string strCellTemplate = "<td class=\"dsCell{0}\">{1}</td>";
        string strCellTitleTemplate = "<td class=\"dsCell{0}\" title=\"{1}\">{2}</td>";
        for (int i = 0; i < dataTable.Rows.Count; i++)
        {
            DataRow dr = dataTable.Rows[i];
            //--- 设置隔行变色
            string oddClassName = "";
            // Odd-indexed rows get the "Alt" suffix. For example, row 0 uses dsRow/dsCell and row
            // 1 uses dsRowAlt/dsCellAlt.
            if (i % 2 != 0)
            {
                oddClassName = "Alt";
            }

            //--- 加载每行数据
            hs += string.Format("<tr class=\"dsRow{0}\" onmouseover=\"currentClassName=this.className;this.className='dsRowMouseOver';\" onmouseout=\"this.className=currentClassName;\">", oddClassName);

            // The shown subject is cut at 70 by GetSubStringByByteLen with a "…" marker, while the
            // title attribute carries the full encoded subject.
            string subject = HttpUtility.HtmlEncode(BaseHelper.GetSubStringByByteLen(dr[0].ToString(), 0, 70, "…"));
            hs += string.Format(strCellTitleTemplate, oddClassName, HttpUtility.HtmlEncode(dr[0].ToString()), subject == "" ? "&nbsp;" : subject);

            subject = HttpUtility.HtmlEncode(dr[3].ToString());
            hs += string.Format(strCellTemplate, oddClassName, subject == "" ? "&nbsp;" : subject);

            subject = HttpUtility.HtmlEncode(dr[4].ToString());
            hs += string.Format(strCellTemplate, oddClassName, subject == "" ? "&nbsp;" : subject);

            subject = "";
            // A database null converts to an empty string, so the DateTime cast runs only for real
            // values.
            if (dr[1].ToString().Length > 0)
            {
                subject = ((DateTime)dr[1]).ToString("yyyy-MM-dd HH:mm:ss");
            }
            hs += string.Format(strCellTemplate, oddClassName, subject == "" ? "&nbsp;" : subject);

            subject = "";
            if (dr[2].ToString().Length > 0)
            {
                // The numeric state code is turned into display text by
                // HandlerBll.GetProcStateString.
                subject = HandlerBll.GetProcStateString(int.Parse(dr[2].ToString()));
            }
            hs += string.Format(strCellTemplate, oddClassName, subject == "" ? "&nbsp;" : subject);

            hs += "</tr>";
        }

        hs += "</table>";

        return hs;
    }
}
