/*
 * Renders a month calendar of one user's memos. Page_Load returns early when no userOid parameter
 * is present; otherwise it loads that user's memo table into dtb on every request, and
 * cldMemo_DayRender filters that table for each day cell to add links, tooltips and colours. The
 * month dropdown and the calendar are kept in step in both directions: the search button moves the
 * calendar to the chosen month of the current year, and the calendar's own month navigation
 * updates the dropdown.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Drawing;
using norviNia.Web.Business.PersonalAssistant;
using norviNia.Web.DataEntity.PersonalAssistant;

public partial class PersonalAssistant_PersonalMemo : BasePage
{
    protected PersonalMemoBll bll = new PersonalMemoBll();
    protected DataTable dtb = new DataTable();

    protected void Page_Load(object sender, EventArgs e)
    {
        #region 权限控制
        if (GetParaValueAndJudge("userOid") == string.Empty || GetParaValueAndJudge("userOid") == null)
        {
            return;
        }
        // This runs on postbacks too, because the page object and dtb are recreated on each
        // request and DayRender needs the rows whenever the calendar renders.
        dtb = bll.GetUserMemoList(long.Parse(GetParaValueAndJudge("userOid")));
        #endregion

        if (!IsPostBack)
        {
            //将当前的年月返显
            RetMonth = GetParaValue("RetMonth");
            if (RetYear != "" && RetMonth != "")
            {
                LoadCla();
                return;
            }
            date = System.DateTime.Now;
            this.dropMonth.SelectedIndex = date.Month - 1;
        }
    }

    //记录当前的年月份
    protected string RetYear;
    protected string RetMonth;
    protected System.DateTime date;

    //加载
    protected void LoadCla()
    {
        // RetMonth is a 1-based month, so "3" selects index 2. A non-numeric value makes int.Parse
        // throw.
        this.dropMonth.SelectedIndex = int.Parse(RetMonth) - 1;
        // The handler is called directly with null arguments, which is possible because it reads
        // only the dropdown.
        this.btnSearch_Click(null, null);
    }

    protected void btnSearch_Click(object sender, EventArgs e)
    {
        int currentyear = System.DateTime.Now.Year;
        int currentmonth = this.dropMonth.SelectedIndex + 1;

        // The year is always the current one. For example, dropdown index 4 gives the first day of
        // May of the current year.
        DateTime vdate = new DateTime(currentyear, currentmonth, 1);

        this.cldMemo.VisibleDate = vdate;
    }

    protected void cldMemo_DayRender(object sender, DayRenderEventArgs e)
    {
        System.Web.UI.WebControls.CalendarDay day = e.Day;
        TableCell cell = e.Cell;
        System.DateTime dat = day.Date;

        // Days from neighbouring months are emptied completely, including their day number.
        if (day.IsOtherMonth)
        {
            cell.Controls.Clear();
            return;
        }

        //大于等于今天以后的日期绑定"添加备忘"
        if (dat >= System.DateTime.Now.Date)
        {
            HyperLink LnkInsert = new HyperLink();
            LnkInsert.Text = "添加备忘";
            LnkInsert.Attributes.Add("onClick", "AddNewMemo('" + day.Date.ToString("yyyy-MM-dd") + "')");
            LnkInsert.ToolTip = "添加备忘";
            LnkInsert.NavigateUrl = "#";
            cell.Controls.Add(new LiteralControl("<br/><br/>"));
            cell.Controls.Add(LnkInsert);
        }

        //选择当前时间的备忘录日程
        DataView myDataView = new DataView();
        myDataView.Table = dtb;
        // The filter compares eventdate as text with the same "yyyy-MM-dd" form used in the links.
        myDataView.RowFilter = string.Format("eventdate='{0}'", day.Date.ToString("yyyy-MM-dd"));

        //在对应的日期内部绑定信息
        if (myDataView.Count > 0)
        {
            #region 在页面上绑定数据
            HyperLink LnkUpdate = new HyperLink();
            LnkUpdate.Text = "查看备忘";
            LnkUpdate.Attributes.Add("onClick", "ShowDaysMemo('" + day.Date.ToString("yyyy-MM-dd") + "')");

            string tooltiptext = "";
            int tooltipcount = 0;

            // The tooltip is capped at six entries. Seven or more memos show 6, while three memos
            // show all 3.
            if (myDataView.Count >= 7)
            {
                tooltipcount = 6;
            }
            else
            {
                tooltipcount = myDataView.Count;
            }

            for (int i = 0; i < tooltipcount; i++)
            {
                tooltiptext += string.Format("◆标题:{0}\r\n◆开始时间:{1}\r\n◆截止时间:{2}\r\n◆内容:{3}\r\n\r\n",
                    myDataView[i]["title"], myDataView[i]["STARTTIME"], myDataView[i]["ENDTIME"], myDataView[i]["CONTENT"]);
            }

            LnkUpdate.ToolTip = tooltiptext;
            LnkUpdate.NavigateUrl = "#";
            cell.Controls.Add(new LiteralControl("&nbsp;"));
            cell.Controls.Add(LnkUpdate);

            //当前的时间小于当前时间,设定为另外一种风格
            if (dat >= System.DateTime.Now.Date)
            {
                // Days with memos are coloured turquoise from today onward and yellow-green before
                // today.
                e.Cell.BackColor = System.Drawing.Color.Turquoise;
            }
            else
            {
                e.Cell.BackColor = System.Drawing.Color.YellowGreen;
            }
            #endregion
        }
    }

    protected void cldMemo_VisibleMonthChanged(object sender, MonthChangedEventArgs e)
    {
        System.DateTime myDate = e.NewDate; //显示月份对应的日期

        short year = short.Parse(myDate.Year.ToString()); //获得年份信息
        // Calendar navigation can leave the chosen month. For example, moving to January sets
        // index 0 so the next search stays there.
        dropMonth.SelectedIndex = e.NewDate.Month - 1;
    }
}
