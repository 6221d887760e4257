/*
 * Lists, page by page, the work items the current user can take back, filtered by subject text, an
 * importance dropdown and a menu choice, and takes selected items back. Page_Load reads the user
 * id and the SMS flag on every request, builds the menu and binds page 1 on first load, and
 * rebinds the stored page when the form posts lmtmaychanged=1. Every handler that redraws the grid
 * calls DataGridBind, which writes the page number and page count into hidden fields. The paging
 * buttons and the take-back handlers read those fields on the next postback, so a bind must have
 * run on an earlier request. CtrlGrid_RowDataBound adds shortened links, tooltips and status icons
 * to each row.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Configuration;
using System.Data;
using norviNia.Utility;
using norviNia.Core.Meta;
using norviNia.Web.DataEntity;
using norviNia.Web.Common;
using norviNia.Web.Business.CurWork;
using System.Drawing;

public partial class CurWork_SubmittedWork : BasePage
{
    protected TextBox txtSubject;

    protected DropDownList ddlWorkImportance;
    protected Button btnSearch;
    protected Button btnRefresh;
    protected Button Button1;
    protected Menu MenuPost;
    protected GridView CtrlGrid;
    protected Label lblPageNavigate;
    protected ImageButton btnFirstPage;
    protected ImageButton btnPriorPage;
    protected ImageButton btnNextPage;
    protected ImageButton btnLastPage;
    protected HtmlInputText txtGoToPage;
    protected ImageButton btnGotoPage;
    protected HtmlInputHidden hidPageCount;
    protected HtmlInputHidden hidPageNumber;
    protected HtmlGenericControl CustomPager;
    protected HtmlForm form1;

    /// <summary>
    /// Query object: paging settings are set on it before each query, and afterwards its
    /// PageNumber, PageCount, TotalRecordCount and ErrMsg feed the pager label and hidden fields.
    /// </summary>
    private CurWorkBll CurWorkOP = new CurWorkBll();
    private HandlerBll hdbll = new HandlerBll();
    /// <summary>
    /// Set in Page_Load on every request, before any event handler runs, because page fields do not
    /// survive between requests.
    /// </summary>
    private long UserOID;

    /// <summary>
    /// Set from the posted form field "sendsms" on each request; only "1" turns it on, and every
    /// TakeBack and TakeBackReassign call passes it.
    /// </summary>
    private bool sendSMS = false;
    protected void Page_Load(object sender, EventArgs e)
    {
        norviNia.Web.Common.SysBizInfo.SysBizString sysBizStringConsts = norviNia.Web.Common.SysBizInfo.SysBizString.Instance;
        if (IsPostBack)
        {
            // Page_Load runs before the click handlers, so a search already sees the trimmed
            // subject.
            txtSubject.Text = txtSubject.Text.Trim();
        }
        //是否发送短信标记
        sendSMS = Request.Form["sendsms"] == "1";
        UserOID = Convert.ToInt64(GetParaValueAndJudge("UserOid"));
        // Grid column 2 is shown only when the AllowSecretBiz setting is true; the default is
        // false.
        CtrlGrid.Columns[2].Visible = NewAssistant.ParseConfigBoolean("AllowSecretBiz", false);
        if (!IsPostBack)
        {
            // A subject passed in the query string pre-fills the search box on first load only,
            // and the first bind filters by it.
            if (Request["subject"] != null)
            {
                txtSubject.Text = Request["subject"].ToString();
            }
            string[] sEnumListForBind = System.Enum.GetNames(typeof(BusinessCharacterInfo));

            // 创建菜单项
            MenuItem defaultItem = new MenuItem("全部", "0");
            defaultItem.Selected = true; // 设置为选中状态
            // Value "0" means all items and is selected at start; DataGridBind turns the value
            // "110" into a query with the second argument true.
            MenuPost.Items.Add(defaultItem);
            MenuItem fixedItem = new MenuItem("", "110", "~/Images/CurWork/被委托.gif");
            MenuPost.Items.Add(fixedItem);

            DataGridBind(1);
        }
        else
        {

            // The client script posts lmtmaychanged=1 to ask for a reload; the page to reload
            // comes from hidPageNumber, which an earlier bind filled.
            if (Request.Form["lmtmaychanged"] == "1")
            {
                DataGridBind(long.Parse(hidPageNumber.Value));
            }


        }
    }

    private void DataGridBind(long PageNumber)
    {
        CurWorkOP.EnablePaging = true;
        CurWorkOP.PageNumber = PageNumber;
        // CurWorkPageSize must be present in appSettings and be numeric, or this line throws.
        CurWorkOP.PageSize = Convert.ToInt64(ConfigurationManager.AppSettings["CurWorkPageSize"].ToString());
        string strFilter = null;
        // An empty box passes null as the filter, not an empty string.
        if (txtSubject.Text != "")
        {
            strFilter = txtSubject.Text;
        }
        DataTable dt = new DataTable();
        if (MenuPost.SelectedItem == null)
        {
            dt = CurWorkOP.GetTackBackableWorkList(UserOID, false, strFilter, null, NewAssistant.GetWorkImportanceInDDL(ddlWorkImportance), null);
        }
        else
        {
            // Value 0 and the no-selection case both query with false as the second argument;
            // value 110 queries with true.
            long post_biz = Convert.ToInt16(MenuPost.SelectedValue);
            if (post_biz == 0)
            {
                dt = CurWorkOP.GetTackBackableWorkList(UserOID, false, strFilter, null, NewAssistant.GetWorkImportanceInDDL(ddlWorkImportance), null);
            }
            else if (post_biz == 110)
            {
                dt = CurWorkOP.GetTackBackableWorkList(UserOID, true, strFilter, null, NewAssistant.GetWorkImportanceInDDL(ddlWorkImportance), null);

            }
            else
            {
                BusinessCharacter[] pCharArry = new BusinessCharacter[1];
                BusinessCharacter pChar = (BusinessCharacter)post_biz;
                pCharArry[0] = pChar;
                dt = CurWorkOP.GetTackBackableWorkList(UserOID, false, strFilter, null, NewAssistant.GetWorkImportanceInDDL(ddlWorkImportance), null);

            }
        }
        // A null result still goes on to bind, so the grid shows no rows, and the pager is still
        // updated from CurWorkOP.
        if (dt == null)
        {
            ShowMessageBox(CurWorkOP.ErrMsg);
        }
        CtrlGrid.DataSource = dt;
        CtrlGrid.DataBind();
        // The paging buttons and the take-back handlers read these hidden fields on the next
        // postback.
        hidPageCount.Value = CurWorkOP.PageCount.ToString();
        hidPageNumber.Value = CurWorkOP.PageNumber.ToString();
        // The label reads "page X / of Y pages, Z records", e.g. page 2 of 5 with 43 records.
        lblPageNavigate.Text = string.Format("第{0}页 / 共{1}页 {2}条记录", CurWorkOP.PageNumber, CurWorkOP.PageCount, CurWorkOP.TotalRecordCount);
        txtGoToPage.Value = CurWorkOP.PageNumber.ToString();
        SetPageBtn(hidPageNumber.Value, hidPageCount.Value, btnFirstPage, btnPriorPage, btnNextPage, btnLastPage, btnGotoPage);
    }

    protected void MenuPost_MenuItemClick(object sender, MenuEventArgs e)
    {
        // A new menu filter can change the page count, so the list starts again at page 1.
        DataGridBind(1);
    }


    protected void CtrlGrid_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            DataRowView drv = (DataRowView)e.Row.DataItem;
            // The cast needs BizDefOID to be an Int64 column; when it is 0 or less, the activity
            // link keeps its template values.
            long lBizDefOID = (long)drv["BizDefOID"];
            HyperLink hyActivity = (HyperLink)e.Row.FindControl("hlActivityName");
            if (lBizDefOID > 0)
            {
                hyActivity.ToolTip = drv["ActivityName"].ToString();
                // The name is cut to 30, or to 16 when the client screen is narrower than 1280.
                int iLimitLen = 30;
                if (NewAssistant.ClientScreenWidth < 1280)
                {
                    iLimitLen = 16;
                }
                hyActivity.Text = NewAssistant.ReplaceForInnerText(CutString(drv["ActivityName"].ToString().ToString(), iLimitLen));
                hyActivity.NavigateUrl = string.Format("javascript:viewactinfo({0})", drv["ActivityOID"]);
            }
            e.Row.Cells[5].ToolTip = drv["PerformerDept"].ToString();
            // The full receiving department is kept in the tooltip, and a click shows it through
            // the viewtitle script.
            e.Row.Cells[5].Attributes["onclick"] = "viewtitle('查看接收人', this)";
            e.Row.Cells[5].Style["cursor"] = "hand";
            HyperLink hSubject = (HyperLink)e.Row.FindControl("hlSubject");
            NewAssistant.setClassNameByImportance(hSubject, (int)drv["Importance"], true, (bool)drv["IsProcessDelayed"], "link");
            hSubject.ToolTip = drv["Subject"].ToString();
            int iSubjLen;
            // Byte limits for the subject: a width of 1400 or more gives 88, 1280 to 1399 gives
            // 70, and below that 40; e.g. 1366 gives 70.
            if (NewAssistant.ClientScreenWidth >= 1400)
            {
                iSubjLen = 88;
            }
            else if (NewAssistant.ClientScreenWidth >= 1280)
            {
                iSubjLen = 70;
            }
            else
            {
                iSubjLen = 40;
            }
            // Escaping happens after truncation, so an inserted &lt; or &gt; is never cut in half
            // by the byte limit.
            hSubject.Text = BaseHelper.GetSubStringByByteLen(drv["Subject"].ToString(), 0, iSubjLen, "…").Replace("<", "&lt;").Replace(">", "&gt;");
            // The link opens the client-side trace view with this row's ProcessOID and AssignOID.
            hSubject.NavigateUrl = string.Format("javascript:showtrace({0}, {1});", drv["ProcessOID"], drv["AssignOID"]);
            // The grid template fills labErrMsg; empty text marks a normal row.
            string errMsg = ((Label)e.Row.Cells[3].FindControl("labErrMsg")).Text;//工作项数据异常时，不要引起界面报错，应该把错误数据显示出来
            //正常数据
            if (errMsg == "")
            {
                if ((bool)drv["IsProcessDelayed"])
                {
                    string str = "[格式异常]";
                    // If ProcessLimitDate is not a DateTime, for example DBNull, the cast throws
                    // and the placeholder text stays in the tooltip.
                    try
                    {
                        str = ((DateTime)drv["ProcessLimitDate"]).ToString(norviNia.Web.Common.SysBizInfo.SysBizString.Instance.TimeLimitUIFormat);
                    }
                    catch
                    {
                    }
                    hSubject.ToolTip +=
                        "\r\n" + string.Format(norviNia.Web.Common.SysBizInfo.SysBizString.Instance.ProcDelayedTipFmt, str);
                }
                // A suspended row gets cells 0 and 8 cleared and a pause icon in cell 7 whose
                // tooltip holds the suspend text.
                if (drv["SuspendString"].ToString() != "")
                {
                    e.Row.Cells[0].Text = "";
                    e.Row.Cells[8].Text = "";
                    System.Web.UI.WebControls.Image imgSp = new System.Web.UI.WebControls.Image();
                    imgSp.ImageUrl = "~/Images/CurWork/已暂停.gif";
                    imgSp.ToolTip = drv["SuspendString"].ToString();
                    imgSp.Attributes["onclick"] = "viewtitle('查看暂停信息', this)";
                    imgSp.Style["cursor"] = "hand";
                    e.Row.Cells[7].Controls.Add(imgSp);

                }
                // Consigner, ReAssigner and DelayReason come from the grid's DataKeys, so all
                // three must be listed as data key names; each one that is not empty adds its own
                // icon to cell 7, in this order.
                if (CtrlGrid.DataKeys[e.Row.RowIndex]["Consigner"].ToString() != "")
                {
                    System.Web.UI.WebControls.Image imgRp = new System.Web.UI.WebControls.Image();
                    imgRp.ImageUrl = "~/Images/CurWork/被委托.gif";
                    imgRp.ToolTip = CtrlGrid.DataKeys[e.Row.RowIndex]["Consigner"].ToString();
                    e.Row.Cells[7].Controls.Add(imgRp);
                }
                if (CtrlGrid.DataKeys[e.Row.RowIndex]["ReAssigner"].ToString() != "")
                {
                    System.Web.UI.WebControls.Image imgRd = new System.Web.UI.WebControls.Image();
                    imgRd.ImageUrl = "~/Images/CurWork/已分发.gif";
                    imgRd.ToolTip = CtrlGrid.DataKeys[e.Row.RowIndex]["ReAssigner"].ToString();
                    e.Row.Cells[7].Controls.Add(imgRd);
                }
                if (CtrlGrid.DataKeys[e.Row.RowIndex]["DelayReason"].ToString() != "")
                {
                    System.Web.UI.WebControls.Image imgDe = new System.Web.UI.WebControls.Image();
                    imgDe.ImageUrl = "~/Images/CurWork/延迟.gif";
                    imgDe.ToolTip = CtrlGrid.DataKeys[e.Row.RowIndex]["DelayReason"].ToString();
                    e.Row.Cells[7].Controls.Add(imgDe);
                }
            }
            else
            {
                // A row with bad data keeps its text but clears cells 0 and 8 and shows the
                // lkbError link.
                e.Row.Cells[0].Text = "";
                e.Row.Cells[8].Text = "";
                ((LinkButton)e.Row.Cells[7].FindControl("lkbError")).Visible = true;
            }

        }
        // Called for every row type, headers and footers too, not only data rows.
        ChangeRowColor(e);  
    }

    #region 翻页处理
    protected void btnPageButton_Click(object sender, ImageClickEventArgs e)
    {
        // CommandArgument picks the target: "first", "previous", "next", "last" or "Goto"; any
        // other value keeps page 1.
        string strPara = ((ImageButton)sender).CommandArgument;
        long lPageNumber = 1;
        switch (strPara)
        {
            case "first":
                lPageNumber = 1;
                break;
            case "previous":
                // Worked from the stored page with no bounds check here, e.g. stored "3" gives 2
                // for previous and 4 for next.
                lPageNumber = long.Parse(hidPageNumber.Value) - 1;
                break;
            case "next":
                lPageNumber = long.Parse(hidPageNumber.Value) + 1;
                break;
            case "last":
                lPageNumber = long.Parse(hidPageCount.Value);
                break;
            case "Goto":
                // An empty box means page 1; non-numeric text is also taken as page 1.
                if (txtGoToPage.Value == "") txtGoToPage.Value = "1";
                if (!long.TryParse(txtGoToPage.Value, out lPageNumber)) lPageNumber = 1;
                break;
        }
        DataGridBind(lPageNumber);
    }
    #endregion
    protected void btnSearch_Click(object sender, EventArgs e)
    {
        DataGridBind(1);
    }
    /// <summary>
    /// Goes through every row whose "ckbs" box is ticked; when BizOID is 0 and ReAssigner is not
    /// empty it calls TakeBackReassign, otherwise TakeBack.
    /// </summary>
    protected void btnTakeBack_Click(object sender, EventArgs e)
    {
        foreach (GridViewRow gvr in CtrlGrid.Rows)
        {
            CheckBox ckb = (CheckBox)gvr.Cells[0].FindControl("ckbs");
            if (ckb.Checked)
            {
                long lAssignOID = Convert.ToInt64(CtrlGrid.DataKeys[gvr.RowIndex]["AssignOID"].ToString());
                long lBizOID = Convert.ToInt64(CtrlGrid.DataKeys[gvr.RowIndex]["BizOID"].ToString());
                if (lBizOID == 0)
                {
                    string sReAssigner = CtrlGrid.DataKeys[gvr.RowIndex]["ReAssigner"].ToString();
                    if (sReAssigner == "")
                    {
                        if (!hdbll.TakeBack(lAssignOID, sendSMS))
                        {
                            ShowMessageBox(hdbll.Error);
                            // The first failure shows its error and stops the loop; rows handled
                            // before it stay taken back.
                            break;
                        }
                    }
                    else
                    {
                        if (!hdbll.TakeBackReassign(lAssignOID, sendSMS))
                        {
                            ShowMessageBox(hdbll.Error);
                            break;
                        }
                    }

                }
                else
                {
                    if (!hdbll.TakeBack(lAssignOID, sendSMS))
                    {
                        ShowMessageBox(hdbll.Error);
                        break;
                    }
                }
            }
        }
        // Rebinds the current page whether or not every take-back worked, so items taken back drop
        // out of the list.
        DataGridBind(long.Parse(hidPageNumber.Value));
    }
    protected void btnRefresh_Click(object sender, EventArgs e)
    {
        // Clears the subject and selects "all" in the menu; the importance dropdown keeps its
        // value.
        txtSubject.Text = "";
        MenuPost.Items[0].Selected = true;
        DataGridBind(1);
    }
    protected void CtrlGrid_SelectedIndexChanging(object sender, GridViewSelectEventArgs e)
    {
        // Takes back the single row whose select command was clicked, using the same BizOID and
        // ReAssigner rule as btnTakeBack_Click.
        long lAssignOID = Convert.ToInt64(CtrlGrid.DataKeys[e.NewSelectedIndex]["AssignOID"].ToString());
        long lBizOID = Convert.ToInt64(CtrlGrid.DataKeys[e.NewSelectedIndex]["BizOID"].ToString());
        if (lBizOID == 0)
        {
            string sReAssigner = CtrlGrid.DataKeys[e.NewSelectedIndex]["ReAssigner"].ToString();
            if (sReAssigner == "")
            {
                if (!hdbll.TakeBack(lAssignOID, sendSMS))
                {
                    ShowMessageBox(hdbll.Error);
                }
            }
            else
            {
                if (!hdbll.TakeBackReassign(lAssignOID, sendSMS))
                {
                    ShowMessageBox(hdbll.Error);
                }
            }

        }
        else
        {
            if (!hdbll.TakeBack(lAssignOID, sendSMS))
            {
                ShowMessageBox(hdbll.Error);
            }
        }

        // The grid is rebound even after a failure, so the list stays current.
        DataGridBind(long.Parse(hidPageNumber.Value));
    }
}
