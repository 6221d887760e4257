/*
 * Reads the department OID and date range from the request, extending the end date so the range
 * includes the whole final day.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class SelectOptions_SelectHistroyDepPostUser_Index : BasePage
{
    protected string depOid;
    protected string StartDate;
    protected string EndDate;

    protected void Page_Load(object sender, EventArgs e)
    {
        depOid = base.GetParaValue("depOid");
        StartDate = base.GetParaValue("StartDate");
        // Appending 23:59:59 lets the range cover every moment of the end day rather than stopping
        // at its midnight.
        EndDate = base.GetParaValue("EndDate")+" 23:59:59";
    }
}
