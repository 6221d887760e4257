/*
 * Adds or edits one row of CON_WORKTIMESETINFO, which stores a work-time value for a month-day
 * range held as "MM-dd" text. When both query values f and t are present, the page is in edit
 * mode. On the first request of edit mode it reads WORKTIMES for that key and preselects the four
 * dropdowns from it. On OK it updates the row keyed by the old f/t values, or inserts a new row
 * otherwise. It then writes an operation log entry and closes the window. Page_Load requires a
 * logged-in user before any of this runs.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using norviNia.Core.Database;

public class Common_WorkDateSet_addwktime : System.Web.UI.Page
{
    protected DropDownList ddlFromMonth;
    protected DropDownList ddlFromDay;
    protected DropDownList ddlToMonth;
    protected DropDownList ddlToDay;
    protected TextBox txtWKTimes;
    protected Button btnOK;
    protected Button btnCancel;
    protected HtmlForm form1;

    protected string pageTitle = "添加";

    protected void Page_Load(object sender, EventArgs e)
    {
        // Expiring now and disabling caching makes the browser fetch the form again, so an edit
        // never shows a stale WORKTIMES value.
        Response.Cache.SetExpires(DateTime.Now);
        Response.Cache.SetCacheability(HttpCacheability.NoCache);

        // A user with no positive OID gets the error text instead of the page, and the return
        // stops the rest of Page_Load.
        if (NewAssistant.CurrentUserOID <= 0)
        {
            NewAssistant.ClearResponseAndShowError(Response, "请登录。");
            return;
        }

        // Binding runs only on the first request because bindmonth and bindday append without
        // clearing, so rebinding on postback would duplicate the items that view state already
        // restored.
        if (!IsPostBack)
        {
            bindmonth(ddlFromMonth);
            bindday(ddlFromDay);
            bindmonth(ddlToMonth);
            bindday(ddlToDay);

            if (this.fromDay != "" && this.toDay != "")
            {
                try
                {
                    // Single quotes in the query values are doubled to fit inside the SQL
                    // literals, and a null result becomes an empty text box through ??.
                    this.txtWKTimes.Text = _dbHelper.ExecuteScalarString(string.Format("select WORKTIMES from CON_WORKTIMESETINFO where FROMDAY='{0}' and TODAY='{1}'", this.fromDay.Replace("'", "''"), this.toDay.Replace("'", "''"))) ?? "";
                }
                catch (System.Threading.ThreadAbortException)
                { }
                catch (Exception ex)
                {
                    norviNia.Utility.BaseHelper.WebClearResponseAndShowError(ex);
                    return;
                }

                // For example, f = "03-15" selects "03" in ddlFromMonth and "15" in ddlFromDay,
                // and a part with no matching item leaves the blank item selected.
                setsel(ddlFromMonth, this.fromDay, false);
                setsel(ddlFromDay, this.fromDay, true);
                setsel(ddlToMonth, this.toDay, false);
                setsel(ddlToDay, this.toDay, true);
            }
        }

        // This runs on postbacks too, so the edit title survives the OK round trip.
        if (this.fromDay != "" && this.toDay != "")
        {
            pageTitle = "修改";
        }
    }

    #region 控件声明
    private string fromDay
    {
        get
        {
            // Appending "" turns a missing key (null) into "", so every caller compares with ""
            // and needs no null check.
            return Request.QueryString["f"] + "";
        }
    }

    private string toDay
    {
        get
        {
            return Request.QueryString["t"] + "";
        }
    }
    #endregion
    #region 按钮单击
    protected void btnOK_Click(object sender, EventArgs e)
    {
        try
        {
            // Quotes are stripped and the text is trimmed before validation, so input made only of
            // quotes or spaces counts as empty, and the cleaned text is written back to the box.
            this.txtWKTimes.Text = this.txtWKTimes.Text.Replace("'", "").Replace("\"", "").Trim();

            // The blank first item of any dropdown rejects the save, and the exception message
            // reaches the user through WebAlert in the catch.
            if (this.ddlFromMonth.SelectedValue == ""
                || this.ddlFromDay.SelectedValue == ""
                || this.ddlToMonth.SelectedValue == ""
                || this.ddlToDay.SelectedValue == "")
                throw new Exception("请选择有效的起止日期。");

            if (this.txtWKTimes.Text == "")
                throw new Exception("请输入工作时间。");

            // For example, month "03" and day "05" give "03-05", the same form that setsel splits
            // on '-' when the page reopens in edit mode.
            string fromday = string.Format("{0}-{1}", this.ddlFromMonth.SelectedValue, this.ddlFromDay.SelectedValue);
            string today = string.Format("{0}-{1}", this.ddlToMonth.SelectedValue, this.ddlToDay.SelectedValue);

            string sql;
            if (this.fromDay != "" && this.toDay != "")
            {
                // The WHERE clause uses the old key from the query string, so an edit can also
                // move the row to a new range.
                sql = string.Format("update CON_WORKTIMESETINFO set FROMDAY='{0}', TODAY='{1}', WORKTIMES='{2}' where FROMDAY='{3}' and TODAY='{4}'"
                    , fromday
                    , today
                    , this.txtWKTimes.Text
                    , this.fromDay.Replace("'", "''")
                    , this.toDay.Replace("'", "''"));
            }
            else
            {
                sql = string.Format("insert into CON_WORKTIMESETINFO(FROMDAY, TODAY, WORKTIMES) values('{0}', '{1}', '{2}')"
                    , fromday
                    , today
                    , this.txtWKTimes.Text);
            }

            _dbHelper.ExecuteNonQuery(sql);
            // An edit logs the old key followed by the new range and times, while an add logs the
            // new range and the times separately.
            if (this.fromDay != "" && this.toDay != "")
            {
                norviNia.Core.PublicAssistant.NewOperationLog("工作时间设置", "控制台", "CON_WORKTIMESETINFO", "修改"
                    , this.fromDay + "," + this.toDay, fromday + "," + today + "," + this.txtWKTimes.Text);
            }
            else
            {
                norviNia.Core.PublicAssistant.NewOperationLog("工作时间设置", "控制台", "CON_WORKTIMESETINFO", "添加"
                    , fromday + "," + today, this.txtWKTimes.Text);
            }

            // The window closes only after both the save and the log succeed, because any earlier
            // exception jumps to the catch.
            norviNia.Utility.BaseHelper.WebCloseWindow("", "1");
        }
        catch (System.Threading.ThreadAbortException)
        { }
        catch (Exception ex)
        {
            // Validation and database errors are shown here, while a ThreadAbortException is
            // caught first and dropped so it never reaches WebAlert.
            norviNia.Utility.BaseHelper.WebAlert(ex);
        }
    }
    #endregion
    #region 私有函数
    /// <summary>
    /// A blank item comes first so that "nothing chosen" can be detected, and values are
    /// zero-padded ("01".."12") to match the "MM" part of stored keys.
    /// </summary>
    private void bindmonth(DropDownList ddl)
    {
        ddl.Items.Add(new ListItem("", ""));
        for (int i = 1; i <= 12; i++)
        {
            ddl.Items.Add(new ListItem(i.ToString().PadLeft(2, '0'), i.ToString().PadLeft(2, '0')));
        }
    }
    /// <summary>
    /// Days run 01..31 for every month, and the code never checks the day against the month's
    /// length.
    /// </summary>
    private void bindday(DropDownList ddl)
    {
        ddl.Items.Add(new ListItem("", ""));
        for (int i = 1; i <= 31; i++)
        {
            ddl.Items.Add(new ListItem(i.ToString().PadLeft(2, '0'), i.ToString().PadLeft(2, '0')));
        }
    }

    /// <summary>
    /// Setting SelectedValue is guarded by FindByValue because ASP.NET throws when the value is not
    /// in the list, and input without a '-' is ignored.
    /// </summary>
    private void setsel(DropDownList ddl, string s, bool isday)
    {
        string[] ss = s.Split('-');
        if (ss.Length < 2) return;
        ListItem li = ddl.Items.FindByValue(isday ? ss[1] : ss[0]);
        if (li != null)
            ddl.SelectedValue = isday ? ss[1] : ss[0];
    }
    #endregion

    protected System.Web.Profile.DefaultProfile Profile
    {
        get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
    }

    protected ASP.global_asax ApplicationInstance
    {
        get { return (ASP.global_asax)Context.ApplicationInstance; }
    }

    /// <summary>
    /// One helper per page instance is shared by Page_Load and btnOK_Click.
    /// </summary>
    private norviNia.Core.Database.DatabaseHelper _dbHelper = new DatabaseHelper();
}
