/*
 * Dialog that changes a process's urgency level. The query string gives the process OID and the
 * current level, and the dropdown's selected index is the new level. OK saves a changed level,
 * logs it and passes a result string to CloseWindow.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using norviNia.Core.Database;

/// <summary>
/// 工作紧急程度
/// </summary>
public partial class CurWork_modwkimp : BasePage
{
    long procOID;
    int oldimp;

    protected void Page_Load(object sender, EventArgs e)
    {
        // The page expires at once and is not cached, so reopening the dialog requests it again.
        Response.Cache.SetExpires(DateTime.Now);
        Response.Cache.SetCacheability(HttpCacheability.NoCache);
        long.TryParse(Request.QueryString["proc"], out procOID);
        int.TryParse(Request.QueryString["oldimp"], out oldimp);
        // TryParse leaves 0 when a value is missing or bad, so a missing proc is rejected here.
        // The level must be 0, 1 or 2 to match a dropdown index.
        if (procOID <= 0 || oldimp < 0 || oldimp > 2)
        {
            NewAssistant.ClearResponseAndShowError(Response, "");
            return;
        }
        if (!IsPostBack)
            ddlWorkImportance.SelectedIndex = oldimp;
    }

    protected void btnOK_Click(object sender, EventArgs e)
    {
        try
        {
            string importance = "";
            // When the selection is unchanged, nothing is written or logged, and an empty string
            // is passed back.
            if (ddlWorkImportance.SelectedIndex != oldimp)
            {
                DatabaseHelper helper = new DatabaseHelper();
                // 更新“工作紧急度”
                helper.ExecuteNonQuery(string.Format("update eng_process set importance = {0} where oid = {1}",
                    ddlWorkImportance.SelectedIndex, procOID));

                // The result has three pipe-separated parts: the level index, the class name for
                // that level, and the item text.
                importance = ddlWorkImportance.SelectedIndex.ToString() + "|";
                importance += NewAssistant.getClassNameByImportance(ddlWorkImportance.SelectedIndex, true, false);
                importance += "|" + ddlWorkImportance.SelectedItem.Text;

                // 插入一条“修改”的操作日志
                norviNia.Core.PublicAssistant.NewOperationLog(NewAssistant.CurrentUserOID, "办公", "协作门户",
                    norviNia.Utility.BaseHelper.GetClientIPInHttpRequest(this.Page.Request), "ENG_PROCESS", "修改",
                    procOID.ToString(), string.Format("工作紧急程度由 {0} 改为 {1}", ddlWorkImportance.Items[oldimp].Text, ddlWorkImportance.SelectedItem.Text),
                    "操作日志");
            }
            NewAssistant.CloseWindow(this, null, importance, false);
        }
        catch (Exception ex)
        {
            Alert(ex.Message);
        }
    }
}
