/*
 * Code-behind for a paged list of the current user's drafts, filtered by subject text, importance
 * and a business-type menu. Page_Load sets up the menu and binds the first page on the first
 * request. Every handler then funnels into DataGridBind, which queries CurWorkOP and writes the
 * page number and page count into hidden fields. The paging buttons and the delete handler read
 * those fields back on the next postback. Each request also clears every session key containing
 * "Form_".
 */
using System;
using System.Data;
using System.Configuration;
using System.Collections;
using System.IO;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using norviNia.Web.Business.CurWork;
using norviNia.Web.DataEntity;
using norviNia.Core.Meta;
using norviNia.Web.Common.SysBizInfo;
using norviNia.Web.Business;
using norviNia.Web.Common;
using norviNia.Utility;

public partial class CurWork_WorkDraft : BasePage
{
    /// <summary>
    /// Shared by DataGridBind and btnDelete_Click; its ErrMsg, PageNumber, PageCount and
    /// TotalRecordCount are read after each call.
    /// </summary>
    norviNia.Web.Business.CurWork.CurWorkBll CurWorkOP = new norviNia.Web.Business.CurWork.CurWorkBll();

    /// <summary>
    /// 新发起的标志
    /// </summary>
    protected string newassign = "";

    private long UserOID;

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
            newassign = Request.QueryString["newassign"] + "";

        // Read on every request, postbacks included, because DataGridBind and the event handlers
        // that run after Page_Load depend on it.
        UserOID = Convert.ToInt64(GetParaValueAndJudge("UserOid"));

        // Column 2 is hidden unless the AllowSecretBiz setting parses as true, and it is
        // re-evaluated on each request.
        CtrlGrid.Columns[2].Visible = NewAssistant.ParseConfigBoolean("AllowSecretBiz", false);

        if (IsPostBack)
        {
            // Page_Load runs before click handlers, so a search or paging postback always filters
            // on the trimmed subject.
            txtSubject.Text = txtSubject.Text.Trim();
        }

        if (!IsPostBack)
        {
            btnNew.Enabled = NewAssistant.IsCurrentUserHasRight("流程发起权");
            // Request[...] searches the query string, form, cookies and server variables, so a
            // subject can be preset from a link.
            if (Request["subject"] != null)
            {
                txtSubject.Text = Request["subject"].ToString();
            }


            String[] BusinessType = Enum.GetNames(typeof(BusinessCharacterInfo));

            // Value "0" is the no-filter case in DataGridBind, and btnRefresh_Click reselects this
            // item as Items[0].
            MenuItem item = new MenuItem("全部", "0");
            item.Selected = true;
            MenuPost.Items.Add(item);

            DataGridBind(1);

            AsstBll _asstBll = new AsstBll();
            _asstBll.GetSCCount(this, jtmpcts);
        }


        // Keys are collected first and removed afterwards, because removing inside the index loop
        // would shift later keys and skip some.
        ArrayList deleSessKeys = new ArrayList();
        for (int i = 0; i < Session.Count; i++) {
            if (Session.Keys[i].IndexOf("Form_") > -1) {
                deleSessKeys.Add(Session.Keys[i]);
            }
        }

