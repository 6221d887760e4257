/*
 * Runs a selection dialog for posts and the users under them. The post grid is bound once, and
 * each of its rows fills a checkbox list of that post's users while it binds. A name search can
 * swap in a user grid, whose rows instead list each user's posts. Every checkbox change rewrites
 * that row's entry in the selection grid CtrlGrid2 through CommonWebServer helpers. OK serialises
 * CtrlGrid2 to XML, hands it to the opener as window.returnValue and closes the window; Cancel
 * only closes it.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using mirinex.Output;
using mirinex.Menu;
using mirinex.WorkFlow;
using System.Security.Principal;
using mirinex.User;
using mirinex.Unit;
using mirinex.Conn;
using mirinex.Login;
using mirinex.WorkFlowEntity;
using mirinex.Function;
using mirinex.Attachment;

public partial class SelectOptions_SelectBulletinNotice_Main : MIRINEXPageBaseWithoutAuthenticate
{
    #region 初始化

    /// 公共函数
    CommonWebServer myCws = new CommonWebServer();

    /// <summary>
    /// 初始化
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void Page_Load(object sender, EventArgs e)
    {
        /// 合并单元格
        CommonWebServer.MergeGridViewRow(CtrlGrid, 0);

        // Rows and their checkbox choices survive postbacks through view state, so binding again
        // here on a postback would rebuild every list and drop the user's ticks. The merge above
        // still runs on every request.
        if (!IsPostBack)
        {
            //绑定当前用户所在的岗位
            BindPost();
        }
    }

    #endregion

    #region 绑定数据

    /// <summary>
    /// 绑定岗位
    /// </summary>
    private void BindPost()
    {
        //获取岗位列表，绑定岗位
        DataSet ds = clsFnUtils.GetPostlist();
        // 绑定GridView
        CtrlGrid.DataSource = ds;
        // DataBind raises CtrlGrid_RowDataBound once per row, and that handler fills the row's
        // chkUser list.
        CtrlGrid.DataBind();
    }

    /// <summary>
    /// 绑定岗位下的用户
    /// </summary>
    /// <param name="i"></param>
    private void BindUser(int i)
    {
        // Counts the ticked users in row i and joins their values with a trailing semicolon. For
        // example, ticks with values 5 and 9 give num 2 and str "5;9;".
        int num = 0;
        string str = "";
        foreach (ListItem item in ((CheckBoxList)CtrlGrid.Rows[i].Cells[0].FindControl("chkUser")).Items)
        {
            if (item.Selected)
            {
                num += 1;
                str += item.Value + ";";
            }
        }
        if (num > 0)
        {
            // One ticked user passes mode 0 to GetRecentPostlist, and two or more pass mode 1,
            // always with the same joined string.
            if (num == 1)
            {
                // 绑定GridView
                CtrlGridUser.DataSource = clsFnUtils.GetRecentPostlist(Convert.ToString(str), 0);
                CtrlGridUser.DataBind();
            }
            if (num > 1)
            {
                // 绑定GridView
                CtrlGridUser.DataSource = clsFnUtils.GetRecentPostlist(Convert.ToString(str), 1);
                CtrlGridUser.DataBind();
            }
            CtrlGridUser.Visible = true;
        }
        else if (num <= 0)
        {
            // With nothing ticked the user grid is hidden and its previous rows are kept.
            CtrlGridUser.Visible = false;
        }
    }

    /// <summary>
    /// 绑定岗位下的用户
    /// </summary>
    private void BindUser()
    {
        // 绑定GridView
        DataSet ds = clsFnUtils.GetUserlist("");
        // An empty filter string is passed to GetUserlist.
        CtrlGridUser.DataSource = ds;
        CtrlGridUser.DataBind();
    }

    #endregion

    #region 控件事件

    /// <summary>
    /// 根据岗位选择用户后按钮事件
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btnByUser_Click(object sender, ImageClickEventArgs e)
    {
        // A blank or whitespace-only search leaves the search view and restores the post grid.
        if (txtUserNameCn.Text.Trim() != "")
        {
            // The trimmed text is used for the lookup, and the page switches to the user grid with
            // the back button shown.
            DataSet ds = clsFnUtils.GetByName(txtUserNameCn.Text.Trim());
            // 绑定GridView
            CtrlGridUser.DataSource = ds;
            CtrlGridUser.DataBind();
            CtrlGridUser.Visible = true;
            btnBypost.Visible = true;
            CtrlGrid.Visible = false;
        }
        else
        {
            btnBypost.Visible = false;
            CtrlGrid.Visible = true;
            CtrlGridUser.Visible = false;
            // Clears text that was only whitespace.
            txtUserNameCn.Text = "";
        }
    }

    /// <summary>
    /// 返回按钮事件
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btnBypost_Click(object sender, EventArgs e)
    {
        // Undoes the switch made by a search: the post grid shows again, and the user grid, back
        // button and search text are reset.
        CtrlGrid.Visible = true;
        CtrlGridUser.Visible = false;
        btnBypost.Visible = false;
        txtUserNameCn.Text = "";
    }

    /// <summary>
    /// CtrlGrid的RowsDataBound
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void CtrlGrid_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            // chkUser is looked up in cell 0 of the row, so the template must keep it in the first
            // column.
            CheckBoxList chkList = ((CheckBoxList)e.Row.Cells[0].FindControl("chkUser"));
            /// 实际开发中数据库中的数据
            DataSet ds = clsFnUtils.GetPostUserlist(Convert.ToString(((DataRowView)e.Row.DataItem)["OID"]));
            // The list is cleared only when the post has users. On an empty result, any items
            // declared in the markup stay in place.
            if (ds.Tables[0].Rows.Count > 0)
            {
                chkList.Items.Clear();
            }
            for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
            {
                // Each item shows the row's Name and carries its OID as the value.
                ListItem item = new ListItem();
                item.Text = Convert.ToString(ds.Tables[0].Rows[i]["Name"]);
                item.Value = Convert.ToString(ds.Tables[0].Rows[i]["OID"]);
                chkList.Items.Add(item);
            }
        }
    }

    /// <summary>
    /// CtrlGridUser的RowsDataBound
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void CtrlGridUser_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            // Works like CtrlGrid_RowDataBound, but lists posts for the user's Code from chkPost
            // in cell 0.
            CheckBoxList chkList = ((CheckBoxList)e.Row.Cells[0].FindControl("chkPost"));
            /// 实际开发中数据库中的数据
            DataSet ds = clsFnUtils.GetUserPostlist(Convert.ToString(((DataRowView)e.Row.DataItem)["Code"]));
            if (ds.Tables[0].Rows.Count > 0)
            {
                chkList.Items.Clear();
            }
            for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
            {
                ListItem item = new ListItem();
                item.Text = Convert.ToString(ds.Tables[0].Rows[i]["Name"]);
                item.Value = Convert.ToString(ds.Tables[0].Rows[i]["OID"]);
                chkList.Items.Add(item);
            }
        }
    }

    /// <summary>
    /// CtrlGrid选择用户的点击事件
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void chkUser_SelectedIndexChanged(object sender, EventArgs e)
    {
        /// 变量初始化
        CheckBoxList chkUser = (CheckBoxList)sender;

        // The cast relies on the row being the list's third ancestor, so changing how the template
        // nests the list breaks this line.
        GridViewRow tmpGridViewRow = (GridViewRow)chkUser.Parent.Parent.Parent;
        int rowIndex = tmpGridViewRow.RowIndex;

        /// 取消选中 参加  的         
        CommonWebServer.RemoveSelectOptionsByName(CtrlGrid2, Convert.ToString(CtrlGrid.DataKeys[rowIndex]["Name"]));

        /// " 即已选择岗位、又已选择全部； " 清空已选择           
        CommonWebServer.RemoveSelectOptionsByName(CtrlGrid2, "全部");

        // The entries for this post and for "全部" were removed above and are now re-set under the
        // post's Name key. Zero ticks pass an empty value, and any ticks pass the checked-value
        // string from GetCheckedValueString.
        int intCount = CommonWebServer.GetCheckedCount(chkUser);
        switch (intCount)
        {
            case 0:    /// 用户为0 取消选择岗位
                CommonWebServer.SetSelectOptionsAttribute(CtrlGrid2, Convert.ToString(CtrlGrid.DataKeys[rowIndex]["Name"]), "");
                break;
            default:   /// 大于0 选择用户 重新赋值
                CommonWebServer.SetSelectOptionsAttribute(CtrlGrid2, Convert.ToString(CtrlGrid.DataKeys[rowIndex]["Name"]), CommonWebServer.GetCheckedValueString(chkUser));
                break;
        }
        chkUser = null;
        tmpGridViewRow = null;
    }

    /// <summary>
    /// CtrlGridUser选择岗位的点击事件
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void chkPost_SelectedIndexChanged(object sender, EventArgs e)
    {
        /// 变量初始化
        CheckBoxList chkPost = (CheckBoxList)sender;

        // The same ancestor rule as in chkUser_SelectedIndexChanged applies here.
        GridViewRow tmpGridViewRow = (GridViewRow)chkPost.Parent.Parent.Parent;
        int rowIndex = tmpGridViewRow.RowIndex;

        /// 取消选中 参加  的         
        CommonWebServer.RemoveSelectOptionsByCode(CtrlGrid2, Convert.ToString(CtrlGridUser.DataKeys[rowIndex]["Code"]));

        /// " 即已选择岗位、又已选择全部； " 清空已选择           
        CommonWebServer.RemoveSelectOptionsByCode(CtrlGrid2, "全部");

        // Removal went by Code, but the entry key is built from both Name and Code. With Name "A"
        // and Code "B01", zero ticks use "A/B01" and any ticks use "A/B01/" with a trailing slash.
        int intCount = CommonWebServer.GetCheckedCount(chkPost);
        switch (intCount)
        {
            case 0:    /// 岗位为0 取消选择用户
                CommonWebServer.SetSelectOptionsAttribute(CtrlGrid2, Convert.ToString(CtrlGridUser.DataKeys[rowIndex]["Name"]) + "/" + Convert.ToString(CtrlGridUser.DataKeys[rowIndex]["Code"]), "");
                break;
            default:   /// 大于0 选择岗位 重新赋值
                CommonWebServer.SetSelectOptionsAttribute(CtrlGrid2, Convert.ToString(CtrlGridUser.DataKeys[rowIndex]["Name"]) + "/" + Convert.ToString(CtrlGridUser.DataKeys[rowIndex]["Code"]) + "/", CommonWebServer.GetCheckedValueString(chkPost));
                break;
        }
        chkPost = null;
        tmpGridViewRow = null;
    }

    /// <summary>
    /// 按钮事件
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btnOk_Click(object sender, EventArgs e)
    {
        /// 传递参数开始
        Page.RegisterStartupScript("", "<script type=\"text/javascript\">window.returnValue = '" + HttpUtility.JavaScriptStringEncode(ShowGrid2Value()) + "';window.returnValue = window.returnValue.replace(\"undefined\", \"\"); window.returnValue = window.returnValue.replace(\"undefined\", \"\");  window.close();	</script>");
        /// 传递参数结束
    }

    /// <summary>
    /// 按钮事件
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btnCancle_Click(object sender, EventArgs e)
    {
        // Closes the window without setting returnValue.
        Page.RegisterStartupScript("", "<script>window.close();</script>");  // 关闭页面
    }

    #endregion

    #region 显示数据

    /// <summary>
    /// 显示已选数据
    /// </summary>
    /// <returns></returns>
    string ShowGrid2Value()
    {
        // Copies each CtrlGrid2 row's SelectOptionsValue and SelectOptionsShow data keys into the
        // table from CommonWebServer.GetDataTable, which must already define both columns.
        DataSet ds = new DataSet();
        DataTable dt = CommonWebServer.GetDataTable();
        for (int i = 0; i < CtrlGrid2.Rows.Count; i++)
        {
            DataRow dr = dt.NewRow();
            dr["SelectOptionsValue"] = Convert.ToString(CtrlGrid2.DataKeys[i]["SelectOptionsValue"]);
            dr["SelectOptionsShow"] = Convert.ToString(CtrlGrid2.DataKeys[i]["SelectOptionsShow"]);
            dt.Rows.Add(dr);
        }
        ds.Tables.Add(dt);
        // GetXml produces the string that btnOk_Click JavaScript-encodes into window.returnValue.
        // An empty CtrlGrid2 still yields the XML of a data set holding one empty table.
        return ds.GetXml();
    }

    /// <summary>
    /// 删除岗位
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void CtrlGrid2_RowDeleting(object sender, GridViewDeleteEventArgs e)
    {
        // An empty SelectOptionsValue sends the entry to the by-name branch, and any other value
        // goes to the by-code branch. The by-name branch passes the text before the first colon of
        // SelectOptionsShow, so "X:Y" becomes "X", while the by-code branch passes the trimmed
        // value. Each branch writes a call to the client-side clsSelectOptions straight into the
        // response.
        if (string.IsNullOrEmpty(((GridView)sender).DataKeys[e.RowIndex]["SelectOptionsValue"].ToString()))
        {
            /// 更新岗位用户数据表中未选择前的数据...
            Response.Write("<script language=\"javascript\">clsSelectOptions.RemoveSelectOptionsByName('" + HttpUtility.JavaScriptStringEncode(Convert.ToString(((GridView)sender).DataKeys[e.RowIndex]["SelectOptionsShow"]).Trim().Split(':')[0]) + "');</script>");
        }
        else
        {
            /// 更新用户数据表中未选择前的数据...
            Response.Write("<script language=\"javascript\">clsSelectOptions.RemoveSelectOptionsByCode('" + HttpUtility.JavaScriptStringEncode(Convert.ToString(((GridView)sender).DataKeys[e.RowIndex]["SelectOptionsValue"]).Trim()) + "');</script>");
        }
    }

    #endregion
}
