/*
 * Wraps a single TextBox as a date input. The constructor creates the box and fills it with
 * today's date. Page_Load attaches client-side handlers on the first request. The Text and Width
 * properties read and write the box directly.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

public class UserControl_AspnetCalendar : System.Web.UI.UserControl
{
    protected TextBox Calendar;
    private string m_strValue;

    /// <summary>
    /// 类型化Profile属性
    /// </summary>
    protected System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return (System.Web.Profile.DefaultProfile)this.Context.Profile;
        }
    }

    /// <summary>
    /// 类型化ApplicationInstance属性
    /// </summary>
    protected ASP.global_asax ApplicationInstance
    {
        get
        {
            return (ASP.global_asax)this.Context.ApplicationInstance;
        }
    }

    #region 页面
    //默认构造
    public UserControl_AspnetCalendar()
    {
        // The box must exist before Text is assigned on the next line, because the Text setter
        // writes into it.
        Calendar = new TextBox();
        Text = DateTime.Now.ToString("yyyy-MM-dd");
    }
    /// <summary>
    /// 载入事件
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            //添加客户端事件
            Calendar.Attributes.Add("onfocus", "javascript:setday(this)");
            // In the browser, this changes the Enter key code 13 into the Tab key code 9, so Enter
            // moves focus instead of submitting the form.
            Calendar.Attributes.Add("onkeydown", "javascrip:if(window.event.keyCode==13) window.event.keyCode=9;");
            Calendar.Attributes.Add("onblur", "javascrip:CheckCalendarDate(this);");
        }
    }
    #endregion


    #region 控件属性

    /// <summary>
    /// 文本
    /// </summary>
    public string Text
    {
        get
        {
            // The value is trimmed on every read, so " abc " typed in the box comes back as "abc",
            // and m_strValue only keeps the last value seen.
            m_strValue = Calendar.Text.Trim();
            return m_strValue;
        }
        set
        {
            m_strValue = value;
            Calendar.Text = m_strValue;
        }
    }

    /// <summary>
    /// 宽度
    /// </summary>
    public Unit Width
    {
        get
        {
            return Calendar.Width;
        }
        set
        {
            Calendar.Width = value;

        }
    }

    #endregion
}
