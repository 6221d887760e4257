/*
 * Fills the right-hand pane of leader selection with the chosen department's posts, or its users
 * filtered by name, and shows a radio button for each person. Which people can be picked rests on
 * CheckHighestPostSameAndHigherPost, which compares a post's level number with the largest level
 * number among the current user's leader posts. The checked radio carries 'postOid:userOid:name'.
 * btnOk_Click writes that value to window.returnValue and closes the window. The posts grid is
 * bound on every request, while the users grid is bound only when btnByUser is clicked.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using norviNia.Web.Business.Console;
using norviNia.Core.Database;

public partial class SelectOptions_SelectForLeader_SelectLeaderManageUser_Main : BasePage
{
    /// <summary>
    /// OID of the selected department; it stays 0 when no ShortName is passed, and then both grid
    /// binders do nothing.
    /// </summary>
    protected long OID;

    protected string DepName;
    protected string ret;
    protected long QuserOid;
    /// <summary>
    /// 是否为根节点
    /// </summary>
    protected string isroot;
    protected void Page_Load(object sender, EventArgs e)
    {
        Response.CacheControl = "no-cache";
        long.Parse(GetParaValueAndJudge("UserOid"));
        DepName = GetParaValue("ShortName");
        isroot = GetParaValue("isroot");


        // The presence of ShortName, not of OID, decides whether a department counts as chosen;
        // OID is parsed only in this case.
        if (DepName != "")
        {
            lblDep.Text = HttpUtility.HtmlEncode(DepName);
            OID = long.Parse(GetParaValue("OID"));

        }
        else
        {
            lblDep.Text = "请先选择一个部门";
        }


        if (!IsPostBack)
        {
            btnByUser.Visible = true;
            txtUserNameCn.Visible = true;
        }

        // The posts grid is rebound on each request, postbacks included, so the labels added in
        // CtrlGrid_RowDataBound are rebuilt every time.
        BindGrid();
    }
    /// <summary>
    /// 绑定岗位
    /// </summary>
    private void BindGrid()
    {
        if (OID != 0)
        {
            DataTable dt = DepBll.GetPostByDepOid(OID);
            CtrlGrid.DataSource = dt;
            CtrlGrid.DataBind();
        }
    }
    /// <summary>
    /// 绑定用户
    /// </summary>
    private void BindGridUser()
    {
        if (OID != 0)
        {
            string strlist = "";
            if (txtUserNameCn.Text.Trim() != "")
            {
                // Single quotes are doubled because the keyword is pasted into a SQL fragment,
                // e.g. a'b becomes a''b; the fragment matches Id or Name containing the keyword.
                string keyword = txtUserNameCn.Text.Trim().Replace("'", "''");
                strlist = " where (Id like'%" + keyword + "%' or Name like '%" + keyword + "%')";
            }

            DataTable dt = DepBll.GetDepUsersbypost(OID, strlist);
            CtrlGridUser.DataSource = dt;
            CtrlGridUser.DataBind();
        }
    }
    /// <summary>
    /// gridview绑定
    /// </summary>
    protected void CtrlGrid_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            long curpostoid = long.Parse(((DataRowView)e.Row.DataItem)["oid"].ToString());
            DataTable postUsers = PostBll.GetUserByPost(curpostoid);//岗位下的用户
            // For a post whose level number is at least the current user's top leader level, only
            // the current user can be picked on it; every other holder is shown disabled.
            if (CheckHighestPostSameAndHigherPost(curpostoid))
            {
                string str = "";
                Label lbl = new Label();


                if (postUsers != null && postUsers.Rows.Count > 0)
                {
                    for (int j = 0; j < postUsers.Rows.Count; j++)
                    {
                        if (postUsers.Rows[j]["Oid"].ToString() == GetParaValue("UserOid"))
                        {
                            // Radio ids join the row index and user index as strings, e.g. row 1,
                            // user 2 gives rad12 and a span id of 12; the value is HTML-encoded
                            // 'postOid:userOid:name'.
                            str += string.Format("<input id ='rad{0}' name='userrad' type='radio' value='{1}'/>", e.Row.RowIndex.ToString() + j.ToString(), HttpUtility.HtmlEncode(curpostoid + ":" + postUsers.Rows[j]["oid"].ToString() + ":" + postUsers.Rows[j]["Name"].ToString())) + string.Format("<span id ='{0}' onclick='chk(this)'>{1}</span>", e.Row.RowIndex.ToString() + j.ToString(), HttpUtility.HtmlEncode(postUsers.Rows[j]["Name"].ToString()));
                        }
                        else
                        {
                            str += string.Format("<input id ='rad{0}' name='userrad' type='radio' disabled='disabled' value='{1}'/>", e.Row.RowIndex.ToString() + j.ToString(), HttpUtility.HtmlEncode(curpostoid + ":" + postUsers.Rows[j]["oid"].ToString() + ":" + postUsers.Rows[j]["Name"].ToString())) + string.Format("<span id ='{0}' disabled='disabled'>{1}</span>", e.Row.RowIndex.ToString() + j.ToString(), HttpUtility.HtmlEncode(postUsers.Rows[j]["Name"].ToString()));
                        }

                    }
                    lbl.Text = str;

                }
                else
                {
                    lbl.Text = "暂无用户";

                    lbl.ForeColor = System.Drawing.Color.Red;

                }

                e.Row.Cells[0].Controls.Add(lbl);

            }
            else
            {
                // For other posts, a holder is selectable only if none of their own posts passes
                // the level check, unless that holder is the current user.
                string str = "";
                Label lbl = new Label();

                if (postUsers != null && postUsers.Rows.Count > 0)
                {
                    for (int j = 0; j < postUsers.Rows.Count; j++)
                    {
                        long userOid = long.Parse(postUsers.Rows[j]["Oid"].ToString());
                        DataTable dtUserPost = UserBll.GetUserPostByOid(userOid);
                        // A holder whose post list comes back empty gets no radio in this row at
                        // all.
                        if (dtUserPost != null && dtUserPost.Rows.Count > 0)
                        {
                            int iFlag = 0;
                            for (int i = 0; i < dtUserPost.Rows.Count; i++)
                            {
                                // Each qualifying post of another user raises iFlag; e.g. a user
                                // with posts at levels 2 and 5 against a top leader level of 4
                                // gets iFlag 1 and is disabled.
                                if (CheckHighestPostSameAndHigherPost(long.Parse(dtUserPost.Rows[i]["postoid"].ToString())))
                                {
                                    if (userOid.ToString() != GetParaValue("UserOid"))
                                    {
                                        iFlag++;
                                    }
                                    
                                }
                            }
                            if (iFlag == 0)//如果iFlag==0，表示用户没有多个等同直接领导人的岗位
                            {
                              
                                str += string.Format("<input id ='rad{0}' name='userrad' type='radio' value='{1}'/>", e.Row.RowIndex.ToString() + j.ToString(), HttpUtility.HtmlEncode(curpostoid + ":" + postUsers.Rows[j]["oid"].ToString() + ":" + postUsers.Rows[j]["Name"].ToString())) + string.Format("<span id ='{0}' onclick='chk(this)'>{1}</span>", e.Row.RowIndex.ToString() + j.ToString(), HttpUtility.HtmlEncode(postUsers.Rows[j]["Name"].ToString()));
                            }
                            else
                            {
                                str += string.Format("<input id ='rad{0}' name='userrad' type='radio' disabled='disabled' value='{1}'/>", e.Row.RowIndex.ToString() + j.ToString(), HttpUtility.HtmlEncode(curpostoid + ":" + postUsers.Rows[j]["oid"].ToString() + ":" + postUsers.Rows[j]["Name"].ToString())) + string.Format("<span id ='{0}' disabled='disabled'>{1}</span>", e.Row.RowIndex.ToString() + j.ToString(), HttpUtility.HtmlEncode(postUsers.Rows[j]["Name"].ToString()));
                            }
                        }
                    }
                    lbl.Text = str;

                }
                else
                {
                    lbl.Text = "暂无用户";
                    lbl.ForeColor = System.Drawing.Color.Red;

                }

                e.Row.Cells[0].Controls.Add(lbl);
            }
        }
    }
    protected void btnOk_Click(object sender, EventArgs e)
    {
        // Only the checked, enabled radio named userrad is posted, so ret holds one
        // 'postOid:userOid:name' string.
        ret = Convert.ToString(Request["userrad"]);
        // The value is JavaScript-string-encoded because it is placed inside a single-quoted
        // script literal.
        string  str = "<SCRIPT language=\"JavaScript\">"
                      + "  window.returnValue='" + HttpUtility.JavaScriptStringEncode(ret) + "'; "
                      + " window.close(); "
                      + "</SCRIPT>";
        Response.Write(str);
    }
    protected void btnCancle_Click(object sender, EventArgs e)
    {
      
            string str = "<SCRIPT language=\"JavaScript\">"
                          + "  window.close(); "
                          + "</SCRIPT>";
            Response.Write(str);
        
    }

    protected void btnByUser_Click(object sender, EventArgs e)
    {
        // Switches to the user view: hides the posts grid, shows the users grid and binds it with
        // the current name filter.
        btnBypost.Visible = true;
        CtrlGrid.Visible = false;
        CtrlGridUser.Visible = true;
        BindGridUser();
    }

    protected void btnBypost_Click(object sender, EventArgs e)
    {
        // Returning to posts reloads the page with this request's parameters, which drops the user
        // view and its filter.
        Response.Redirect("Main.aspx?" + "OID=" + OID + "&ShortName=" + DepName +"&userOid=" + GetParaValue("userOid")+"&isRoot="+GetParaValue("isroot"));
    }
    protected void CtrlGridUser_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            long userOid = long.Parse(((DataRowView)e.Row.DataItem)["oid"].ToString());
            string Name = ((DataRowView)e.Row.DataItem)["Name"].ToString();
            DataTable dtUserPost = UserBll.GetUserPostByOid(userOid);

            string strrr = "";
            Label lbl = new Label();
            // A user chosen from this list carries post 0 in its value, '0:userOid:name', since
            // the pick is not tied to one post.
            lbl.Text = string.Format("<input name='userrad'  type='radio' value='{0}'/>【{1}】<br>", HttpUtility.HtmlEncode("0:" + userOid + ":" + Name), HttpUtility.HtmlEncode(Name));//点击用户名时
            if (dtUserPost != null && dtUserPost.Rows.Count > 0)
            {
                for (int i = 0; i < dtUserPost.Rows.Count; i++)
                {
                    // The whole row is disabled when any of the user's posts passes the level
                    // check and the user is not the current user, the same rule as in the posts
                    // view.
                    if (CheckHighestPostSameAndHigherPost(long.Parse(dtUserPost.Rows[i]["postoid"].ToString())) && GetParaValue("userOid") != userOid.ToString())
                    {
                        e.Row.Enabled = false;
                    }
                    // Each post is listed under the radio, with the text from
                    // PostBll.GetDepUpPathByPost as its tooltip.
                    strrr = strrr + "&nbsp;&nbsp;&nbsp;&nbsp;<img src ='../../../images/Icon16/postfore.gif' align='absmiddle' border ='0'>&nbsp;<span title='" + HttpUtility.HtmlEncode(PostBll.GetDepUpPathByPost(long.Parse(dtUserPost.Rows[i]["Postoid"].ToString()))) + "'>" + HttpUtility.HtmlEncode(dtUserPost.Rows[i]["PostName"].ToString()) + "</span><br>";
                }
                lbl.Text += strrr;
            }
            else
            {
                // With no posts the label text is replaced, which also removes the radio, so such
                // a user cannot be chosen.
                lbl.Text = "暂无岗位";

                lbl.ForeColor = System.Drawing.Color.Red;

            }

            e.Row.Cells[0].Controls.Add(lbl);


        }
    }
    /// <summary>
    /// 选择控制，包括两个部分，一个是选择的岗位与用户在一个岗位等级而且不是选择者的下级。
    /// </summary>
    /// <param name="CurPostOid"></param>
    /// <returns></returns>
    protected bool CheckHighestPostSameAndHigherPost(long CurPostOid)
    {
        //如果是自己的直接领导人，允许选择
        DataTable dt = UserBll.GetUserLeaderPost(long.Parse(GetParaValueAndJudge("UserOid")));
        // Leader posts are re-read on every call and sorted by levelno descending; only the first
        // row counts. Example: leader posts at levels 2 and 4 give levelNo 4, so a post at level 4
        // or 5 returns true and one at level 3 returns false.
        DataView dv = new DataView(dt, "", "levelno desc", DataViewRowState.CurrentRows);
        if (dv.Count > 0)
        {
            long PostOID = long.Parse(dv[0]["PostOID"].ToString());
            int levelNo = int.Parse(dv[0]["levelno"].ToString());
            DataTable dt2 = PostBll.GetPostInfo(CurPostOid);
            if (dt2 != null && dt2.Rows.Count > 0)
            {
                int currentLevel = int.Parse(dt2.Rows[0]["levelno"].ToString());
                if (currentLevel >= levelNo)
                {
                    return true;
                }
            }

        }
        // Having no leader posts, or no info for the post, counts as not reaching the leader
        // level.
        return false;
    }
}
