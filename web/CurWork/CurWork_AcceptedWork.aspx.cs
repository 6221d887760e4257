/*
 * Lists the current user's accepted work items in a paged grid, filtered by subject text, a
 * work-importance drop-down and a two-entry menu: all items, or only entrusted ones. Every query
 * goes through DataGridBind, which asks CurWorkOP for one page. It then writes the page number and
 * page count into hidden fields, which the paging buttons read back on the next postback.
 * CtrlGrid_RowDataBound1 then fills each row with the current step link, the senders with their
 * opinions, a truncated subject and status icons built from the row's columns and data keys.
 */
using System;
using System.Data;
using System.Configuration;
using System.Collections.Generic;
using System.Web;
using System.Web.Profile;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.IO;

using norviNia.Web.Business.CurWork;
using norviNia.Web.Business;
using norviNia.Utility;
using norviNia.Core.Meta;
using norviNia.Web.DataEntity;
using norviNia.Core.Engine;
using norviNia.Web.Common.SysBizInfo;

public partial class CurWork_AcceptedWork : BasePage, System.Web.SessionState.IRequiresSessionState
{
    /// <summary>
    /// One business object per request; DataGridBind sets its paging fields before each query and
    /// reads PageCount, PageNumber, TotalRecordCount and ErrMsg back afterwards.
    /// </summary>
    norviNia.Web.Business.CurWork.CurWorkBll CurWorkOP = new norviNia.Web.Business.CurWork.CurWorkBll();

    /// <summary>
    /// Set at the top of every Page_Load, so it is filled before any event handler calls
    /// DataGridBind.
    /// </summary>
    long UserOID;

    protected void Page_Load(object sender, EventArgs e)
    {
        // Convert.ToInt64 throws if the value is not numeric text.
        UserOID = Convert.ToInt64(GetParaValueAndJudge("UserOid"));
        if (IsPostBack)
        {
            // Page_Load runs before the control events, so the search and paging handlers already
            // see the trimmed subject.
            txtSubject.Text = txtSubject.Text.Trim();
        }
        // Column 1 is shown only when the AllowSecretBiz setting parses as true; it is hidden when
        // the setting is absent.
        CtrlGrid.Columns[1].Visible = NewAssistant.ParseConfigBoolean("AllowSecretBiz", false);
        if (!IsPostBack)
        {
            if (Request["subject"] != null)
            {
                // Prefilled before the first DataGridBind, so the first listing is already
                // filtered by the subject passed in the request.
                txtSubject.Text = Request["subject"].ToString();
            }
            string[] CYearMonthList = Enum.GetNames(typeof(BusinessCharacterInfo));
            MenuItem item1 = new MenuItem("全部", "0");
            item1.Selected = true;
            MenuPost.Items.Add(item1);
            // Value 110 is the menu entry that DataGridBind maps to the "entrusted only" query
            // flag.
            MenuPost.Items.Add(new MenuItem("", "110", "~/Images/CurWork/被委托.gif"));
            DataGridBind(1);
            // 显示收藏
            AsstBll bll = new AsstBll();
            bll.GetSCCount(this, jtmpcts);
        }
        // Runs on every request, postbacks included; IndexOf > -1 matches "Form_" anywhere in the
        // key, not only at its start.
        for(int i = 0; i < Session.Count; i++)
        {
            if(Session.Keys[i].IndexOf("Form_")>-1)
            {
                Session.Remove(Session.Keys[i]);
            }
        }

    }

