/*
 * Maintains per-day working/off-day overrides for one month, picked from year and month lists, and
 * shows them both as an HTML table and on a calendar. Each button handler applies its action to
 * the dates ticked in the table, or to the whole month, then calls bindlist to reload that month
 * from norviNia_WorkDateSetting. bindlist also moves the calendar to the chosen month, or to the
 * month named in a calendar navigation postback. The table's checkboxes post their values back
 * under the name cbSel, which is what the handlers read. The year and month lists carry the
 * selection across postbacks.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Collections.Generic;
using System.Threading;
using System.Drawing;
using System.IO.Compression;
using norviNia.Core;
using norviNia.Core.Model;
using norviNia.Core.Utility;
using norviNia.Core.Security;
using norviNia.Core.Workflow;
using norviNia.Core.Database;
using norviNia.Utility;
using norviNia.Core.CodeComment;


/// <summary>
/// for settings.aspx
/// </summary>
public partial class Common_WorkDateSet_settings : BasePage
{
    DatabaseHelper _dbHelper = new DatabaseHelper();
    protected string dsHtmlString;



    protected void Page_Load(object sender, EventArgs e)
    {
        Response.Cache.SetExpires(DateTime.Now);
        Response.Cache.SetCacheability(HttpCacheability.NoCache);

        // Any user id of zero or below counts as not logged in, and the page shows the login error
        // instead of loading.
        if (NewAssistant.CurrentUserOID <= 0)
        {
            NewAssistant.ClearResponseAndShowError(Response, "请登录。");
            return;
        }

        // The lists are filled only on the first request so that a postback keeps the user's
        // chosen year and month.
        if (!IsPostBack)
        {
            ddlYears.Items.Clear();
            // This offers ten years, from four before the current year to five after it.
            for (var i = DateTime.Now.Year - 4; i <= DateTime.Now.Year + 5; i++)
            {
                ddlYears.Items.Add(i.ToString());
            }
            ddlYears.SelectedValue = DateTime.Now.Year.ToString();
            ddlMonths.SelectedValue = DateTime.Now.Month.ToString();

            bindlist();
        }
    }

    protected void btnSearch_Click(object sender, EventArgs e)
    {
        bindlist();
    }

    protected void btnSetOffDay_Click(object sender, EventArgs e)
    {
        // Every checked box named cbSel arrives as one comma-joined form value, which is null when
        // no box is ticked.
        if (Request.Form["cbSel"] != null && Request.Form["cbSel"]!="")
        {
            // The dictionary only collects the parsed dates; a date repeated in the posted value
            // makes Add throw before any setting is changed.
            Dictionary<DateTime, bool> ds = new Dictionary<DateTime, bool>();
            foreach (string s in Request.Form["cbSel"].Split(','))
            {
                ds.Add(DateTime.Parse(s), true);
            }
            // Each date is written separately through OperateWorkDateSetting, and then bindlist
            // redraws the month.
            foreach (DateTime d in ds.Keys)
            {
                PublicAssistant.OperateWorkDateSetting(d, PublicAssistant.WorkDateSetValues.OffDay);
            }
        }

        bindlist();
    }

    protected void btnSetWorkingDay_Click(object sender, EventArgs e)
    {
        if (Request.Form["cbSel"] != null && Request.Form["cbSel"] != "")
        {
            Dictionary<DateTime, bool> ds = new Dictionary<DateTime, bool>();
            foreach (string s in Request.Form["cbSel"].Split(','))
            {
                ds.Add(DateTime.Parse(s), true);
            }
            foreach (DateTime d in ds.Keys)
            {
                PublicAssistant.OperateWorkDateSetting(d, PublicAssistant.WorkDateSetValues.WorkingDay);
            }
        }

        bindlist();
    }

    protected void btnDelData_Click(object sender, EventArgs e)
    {
        if (Request.Form["cbSel"] != null && Request.Form["cbSel"] != "")
        {
            Dictionary<DateTime, bool> ds = new Dictionary<DateTime, bool>();
            foreach (string s in Request.Form["cbSel"].Split(','))
            {
                ds.Add(DateTime.Parse(s), true);
            }
            foreach (DateTime d in ds.Keys)
            {
                PublicAssistant.OperateWorkDateSetting(d, PublicAssistant.WorkDateSetValues.ClearData);
            }
        }

        bindlist();
    }

    /// <summary>
    /// Unlike the per-date buttons, this clears the whole selected month and needs no ticked boxes.
    /// </summary>
    protected void btnDelAllData_Click(object sender, EventArgs e)
    {
        if (ddlYears.SelectedValue == null || ddlMonths.SelectedValue == null)
        {
            NewAssistant.ClearResponseAndShowError(Response, "年月无效。");
            return;
        }

        PublicAssistant.ClearMonthWorkDateSettings(int.Parse(ddlYears.SelectedValue), int.Parse(ddlMonths.SelectedValue));

        bindlist();
    }

    /// <summary>
    /// The month query, the table, the calendar and proj_BindingExDays all run inside one try
    /// block, so a failure at any step replaces the page with the exception message.
    /// </summary>
    private void bindlist()
    {
        try
        {


            // The year and month go through int.Parse before they are formatted into the query, so
            // only numbers reach the SQL text.
            DataTable dt = _dbHelper.ExecuteDataTable(
                string.Format(@"select SET_DATE, SET_VALUE from norviNia_WorkDateSetting where YEAR(SET_DATE)={0} and MONTH(SET_DATE)={1} order by SET_DATE",
                int.Parse(ddlYears.SelectedValue), int.Parse(ddlMonths.SelectedValue)));
            dsHtmlString = GetRenderHtml(dt);

            // The calendar first points at day one of the month chosen in the lists.
            Calendar1.SelectedDates.Clear();
            Calendar1.SelectedDates.Add(new DateTime(int.Parse(ddlYears.SelectedValue), int.Parse(ddlMonths.SelectedValue), 1));
            // A calendar title click posts an argument of the form prefix$year$month; splitting on
            // '$' gives three parts, so year and month come from parts one and two.
            if (Request.Form["__EVENTARGUMENT"] != null)
            {
                string[] d = Request.Form["__EVENTARGUMENT"].Split('$');
                if (d.Length == 3 && d[0] == "SRV_PreviousTitle")
                {
                    Calendar1.SelectedDates.Clear();
                    Calendar1.SelectedDates.Add(new DateTime(int.Parse(d[1]), int.Parse(d[2]), 1));
                }
                else if (d.Length == 3 && d[0] == "SRV_NextTitle")
                {
                    Calendar1.SelectedDates.Clear();
                    Calendar1.SelectedDates.Add(new DateTime(int.Parse(d[1]), int.Parse(d[2]), 1));
                }
            }

            proj_BindingExDays();
        }
        catch (System.Threading.ThreadAbortException) { }
        catch (Exception ex)
        {
            NewAssistant.ClearResponseAndShowError(Response, ex.Message);
        }
    }

    /// <summary>
    /// Builds the table markup by string concatenation, one row per setting returned for the month.
    /// </summary>
    private string GetRenderHtml(DataTable dt)
    {
        // html format for css class name
        string format_td_head = "<td class=\"dsCellHead\">{0}</td>";

        // for css class name
        string format_td =  "<td class=\"dsCell{0}\">{1}</td>";
        
        // check-box
        string format_cb = "<input type=checkbox name=cbSel value=\"{0}\" />";

        string ret = "";
        ret += "<table class=\"dsTable\" border=\"0\" cellpadding=\"4\" cellspacing=\"0\">";
        ret += "<tr class=\"dsRowHead\">";
        ret += string.Format(format_td_head, "");
        ret += string.Format(format_td_head, "日期");
        ret += string.Format(format_td_head, "星期");
        ret += string.Format(format_td_head, "工作日/休息日");
        ret += "</tr>";
        for (int i = 0; i < dt.Rows.Count; i++)
        {
            string alt = "";
            // Odd-indexed rows get the Alt suffix, so row 0 uses dsRow and dsCell while row 1 uses
            // dsRowAlt and dsCellAlt.
            if (i % 2 != 0)
                alt = "Alt";

            // start of row, with interactive HTML by <tr> onmouseover .. onmouseout
            ret += string.Format("<tr class=\"dsRow{0}\" onmouseover=\"currentClassName=this.className;this.className='dsRowMouseOver';\" onmouseout=\"this.className=currentClassName;\">", alt);
            
            DataRow row = dt.Rows[i];
            // The checkbox value is the raw SET_DATE text, which the button handlers later turn
            // back into dates with DateTime.Parse.
            ret += string.Format(format_td, alt, string.Format(format_cb, row["SET_DATE"], row["SET_DATE"])); ;
            ret += string.Format(format_td, alt, DateTime.Parse(row["SET_DATE"].ToString()).ToShortDateString());
            ret += string.Format(format_td, alt, BaseHelper.GetGeneralDateString(DateTime.Parse(row["SET_DATE"].ToString())));
            // A SET_VALUE of "1" is shown in gray as the system-default working day; any other
            // value is shown as an off day.
            ret += string.Format(format_td, alt, row["SET_VALUE"].ToString()=="1"? "<span style=\"color: Gray;\">工作日(系统默认)</span>":"休息日");

            // end of row
            ret += "</tr>";
        }
        // end of table
        ret += "</table>";

        return ret;
    }
    protected void rdList_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Choosing the item whose value is "0" does not reload the list.
        if (rdList.SelectedValue != "0")
        {
            bindlist();
        }
    }
    protected void Calendar1_DayRender(object sender, DayRenderEventArgs e)
    {
        // Days from the neighbouring months that fill the grid are blanked out and show only their
        // date as a tooltip; the check compares months only, not years.
        if (e.Day.Date.Month != Calendar1.VisibleDate.Month)
        {
            e.Cell.ToolTip = e.Day.Date.ToShortDateString();
            e.Cell.Text = "";
            e.Cell.CssClass = "calOtherDayStyle";
            e.Cell.Style.Add(HtmlTextWriterStyle.TextAlign, "center");
        }
        else
        {
            e.Cell.ToolTip = e.Day.Date.ToShortDateString() + " [" + BaseHelper.GetGeneralDateString(e.Day.Date) + "]";
            // Only in-month days whose stored value equals WorkingDay become clickable, and each
            // click passes its short date string to the page script ondate.
            int chk = PublicAssistant.GetWorkDateSettingValue(e.Day.Date);
            if (chk == (int)PublicAssistant.WorkDateSetValues.WorkingDay)
            {
                e.Cell.Style.Add(HtmlTextWriterStyle.TextDecoration, "none");
                e.Cell.Style.Add(HtmlTextWriterStyle.Color, "Gray");
                e.Cell.ForeColor = Color.Gray;
                e.Cell.Style.Add("cursor", "pointer");
                e.Cell.Attributes.Add("onclick", string.Format("javascript:ondate('{0}')", e.Day.Date.ToShortDateString()));
            }
        }
    }
    protected void Calendar1_VisibleMonthChanged(object sender, MonthChangedEventArgs e)
    {
        bindlist();
    }
}
