/*
 * Explains why a form definition cannot be deleted. It reads the form OID from the query string,
 * shows the form's name and version, then lists the processes that still use the form. Uses come
 * from two sources, activity forms and process forms, which are merged into one newest-first list
 * carrying the initiator's name. Results go to lbTip and txtTips; any failure replaces the
 * response through NewAssistant.ClearResponseAndShowError.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.SessionState;

public partial class DepAdmin_BusinessPlan_Catalog_formcheck : BasePage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Expiry and no-cache settings make each view run the queries again instead of showing a
        // cached list.
        Response.Cache.SetExpires(DateTime.Now);
        Response.Cache.SetCacheability(HttpCacheability.NoCache);

        long formDefOid;
        // A missing or non-numeric oid leaves formDefOid at 0, so it falls into the error branch
        // below.
        long.TryParse(Request.QueryString["oid"], out formDefOid);
        if (formDefOid <= 0)
        {
            NewAssistant.ClearResponseAndShowError(Response, null);
            return;
        }

        try
        {
            norviNia.Core.Database.DatabaseHelper dbHelper = new norviNia.Core.Database.DatabaseHelper();
            DataTable dat = dbHelper.ExecuteDataSet(string.Format("select t.name, t.version from eng_formdefinition t where t.oid={0}", formDefOid)).Tables[0];
            // An unknown OID is thrown so the outer catch shows its message.
            if (dat.Rows.Count == 0)
            {
                throw new Exception(string.Format("找不到表单({0})的相关信息。", formDefOid));
            }
            lbTip.Text = string.Format("{0}({1})", dat.Rows[0]["name"], dat.Rows[0]["version"]);

            // The first branch takes processes reached through activity forms whose assignment is
            // not removed and whose activity and process state is not 20; the second takes
            // processes linked directly. UNION drops rows that are duplicated across both
            // branches, and the LEFT JOIN keeps rows that have no matching user.
            dat = dbHelper.ExecuteDataSet(string.Format(
                "select a.*, b.name as username from ( select distinct b.PROCESSOID as procoid, c.subject, c.INITIATOROID as useroid, c.STARTTIME, c.state "
                    + "from ENG_ACTIVITYFORM a "
                    + "inner join ENG_ACTIVITY b on a.ACTIVITYOID=b.oid "
                    + "inner join ENG_PROCESS c on b.PROCESSOID=c.oid "
                    + "where a.FORMDEFOID={0} and a.REMOVEASSIGNOID is null and b.state<>20 and c.state<>20 "
                    + "union "
                    + "select distinct a.PROCESSOID as procoid, b.subject, b.INITIATOROID as useroid, b.STARTTIME, b.state "
                    + "from ENG_PROCESSFORM a "
                    + "inner join ENG_PROCESS b on a.PROCESSOID=b.oid "
                    + "where a.FORMDEFOID={0} and b.state<>20 "
                    + ") a "
                    + "left join ENG_USER b on a.useroid=b.oid "
                    + "order by a.STARTTIME desc", formDefOid)).Tables[0];
            lbTip.Text = string.Format("表单【{0}】无法删除：已在以下 {1} 份业务中使用。", lbTip.Text, dat.Rows.Count);
            foreach (DataRow dw in dat.Rows)
            {
                // Writes one line per process: subject, user name (or the raw initiator OID when
                // no user row matched), start time, state label and process OID.
                txtTips.Text += string.Format("{0}, {1}, {2}, {3}({4})\r\n", dw["subject"], dw["username"] == DBNull.Value ? dw["useroid"] : dw["username"], ((DateTime)dw["STARTTIME"]).ToString("yyyy-MM-dd HH:mm:ss"), GetProcStateString(Convert.ToInt32(dw["state"])), dw["procoid"]);
            }
        }
        catch (System.Threading.ThreadAbortException) { }
        catch (Exception ex)
        {
            NewAssistant.ClearResponseAndShowError(Response, ex.Message);
        }
    }

    /// <summary>
    /// Maps states 2, 4, 10 and 14 to their labels; any other value gets the default label.
    /// </summary>
    private string GetProcStateString(int state)
    {
        switch (state)
        {
            case 2:  //运行中
                return "运行中";
            case 4:
                return "已暂停";
            case 10: //已结束
                return "已结束";
            case 14:  //已中止
                return "被中止";
            default:
                return "无效或未知";
        }
    }
}
