/*
 * Shows one bulletin notice, identified by the ProcessOID, oid and CreateDate query-string values.
 * On the first non-postback request that carries an oid, Page_Load has IniPage fill the title,
 * body, attachment links, recipient list and an optional document frame. It then records the read
 * status through CheckUserIsRead and builds archiveOID. Panel2 is sized on every request. The
 * title and body each pass through a switch that replaces three fixed wordings and leaves other
 * text as it is.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using norviNia.Web.Business.BulletinNotice;
using System.Data;
using System.Text;
using norviNia.Web.Common.Utility;
using norviNia.Core.Constants;
public partial class BulletinNotice_NoticeInfo :BasePage
{
    /// <summary>
    /// 通知公告操作类
    /// </summary>
    private BulletinNoticeBll notic;
    /// <summary>
    /// 归档用OID
    /// </summary>
    protected string archiveOID = string.Empty;
    /// <summary>
    /// 初始化页面
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack && Request.QueryString["oid"] != null)
        {
            IniPage();
            // Profile.UserName must hold a number, or long.Parse throws. If IniPage finds no
            // notice, Response.Redirect ends the response, so the read status is never recorded.
            long user = long.Parse(Profile.UserName);
            CheckUserIsRead(user);
            // For example, user 42, oid 7, ProcessOID 9 and CreateDate D give "42_7_9_D". A
            // missing query value becomes an empty segment between underscores.
            archiveOID = user + "_" + Request.QueryString["oid"] + "_" + Request.QueryString["ProcessOID"] + "_" + Request.QueryString["CreateDate"];
        }
        if (Request.QueryString["from"] != null)
        {
            // Embedding callers pass their own size as length strings such as "300px" or "80%",
            // which Unit parses.
            Panel2.Height = new Unit(Request.QueryString["height"]);
            Panel2.Width = new Unit(Request.QueryString["width"]);
        }
        else
        {
            // Without "from", the panel is a fixed 360 pixels high and takes the full width.
            Panel2.Height = new Unit(360, UnitType.Pixel);
            Panel2.Width = new Unit(100, UnitType.Percentage);
        }
    }
    /// <summary>
    /// 读取通知内容
    /// </summary>
    private void IniPage()
    {
        notic = new BulletinNoticeBll();
        string title;
        string content;
        // The same three query values also select the attachments below.
        DataTable dataTable = notic.GetNoticeContent(Request.QueryString["ProcessOID"], Request.QueryString["oid"], Request.QueryString["CreateDate"]);
        // Only the first row is read.
        if (dataTable.Rows.Count != 0)
        {
            title = dataTable.Rows[0]["Title"].ToString();
            content = dataTable.Rows[0]["Content"].ToString();
        }
        else
        {
            // If no row is found, the browser goes to the error page and nothing more is built.
            Response.Redirect("~/UnDealError.htm");
            return;
        }
        // An empty title or body leaves the control at its markup default.
        if (title.Length > 0)
        {
            LabTitle.Text = strTitle(title);
        }
        if (content.Length > 0)
        {
            TxtContent.Text = StrContent(content);
            // The hidden field keeps the raw stored content, not the text mapped by StrContent.
            this.hidSelectValue.Value = content;
        }
        DataTable mDataTable = notic.GetAttachFile(Request.QueryString["ProcessOID"], Request.QueryString["oid"], Request.QueryString["CreateDate"]);
        if (mDataTable.Rows.Count > 0)
        {
            // Each attachment row adds its own block to Panel2, in row order.
            for (int i = 0; i < mDataTable.Rows.Count; i++)
            {
                StringBuilder sb = new StringBuilder();
                sb.Append("<div id='divlable' style='padding-right:2px'>");
                // The table width echoes the query-string width, HTML-encoded.
                sb.Append("<table width='" + Server.HtmlEncode(StringUtil.GetNonNullString(Request.QueryString["width"])) + "' cellpadding='0' cellspacing='0' style='height:50px;' >");
                sb.Append("<tr>");
                sb.Append("<td align='left' style='width:auto;color: #0054e3;font-size:13px;height:auto;' >");
                sb.Append("<strong>[附件]</strong>");
                // The link sends the URL-encoded file name, date and ProcessOID, plus an extension
                // derived from the row's ContentType. The file name is also HTML-encoded as the
                // link text.
                sb.Append("<a href='NoticeShowAttachFile.aspx?vTitle=" + Server.UrlEncode(mDataTable.Rows[i]["FileName"].ToString()) + "&vProcessDate=" + Server.UrlEncode(Request.QueryString["CreateDate"]) + "&vProcessOID=" + Server.UrlEncode(Request.QueryString["ProcessOID"]) + "&vFileExt=" + GetfileExt(mDataTable.Rows[i]["ContentType"]) + "'  style='color:#000000;' target='_blank'>" + Server.HtmlEncode(mDataTable.Rows[i]["FileName"].ToString()) + "</a>");
                sb.Append("</td>");
                sb.Append("</tr>");
                sb.Append("</table>");
                sb.Append("</div>");
                Panel2.Controls.Add(new LiteralControl(sb.ToString()));
            }
        }
        else
        {
            // With no attachments, a single block with a label that has no link keeps the same
            // layout.
            StringBuilder mSb = new StringBuilder();
            mSb.Append("<div id='divlable' style='padding-right:2px'>");
            mSb.Append("<table width='" + Server.HtmlEncode(StringUtil.GetNonNullString(Request.QueryString["width"])) + "' cellpadding='0' cellspacing='0' style='height:50px;' >");
            mSb.Append("<tr>");
            mSb.Append("<td align='left' style='width:auto;color: #0054e3;font-size:13px;height:auto;' >");
            mSb.Append("<strong>[附件]</strong>");
            mSb.Append("<a  style='color:#000000;' target='_blank'>没有附件</a>");
            mSb.Append("</td>");
            mSb.Append("</tr>");
            mSb.Append("</table>");
            mSb.Append("</div>");
            Panel2.Controls.Add(new LiteralControl(mSb.ToString()));
        }
        DataTable mRecUsers = notic.GetInfoRecUsers(Request.QueryString["ProcessOID"]);
        if (mRecUsers.Rows.Count > 0)
        {
            // Recipients are joined with semicolons, so rows A, B and C give "A;B;C". The field is
            // only reset when there is at least one row.
            this.hidSelcetUser.Value = "";
            foreach (DataRow drRecUser in mRecUsers.Rows)
            {
                if (this.hidSelcetUser.Value == "")
                    this.hidSelcetUser.Value += drRecUser["RecUser"].ToString();
                else
                    this.hidSelcetUser.Value += ";" + drRecUser["RecUser"].ToString();
            }
        }
        // Only the NoticeOffice style adds the iframe. Its address comes from GetServiceURL and is
        // attribute-encoded.
        if (Request.QueryString["Style"] == "NoticeOffice")
        {
            Panel2.Controls.Add(new LiteralControl("<tr><td><iframe id='Eoffice' scrolling='no' topmargin='0' leftmargin='0' width='100%' height='330px' style='z-index:1' frameborder='0' src='" + HttpUtility.HtmlAttributeEncode(GetServiceURL("/OfficeControl/OfficeControl.aspx?OPType=Show&RecordID=" + Server.UrlEncode(Request.QueryString["ProcessOID"]) + "&module=NoticeOffice&VirtualPath=NoticeOffice")) + "'></iframe></td></tr>"));
        }
    }

    /// <summary>
    /// 获取附件具体后缀,影响打开速度
    /// </summary>
    /// <param name="strType"></param>
    /// <returns></returns>
    private string GetfileExt(object strType)
    {
        // A DBNull ContentType gives an empty string and falls through to the default.
        switch (strType.ToString())
        {
            case "application/x-shockwave-flash":
                return "swf";
            case "application/x-ms-wmp":
                return "wma";
            case "application/x-rmi":
                return "mid";
            case "application/vnd.rn-realmedia":
                return "ra";
            case "application/vnd.rn-realmedia-secure":
                return "rms";
            case "application/vnd.rn-realplayer-javascript":
                return "rpm";
            case "application/vnd.rn-recording":
                return "rm";
            case "application/x-mplayer2":
                // Several video types share this one value.
                return "avi";//asf mpg/avi
            case "application/x-shockwave-flash2-preview":
                return "rmvb";
            case "audio/mid":
                return "mid";
            default:
                // An unmatched type returns the whole pipe-separated list instead of a single
                // extension.
                return "swf|wma|mid|m4v|ra|rms|rpm|rm|avi|rmvb";
        }
    }

    #region 通知公告打开时调用函数设置已读未读状态
    /// <summary>
    /// 通知公告打开时调用函数设置已读未读状态
    /// </summary>
    /// <param name="user"></param>
    private void CheckUserIsRead(long user)
    {
        // The current time is turned into a string and parsed back, so both sides of the
        // comparison use the server culture.
        string nowtime = System.DateTime.Now.ToString();
        string effectDate = Request.QueryString["effectDate"];
        if (!string.IsNullOrEmpty(effectDate))
        {
            // Before the notice's effective date, the read status is left untouched. An effectDate
            // that cannot be parsed throws.
            if (DateTime.Parse(nowtime) < DateTime.Parse(effectDate))
            {
                return;
            }
        }
        notic = new BulletinNoticeBll();
        // A missing or empty effectDate always reaches this call.
        notic.CheckIsReade(user, 1, Request.QueryString["ProcessOID"]);
    }
    #endregion
    #region 标题与内容转换
    /// <summary>
    /// 设置Html中head title的值
    /// </summary>
    /// <param name="title"></param>
    protected string strTitle(string title)
    {
        string resultTitle;
        // Matching is exact. Any other title, including an empty one, is returned unchanged.
        switch (title)
        {
            case "国资委信息内容发布":
                resultTitle = "工作信息内容发布";
                break;
            case "查看国资委信息内容发布":
                resultTitle = "查看工作信息内容发布";
                break;
            case "接收国资委信息内容发布":
                resultTitle = "接收工作信息内容发布";
                break;
            default:
                resultTitle = title;
                break;
        }
        return resultTitle;
    }

    /// <summary>
    /// 根据通知类型生成通知内容
    /// </summary>
    /// <param name="content"></param>
    /// <returns></returns>
    protected string StrContent(string content)
    {
        string resultContent;
        // The three known values are replaced by Constants.CONTEXTDESCRIBE. Two of them have a
        // fixed sentence appended, and any other content passes through.
        switch (content)
        {
            case "国资委信息内容发布":
                resultContent = Constants.CONTEXTDESCRIBE;
                break;
            case "查看国资委信息内容发布":
                resultContent = Constants.CONTEXTDESCRIBE + "，该信息为通知公告类已发布文档，无需上报办理";
                break;
            case "接收国资委信息内容发布":
                resultContent = Constants.CONTEXTDESCRIBE + "，请尽快阅读并办理";
                break;
            default:
                resultContent = content;
                break;
        }
        return resultContent;
    }    
    #endregion
}