        foreach (string key in deleSessKeys) {
            Session.Remove(key);
        }
    }
    #region DataGridBind 数据绑定
    private void DataGridBind(long PageNumber)
    {
        CurWorkOP.EnablePaging = true;

        CurWorkOP.PageNumber = PageNumber;
        // Throws if the CurWorkPageSize app setting is absent or not numeric.
        CurWorkOP.PageSize = Convert.ToInt64(ConfigurationManager.AppSettings["CurWorkPageSize"].ToString());

        // An empty subject box is sent as null rather than as an empty string.
        String subject = null;
        if (txtSubject.Text != "")
        {
            subject = txtSubject.Text;
        }

        DataTable Table = new DataTable();

        if (MenuPost.SelectedItem == null)
        {
            Table = CurWorkOP.GetDraftList(UserOID, subject, null,
                NewAssistant.GetWorkImportanceInDDL(ddlWorkImportance), null);
        }
        else
        {
            long characterValue = Convert.ToInt16(MenuPost.SelectedValue);

            if (characterValue == 0)
            {
                Table = CurWorkOP.GetDraftList(UserOID, subject, null,
                    NewAssistant.GetWorkImportanceInDDL(ddlWorkImportance), null);
            }
            else
            {
                BusinessCharacter[] GotBusinessCharacter = new BusinessCharacter[1];
                // The menu value is cast straight to the enum and sent as a one-element filter;
                // for example, value "3" becomes (BusinessCharacter)3.
                BusinessCharacter TranBusinessCharacter = (BusinessCharacter)(int)characterValue;
                GotBusinessCharacter[0] = TranBusinessCharacter;
                Table = CurWorkOP.GetDraftList(UserOID, subject, GotBusinessCharacter
                    , NewAssistant.GetWorkImportanceInDDL(ddlWorkImportance)
                    , null);
            }
        }

        // On a null result the grid keeps its previous rows and the pager fields are not updated.
        if (Table == null)
        {
            ShowMessageBox(CurWorkOP.ErrMsg);
            return;
        }


        CtrlGrid.DataSource = Table;
        CtrlGrid.DataBind();

        // These hidden fields are the only paging state that the next postback sees in
        // btnPageButton_Click and btnDelete_Click.
        hidPageCount.Value = CurWorkOP.PageCount.ToString();
        hidPageNumber.Value = CurWorkOP.PageNumber.ToString();
        // Renders, for example, as "第2页 / 共5页 43条记录", using the values CurWorkOP reports back.
        lblPageNavigate.Text = string.Format("第{0}页 / 共{1}页 {2}条记录", 
            CurWorkOP.PageNumber, CurWorkOP.PageCount, CurWorkOP.TotalRecordCount);
        txtGoToPage.Value = CurWorkOP.PageNumber.ToString();


        SetPageBtn(hidPageNumber.Value, hidPageCount.Value, btnFirstPage, btnPriorPage, btnNextPage, btnLastPage, btnGotoPage);
    }
    #endregion

    #region MenuPost_MenuItemClick 菜单选择任务类型
    protected void MenuPost_MenuItemClick(object sender, MenuEventArgs e)
    {
        DataGridBind(1);
    }
    #endregion

    #region CtrlGrid_RowDataBound 数据绑定时, 增加一些内容
    protected void CtrlGrid_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        ChangeRowColor(e);
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            DataRowView RowView = (DataRowView)e.Row.DataItem;
            HyperLink hlSubject = (HyperLink)e.Row.FindControl("hlSubject");

            int CutCharNumber;
            // For example, a width of 1366 falls in the middle band and cuts the subject at 100.
            if (NewAssistant.ClientScreenWidth >= 1400)
                CutCharNumber = 118;
            else if (NewAssistant.ClientScreenWidth >= 1280)
                CutCharNumber = 100;
            else
                CutCharNumber = 70;
            // Truncation happens before escaping so an entity such as "&lt;" is never cut in half.
            // The tooltip keeps the full subject.
            hlSubject.Text = BaseHelper.GetSubStringByByteLen(RowView["Subject"].ToString(), 0, CutCharNumber, "…").Replace("<", "&lt;").Replace(">", "&gt;");
            hlSubject.NavigateUrl = string.Format("javascript:winopen({0});", RowView["AssignOID"]);
            // Styles the link by the row's Importance and IsProcessDelayed values.
            NewAssistant.setClassNameByImportance(hlSubject, (int)RowView["Importance"], true, (Boolean)RowView["IsProcessDelayed"], "link");
            hlSubject.ToolTip = RowView["Subject"].ToString();

            // A non-empty error label on the row takes priority over the delay and suspension
            // markers.
            string storeIdErrMsg = ((Label)e.Row.Cells[3].FindControl("labErrMsg")).Text;
            if (storeIdErrMsg == "")
            {
                if ((Boolean)RowView["IsProcessDelayed"])
                {
                    // Shown when the cast or formatting fails, for example when ProcessLimitDate
                    // is DBNull.
                    string processLimitDateStr = "[格式异常]";
                    try
                    {
                        processLimitDateStr = ((DateTime)RowView["ProcessLimitDate"]).ToString(SysBizString.Instance.TimeLimitUIFormat);
                    }
                    catch
                    {
                    }
                    hlSubject.ToolTip += "\r\n" + string.Format(SysBizString.Instance.ProcDelayedTipFmt, processLimitDateStr);
                }

                // An empty SuspendString means the draft is active, so only the overdue check
                // applies.
                if (RowView["SuspendString"].ToString() == "")
                {
                    // The icon appears only when the limit is set, is not MinValue and has already
                    // passed.
                    if (RowView["ActivityLimitDate"] != DBNull.Value && Convert.ToDateTime(RowView["ActivityLimitDate"]) != DateTime.MinValue && DateTime.Now > Convert.ToDateTime(RowView["ActivityLimitDate"]))
                    {
                        Image imgActivityLimit = new Image();
                        imgActivityLimit.ImageUrl = "~/Images/CurWork/延迟.gif";
                        imgActivityLimit.ToolTip = "拟办已延迟，您请尽快提交!";
                        e.Row.Cells[5].Controls.Add(imgActivityLimit);
                    }
                }
                else
                {
                    // Blanking cell 0 removes its contents for suspended rows, including the
                    // selection checkbox if it is in that cell.
                    e.Row.Cells[0].Text = "";
                    Image img = new Image();
                    img.ImageUrl = "~/Images/CurWork/已暂停.gif";
                    img.ToolTip = RowView["SuspendString"].ToString();
                    img.Attributes["onclick"] = "viewtitle('查看暂停信息', this)";
                    img.Style["cursor"] = "hand";
                    e.Row.Cells[5].Controls.Add(img);
                }
            }
            else
            {
                ((LinkButton)e.Row.Cells[5].FindControl("lkbError")).Visible = true;
            }
        }

    }
    #endregion

    #region CheckBox选择
    protected void btnDelete_Click(object sender, EventArgs e)
    {
        bool Selected = false;
        foreach (GridViewRow RowSelected in this.CtrlGrid.Rows)
        {
            CheckBox CheckSelect = (CheckBox)RowSelected.Cells[0].FindControl("ckbs");
            if (CheckSelect.Checked)
            {
                // Relies on AssignOID being listed in the grid's DataKeyNames.
                long AssignOID = Convert.ToInt64(this.CtrlGrid.DataKeys[RowSelected.RowIndex]["AssignOID"].ToString());
                // Deletion stops at the first failure, and rows deleted earlier in the loop stay
                // deleted.
                if (!CurWorkOP.DeleteDraft(AssignOID))
                {
                    ShowMessageBox(CurWorkOP.ErrMsg.ToString());
                    break;
                }
                // Set only after a successful delete.
                Selected = true;
            }
        }
        if (!Selected)
            ShowMessageBox("请在需要删除的记录前打勾");
        // Rebinds the page that was showing, so the remaining drafts move up into the freed rows.
        DataGridBind(long.Parse(hidPageNumber.Value));
    }
    #endregion

    #region btnPageButton_Click 翻页按钮
    protected void btnPageButton_Click(object sender, ImageClickEventArgs e)
    {
        string goPage = ((ImageButton)sender).CommandArgument;
        long page = 1;
        switch (goPage)
        {
            case "first":
                page = 1;
                break;
            case "previous":
                // No bounds check is made here, and the requested number is passed as-is to
                // DataGridBind.
                page = Int64.Parse(this.hidPageNumber.Value) - 1;
                break;
            case "next":
                page = Int64.Parse(this.hidPageNumber.Value) + 1;
                break;
            case "last":
                page = Int64.Parse(this.hidPageCount.Value);
                break;
            case "Goto":
                // An empty box becomes 1, while non-numeric text makes Int64.Parse throw a
                // FormatException.
                if (txtGoToPage.Value == "")
                {
                    txtGoToPage.Value = "1";
                }
                page = Int64.Parse(txtGoToPage.Value);
                break;
        }

        DataGridBind(page);
    }
    #endregion

    #region btnSearch_Click 按指定条件筛选数据
    protected void btnSearch_Click(object sender, EventArgs e)
    {
        DataGridBind(1);
    }
    #endregion

    #region btnRefresh_Click 清空按钮, 重新加载数据
    protected void btnRefresh_Click(object sender, EventArgs e)
    {
        txtSubject.Text = "";
        // Selecting the "全部" item makes DataGridBind take the no-filter branch.
        MenuPost.Items[0].Selected = true;
        DataGridBind(1);
    }
    #endregion

    /// <summary>
    /// Passed to GetSCCount on the first request.
    /// </summary>
    private String jtmpcts
    {
        get
        {
            try
            {
                // A missing resource yields a null stream, and the resulting exception is caught,
                // giving "".
                Stream s = typeof(LoginInfoBll).Assembly.GetManifestResourceStream("norviNia.Web.Business.norviNia.sc.dat");
                StreamReader reader = new StreamReader(s, System.Text.Encoding.Default);
                String systemSC = reader.ReadToEnd();
                reader.Close();

                if (systemSC != null && systemSC.Length > 0)
                {
                    // The resource text is Base64-decoded with the system default encoding, and an
                    // empty or failing read returns "".
                    return System.Text.Encoding.Default.GetString(Convert.FromBase64String(systemSC));
                }
            }
            catch
            {
            }

            return "";
        }
    }
}
