/*
 * Shows the user/post selections stored in session under a key prefixed by the "_sk" query value,
 * and lets the user delete one. The grid is bound on the first request and again after each
 * deletion. Each time, the hidden field is refilled from the same list. RowDataBound formats each
 * row by looking up its index in that list.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public partial class Common_seluser_selusers : System.Web.UI.Page
{
    private string _skpre;
    protected void Page_Load(object sender, EventArgs e)
    {
        Response.Cache.SetExpires(DateTime.Now);
        Response.Cache.SetCacheability(HttpCacheability.NoCache);

        if (NewAssistant.CurrentUserOID <= 0)
        {
            NewAssistant.ClearResponseAndShowError(Response, null);
            return;
        }

        // Appending "" turns a missing value into an empty prefix.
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
            return;

        Label lb = (Label)e.Row.FindControl("lbSelUser");
        if (lb == null)
            return;

        // Guards against grid rows that no longer line up with the session list.
        if (e.Row.RowIndex >= 0 && e.Row.RowIndex < selectedUserPostList.Count)
        {
            selectedUserPost selPost = selectedUserPostList[e.Row.RowIndex];

            string atts = NewAssistant.GetUserNameElementAttrForSelection(
                NewAssistant.GetUserOLInfoDataRow(selPost.userOID), true);

            string username = HttpUtility.HtmlEncode(selPost.userName);
            // The length is checked after HTML encoding; shorter names get a leading full-width
            // space.
            if (username.Length < 3) username = "　" + username;

            if (!string.IsNullOrEmpty(atts))
            {
                username = string.Format(@"<span {0}>{1}</span>", atts, username);
            }

            // Renders as name【department path：post name】, using full-width brackets and colon.
            lb.Text = string.Format(@"{0}【{1}：{2}】",
                username, HttpUtility.HtmlEncode(selPost.postDeptNamePath), HttpUtility.HtmlEncode(selPost.postName));
        }
    }


    protected void gvCtrl_RowDeleting(object sender, GridViewDeleteEventArgs e)
    {
        if (e.RowIndex >= 0 && e.RowIndex < selectedUserPostList.Count)
        {
            // The script is registered before removal because it needs the removed entry's
            // department id.
            ClientScript.RegisterStartupScript(this.GetType(), "refreshuserpageJSH213h",
               string.Format(NewAssistant.JSFormatStringWithinTryCatch, string.Format(
               "top.refreshuserpage({0});", selectedUserPostList[e.RowIndex].postDeptOID)));
            
            // This changes the stored session list in place. When the session has no list, the
            // getter returns a new empty list each time, so nothing is kept.
            selectedUserPostList.RemoveAt(e.RowIndex);
        }
        gvCtrl.DataSource = selectedUserPostList;
        gvCtrl.DataBind();

        hdSelectedUsers.Value = selectedUserPost.getLisSelString(selectedUserPostList);       
    }

    protected List<selectedUserPost> selectedUserPostList
    {
        get
        {
            // Returns the stored instance itself, so callers that modify it also modify the
            // session value.
            return (Session[_skpre + "seluserposts"] == null) ? new List<selectedUserPost>() :
                (List<selectedUserPost>)Session[_skpre + "seluserposts"];
        }
    }

}
