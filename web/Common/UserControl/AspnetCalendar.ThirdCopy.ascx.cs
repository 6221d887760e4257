/*
 * Wraps a single TextBox as a date entry field. It starts with today's date as yyyy-MM-dd, wires
 * client-side handlers for a pop-up picker and a date check, and exposes the box's trimmed text
 * and its width.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public class UserControl_AspnetCalendar : System.Web.UI.UserControl
{
    private string m_strValue;
    protected System.Web.UI.WebControls.TextBox Calendar;
    public UserControl_AspnetCalendar()
    {
        Calendar = new System.Web.UI.WebControls.TextBox();
        // The value is preset in the constructor, so a page that never assigns Text still shows
        // the current day.
        this.Text = DateTime.Now.ToString("yyyy-MM-dd");
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            Calendar.Attributes.Add("onfocus", "javascript:setday(this)");
            // Key code 13 (Enter) is rewritten to 9 (Tab), so Enter moves focus instead of
            // submitting the form.
            Calendar.Attributes.Add("onkeydown", "javascrip:if(window.event.keyCode==13) window.event.keyCode=9;");
            Calendar.Attributes.Add("onblur", "javascrip:CheckCalendarDate(this);");
        }
    }
    public string Text
    {
        get
        {
            m_strValue = Calendar.Text.Trim();
            return m_strValue;
        }
        set
        {
            m_strValue = value;
            Calendar.Text = m_strValue;
        }
    }
    public System.Web.UI.WebControls.Unit Width
    {
        get
        {
            return this.Calendar.Width;
        }
        set
        {
            this.Calendar.Width = value;
        }
    }
}