	/// <summary>
	/// Page numbers are passed through unchecked; CurWorkOP reports the page it actually used, and
	/// the hidden fields and labels are set from that value.
	/// </summary>
	private void DataGridBind(long PageNumber)
	{
		CurWorkOP.EnablePaging = true;
		CurWorkOP.PageNumber = PageNumber;
        // The CurWorkPageSize app setting must be present and numeric, or this line throws before
        // any query runs.
        CurWorkOP.PageSize = Convert.ToInt64(System.Configuration.ConfigurationManager.AppSettings["CurWorkPageSize"].ToString());
        
        // 调查接口
        string surveyTitle = null;

        string subject = null;
        // An empty box sends null rather than "" to the query.
        if(txtSubject.Text != "")
        {
            subject = txtSubject.Text;
        }
		DataTable dt = new DataTable();
        // With no selection, or with value 0 ("全部"), the second argument is false; only value 110
        // passes true. Any other value also queries with false.
        if (MenuPost.SelectedItem == null)
        {
            dt = CurWorkOP.GetAcceptWork(UserOID,false, subject, null, NewAssistant.GetWorkImportanceInDDL(ddlWorkImportance), surveyTitle);
        }
        else
        {
            // Menu values are only "0" and "110", so ToInt16 cannot overflow here.
            long MenuPostSelectedValue = Convert.ToInt16(MenuPost.SelectedValue);
            if (MenuPostSelectedValue == 0)
            {
                dt = CurWorkOP.GetAcceptWork(UserOID, false, subject, null, NewAssistant.GetWorkImportanceInDDL(ddlWorkImportance), surveyTitle);
            }
            else
            {
                if (MenuPostSelectedValue == 110)
                {
                    dt = CurWorkOP.GetAcceptWork(UserOID, true, subject, null, NewAssistant.GetWorkImportanceInDDL(ddlWorkImportance), surveyTitle);
                }
                else
                {
                    BusinessCharacter[] BusinessCharacter = new BusinessCharacter[] { (BusinessCharacter)MenuPostSelectedValue };
                    dt = CurWorkOP.GetAcceptWork(UserOID, false, subject, null, NewAssistant.GetWorkImportanceInDDL(ddlWorkImportance), surveyTitle);
                }
            }
        }
        // A null table means the query failed; the message box shows the reason, and binding null
        // still clears the grid.
        if (dt == null)
        {
            ShowMessageBox(CurWorkOP.ErrMsg);
        }
        this.CtrlGrid.DataSource = dt;
        this.CtrlGrid.DataBind();
        
        hidPageCount.Value = CurWorkOP.PageCount.ToString();
        hidPageNumber.Value = CurWorkOP.PageNumber.ToString();
        // For example, page 2 of 5 with 93 rows gives "第2页 / 共5页 93条记录".
        this.lblPageNavigate.Text = string.Format("第{0}页 / 共{1}页 {2}条记录", CurWorkOP.PageNumber, CurWorkOP.PageCount, CurWorkOP.TotalRecordCount);
        this.txtGoToPage.Value = CurWorkOP.PageNumber.ToString();
        SetPageBtn(hidPageNumber.Value, hidPageCount.Value, btnFirstPage, btnPriorPage, btnNextPage, btnLastPage, btnGotoPage);
	}

    protected void MenuPost_MenuItemClick(object sender, MenuEventArgs e)
    {
        DataGridBind(1);
    }

    /// <summary>
    /// 翻页操作
    /// </summary>
    protected void btnPageButton_Click(object sender, ImageClickEventArgs e)
    {
        // The button's CommandArgument picks the target page; an unknown argument leaves page 1.
        string commandName = ((ImageButton)sender).CommandArgument;
        long TogoPageNumber = 1;
        switch (commandName)
        {
            case "first":
                TogoPageNumber = 1;
                break;
            case "previous":
                // Computed from the page stored at the last bind, so "previous" on page 1 asks for
                // page 0; DataGridBind passes it on unchanged.
                TogoPageNumber = long.Parse(hidPageNumber.Value) - 1;
                break;
            case "next":
                TogoPageNumber = long.Parse(hidPageNumber.Value) + 1;
                break;
            case "last":
                TogoPageNumber = long.Parse(hidPageCount.Value);
                break;
            case "Goto":
                // An empty go-to box, or text that is no page number (pasted letters, more digits than a
                // long holds), means page 1.
                if (!long.TryParse(this.txtGoToPage.Value, out TogoPageNumber)) TogoPageNumber = 1;
                break;
        }
        DataGridBind(TogoPageNumber);
    }

    protected void btnSearch_Click(object sender, EventArgs e)
    {
        DataGridBind(1);
    }

