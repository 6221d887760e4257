/*
 * Lists the messages the signed-in user has sent and lets them delete some. On first load it marks
 * the user's ECOS history messages as read and builds the list. After a delete the list is
 * rebuilt. ShowMsgList queries the sender's messages, renders them as an HTML table string in
 * dsHtmlString, and replaces that string with an error block if anything throws.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using norviNia.Utility;
using norviNia.Core;
using norviNia.Web.Business.IMMessage;
using norviNia.InstanceMessage.Common;

public partial class common_mydlgims : BasePageV3
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // An OID of zero or less means no signed-in user, so the response is replaced with an
        // error and nothing else runs.
        if (NewAssistant.CurrentUserOID <= 0)
        {
            NewAssistant.ClearResponseAndShowError(Response, null);
            return;
        }
        // The list is only built on the first request; postbacks rely on the delete handler to
        // rebuild it.
        if(!Page.IsPostBack)
        {
            try
            {
                IMMessageUtils.UpdateECOSHistoryMsgReaded(NewAssistant.CurrentUserOID);
                ShowMsgList();
            }
            catch(Exception ex)
            {
                NewAssistant.Alert(this, ex.Message);
            }
        }
    }

    protected void btnDel_Click(object sender, EventArgs e)
    {
        // sendsOID is a posted form field; a missing or blank value means no rows were checked, so
        // the user is alerted and nothing is deleted.
        if(Request.Form["sendsOID"] == null || Request.Form["sendsOID"].Trim() == "")
        {
            NewAssistant.Alert(this, "未选中消息");
            return;
        }
        // The raw posted string goes to DeleteMsgByMsgSenderOID unchanged, and the list is then
        // rebuilt so the deleted rows disappear.
        IMMessageUtils.DeleteMsgByMsgSenderOID(Request.Form["sendsOID"].ToString());
        ShowMsgList();
    }

    private void ShowMsgList()
    {
        // The header row has six columns, matching the six cells of each data row and the colspan
        // of the empty-list row.
        dsHtmlString = @"<table border=""0"" cellSpacing=""0"" cellPadding=""0"" class=""grid"" style=""width:100%;"">
                            <tbody>
                            <tr class=""smallheader"" height=""24"">
                                <td width=""23"" nowrap><input onclick = ""chkAllClickContra();"" type= ""checkbox""></td>
                                <td width=""30%"" nowrap>发给</td>
                                <td width=""45%"" nowrap>内容</td>
                                <td nowrap>发送时间</td>
                                <td nowrap>收取状态</td>
                                <td nowrap width=""30"">查看</td>
                            </tr>";
        try
        {
            // The database type picks which extra filter is added and is passed to the helper that
            // builds the row-limiting clause.
            string dbType = TSHelper.GetDBType();
            // Only messages sent by {0} count, and only those not flagged as deleted by the
            // sender, with datadelflag equal to 2, businessType other than 3 and datatype other
            // than 95. For datatype 99 the send time comes from dtcreate, the read time from the
            // mes_datareader row for this receiver, and the status is forced to 0.
            string sql = @"select DataOID, receiveroid, mp.messagelifedt, usershortname as receivername,
                            case when md.datatype = 92 then return personalinfo else '【以自定义消息显示】' end as content,
                            case when md.datatype = 99 then dtcreate else mp.messagedt end as senddt,
                            case when md.datatype = 99 then mdr.viewdt else mp.viewdt end as readdt,
                            case when md.datatype = 99 then 0 else mp.status end as status,
                            md.DataType,
                            md.byteobject as bo
                            from mes_personnal as mp 
                            left join mes_data as md on mp.messageoid = md.DataOID
                            left join mes_datareader as mdr on mp.MessageOID = mdr.DataOID and mp.ReceiverOID = mdr.ReaderOID
                            left join sec_user as su on mp.receiveroid = su.useroid
                            where mp.senderdelflag <> 1 and mp.businessType <> 3 and mp.datadelflag = 2
                            and mp.senderoid = {0} and md.datatype <> 95" +
                            (DBType.ORACLE.ToString().Equals(dbType, StringComparison.OrdinalIgnoreCase)
                            ? @" and(
                                md.BYTEOBJECT is null or " +
                                    DatabaseFunctions.GetGetOString(dbType, "md.DataByteObject") +
                                    " <> '[{\"systemtype\":\"ESS\",\"messagetype\":\"UPDATEFORM\"}]'" +
                                ")"
                            : (DBType.MSSQL.ToString().Equals(dbType, StringComparison.OrdinalIgnoreCase)
                            ? @" and( md.BYTEOBJECT is null or " +
                                DatabaseFunctions.GetGetOString(dbType, "md.DataByteObject") +
                                @"<> '[{""systemtype"":""ESS"",""messagetype"":""UPDATEFORM""}]')" : "")) +
                                DatabaseFunctions.GetTopMinMaxSql(dbType, "10", 
                                    "DataOID desc", @"receiveroid, mp.messagelifedt, usershortname, 
                                    case when md.datatype = 92 then return personalinfo else '【以自定义消息显示】' end,
                                    case when md.datatype = 99 then dtcreate else mp.messagedt end,
                                    case when md.datatype = 99 then mdr.viewdt else mp.viewdt end,
                                    case when md.datatype = 99 then 0 else mp.status end,
                                    md.DataType,
                                    md.byteobject");
            // The current user's OID fills the {0} placeholder in the query.
            DataTable dt = _dbHelper.GetDataTable(string.Format(sql, NewAssistant.CurrentUserOID));
            // Placeholders: {0} checkbox value, {1} receiver, {2} content as both tooltip and
            // text, {3} send time, {4} receive status, {6} and {7} the OID and data type handed to
            // viewMsg, and {8} the row class suffix.
            string formatStr = @"<tr class=""row{8}"">
                                <td align=""center""><input type=""checkbox"" value=""{0}""></td>
                                <td nowrap>{1}</td>
                                <td nowrap title=""{2}"">{2}</td>
                                <td nowrap>{3}</td>
                                <td nowrap>{4}</td>
                                <td align=""center"" nowrap><a href=""javascript:viewMsg('{6}', '{7}');"">查看</a></td>
                                </tr>";
            if(dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    string datastatus = "";
                    string deststatus = "";
                    // A status of "1" shows the received label; any other value, including DBNull
                    // or the forced 0 for datatype 99, shows the not-received label.
                    if (dt.Rows[i]["status"] + "" == "1")
                    {
                        datastatus = "已收";
                    }
                    else
                    {
                        datastatus = "未收";
                    }
                    deststatus = "";
                    // DBNull concatenated with "" gives an empty string, so a missing read time
                    // gives the unread label instead of a formatted date.
                    if (dt.Rows[i]["readdt"] + "" == "")
                    {
                        deststatus = "未读";
                    }
                    else
                    {
                        deststatus = Convert.ToDateTime(dt.Rows[i]["readdt"] + "").ToString("yyyy年MM月dd日 HH:mm:ss");
                    }
                    string time = Convert.ToDateTime(dt.Rows[i]["senddt"]).ToString("yyyy年MM月dd日 HH:mm:ss");
                    // Content is trimmed, then double quotes are doubled and ampersands replaced
                    // with &amp;. Quotes are handled first, so the later & replacement does not
                    // touch them. Rows alternate row1 and row2: index 0 gets row1, index 1 gets
                    // row2.
                    this.dsHtmlString += string.Format(formatStr, dt.Rows[i]["DataOID"],
                     dt.Rows[i]["receivername"].ToString().Trim(),
                     dt.Rows[i]["content"].ToString().Trim().Replace(@"""", @"""""").Replace("&", "&amp;"), time, datastatus,
                     deststatus, Convert.ToInt64(dt.Rows[i]["DataOID"].ToString().Trim()), (decimal)dt.Rows[i]["DataType"], i % 2 == 0 ? 1 : 2);
                }
            }
            else
            {
                // When the query returns no rows, a single centred placeholder row spans the six
                // columns.
                this.dsHtmlString += "<tr><td colspan='6' align='center'>暂无数据</td></tr>";
            }
                // The closing tags are appended after both branches so the table is always closed.
                this.dsHtmlString += @"</tbody>
                   </table>";
        }
        catch (Exception ex)
        {
            // Any failure discards the partly built table, and only the exception message is shown
            // inside a centred div.
            this.dsHtmlString = "<div style=\"text-align:center\">" + ex.Message + "</div>";
        }
    }
}
