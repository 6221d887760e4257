/*
 * Supplies a user control with public string fields (date and time parts, input names, visibility
 * flags, a tag name) that are set from outside and never read by its own code. On every load it
 * hides the hosting page's label lbOLUserCount when the query string ongrouptypeid equals "PK".
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class Common_UcCalendar_AspnetCalendar : BaseUserControl
{
    /// <summary>
    /// 时间
    /// </summary>
    public String year;
    
    public String month;
    
    public String day;

    public String hour;

    public String minute;

    public String second;

    /// <summary>
    /// 文本框名称
    /// </summary>
    public string datename; 
    
    /// <summary>
    /// 小时、分、秒 名称
    /// </summary>
    public string hourname;

    public string minutename;

    public string secondname;

    public string datevisible;

    public string timevisible;

    public string tagName;

    protected void Page_Load(object sender, EventArgs e)
    {
        // Runs on postbacks too, because no IsPostBack check guards it.
        if (Request.QueryString["ongrouptypeid"] != null && Request.QueryString["ongrouptypeid"] == "PK")
        {
            // Page.FindControl only searches the page's own naming container, so a label nested in
            // a master page or another naming container is not found and stays visible.
            Label lbOLUserCount = (Label)Page.FindControl("lbOLUserCount");
            if (lbOLUserCount != null)
                lbOLUserCount.Visible = false;
        }
    }
}
