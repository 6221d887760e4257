using System.Data;
using System.Text;
using System.Web;
using System.Web.UI;

public partial class BasePage
{
    /// <summary>当前用户的OID（会话中的 UserOid），没有或无效时为-1</summary>
    public long UserOIdInBase
    {
        get
        {
            long userOid;
            if (Session["UserOid"] == null || !long.TryParse(Session["UserOid"].ToString(), out userOid))
            {
                return -1;
            }
            return userOid;
        }
    }

    /// <summary>当前用户的OID</summary>
    public long CurrentUserOID
    {
        get { return NewAssistant.CurrentUserOID; }
    }

    /// <summary>提示后回到浏览历史中的第 value 页，并结束响应</summary>
    public void AlertAndGoHistory(string message, int value)
    {
        Response.Write("<script language=\"javascript\">alert('" + NewAssistant.GetJsAlertMsgString(message, false) + "');history.go(" + value + ");</script>");
        Response.End();
    }

    /// <summary>把数据视图作为 Excel（制表符分隔）文件下载，第一行为列名</summary>
    public void GenerateFile(Page page, DataView dv, string fileName)
    {
        StringBuilder sb = new StringBuilder();
        foreach (DataColumn col in dv.Table.Columns)
        {
            sb.Append(col.ColumnName).Append('\t');
        }
        sb.Append("\r\n");
        foreach (DataRowView row in dv)
        {
            foreach (DataColumn col in dv.Table.Columns)
            {
                sb.Append(row[col.ColumnName].ToString().Replace('\t', ' ').Replace("\r", "").Replace("\n", " ")).Append('\t');
            }
            sb.Append("\r\n");
        }
        HttpResponse response = page.Response;
        response.Clear();
        response.ContentType = "application/vnd.ms-excel";
        response.ContentEncoding = Encoding.UTF8;
        response.AppendHeader("Content-Disposition", "attachment;filename=" + HttpUtility.UrlEncode(fileName + ".xls").Replace("+", "%20"));
        response.Write(sb.ToString());
        response.End();
    }
}
