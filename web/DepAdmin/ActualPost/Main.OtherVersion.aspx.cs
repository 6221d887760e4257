/*
 * Shows one organization's actual posts in a grid and lets the user search, delete, export to CSV,
 * or jump to the add, order and rights pages. Every request first runs the checklist redirect and
 * the admin check. The post list is cached in ViewState["dataSetting"]: first load, search and
 * delete clear it so PageBind fetches again, while paging reuses it. Deleting takes two steps:
 * CheckBoxIsSelect collects the checked rows into activePostToDelete, then DeleteData works
 * through that list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using norviNia.Core;
using norviNia.Core.Utilities;
using norviNia.EConsole.Business.Handler;
using norviNia.EConsole.Entity;
using norviNia.EConsole.Common;
using norviNia.Utility;

public partial class ActualPost_Main : PageBase
{
    /// <summary>
    /// Rebuilt by CheckBoxIsSelect on each delete click and read by DeleteData; its items have only
    /// OID and Name set.
    /// </summary>
    private ArrayList activePostToDelete;

    protected void Page_Load(object sender, EventArgs e)
    {
        // Runs on postbacks too; a non-empty result from CheckList is a target URL, and the user
        // is sent there with this page as the return URL.
        EnsureChecklist();
        isAdmin = Operationer.CheckIsAdmin(orgOid, ActualPostName, securityLevel);
        if (!IsPostBack)
        {
            long orgOid_temp = 0;
            if (Request.QueryString["OID"]!= null)
            {
                // A missing or non-numeric OID leaves orgOid_temp at 0, and orgOid changes only if
                // GetOrgData returns data.
                long.TryParse(Request.QueryString["OID"], out orgOid_temp);
            }
            OrgData od = ActivePost_Proxy.GetOrgData(currentPost, orgOid_temp);
            if (od != null)
            {
                orgOid = od.Oid;
            }
            // Clearing the cache makes PageBind fetch the list from the proxy instead of reusing a
            // stale one.
            ViewState["dataSetting"] = null;
            PageBind();
        }
    }

    protected void btnSearch_Click(object sender, EventArgs e)
    {
        // A trimmed keyword over 20 characters is rejected, the error text is written into the
        // search box, and the grid is not rebound.
        if (txtPostName.Text.Trim().Length <= 20)
        {
            ViewState["dataSetting"] = null;
            PageBind();
        }
        else
        {
            ShowAlertMessage(Resources.Errors.GetString("ERR_Level7_7"));
            txtPostName.Text = Resources.Errors.GetString("ERR_Level7_7");
            return;
        }
    }

    private void EnsureChecklist()
    {
        if (!string.IsNullOrEmpty(Operationer.CheckList(orgOid, ActualPostName, securityLevel)))
        {
            OrgData organozationData = ActivePost_Proxy.GetOrgData(currentPost, orgOid);
            Response.Redirect(Operationer.CheckList(orgOid, ActualPostName, securityLevel) +
                              "&OID=" + organozationData.Oid + "&retUrl=../ActualPost/Main.aspx");
        }
    }

    private void PageBind()
    {
        shortName = ActivePost_Proxy.GetOrgData(currentPost, orgOid).ShortName;
        // The proxy is queried only when the cache is empty, so paging shows the same rows the
        // last search returned.
        if (ViewState["dataSetting"] == null)
        {
            string keyWord = txtPostName.Text.Trim();
            if (!string.IsNullOrEmpty(keyWord))
            {
                // The keyword is URL-decoded before the search, so typing "a%20b" searches for "a
                // b".
                keyWord = HttpContext.Current.Server.UrlDecode(keyWord);
            }
            ViewState["dataSetting"] = ActivePost_Proxy.Get(currentPost, orgOid, keyWord);
        }
        CtrlGrid.DataSource = (List<ActualPostData>)ViewState["dataSetting"];
        CtrlGrid.DataBind();
    }

    protected void btnAddThis_Click(object sender, EventArgs e)
    {
        Response.Redirect("Edit_ADD.aspx?OID=" + orgOid +
                          "&&OPTTYPE=ADD_1&retUrl=" + retUrl);
    }

    protected void btnAddSub_Click(object sender, EventArgs e)
    {
        Response.Redirect("Edit_ADD.aspx?OID=" + orgOid + "&&OPTTYPE=ADD_2&retUrl=" + retUrl);
    }

    protected void btnDelete_Click(object sender, EventArgs e)
    {
        if (CheckBoxIsSelect())
        {
            DeleteData();
            ViewState["dataSetting"] = null;
            PageBind();
        }
    }

    private void DeleteData()
    {
        // Each post is checked on its own; a post that fails either check raises an alert with its
        // name, and the loop goes on to the next one.
        for (int i = 0; i < activePostToDelete.Count; i++)
        {
            ActualPostData activePostData = activePostToDelete[i] as ActualPostData;
            if (ActivePost_Proxy.CheckCanDelete(activePostData.OID)
                && ActivePost_Proxy.CheckTaskCanDelete(activePostData.OID))
            {
                ActivePost_Proxy.Delete(activePostData.OID);
            }
            else
            {
                ShowAlertMessage(Resources.Errors.GetString("ERR_Level7_25")
                                          + activePostData.Name + Resources.Errors.GetString("ERR_Level7_26"));
            }
        }
    }

    private bool CheckBoxIsSelect()
    {
        activePostToDelete = new ArrayList();
        bool flag = false;
        // DataKeys[i] matches Rows[i] only on the visible page, so only checked rows on that page
        // are collected.
        for (int i = 0; i < CtrlGrid.Rows.Count; i++)
        {
            CheckBox chkActualPost = (CheckBox)CtrlGrid.Rows[i].FindControl("chkActualPost");
            if (chkActualPost.Checked)
            {
                // Int32.Parse throws if the OID data key is not a whole number in Int32 range.
                ActualPostData aPD = new ActualPostData
                {
                    OID = Int32.Parse(CtrlGrid.DataKeys[i]["OID"].ToString()),
                    Name = CtrlGrid.DataKeys[i]["Name"].ToString()
                };
                activePostToDelete.Add(aPD);
                flag = true;
            }
        }
        return flag;
    }

    protected void btnExport_Click(object sender, EventArgs e)
    {
        // The export uses the cached list, so it holds every row from the last search, not just
        // the visible page.
        var dataSetting = ViewState["dataSetting"] as List<ActualPostData>;

        if (dataSetting != null && dataSetting.Count > 0)
        {
            ToCsvHelper toCsv = new ToCsvHelper(CtrlGrid, "CtrlGrid");
            List<string[]> list = new List<string[]>();
            foreach (ActualPostData actualPostData in dataSetting)
            {
                // Each CSV line has name, code, the department or work group text from
                // GetFullDepOrWorkGroup, and user name.
                list.Add(new string[] { 
                    actualPostData.Name, actualPostData.Code, GetFullDepOrWorkGroup(actualPostData.DepartmentOid), actualPostData.UserName
                });
            }
            toCsv.Export(list);
        }
        else
        {
            MessageHelper.ShowAlertMessage(Resources.Errors.GetString("ERR_Level7_32"));
        }
    }

    protected void btnSetOrder_Click(object sender, EventArgs e)
    {
        Response.Redirect("Order/Main.aspx?OID=" + orgOid + "&retUrl=" + retUrl);
    }

    protected void btnByRights_Click(object sender, EventArgs e)
    {
        Response.Redirect("../ActualPost/RightSearch/Main.aspx?OID=" + orgOid +
            "&ActualPostName=" + ActualPostName + "&retUrl=" + retUrl);
    }

    protected void CtrlGrid_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        // PageBind reuses the cached list here because the cache is not cleared.
        CtrlGrid.PageIndex = e.NewPageIndex;
        PageBind();
    }

    protected void CtrlGrid_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        switch (e.Row.RowType)
        {
            case DataControlRowType.Header:
                break;
            case DataControlRowType.DataRow:
                HyperLink hlPostUser = (HyperLink)e.Row.FindControl("hlPostUser");
                // The row's BASICOID key is the user id; the name is looked up for each row and
                // HTML-encoded before it is shown, and the link opens that user's page with RPT=Y.
                string actpostuserid = CtrlGrid.DataKeys[e.Row.RowIndex]["BASICOID"].ToString();
                hlPostUser.Text = HttpUtility.HtmlEncode(ActivePost_Proxy.GetUserName(Convert.ToInt64(actpostuserid)));
                hlPostUser.NavigateUrl = "USER/Main.aspx?RPT=Y&id=" + actpostuserid + "&retUrl=" + retUrl;
                break;
            case DataControlRowType.Footer:
                break;
        }
    }
}
