/*
 * Shows the signed-in user's waiting work items in a paged grid, filtered by subject, importance
 * and a menu that picks either all items or delegated ones. Page_Load reads the user OID on every
 * request. On first load only, it also builds the menu and binds page 1. Every handler then goes
 * through DataGridBind. DataGridBind queries CurWorkBll with the current filters and stores the
 * page number and page count in hidden fields, which the pager and command handlers read back on
 * postback. Row binding decorates each row with links, submitter names, a truncated subject,
 * time-limit styling and status icons.
 */
using System;
using System.IO;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data;
using System.Configuration;
using System.Collections.Generic;
using norviNia.Core;
using norviNia.Core.Meta;
using norviNia.Utility;
using norviNia.Web.Business.CurWork;
using norviNia.Web.Business.FileOperation;
using norviNia.Core.Meta.EAPI;
using norviNia.Core.Engine.EAPI;
using norviNia.Web.Common.SysBizInfo;
using norviNia.Web.DataEntity;

public class CurWork_WorkWait : BasePage
{
    /// <summary>
    /// CurWorkOP holds the paging settings and, after GetWaitWorkList runs, the PageNumber,
    /// PageCount and TotalRecordCount that DataGridBind copies into the pager controls.
    /// </summary>
    private CurWorkBll CurWorkOP = new CurWorkBll();
    private HandlerBll hdbll = new HandlerBll();
    private FileWrite fw = new FileWrite();
    /// <summary>
    /// Fields do not survive postbacks, so Page_Load sets this on every request before any event
    /// handler or DataGridBind uses it.
    /// </summary>
    private long UserOID;

    protected HtmlInputHidden txtOID;
    protected HtmlInputHidden txtDeptOID;
    protected TextBox txtSubject;
    protected DropDownList ddlWorkImportance;
    protected Button btnSearch;
    protected Button btnRefresh;
    protected Button btnReAssign;
    protected Button btnAccept;
    protected Menu MenuPost;
    protected GridView CtrlGrid;
    protected Label lblPageNavigate;
    protected ImageButton btnFirstPage;
    protected ImageButton btnPriorPage;
    protected ImageButton btnNextPage;
    protected ImageButton btnLastPage;
    protected HtmlInputText txtGoToPage;
    protected ImageButton btnGotoPage;
    /// <summary>
    /// hidPageCount and hidPageNumber carry the last bound page across postbacks; the pager, accept
    /// and row-command handlers parse them to rebind the same or an adjacent page.
    /// </summary>
    protected HtmlInputHidden hidPageCount;
    protected HtmlInputHidden hidPageNumber;
    protected HtmlGenericControl CustomPager;
    protected HtmlForm form1;

    protected void Page_Load(object sender, EventArgs e)
    {
        SysBizString sbsbb = SysBizString.Instance;
        if (this.IsPostBack)
        {
            // Trimming on postback means a subject of only spaces becomes empty, and DataGridBind
            // then applies no subject text.
            txtSubject.Text = txtSubject.Text.Trim();
        }

        String UserOidStr = GetParaValueAndJudge("UserOid");
        // This runs before any postback handler, so every handler can rely on UserOID holding the
        // current user.
        UserOID = Convert.ToInt64(UserOidStr);

        // Column 2 is shown only when the AllowSecretBiz setting is true; the setting defaults to
        // false.
        this.CtrlGrid.Columns[2].Visible = NewAssistant.ParseConfigBoolean("AllowSecretBiz", false);

        if (!IsPostBack)
        {
            // A subject passed in the query string pre-fills the filter on first load only; later
            // postbacks keep whatever the box holds.
            if (Request["subject"] != null)
            {
                txtSubject.Text = Request["subject"].ToString();
            }

            this.txtDeptOID.Value = GetParaValueAndJudge("Userdepartmentoid");
            string[] strVs = Enum.GetNames(typeof(BusinessCharacterInfo));
            // The root item "全部" has value 0 and starts selected, which DataGridBind treats as the
            // unfiltered list. The image-only item with value 110 makes it pass true instead.
            MenuItem rootNode = new MenuItem("全部", "0");
            rootNode.Selected = true;
            MenuPost.Items.Add(rootNode);
            MenuItem childNode0 = new MenuItem("", "110", "~/Images/CurWork/被委托.gif");
            MenuPost.Items.Add(childNode0);
            DataGridBind(1);


            // This runs once, on first load, after the grid is bound, and receives the string read
            // by jtmpcts.
            new AsstBll().GetSCCount(this, jtmpcts);
        }
    }

