/*
 * On first load, sets VFlage to "0" and stores the "Flag" query value in hidSetClick, or "0" when
 * the value is absent.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using norviNia.Web.Common;

public partial class WorkWatch_left : BasePage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            this.SetHidValue();

            if (Request.QueryString["Flag"] != null)
            {
                this.hidSetClick.Value = Request.QueryString["Flag"].ToString();
            }
            else
            {
                this.hidSetClick.Value = "0";
            }
            
        }
    }

    private void SetHidValue()
    {
        VFlage.Value = "0";
    }
}
