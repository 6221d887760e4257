using System.Web.UI.WebControls;
using norviNia.Core;

/// <summary>
/// The console pages' shared grid row handling and operation log.
/// </summary>
public partial class BasePage
{
    /// <summary>
    /// 表格数据行的公共处理：鼠标经过时改变行颜色
    /// </summary>
    public void GridView_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        ChangeRowColor(e);
    }

    /// <summary>
    /// 写控制台操作日志（当前用户、客户端地址）
    /// </summary>
    public void WriteOperateLog(string opModel, string opObject, string opType, string opContent, string opDes)
    {
        PublicAssistant.NewOperationLog(NewAssistant.CurrentUserOID, opModel, "控制台", GetAddressForClient(), opObject, opType, opContent, opDes, "操作日志");
    }
}