    private void DataGridBind(long PageNumber)
    {
        // Any row selection kept in session from an earlier bind is dropped whenever the grid is
        // rebound.
        Session.Remove("dtHaveSelect");
        btnReAssign.Visible = false;
        CurWorkOP.EnablePaging = true;
        CurWorkOP.PageNumber = PageNumber;
        // AppSettings returns null for a missing key, so calling ToString here throws
        // NullReferenceException if CurWorkPageSize is not configured.
        CurWorkOP.PageSize = Convert.ToInt64(ConfigurationManager.AppSettings["CurWorkPageSize"].ToString());
        // An empty box is passed as null rather than as an empty string.
        string SubjectQuery = null;
        if (txtSubject.Text != "")
        {
            SubjectQuery = txtSubject.Text;
        }

        DataTable dt = new DataTable();
        // With no selected menu item, the call is the same as for the "all" item.
        if (this.MenuPost.SelectedItem == null)
        {
            dt = CurWorkOP.GetWaitWorkList(UserOID, false, SubjectQuery, null, NewAssistant.GetWorkImportanceInDDL(ddlWorkImportance), null);
        }
        else
        {
            // Only value 110 passes true as the second argument. Value 0 and every other value
            // pass false with the same remaining filters.
            long mpValue = Convert.ToInt16(MenuPost.SelectedValue);
            if (mpValue == 0)
            {
                dt = CurWorkOP.GetWaitWorkList(UserOID, false, SubjectQuery, null, NewAssistant.GetWorkImportanceInDDL(ddlWorkImportance), null);
            }
            else if (mpValue == 110)
            {
                dt = CurWorkOP.GetWaitWorkList(UserOID, true, SubjectQuery, null, NewAssistant.GetWorkImportanceInDDL(ddlWorkImportance), null);
            }
            else
            {
                BusinessCharacter[] bscArr = new BusinessCharacter[1];
                BusinessCharacter bsc = (BusinessCharacter)mpValue;
                bscArr[0] = bsc;
                dt = CurWorkOP.GetWaitWorkList(UserOID, false, SubjectQuery, null, NewAssistant.GetWorkImportanceInDDL(ddlWorkImportance), null);
            }
        }
        // On a null result the error is shown, but the grid is still bound to null, which empties
        // it, and the pager fields are still refreshed from CurWorkOP.
        if (dt == null)
        {
            ShowMessageBox(CurWorkOP.ErrMsg);
        }
        CtrlGrid.DataSource = dt;
        CtrlGrid.DataBind();
        hidPageCount.Value = CurWorkOP.PageCount.ToString();
        hidPageNumber.Value = CurWorkOP.PageNumber.ToString();
        // The label reads "page X / Y pages, Z records", for example "第2页 / 共5页 48条记录".
        lblPageNavigate.Text = string.Format("第{0}页 / 共{1}页 {2}条记录", CurWorkOP.PageNumber, CurWorkOP.PageCount, CurWorkOP.TotalRecordCount);
        txtGoToPage.Value = CurWorkOP.PageNumber.ToString();

        // The same strings stored in the hidden fields are handed to SetPageBtn along with the
        // five pager buttons.
        base.SetPageBtn(hidPageNumber.Value,
            hidPageCount.Value,
            btnFirstPage, btnPriorPage, btnNextPage, btnLastPage, btnGotoPage);
    }

    protected void MenuPost_MenuItemClick(object sender, MenuEventArgs e)
    {
        // Changing the menu filter always restarts at page 1.
        DataGridBind(1);
    }
    //换页
    protected void btnPageButton_Click(object sender, System.Web.UI.ImageClickEventArgs e)
    {
        // Each pager button's CommandArgument picks the target page. With hidPageNumber "3",
        // "previous" gives 2 and "next" gives 4. No clamping is done here, so "previous" on page 1
        // passes 0 on to DataGridBind.
        String CommandParameter = ((ImageButton)sender).CommandArgument;
        long NewPageNumber = 1;
        switch (CommandParameter)
        {
            case "first": NewPageNumber = 1;
                break;
            case "previous": NewPageNumber = long.Parse(hidPageNumber.Value) - 1;
                break;
            case "next": NewPageNumber = long.Parse(hidPageNumber.Value) + 1;
                break;
            case "last": NewPageNumber = long.Parse(hidPageCount.Value);
                break;
            case "Goto":
                // An empty go-to box is taken as page 1. Non-numeric text is also taken as page 1.
                if (txtGoToPage.Value == "")
                {
                    txtGoToPage.Value = "1";
                }
                // A failed TryParse sets NewPageNumber to 0, so it is reset to 1. Text such as
                // "-2" does parse and is passed through unchanged.
                if (!long.TryParse(txtGoToPage.Value, out NewPageNumber))
                {
                    NewPageNumber = 1;
                }
                break;
            // An unknown argument keeps the initial value, so it acts like "first".
            default:
                break;
        }

        DataGridBind(NewPageNumber);
    }

