/*
 * Shows one saved statistics result: the o query value selects a CON_BIZRPTSAVED row. Its stored
 * HTML goes to dsHtmlString, and its template name and date description form the caption. The
 * lookup only matches template OIDs listed in the session, so a row of any other template is
 * reported as not found.
 */
using System;
using System.Web;
using System.Collections.Generic;
using System.Web.UI.WebControls;

using norviNia.Utility;
using norviNia.Core.Database;

public partial class custbizdata_logdetail : BasePageV3
{
    /// <summary>
    /// 常规数据库帮助类
    /// </summary>
    private DatabaseHelper _dbHelper = new DatabaseHelper();

    protected string dsHtmlString;

    protected void Page_Load(object sender, EventArgs e)
    {
        Response.Cache.SetExpires(DateTime.Now);
        Response.Cache.SetCacheability(HttpCacheability.NoCache);

        // logOID is 0 when o is missing or not a number, so both cases stop here.
        if (NewAssistant.CurrentUserOID <= 0 || logOID <= 0)
        {
            BaseHelper.WebClearResponseAndShowError("");
            return;
        }

        try
        {
            // 只限模版列表 frm.aspx 记下的可查看模版
            List<long> canViewBizRptTemps = Session["canViewBizRptTemps"] as List<long>;
            // An absent or empty list is replaced by -1 so the IN clause stays valid SQL.
            string logSql = string.Format(@"
                select a.OID, a.TEMPOID, a.DATEDESC, a.RESULTHTM, b.NAME as TEMPNAME 
                from CON_BIZRPTSAVED a 
                inner join CON_BIZRPTTEMP b on a.TEMPOID=b.OID 
                where a.OID = {0} and a.TEMPOID in ({1})
                ", logOID, canViewBizRptTemps == null || canViewBizRptTemps.Count == 0 ? "-1" : BaseHelper.OneDimensionArrayToString(canViewBizRptTemps.ToArray()));
            System.Data.DataRow dr = _dbHelper.ExecuteDataRow(logSql);
            if (dr == null)
                throw new Exception("统计结果未找到。");
            lbTip.Text = string.Format("{0}【{1}】", dr["TEMPNAME"], dr["DATEDESC"]);
            dsHtmlString = dr["RESULTHTM"].ToString();
        }
        catch (System.Threading.ThreadAbortException) { }
        catch (Exception ex)
        {
            BaseHelper.WebClearResponseAndShowError(ex);
            return;
        }

        // Reached only after a successful load; every error path returns first.
        BaseHelper.WebRegJSMustInDialogOrFrame();
    }

    protected long logOID
    {
        get
        {
            long l;
            // TryParse leaves 0 on failure.
            long.TryParse(Request.QueryString["o"], out l);
            return l;
        }
    }
}
