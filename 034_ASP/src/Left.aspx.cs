using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

public partial class PersonalAssistant_Left : BasePage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Only on first load: a postback keeps hidSetClick as it is, and no Flag means "0".
        if (!IsPostBack)
        {
            if (Request.QueryString["Flag"] != null)
            {
                hidSetClick.Value = Request.QueryString["Flag"].ToString();
            }
            else
            {
                hidSetClick.Value = "0";
            }
        }
    }
}
