/*
 * Wraps a text input that holds a date as yyyy-MM-dd text, setting it from a DateTime and reading
 * it back.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class UserControl_AspnetCalendar : System.Web.UI.UserControl
{


    public DateTime Date
    {
        set { this.txTime.Value = value.ToString("yyyy-MM-dd"); }
        get
        {

            // Text with fewer than three dash-separated parts, such as an empty box, reads as
            // DateTime.MinValue.
            return this.txTime.Value.Split('-').Length > 2 ? Convert.ToDateTime(this.txTime.Value) : DateTime.MinValue;
        }
    }

    public Unit Width { get; set; }

    protected void Page_Load(object sender, EventArgs e)
    {

    }

}