    protected void btnSearch_Click(object sender, EventArgs e)
    {
        DataGridBind(1);
    }

    protected void btnAccept_Click(object sender, EventArgs e)
    {
        // Each checked row is accepted by its AssignOID data key. The loop stops at the first
        // failure, and rows accepted before it stay accepted.
        foreach (GridViewRow gr in CtrlGrid.Rows)
        {
            CheckBox cb = (CheckBox)gr.Cells[0].FindControl("ckbs");
            if (cb.Checked == true)
            {
                long assignOID = Convert.ToInt64(CtrlGrid.DataKeys[gr.RowIndex]["AssignOID"].ToString());
                if (!hdbll.act(assignOID))
                {
                    ShowMessageBox(hdbll.Error);
                    break;
                }
            }
        }
        // Rebinding the same page lets the list drop or refresh the items just accepted.
        DataGridBind(long.Parse(hidPageNumber.Value));
    }

    protected void btnReAssign_Click(object sender, EventArgs e)
    {
    }
    protected void CtrlGrid_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        // Header, footer and pager rows skip the decoration and go straight to ChangeRowColor.
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            DataRowView drv = (DataRowView)e.Row.DataItem;

            // Unboxing with (long) needs the column to be exactly Int64; any other type throws
            // InvalidCastException. The activity link is filled only for positive ids.
            long actOID = (long)drv["BizDefOID"];
            HyperLink hlActivityName = (HyperLink)e.Row.FindControl("hlActivityName");
            if (actOID > 0)
            {
                hlActivityName.ToolTip = drv["ActivityName"].ToString();
                // The visible text is cut to 32 by CutString, while the tooltip keeps the full
                // activity name.
                hlActivityName.Text = NewAssistant.ReplaceForInnerText(CutString(drv["ActivityName"].ToString().ToString(), 32));
                hlActivityName.NavigateUrl = string.Format("javascript:viewactinfo({0})", drv["ActivityOID"]);
            }

            LinkButton lkbReAssign = (LinkButton)e.Row.Cells[e.Row.Cells.Count - 1].FindControl("lkbReAssign");

            #region  显示呈送人

            // The four lists are read in parallel by the same index, so each needs at least as
            // many entries as pfnList.
            List<string> pfnList = (List<string>)drv["FromUserNames"];
            List<string> pfdList = (List<string>)drv["FromUserDepts"];
            List<string> pfoList = (List<string>)drv["FromUserOpinions"];
            List<string> pfdeList = (List<string>)drv["FromUserConsignerNames"];
            for (int ii = 0; ii < pfnList.Count; ii++)
            {
                HyperLink tmpLink = new HyperLink();
                // A positive limit caps the names shown. With a limit of 3 and 5 names, three
                // links appear, then ",..." is added and the loop stops. A limit of 0 or less
                // shows every name.
                if (SysBizString.Instance.HowManyPerformersInWorkList > 0 && ii >= SysBizString.Instance.HowManyPerformersInWorkList)
                {
                    tmpLink.Text = "...";
                    tmpLink.ToolTip = "(更多呈送人请到流转历史中查看)";
                    tmpLink.NavigateUrl = "javascript:";
                    e.Row.Cells[5].Controls.Add(new LiteralControl(","));
                    e.Row.Cells[5].Controls.Add(tmpLink);
                    break;
                }
                else
                {
                    tmpLink.Text = pfnList[ii];
                    // The tooltip comes out as "【Dept\Name】：" plus a line break and the opinion.
                    // When a consigner is present, "(受[Consigner]的委托)" is placed before the
                    // closing bracket.
                    tmpLink.ToolTip = string.Format("【{0}\\{1}", pfdList[ii], pfnList[ii]);
                    if (string.IsNullOrEmpty(pfdeList[ii])) tmpLink.ToolTip += string.Format("】：\r\n{0}", pfoList[ii]);
                    else tmpLink.ToolTip += string.Format("(受[{0}]的委托)】：\r\n{1}", pfdeList[ii], pfoList[ii]);
                    tmpLink.NavigateUrl = "javascript:";
                    tmpLink.Attributes["onclick"] = "viewtitle('查看意见', this)";
                    // The comma goes only between names, never before the first one.
                    if (ii > 0)
                    {
                        e.Row.Cells[5].Controls.Add(new LiteralControl(","));
                    }
                    e.Row.Cells[5].Controls.Add(tmpLink);
                }
            }
            e.Row.Cells[5].ToolTip = "点击姓名查看其处理意见";
            #endregion