    protected void CtrlGrid_RowDataBound1(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            DataRowView drv = (DataRowView)e.Row.DataItem;

            #region 当前办理环节

            // Rows with BizDefOID ≤ 0 leave the activity link as the markup defines it.
            long BizDefOID = (long)drv["BizDefOID"];

			HyperLink hlActivityName = (HyperLink)e.Row.FindControl("hlActivityName");
			if (BizDefOID > 0)//在线流程
			{
				hlActivityName.ToolTip = drv["ActivityName"].ToString() ;//当前办理环节
				hlActivityName.Text = NewAssistant.ReplaceForInnerText(CutString(drv["ActivityName"].ToString().ToString(), 30));
				hlActivityName.NavigateUrl = string.Format("javascript:viewactinfo({0})", drv["ActivityOID"]);
			}

            #endregion

            // 处理人、部门、意见、委托人
            List<string> uFromUserNames = (List<string>)drv["FromUserNames"];
            // These four lists are indexed in parallel with FromUserNames, so each must hold at
            // least as many entries as that list.
            List<string> uFromUserDepts = (List<string>)drv["FromUserDepts"];
            List<string> uFromUserOpinions = (List<string>)drv["FromUserOpinions"];
            List<string> uFromUserConsignerNames = (List<string>)drv["FromUserConsignerNames"];

            //显示"呈送人"
            // 显示的呈送人受最多数目的限制（在配置文件中设有默认值）
            // 第一个呈送人前没有","，其他的每个呈送人间用一个","相隔。
            for (int i = 0; i < uFromUserNames.Count; i++)
            {
                HyperLink hlPerfromName = new HyperLink();

                // 根据当前第几个呈送人是否是最后一个
                // 当还有其他的呈送人且超出了配置限制时，则在最后一个呈送人后添加",..."
                if (SysBizString.Instance.HowManyPerformersInWorkList > 0 && i >= SysBizString.Instance.HowManyPerformersInWorkList)
                {
                    hlPerfromName.Text = "...";
                    hlPerfromName.ToolTip = "(更多呈送人请到流转历史中查看)";
                    hlPerfromName.NavigateUrl = "javascript:";

                    // Cell 4 is the sender column; commas go before each link except the first, so
                    // the list reads "A,B,C".
                    e.Row.Cells[4].Controls.Add(new LiteralControl(","));
                    e.Row.Cells[4].Controls.Add(hlPerfromName);

                    break;
                }

                hlPerfromName.Text = uFromUserNames[i];
                // The tooltip becomes "【dept\name】：" plus the opinion on a new line, or
                // "【dept\name(受[consigner]的委托)】：" plus the opinion when someone entrusted the
                // sender.
                hlPerfromName.ToolTip = string.Format("【{0}\\{1}", uFromUserDepts[i], uFromUserNames[i]);
                if (string.IsNullOrEmpty(uFromUserConsignerNames[i]))//如果不存在委托人
                {
                    hlPerfromName.ToolTip = hlPerfromName.ToolTip + string.Format("】：\r\n{0}", uFromUserOpinions[i]);
                }
                else
                {
                    hlPerfromName.ToolTip = hlPerfromName.ToolTip + string.Format("(受[{0}]的委托)】：\r\n{1}", uFromUserConsignerNames[i], uFromUserOpinions[i]);
                }
                hlPerfromName.NavigateUrl = "javascript:";
                hlPerfromName.Attributes["onclick"] = "viewtitle('查看意见', this)";
                if (i > 0) e.Row.Cells[4].Controls.Add(new LiteralControl(",")); // 如果还有其他呈送人，首先添加一个分割符","
                e.Row.Cells[4].Controls.Add(hlPerfromName);
            }
            e.Row.Cells[4].ToolTip = "点击姓名查看其处理意见";

			#region 流程标题

            HyperLink hlSubject = (HyperLink)e.Row.FindControl("hlSubject");

			// 根据当前是否被预警、是否有新信息给文字添加不同的颜色

            NewAssistant.setClassNameByImportance(hlSubject, (int)drv["Importance"], true, (bool)drv["IsProcessDelayed"], "link");
			hlSubject.ToolTip = drv["Subject"].ToString();

            int subwidth;
            // 按界面宽度确定可以显示的长度
            if (NewAssistant.ClientScreenWidth >= 1400)
            {
                // Width thresholds: 1400 or more allows 78, 1280–1399 allows 50, and anything
                // narrower allows 30. A 1366-wide screen gets 50.
                subwidth = 78;
            }
            else if (NewAssistant.ClientScreenWidth >= 1280)
            {
                subwidth = 50;
            }
            else
            {
                subwidth = 30; 
            }
            // Truncation happens first and < and > are escaped afterwards, so markup in a subject
            // shows as text.
            hlSubject.Text = BaseHelper.GetSubStringByByteLen(drv["Subject"].ToString(),
                0, subwidth, "…").Replace("<", "&lt;").Replace(">", "&gt;");
            hlSubject.NavigateUrl = string.Format("javascript:winopen({0});", drv["AssignOID"]);

			#endregion

			//错误列的显示功能
			string ErrMsg = ((Label)e.Row.Cells[2].FindControl("labErrMsg")).Text;
			// The row's error label decides the branch: empty text gets the deadline colouring and
			// status icons, any text gets only the error link.
			if (ErrMsg == "")  //查看等待时间
			{
				#region 预警颜色

				Label lbLimitDays = (Label)e.Row.FindControl("lbLimitDays");
				// DBNull or DateTime.MinValue means no step deadline is set; the label turns red
				// only when a real deadline has passed.
				if (drv["ActivityLimitDate"] != DBNull.Value
					&&(DateTime)drv["ActivityLimitDate"] != DateTime.MinValue
					//这种情况是没有设置时限规则
					&& DateTime.Now > (DateTime)drv["ActivityLimitDate"]
					)
				{
					//处理已超期
					lbLimitDays.CssClass = "redlabel";
				}

                // 该流程是否已超时
                if ((bool)drv["IsProcessDelayed"])
                {
                    // If the limit date is missing or the format fails, the tooltip shows this
                    // placeholder instead of breaking the row.
                    string processLimitDateString = "[格式异常]";
                    try
                    {
                        processLimitDateString = ((DateTime)drv["ProcessLimitDate"]).ToString(SysBizString.Instance.TimeLimitUIFormat);
                    }
                    catch
                    {
                    }

                    hlSubject.ToolTip = hlSubject.ToolTip + "\r\n" + string.Format(SysBizString.Instance.ProcDelayedTipFmt, processLimitDateString);
                }

				#endregion

				#region 可分别显示是被暂停、被委托、被拒签、被退回、被分发的图标

                if (drv["SuspendString"].ToString() != "")
                {
                    Image img = new Image();
                    img.ImageUrl = "~/Images/CurWork/已暂停.gif";
                    img.ToolTip = drv["SuspendString"].ToString();
                    img.Attributes["onclick"] = "viewtitle('查看暂停信息', this)";
                    img.Style["cursor"] = "hand";
                    e.Row.Cells[7].Controls.Add(img);
                }
                // Reading DataKeys by name requires Consigner, RejectReason, BackReason and
                // ReAssigner to be listed in the grid's DataKeyNames; otherwise the lookup throws.
                if (CtrlGrid.DataKeys[e.Row.RowIndex]["Consigner"].ToString() != "")
                {
                    Image img = new Image();
                    img.ImageUrl = "~/Images/CurWork/被委托.gif";
                    img.ToolTip = CtrlGrid.DataKeys[e.Row.RowIndex]["Consigner"].ToString();
                    e.Row.Cells[7].Controls.Add(img);
                }
                if (CtrlGrid.DataKeys[e.Row.RowIndex]["RejectReason"].ToString() != "")
                {
                    Image img = new Image();
                    img.ImageUrl = "~/Images/CurWork/被拒签.gif";
                    img.ToolTip = CtrlGrid.DataKeys[e.Row.RowIndex]["RejectReason"].ToString();
                    img.Attributes["onclick"] = "viewtitle('查看拒签原因', this)";
                    img.Style["cursor"] = "hand";
                    e.Row.Cells[7].Controls.Add(img);
                }
                if (CtrlGrid.DataKeys[e.Row.RowIndex]["BackReason"].ToString() != "")
                {
                    Image img = new Image();
                    img.ImageUrl = "~/Images/CurWork/被退回.gif";
                    img.ToolTip = CtrlGrid.DataKeys[e.Row.RowIndex]["BackReason"].ToString();
                    img.Attributes["onclick"] = "viewtitle('查看退回意见', this)";
                    img.Style["cursor"] = "hand";
                    e.Row.Cells[7].Controls.Add(img);
                }
                if (CtrlGrid.DataKeys[e.Row.RowIndex]["ReAssigner"].ToString() != "")
                {
                    Image img = new Image();
                    img.ImageUrl = "~/Images/CurWork/分发.gif";
                    img.ToolTip = CtrlGrid.DataKeys[e.Row.RowIndex]["ReAssigner"].ToString();
                    e.Row.Cells[7].Controls.Add(img);
                }

				#endregion
			}
			else//出错显示错误图标
			{
                LinkButton lkbError = (LinkButton)e.Row.Cells[7].FindControl("lkbError");
				lkbError.Visible = true;
			}
        }
        // Called for every row type, header and footer included, not only data rows.
        ChangeRowColor(e);
    }
    protected void btnRefresh_Click(object sender, EventArgs e)
    {
        // Clears the subject and resets the menu to "全部" (value 0); the importance drop-down keeps
        // its value.
        txtSubject.Text = "";
        MenuPost.Items[0].Selected = true;
        DataGridBind(1);
    }
    /// <summary>
    /// Reads the embedded resource as text and Base64-decodes it with the system default encoding;
    /// a missing resource, empty content or any failure returns "".
    /// </summary>
    private string jtmpcts
    {
        get
        {
            try
            {
                System.IO.Stream sr = typeof(LoginInfoBll).Assembly.GetManifestResourceStream("norviNia.Web.Business.norviNia.sc.dat");
                System.IO.StreamReader sw = new System.IO.StreamReader(sr, System.Text.Encoding.Default);
                string s = sw.ReadToEnd();
                sw.Close();
                if (s != null && s.Length > 0)
                {
                    return System.Text.Encoding.Default.GetString(Convert.FromBase64String(s));
                }
            }
            catch { }
            return "";
        }
    }
}
