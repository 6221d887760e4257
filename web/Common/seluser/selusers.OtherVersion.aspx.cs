/*
 * Shows the user-post entries already chosen in a selection dialog and lets them be removed one at
 * a time. The list is read from session under the _sk query value followed by "seluserposts", so
 * it is shared with any page that stores it under that key. Page_Load binds the grid and the
 * hidden field on the first request; RowDataBound formats each row from the list entry at the same
 * index, and RowDeleting removes an entry, asks the top frame to refresh, then rebinds the grid
 * and the hidden field.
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
using norviNia.Core;
using norviNia.Core.Utility;
using norviNia.Core.Security;
using norviNia.Core.Model;
using norviNia.Core.Locale;
using norviNia.Core.ApplicationSetting;
using norviNia.Core.Globalization;
using norviNia.Core.Workflow;
using norviNia.Core.Database;
using norviNia.Core.AjaxControls;
using norviNia.ApplicationAdapters.DataBaseAdapter;

public class common_seluser_selusers : System.Web.UI.Page
{
    private string _skpre;

    protected HiddenField hdSelectedUsers;
    protected GridView gvCtrl;
    protected HtmlForm form1;
    
    protected void Page_Load(object sender, EventArgs e)
    {
        Response.Cache.SetExpires(DateTime.Now);
        Response.Cache.SetCacheability(HttpCacheability.NoCache);

        if (NewAssistant.CurrentUserOID <= 0)
        {
            NewAssistant.ClearResponseAndShowError(Response);
            return;
        }

        // Appending "" turns a missing _sk into an empty string before Trim.
        _skpre = Request.QueryString["_sk"] + "";
        _skpre = _skpre.Trim();
        if (!IsPostBack)
        {
            gvCtrl.DataSource = selectedUserPostList;
            gvCtrl.DataBind();
            hdSelectedUsers.Value = selectedUserPost.getLisSelString(selectedUserPostList);
        }
    }

    protected void gvCtrl_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType != DataControlRowType.DataRow)
        {
            return;
        }
        Label lbSelUser = (Label)e.Row.FindControl("lbSelUser");
        if (lbSelUser == null)
        {
            return;
        }
        // Row indexes match list positions because the grid is bound directly to the list.
        if (e.Row.RowIndex >= 0 && e.Row.RowIndex < this.selectedUserPostList.Count)
        {
            selectedUserPost sup = this.selectedUserPostList[e.Row.RowIndex];
            string accounttitle = NewAssistant.GetUserNameElementAttrForSelection(NewAssistant.GetUserOLInfoDataRow(sup.userOID), true);
            string username = sup.userName;
            // Names shorter than three characters get a leading full-width space.
            if (username.Length < 3)
            {
                username = "　" + username;
            }
            // Encoded before the optional span is added, so only the name is escaped and the
            // attribute text is kept as given.
            username = HttpUtility.HtmlEncode(username);
            if (!String.IsNullOrEmpty(accounttitle))
            {
                username = string.Format("<span {0}>{1}</span>", accounttitle, username);
            }
            // Produces name【dept path：post】; appending "" turns a null path or post name into
            // empty text before encoding.
            lbSelUser.Text = string.Format("{0}【{1}：{2}】", username, HttpUtility.HtmlEncode(sup.postDeptNamePath + ""), HttpUtility.HtmlEncode(sup.postName + ""));
        }

    }

    protected void gvCtrl_RowDeleting(object sender, GridViewDeleteEventArgs e)
    {

        if (e.RowIndex >= 0 && e.RowIndex < this.selectedUserPostList.Count)
        {
            // The post's department oid is read before RemoveAt, because the entry is gone
            // afterwards.
            this.ClientScript.RegisterStartupScript(this.GetType(), "refreshuserpageJSH213h",
                string.Format(NewAssistant.JSFormatStringWithinTryCatch, string.Format("top.refreshuserpage({0});", this.selectedUserPostList[e.RowIndex].postDeptOID)
                    ));
            this.selectedUserPostList.RemoveAt(e.RowIndex);
        }
        gvCtrl.DataSource = selectedUserPostList;
        gvCtrl.DataBind();
        // Kept in step with the grid, so the hidden field lists the same entries.
        hdSelectedUsers.Value = selectedUserPost.getLisSelString(selectedUserPostList);
    }

    protected List<selectedUserPost> selectedUserPostList
    {
        get
        {
            // When nothing is stored yet, a new empty list is returned without being put into
            // session.
            if (Session[this._skpre + "seluserposts"] == null)
            {
                return new List<selectedUserPost>();
            }
            else
            {
                return (List<selectedUserPost>)Session[this._skpre + "seluserposts"];
            }
        }
    }
}