            HyperLink hlSubject = (HyperLink)e.Row.FindControl("hlSubject");
            // The CSS class depends on the item's Importance and on whether the process is
            // delayed.
            NewAssistant.setClassNameByImportance(hlSubject, (int)drv["Importance"], true, (bool)drv["IsProcessDelayed"], "link");
            hlSubject.ToolTip = drv["Subject"].ToString();
            // 标题长度限制
            int tmpWidth;
            // The byte width depends on screen width: 1400 or more allows 78, 1280 to 1399 allows
            // 60, and anything narrower allows 30.
            if (NewAssistant.ClientScreenWidth >= 1400)
            {
                tmpWidth = 78;
            }
            else if (NewAssistant.ClientScreenWidth >= 1280)
            {
                tmpWidth = 60;
            }
            else
            {
                tmpWidth = 30;
            }
            // Truncation happens before < and > are escaped, so the byte count applies to the raw
            // subject and the added entities do not shorten it.
            hlSubject.Text = BaseHelper.GetSubStringByByteLen(drv["Subject"].ToString(), 0, tmpWidth, "…").Replace("<", "&lt;").Replace(">", "&gt;");
            hlSubject.NavigateUrl = string.Format("javascript:winopen({0});", drv["AssignOID"]);
            //根据时限解析结果显示时限信息
            string errMsg = ((Label)e.Row.Cells[3].FindControl("labErrMsg")).Text;
            if (errMsg == "")
            {
                Label lbLimitDays = (Label)e.Row.FindControl("lbLimitDays");
                // DBNull or DateTime.MinValue means no activity deadline. Otherwise the days label
                // turns red once the current time passes it.
                if (drv["ActivityLimitDate"] != DBNull.Value && (DateTime)drv["ActivityLimitDate"] != DateTime.MinValue)
                {
                    if (DateTime.Now > (DateTime)drv["ActivityLimitDate"]) lbLimitDays.CssClass = "redlabel";
                }

                if ((bool)drv["IsProcessDelayed"])
                {
                    string limitExpectTime = "[格式异常]";
                    // If the cast or format fails, the placeholder "[格式异常]" stays in the
                    // delayed-process tooltip.
                    try
                    {
                        limitExpectTime = ((DateTime)drv["ProcessLimitDate"]).ToString(SysBizString.Instance.TimeLimitUIFormat);
                    }
                    catch { }
                    hlSubject.ToolTip = hlSubject.ToolTip + "\r\n" + string.Format(SysBizString.Instance.ProcDelayedTipFmt, limitExpectTime);
                }

                // A suspended item has the text cleared from cells 0 and 9, and a clickable pause
                // icon is added to cell 8 with the suspend text as its tooltip.
                if (drv["SuspendString"].ToString() != "")
                {
                    e.Row.Cells[0].Text = "";
                    e.Row.Cells[9].Text = "";
                    Image tmpImage = new Image();
                    tmpImage.ImageUrl = "~/Images/CurWork/已暂停.gif";
                    tmpImage.ToolTip = drv["SuspendString"].ToString();
                    tmpImage.Attributes["onclick"] = "viewtitle('查看暂停信息', this)";
                    tmpImage.Style["cursor"] = "hand";
                    e.Row.Cells[8].Controls.Add(tmpImage);
                }
                // These flags are read from DataKeys rather than the row data, so the grid's
                // DataKeyNames must include Consigner, ReAssigner, BizOID and AssignOID.
                if (CtrlGrid.DataKeys[e.Row.RowIndex]["Consigner"].ToString() != "")
                {
                    Image tmpImage = new Image();
                    tmpImage.ImageUrl = "~/Images/CurWork/被委托.gif";
                    tmpImage.ToolTip = CtrlGrid.DataKeys[e.Row.RowIndex]["Consigner"].ToString();
                    e.Row.Cells[8].Controls.Add(tmpImage);
                }
                if (CtrlGrid.DataKeys[e.Row.RowIndex]["ReAssigner"].ToString() != "")
                {
                    Image tmpImage = new Image();
                    tmpImage.ImageUrl = "~/Images/CurWork/分发.gif";
                    tmpImage.ToolTip = CtrlGrid.DataKeys[e.Row.RowIndex]["ReAssigner"].ToString();
                    e.Row.Cells[8].Controls.Add(tmpImage);
                }
                // Any BizOID other than "0" hides the reassign link for that row.
                if (CtrlGrid.DataKeys[e.Row.RowIndex]["BizOID"].ToString() != "0") lkbReAssign.Visible = false;
            }
            else
            {
                // In the error case, cells 0 and 9 are cleared and the lkbError link in cell 8 is
                // made visible.
                e.Row.Cells[0].Text = "";
                e.Row.Cells[9].Text = "";
                ((LinkButton)e.Row.Cells[8].FindControl("lkbError")).Visible = true;
            }
            // When AllowReassignFree is off, the reassign link is hidden on every data row,
            // whichever branch ran above.
            if (!NewAssistant.ParseConfigBoolean("AllowReassignFree", false)) lkbReAssign.Visible = false;
        }
        base.ChangeRowColor(e);
    }

    protected void btnRefresh_Click(object sender, EventArgs e)
    {
        // Refresh clears the subject and reselects the "all" item. The importance dropdown keeps
        // its value.
        txtSubject.Text = "";
        this.MenuPost.Items[0].Selected = true;
        DataGridBind(1);
    }


    protected void CtrlGrid_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        // Every command reaching this handler must carry a numeric CommandArgument, because it is
        // parsed before the command name is checked.
        long assignOID = Convert.ToInt64(e.CommandArgument.ToString());
        if (e.CommandName == "Accept" && !hdbll.act(assignOID))
        {
            ShowMessageBox(hdbll.Error);
        }

        if (e.CommandName == "ReAssign")
        {
            if (!NewAssistant.ParseConfigBoolean("AllowReassignFree", false))
            {
                Alert("分发功能已被禁止。");
            }
            else
            {
                // txtOID holds "post:performer" pairs joined by "|". For example, "12:345|13:678"
                // yields two instructions: post 12 with performer 345, and post 13 with performer
                // 678. An empty value gives one step with no ":", so activity[1] throws
                // IndexOutOfRangeException.
                string returnValue = this.txtOID.Value;
                string[] steps = returnValue.Split('|');
                PerformerInstructionList performerCollect = new PerformerInstructionList();
                for (int i = 0; i < steps.Length; i++)
                {
                    string[] activity = steps[i].Split(':');
                    PerformerInstruction pi = new PerformerInstruction();
                    pi.PerformerOID = Convert.ToInt64(activity[1]);
                    pi.PerformerPostOID = Convert.ToInt64(activity[0]);
                    performerCollect.Add(pi);
                }
                // The SMS flag is true only when the application SMSState is "1" and
                // SendSMSWhenReAssign is on (default true). FileWrite.CopyFiles is passed as the
                // copy delegate.
                if (!hdbll.Reassign(assignOID, performerCollect,
                    (Application["SMSState"].ToString() == "1" && NewAssistant.ParseConfigBoolean("SendSMSWhenReAssign", true)),
                    new CopyFilesDelegate(fw.CopyFiles)))
                {
                    // When reassignment fails, RegEmail is called with the ReAssign source type if
                    // SendSMSWhenReAssign is on, and then the error is shown.
                    if (NewAssistant.ParseConfigBoolean("SendSMSWhenReAssign", true)) hdbll.RegEmail(assignOID, 0, MessageSourceType.ReAssign);
                    ShowMessageBox(hdbll.Error);
                }
            }
        }
        // The current page is rebound after every command, whatever its outcome.
        DataGridBind(long.Parse(hidPageNumber.Value));
    }


    /// <summary>
    /// Each read opens the embedded resource from the assembly that holds LoginInfoBll. It reads
    /// the whole text with Encoding.Default, base64-decodes it and turns the bytes back into a
    /// string with Encoding.Default. A missing resource, bad base64 or empty content all yield "".
    /// </summary>
    string jtmpcts
    {
        get
        {
            try
            {
                Stream ms = typeof(norviNia.Web.Business.LoginInfoBll).Assembly.GetManifestResourceStream("norviNia.Web.Business.norviNia.sc.dat");
                StreamReader sr = new StreamReader(ms, Encoding.Default);
                string tmp = sr.ReadToEnd();
                sr.Close();
                if (tmp != null && tmp.Length > 0)
                {
                    return Encoding.Default.GetString(System.Convert.FromBase64String(tmp));
                }
            }
            catch
            {
            }
            return "";
        }
    }
}
