/*
 * On first load, copies the Flag query-string value into the hidSetClick hidden field, or "0" when
 * Flag is absent; postbacks keep whatever value the form posted.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using norviNia.Web.Business.PersonalAssistant;

public partial class PersonalAssistant_Left : BasePage
{
    #region 方法

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            if (Request.QueryString["Flag"] != null)
            {
                hidSetClick.Value = Request.QueryString["Flag"].ToString();
            }
            else
            {
                // Only an absent Flag gets "0"; an empty Flag is copied as an empty string.
                hidSetClick.Value = "0";
            }
        }
    }

    #endregion
}
