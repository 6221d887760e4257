/*
 * Lets a user change a process record's importance (0 to 2) from a popup window. Page_Load reads
 * and checks the record id and old level from the query string on every request, postbacks
 * included, so btnOK_Click can rely on both fields.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using norviNia.Core;
using norviNia.Core.Database;

public partial class CurWork_modwkimp : BasePage
{
    private long procOID = 0;
    private int oldimp = 0;
    protected void Page_Load(object sender, EventArgs e)
    {
        Response.Cache.SetExpires(DateTime.Now);
        Response.Cache.SetCacheability(HttpCacheability.NoCache);

        // A failed parse leaves 0, so a missing or bad "proc" value fails the check below.
        long.TryParse(Request.QueryString["proc"], out procOID);
        int.TryParse(Request.QueryString["oldimp"], out oldimp);
        if (procOID <= 0 || oldimp < 0 || oldimp > 2)
        {
            NewAssistant.ClearResponseAndShowError(Response, "");
            return;
        }

        if (!IsPostBack)
        {
            // The dropdown index is used as the importance value, so the items must be listed in
            // level order.
            ddlWorkImportance.SelectedIndex = oldimp;
        }
    }

    protected void btnOK_Click(object sender, EventArgs e)
    {
        try
        {
            string retVal = "";
            // An unchanged level updates nothing and closes with an empty return string.
            if (ddlWorkImportance.SelectedIndex != oldimp)
            {
                new DatabaseHelper().ExecuteNonQuery(string.Format("update eng_process set importance = {0} where oid = {1}", ddlWorkImportance.SelectedIndex, procOID));
                // Level 2 returns "2|class|text"; level 0 skips the class name and returns
                // "0||text".
                retVal = ddlWorkImportance.SelectedIndex + "|";
                if (ddlWorkImportance.SelectedIndex > 0)
                    retVal += NewAssistant.getClassNameByImportance(ddlWorkImportance.SelectedIndex, true, false);
                retVal += "|" + ddlWorkImportance.SelectedItem.Text;

                PublicAssistant.NewOperationLog(NewAssistant.CurrentUserOID, "办公", "协作门户", norviNia.Utility.BaseHelper.GetClientIPInHttpRequest(this.Page.Request), "ENG_PROCESS", "修改", procOID.ToString(), string.Format("工作重要程度由 {0} 改为 {1}", ddlWorkImportance.Items[oldimp].Text, ddlWorkImportance.SelectedItem.Text), "操作日志");
            }
            NewAssistant.CloseWindow(this, null, retVal, false);
        }
        catch (Exception ex)
        {
            Alert(ex.Message);
        }
    }
}
