/*
 * Lists the child processes of one parent process, whose id comes from the "parent" query string.
 * Page_Load checks the id, reads the parent's subject, and loads the child processes in the listed
 * states, newest start time first. GetRenderHtml turns those rows into an HTML table string. Both
 * results go into protected fields. Any exception on the way clears the response and shows its
 * message instead.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using norviNia.Core.Database;
using norviNia.Utility;
using norviNia.Web.Business.CurWork;

/// <summary>
/// subproclist 的摘要说明。
/// </summary>
public partial class CurWork_subproclist : BasePage
{
    /// <summary>
    /// Used by both queries in Page_Load.
    /// </summary>
    private DatabaseHelper _dbHelper = new DatabaseHelper(); // 数据库访问对象

    /// <summary>
    /// Set in Page_Load and left null if an error is thrown before it.
    /// </summary>
    protected string parentSubject;
    protected string dsHtmlString;

    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {
            // 获取http参数
            long parent;
            // TryParse leaves parent at 0 for missing or non-numeric input (for example "abc"
            // gives 0), so the check below rejects it along with negative ids.
            long.TryParse(Request.QueryString["parent"], out parent);
            if (parent <= 0)
            {
                throw new Exception("参数错误。");
            }

            // 检查流程是否存在
            object _temp = _dbHelper.ExecuteScalar(string.Format(
                "select subject from eng_process where oid = {0}", parent));
            // A null scalar means no process row has this id.
            if (_temp == null)
            {
                throw new Exception("找不到上游流程。");
            }
            // The subject is HTML-encoded because it is written out as markup.
            parentSubject = "上游流程：" + HttpUtility.HtmlEncode(_temp.ToString());

            // 获取下游流程列表，注意：必须是已启动的流程（包括已经归档的流程）才会在这里显示
            DataSet dataSet = _dbHelper.ExecuteDataSet(string.Format(
                "select a.subject, a.starttime, a.state, b.name as opusername, c.name as stusername " + 
                "from eng_process a left join eng_user b on a.draftuseroid = b.oid " +
                "left join eng_user c on a.initiatoroid = c.oid " +
                "where a.parentprocessoid = {0} and a.state in (2, 4, 10, 14) " +
                "order by starttime desc", 
                parent));

            // If no child rows match, the result is a table with only the header row.
            dsHtmlString = GetRenderHtml(dataSet.Tables[0]);
        }
        catch (Exception ex)
        {
            // Catches the errors thrown above as well as any database error.
            NewAssistant.ClearResponseAndShowError(Response, ex.Message);
        }
    }

    /// <summary>
    /// 呈现数据集的页面代码
    /// </summary>
    private string GetRenderHtml(DataTable dataTable)
    {
        // Builds the table by string concatenation; the five header cells must stay in the same
        // order as the cells written for each row.
        string html = "";
        html += "<table class=\"dsTable\" border=\"0\" cellpadding=\"4\" cellspacing=\"0\">";
        html += "<tr class=\"dsRowHead\">";
        html += "<td class=\"dsCellHead\" nowrap>工作主题</td>";
        html += "<td class=\"dsCellHead\" nowrap>操作人</td>";
        html += "<td class=\"dsCellHead\" nowrap>发起人</td>";
        html += "<td class=\"dsCellHead\" nowrap>发起时间</td>";
        html += "<td class=\"dsCellHead\" nowrap>状态</td>";
        html += "</tr>";
        // Placeholder {0} takes "" or "Alt", giving the class dsCell or dsCellAlt.
        string sCell = "<td class=\"dsCell{0}\">{1}</td>";
        string sCellW = "<td class=\"dsCell{0}\" title=\"{1}\">{2}</td>";
        for (int i = 0; i < dataTable.Rows.Count; i++)
        {
            DataRow dataRow = dataTable.Rows[i];
            string _temp = "";
            // Odd indexes get the Alt suffix, so row 0 is dsRow and row 1 is dsRowAlt.
            if (i % 2 != 0)
            { _temp = "Alt"; }
            // Mouseover stores the row's class in the script variable currentClassName; mouseout
            // restores it.
            html += string.Format("<tr class=\"dsRow{0}\" " +
                "onmouseover=\"currentClassName=this.className;this.className='dsRowMouseOver';\" " +
                "onmouseout=\"this.className=currentClassName;\">", _temp);
            // Cuts the subject to 70 bytes with "…". The full subject goes into the cell's title
            // tooltip.
            string _temp2 = BaseHelper.GetSubStringByByteLen(dataRow["subject"].ToString(), 0, 70, "…");
            // subject
            html += string.Format(sCellW, _temp, HttpUtility.HtmlEncode(dataRow["subject"].ToString()), _temp2 == "" ? "&nbsp;" : HttpUtility.HtmlEncode(_temp2));
            // dataRow, opusername
            _temp2 = dataRow["opusername"].ToString();
            html += string.Format(sCell, _temp, _temp2 == "" ? "&nbsp;" : HttpUtility.HtmlEncode(_temp2));
            // dataRow, stusername
            _temp2 = dataRow["stusername"].ToString();
            html += string.Format(sCell, _temp, _temp2 == "" ? "&nbsp;" : HttpUtility.HtmlEncode(_temp2));
            // dataRow, starttime
            _temp2 = "";
            // A database null turns into an empty string, so the DateTime cast only runs when a
            // value exists.
            if (dataRow["starttime"].ToString().Length != 0)
            {
                _temp2 = ((DateTime)dataRow["starttime"]).ToString("yyyy-MM-dd HH:mm:ss");
            }
            html += string.Format(sCell, _temp, _temp2 == "" ? "&nbsp;" : _temp2);
            // dataRow, state
            _temp2 = "";
            if (dataRow["state"].ToString().Length != 0)
            {
                // The state is parsed from text and mapped to display text; an empty mapping shows
                // &nbsp;.
                _temp2 = HandlerBll.GetProcStateString(int.Parse(dataRow["state"].ToString()));
            }
            html += string.Format(sCell, _temp, _temp2 == "" ? "&nbsp;" : _temp2);
            html += "</tr>";
        }
        html += "</table>";
        return html;
    }
}
