/*
 * Shows a released notice to one of its recipients. Page_Load checks the login and the notice id,
 * then reads the notice through the current user's FRM_NOTICEUSER row. From that row it fills the
 * title, the body and the auto-open flags. It then loads the attachments, and may queue the last
 * one to open automatically and drop it from the list. genAttachHtml and getAttachHtml turn the
 * remaining rows into a table. The first view also stamps READTIME.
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
using norviNia.Core;
using norviNia.Web.Common;


public partial class notice_r : BasePageV3
{
    private DatabaseHelper _dbHelper = new DatabaseHelper();

    protected string pageTitle = "通知公告";

    // 通知公告的正文，html格式
    protected string cntHtml = "";

    // 附件列表的html格式，如果附件数量为0，则此html串为空
    protected string attachHtml = "";

    // 正文区域的Url
    protected string cntUrl = "about:blank";

    // 是否自动打开最后一个附件
    protected bool openLastAttach;

    // 是否在附件列表中隐藏最后一个附件
    protected bool hideLastAttach;

    /// <summary>
    /// Read from query field o on every access. A missing or non-numeric value gives 0, which
    /// Page_Load rejects as an invalid request.
    /// </summary>
    private long ntcOID {
        get {
            long v = 0;
            long.TryParse(Request.QueryString["o"], out v);
            return v;
        }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        // Expires the response at once and forbids caching, so each visit reaches the server.
        Response.Cache.SetExpires(DateTime.Now);
        Response.Cache.SetCacheability(HttpCacheability.NoCache);

        if (NewAssistant.CurrentUserOID <= 0) {
            BaseHelper.WebClearResponseAndShowError("请登录。");
            return;
        }

        if (ntcOID <= 0) {
            BaseHelper.WebClearResponseAndShowError("无效请求。");
            return;
        }

        try {
            // The inner join with RELEASETIME not null gives a row only for a released notice
            // addressed to this user. Any other id ends as an invalid request below.
            string sql = string.Format(@"
                select b.*, a.READTIME 
                from FRM_NOTICEUSER a 
                inner join FRM_NOTICE b on a.NOTICEOID=b.OID and b.RELEASETIME is not null 
                where a.USEROID={0} and a.NOTICEOID={1} 
                ", NewAssistant.CurrentUserOID, ntcOID);
            DataRow drNotice = _dbHelper.ExecuteDataRow(sql);
            if (drNotice == null) {
                BaseHelper.WebClearResponseAndShowError("无效请求。");
                return;
            }

            // 页面标题
            pageTitle = string.Format("通知公告【{0}】", drNotice["TITLE"]);

            // 通知公告标题，写在html标准控件中
            lbTitle.Text = string.Format("{0}({1})", 
                BaseHelper.WebReplaceForInnerText(drNotice["TITLE"].ToString()),
                ((DateTime)drNotice["RELEASETIME"]).ToString("yyyy-MM-dd HH:mm:ss"));

            // 主体内容
            cntHtml = BaseHelper.WebReplaceForInnerText(drNotice["NOTICEBODY"].ToString(), true, true);
            // An empty body renders as a single non-breaking space instead of nothing.
            if (cntHtml == "") {
                cntHtml = "&nbsp;";
            }

            // Only the stored value 1 counts as true. A NULL column makes Convert.ToInt32 throw,
            // and the general catch reports it.
            openLastAttach = Convert.ToInt32(drNotice["OPENLASTATTACH"]) == 1;
            hideLastAttach = Convert.ToInt32(drNotice["HIDELASTATTACH"]) == 1;

            // 附件列表
            sql = string.Format("select OID, FILETITLE, FILEEXT from FRM_NOTICEATTACH where NOTICEOID={0} order by OID", ntcOID);
            DataTable dt = _dbHelper.ExecuteDataTable(sql);
            // The client attachment script is registered only when at least one attachment exists.
            // That is the only case in which viewAttach or dlattach calls are emitted.
            if (dt.Rows.Count > 0) {
                BaseHelper.WebRegClientJS(AttachTypes.Instance.GetClientFunctionJS(false));
            }

            // Rows are ordered by OID, so the last row is the highest OID. Its viewAttach call
            // uses mode 1, while list links use 0. The row is removed only after the script is
            // queued, so it still opens. For example, 3 attachments with hiding on open the third
            // and list two.
            if (openLastAttach) {
                if (dt.Rows.Count == 0) {
                    // 如果没有附件，没必要强制打开，直接不要打开就行了
                    openLastAttach = false;
                    hideLastAttach = false;
                } else {
                    DataRow dlast = dt.Rows[dt.Rows.Count - 1];
                    string jsAttach = string.Format("viewAttach({0}, '{1}', 1);", dlast["OID"], BaseHelper.WebReplaceQuotsForHrefText(dlast["FILEEXT"].ToString()));
                    BaseHelper.WebRunJSWhenDocReady(jsAttach);

                    if (hideLastAttach) {
                        // 如果要求隐藏，那么从数据集里面删除
                        dt.Rows.Remove(dlast);
                    }
                }
            }

            attachHtml = genAttachHtml(dt);

            // 设置阅读状态
            if (drNotice["READTIME"] == DBNull.Value) {
                sql = string.Format("update FRM_NOTICEUSER set READTIME={2} where USEROID={0} and NOTICEOID={1}",
                    NewAssistant.CurrentUserOID, ntcOID, PublicAssistant.GetStringToDateTimeExp(DateTime.Now));
                    _dbHelper.ExecuteNonQuery(sql);
            }
        }
        catch (System.Threading.ThreadAbortException) {
            // 终止响应时会引发这个异常，此分支避免误报
        }
        catch (Exception ex) {
            BaseHelper.WebClearResponseAndShowError(ex);
            return;
        }

        // Escapes only < and > in the title. This runs after a finished or
        // ThreadAbortException-ended try block, but not after the early returns.
        pageTitle = pageTitle.Replace("<", "&lt;").Replace(">", "&gt;");
    }

    // 将数据集里面所有附件生成一个html表格，基本结构是<table><tr><td><a>...附件1...</a><img>下载</td><td><a>...附件2...</a><img>下载</td>...</tr></table>
    private string genAttachHtml(DataTable dt) {
        // No rows gives an empty string, so the page shows no attachment table.
        if (dt.Rows.Count == 0) {
            return "";
        }

        // 附件列表
        string html = @"<table border=""0"" cellpadding=""0"" cellspacing=""0"">";

        // Four cells per row. For example, 6 attachments give i=0 (rows 0–3) and i=4 (rows 4, 5),
        // with cells j=2 and j=3 of the second row left as &nbsp;.
        int cols = 4;
        for (int i = 0; i < dt.Rows.Count; i += cols) {
            html += "<tr>";

            for (int j = 0; j < cols; j++) {
                string vwhtml = "&nbsp;";
                string dlhtml = "&nbsp;";
                if (i + j < dt.Rows.Count) {
                    DataRow row = dt.Rows[i + j];
                    getAttachHtml(row, out vwhtml, out dlhtml);
                    // Only when the last attachment is auto-opened and still listed does its cell
                    // show plain text. When hidden, that row was already removed, so the new last
                    // row keeps its link.
                    if (openLastAttach && !hideLastAttach && i + j == dt.Rows.Count - 1) {
                        // 已设置为自动打开，并且还要显示，则去掉<a>链接，只显示文件名
                        vwhtml = BaseHelper.WebReplaceForInnerText(string.Format("{0}{1}", row["FILETITLE"], row["FILEEXT"]));
                    }
                }
                // The first cell of each row gets its own class, viewcntftdf0.
                if (j == 0) {
                    html += string.Format(@"<td class=""viewcntftdf0"">{0}{1}</td>", vwhtml, dlhtml);
                } else {
                    html += string.Format(@"<td class=""viewcntftdf"">{0}{1}</td>", vwhtml, dlhtml);
                }
            }
            html += "</tr>";
        }
        html += "</table>";
        return html;
    }

    // 根据提供的数据行，生成两个html串，一个是可点击的<a>链接形式，一个是可下载的<img>图标
    private void getAttachHtml(DataRow row, out string vwhtml, out string dlhtml) {
        // Mode 0 marks a user click, unlike the mode 1 used for auto-open in Page_Load.
        string tmp = @"<a href=""javascript:viewAttach({0}, '{1}', 0);"">{2}</a>";
        string tmp0 = @"<img title=""下载"" onclick=""dlattach({0})"" src=""../Images/download.png"" style=""border: 0px; cursor: hand;""/>";
        long oid = Convert.ToInt64(row["OID"]);
        string filename = string.Format("{0}{1}", row["FILETITLE"], row["FILEEXT"]);
        // The extension is escaped for the quoted script argument, and the file name for element
        // text.
        vwhtml = string.Format(tmp, oid, BaseHelper.WebReplaceQuotsForHrefText(row["FILEEXT"].ToString()), BaseHelper.WebReplaceForInnerText(filename));
        dlhtml = string.Format(tmp0, oid);
    }
}
