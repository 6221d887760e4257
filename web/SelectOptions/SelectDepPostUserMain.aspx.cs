/*
 * Lets the user pick people from one department, each tied to a post, either from lists grouped by
 * post or by searching names, and returns the picks to the opening window. The running selection
 * is the dtHaveSelect table, kept in Session under "dtHaveSelect" across postbacks. Every checkbox
 * handler drops and re-adds rows for the items it shows, stores the table back in Session and
 * rebinds CtrlGrid2, which lists the picks. A pick's key is "postOid:userOid"; checkbox values
 * append '|' and a name. Users in the underscore-separated ExcUserOid parameter are dropped from
 * the post lists, and from name searches when a keyword is given.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web.SessionState;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using norviNia.Web.Business.Console;
using norviNia.Core;
using System.Web.UI.HtmlControls;

public class SelectOptions_SelectDepPostUserMain : BasePage, IRequiresSessionState
{

    /// <summary>
    /// Replaced by the Session table when one exists. Otherwise it starts empty with a label column
    /// SelectOptionsShow and a key column SelectOptionsValue.
    /// </summary>
    DataTable dtHaveSelect = new DataTable();

    /// <summary>
    /// Department path cache per request, keyed by post oid, so a post shown for several users is
    /// looked up only once.
    /// </summary>
    Dictionary<long, string> _postDepts = new Dictionary<long, string>();

    /// <summary>
    /// Department oid. It stays 0 when no ShortName is passed, and then no list is bound.
    /// </summary>
    protected long OID;
    protected string DepName;
    protected string[] ExcUserArrary;
    protected string ExcSqlUserOid;
    protected string ExcUserOid;
    protected string IsSessionClear;

    /// <summary>
    /// Users of the department's posts. BindGrid loads them and CtrlGrid_RowDataBound reads them
    /// during DataBind. They stay null on requests where BindGrid does not run, and then row
    /// binding builds no user lists.
    /// </summary>
    DataTable _postsUsersWithOnlineInfo = null;

    protected Label lblDep;
    protected TextBox txtUserNameCn;
    protected ImageButton btnByUser;
    protected Button btnSelOnJobUsers;
    protected Button btnBypost;
    protected GridView CtrlGrid;
    protected GridView CtrlGridUser;
    protected GridView CtrlGrid2;
    protected Button btnClearSel;
    protected Button btnOk;
    protected Button btnCancle;
    protected HtmlForm form1;

    /// <summary>
    /// 当前的Profile
    /// </summary>
    protected new System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return (System.Web.Profile.DefaultProfile)Context.Profile;
        }
    }


    /// <summary>
    /// 当前的ApplicationInstance
    /// </summary>
    protected new ASP.global_asax ApplicationInstance
    {
        get
        {
            return (ASP.global_asax)Context.ApplicationInstance;
        }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        //禁止后退事件
        Response.Cache.SetExpires(DateTime.Now);

        IsSessionClear = this.GetParaValue("IsSessionClear");
        // The selection is dropped only on the first load with IsSessionClear=1; later postbacks
        // keep it.
        if (this.Page.IsPostBack == false && IsSessionClear == "1")
        {
            Session["dtHaveSelect"] = null;
        }

        Response.CacheControl = "no-cache";

        ExcUserOid = GetParaValue("ExcUserOid");
        // For example, "5_9" gives ["5","9"] here and "5,9" in ExcSqlUserOid. An empty value gives
        // one empty element.
        ExcUserArrary = this.ExcUserOid.Split('_');

        ExcSqlUserOid = ExcUserOid.Replace('_', ',');

        #region 数据结构设计
        // The stored table carries earlier picks into this request, so the handlers below edit it
        // rather than a fresh one.
        if (Session["dtHaveSelect"] != null)
        {
            dtHaveSelect = (DataTable)Session["dtHaveSelect"];
        }
        else
        {
            dtHaveSelect.Columns.Add(new DataColumn("SelectOptionsShow", typeof(string)));
            dtHaveSelect.Columns.Add(new DataColumn("SelectOptionsValue", typeof(string)));
        }
        #endregion

        DepName = GetParaValue("ShortName");
        // OID is read only when ShortName is present, and then the OID parameter must parse as a
        // long.
        if (DepName != "")
        {
            lblDep.Text = HttpUtility.HtmlEncode(DepName);
            OID = long.Parse(GetParaValue("OID"));
        }
        else
        {
            lblDep.Text = "请先选择一个部门";
        }
        // The first view lists users by post; the back-to-posts button is hidden until a search
        // runs.
        if (!Page.IsPostBack)
        {
            btnBypost.Visible = false;
            txtUserNameCn.Visible = true;
            btnByUser.Visible = true;
            btnClearSel.Visible = true;
            // With OID 0 no department is chosen, so both grids stay empty.
            if (OID != 0)
            {
                this.BindGrid();
                this.BindGrid2();
            }
        }
        txtUserNameCn.Attributes["onkeypress"] = "onsearchtxtclk();";
        // Registers a client function dosearch() that raises the same postback as clicking
        // btnByUser, so script such as the keypress handler can start a search without a click.
        string strbyuser = this.ClientScript.GetPostBackEventReference(btnByUser, "");
        strbyuser = "<script type=\"text/javascript\">function dosearch() { " + strbyuser + "; } </script>";
        this.ClientScript.RegisterClientScriptBlock(this.GetType(), "jsdosearch", strbyuser);

    }

    /// <summary>
    /// Users are loaded before DataBind because CtrlGrid_RowDataBound reads them while each post
    /// row binds.
    /// </summary>
    private void BindGrid()
    {
        DataTable dtsource = DepBll.GetPostByDepOid(OID);

        CtrlGrid.DataSource = dtsource;

        _postsUsersWithOnlineInfo = DepBll.GetDepPostUsersWithOnlineInfo(OID);

        // Excluded users are filtered out only when there are users and ExcUserOid is not empty.
        if (_postsUsersWithOnlineInfo != null
            && _postsUsersWithOnlineInfo.Rows.Count > 0
            && ExcUserOid != "")
        {
            // Matching rows are collected first and removed afterwards, because removing rows
            // while enumerating Rows would throw. The IndexOf check keeps one entry per row, and
            // the break stops at the first matching id.
            var drs = new List<DataRow>();
            foreach (DataRow item in _postsUsersWithOnlineInfo.Rows)
            {
                foreach (var oid in ExcUserArrary)
                {
                    if (item["OID"].ToString() == oid)
                    {
                        if (drs.IndexOf(item) < 0)
                        {
                            drs.Add(item);
                        }

                        break;
                    }
                }
            }

            foreach (var item in drs)
            {
                _postsUsersWithOnlineInfo.Rows.Remove(item);
            }
        }

        CtrlGrid.DataBind();
    }

    /// <summary>
    /// Fills each post row's CheckBoxList with that post's users, ordered by userpriority then oid.
    /// Each value is "postoid:useroid|PostName"; for example, post 3 "Manager" with user 17 gives
    /// "3:17|Manager". Items whose key is already picked are then checked.
    /// </summary>
    protected void CtrlGrid_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        CheckBoxList cbl = (CheckBoxList)e.Row.FindControl("chkUser");
        if (cbl != null && this._postsUsersWithOnlineInfo != null)
        {
            cbl.CssClass = "userlistcontrol";
            long postoid = long.Parse(((DataRowView)e.Row.DataItem)["oid"].ToString());
            // The shared DefaultView gets its filter reset for every row, so each list sees only
            // its own post.
            DataView dv = _postsUsersWithOnlineInfo.DefaultView;
            dv.RowFilter = string.Format("postoid = {0}", postoid);
            dv.Sort = "userpriority, oid";
            if (dv.Count > 0)
            {
                cbl.Items.Clear();
                // More than 10 users are laid out in 10 columns, filled top to bottom.
                if (dv.Count > 10)
                {
                    cbl.RepeatColumns = 10;
                    cbl.RepeatDirection = RepeatDirection.Vertical;
                }
                foreach (DataRowView item in dv)
                {
                    ListItem list = new ListItem();
                    list.Text = item["name"].ToString();
                    list.Value = postoid + ":" + item["oid"].ToString() + "|" + ((DataRowView)e.Row.DataItem)["Name"].ToString();
                    // When the helper returns attributes, the name is wrapped in a span that
                    // carries them. The selection handlers strip the span again.
                    string elementAttr = NewAssistant.GetUserNameElementAttrForSelection(item.Row, true);
                    if (!string.IsNullOrEmpty(elementAttr))
                    {
                        list.Text = string.Format("<span {0}>{1}</span>", elementAttr, item["name"]);
                    }
                    cbl.Items.Add(list);
                }
            }

            // A key is the part before '|', matched exactly against SelectOptionsValue.
            for (int i = 0; i < cbl.Items.Count; i++)
            {
                string str = cbl.Items[i].Value;
                string[] valueAndName = str.Split('|');
                DataRow[] dr = dtHaveSelect.Select("SelectOptionsValue='" + valueAndName[0] + "'");
                if (dr.Length > 0)
                {
                    cbl.Items[i].Selected = true;
                }
            }
        }
    }
    /// <summary>
    /// Walks every item in the list, not just the one that changed. It removes any existing row for
    /// the item's key, then re-adds it if the item is checked, so the table mirrors the list and
    /// unchecked items drop out.
    /// </summary>
    protected void chkUser_SelectedIndexChanged(object sender, EventArgs e)
    {
        CheckBoxList a = (CheckBoxList)sender;
        for (int i = 0; i < a.Items.Count; i++)
        {
            string str = a.Items[i].Value;
            string[] valueAndName;

            valueAndName = str.Split('|');
            DataRow[] dr = dtHaveSelect.Select("SelectOptionsValue='" + valueAndName[0] + "'");
            if (dr.Length > 0)
            {
                dtHaveSelect.Rows.Remove(dr[0]);
            }
            if (a.Items[i].Selected == true)
            {
                DataRow newdr;
                newdr = dtHaveSelect.NewRow();

                var showName = a.Items[i].Text;
                // Strips the span. For example, `<span class="x">Li</span>` becomes
                // `class="x">Li</span>` after Substring(5); '>' is at 9 and '<' at 12, giving
                // "Li". When the bounds do not fit, the trimmed text is kept.
                if (showName.ToLower().Trim().StartsWith("<span "))
                {
                    showName = showName.Substring(5).Trim();
                    var index = showName.IndexOf(">");
                    var endIndex = showName.IndexOf("<");
                    if (index >= 0 && endIndex > 0 && endIndex > index + 1)
                    {
                        showName = showName.Substring(index + 1, endIndex - index - 1);
                    }
                }

                // The label is "name【post】". btnOk_Click later splits at '【' to recover the name.
                newdr["SelectOptionsShow"] = showName + "【" + valueAndName[1] + "】";
                newdr["SelectOptionsValue"] = valueAndName[0];
                dtHaveSelect.Rows.Add(newdr);
            }
        }
        Session["dtHaveSelect"] = dtHaveSelect;
        this.BindGrid2();
    }
    public void BindGrid2()
    {
        CtrlGrid2.DataSource = dtHaveSelect;
        CtrlGrid2.DataBind();
    }

    /// <summary>
    /// 转换为SQL中的OID列表
    /// </summary>
    /// <param name="ids"></param>
    /// <returns></returns>
    private static string ToSqlIdList(string[] ids)
    {
        var list = new List<string>();
        if (ids != null)
        {
            foreach (var id in ids)
            {
                long value;
                if (long.TryParse(id, out value))
                {
                    list.Add(value.ToString());
                }
            }
        }
        return string.Join(",", list.ToArray());
    }

	public void BindGridByUser()
    {
        // Runs only with a department chosen. An empty keyword lists all of the department's
        // users.
        if (OID != 0)
        {
            string sql = "";
            // Doubling single quotes keeps the keyword inside the SQL string literals.
            string keyword = txtUserNameCn.Text.Trim().Replace("'", "''");
            if (keyword != "")
            {
                if (ExcUserOid != "")
                {
                    sql = string.Format(" where (Id like'%{0}%' or Name like '%{1}%') and oid not in({2})", keyword, keyword, ToSqlIdList(ExcUserArrary));
                }
                else
                {
                    sql = string.Format(" where (Id like'%{0}%' or Name like '%{1}%')", keyword, keyword);
                }
            }
            var dtTemp = DepBll.GetDepUsersWithOnlineInfo(OID, sql);
            // UserNameHtml holds the display name, wrapped in a span when the helper supplies
            // attributes, like the post lists.
            dtTemp.Columns.Add("UserNameHtml", typeof(string));
            foreach (DataRow item in dtTemp.Rows)
            {
                var nameHtml = item["NAME"].ToString();
                string elementAttr = NewAssistant.GetUserNameElementAttrForSelection(item, true);
                if (!string.IsNullOrEmpty(elementAttr))
                {
                    nameHtml = string.Format("<span {0}>{1}</span>", elementAttr, item["NAME"]);
                }

                item["UserNameHtml"] = nameHtml;                
            }
			CtrlGridUser.DataSource = dtTemp;
            CtrlGridUser.DataBind();
        }
    }

    /// <summary>
    /// Builds "key:name" pairs joined by '|'. For example, the rows ("3:17","Li【Manager】") and
    /// ("4:20","Wu【Sales】") give "3:17:Li|4:20:Wu". The result is JS-encoded into
    /// window.returnValue before the window closes.
    /// </summary>
    protected void btnOk_Click(object sender, EventArgs e)
    {
        if (dtHaveSelect.Rows.Count > 0)
        {
            string strDepSelect = "";
            for (int i = 0; i < dtHaveSelect.Rows.Count; i++)
            {
                strDepSelect = strDepSelect + dtHaveSelect.Rows[i]["SelectOptionsValue"] + ":" + dtHaveSelect.Rows[i]["SelectOptionsShow"].ToString().Split('【')[0] + "|";
            }
            strDepSelect = strDepSelect.TrimEnd('|');
            string result1 = string.Format("<SCRIPT language=\"JavaScript\"> window.returnValue='{0}'; window.close(); </SCRIPT>", HttpUtility.JavaScriptStringEncode(strDepSelect));
            Response.Write(result1);
        }
        else
        {
            // With nothing picked, the Session table is dropped and the window closes without
            // setting a return value.
            Session.Remove("dtHaveSelect");
            string result = string.Format("<SCRIPT language=\"JavaScript\"> window.close(); </SCRIPT>");
            Response.Write(result);
        }
    }

    protected void btnCancle_Click(object sender, EventArgs e)
    {
        // Closes the window without touching Session, so the picks remain unless the next load
        // passes IsSessionClear=1.
        string result = string.Format("<SCRIPT language=\"JavaScript\">  window.close(); </SCRIPT>");
        Response.Write(result);
    }
    protected void btnClearSel_Click(object sender, EventArgs e)
    {
        // Session is cleared before the redirect in btnBypost_Click. The redirect starts a new
        // request, which builds an empty table.
        Session.Remove("dtHaveSelect");
        btnBypost_Click(null, EventArgs.Empty);
    }

    protected void btnSelOnJobUsers_Click(object sender, EventArgs e)
    {
        // Checks every enabled user item in every post row and adds the ones not yet picked. An
        // item whose user is already picked under another post is unchecked instead, so this pass
        // adds a user at most once.
        foreach (GridViewRow gvr in CtrlGrid.Rows)
        {
            if (gvr.RowType == DataControlRowType.DataRow)
            {
                CheckBoxList chkUser = (CheckBoxList)gvr.FindControl("chkUser");
                if (chkUser != null && chkUser.Items.Count > 0)
                {
                    foreach (ListItem item in chkUser.Items)
                    {
                        if (item.Enabled)
                        {
                            string str = item.Value;
                            string[] valueAndName;

                            valueAndName = str.Split('|');
                            DataRow[] dr = dtHaveSelect.Select("SelectOptionsValue='" + valueAndName[0] + "'");

                            // The item is checked first. Keys already picked stay checked; the
                            // check is undone only when the same user sits under a different post.
                            item.Selected = true;
                            if (dr.Length <= 0)
                            {
                                // The colon is kept in userID so that the suffix match finds the
                                // same user under any post. For example, ":17" matches "8:17" but
                                // not "3:117".
                                var userID = valueAndName[0].Substring(valueAndName[0].IndexOf(":"));
                                var anotherExists = false;
                                foreach (DataRow tgrv in dtHaveSelect.Rows)
                                {
                                    if (tgrv["SelectOptionsValue"].ToString().EndsWith(userID, StringComparison.Ordinal))
                                    {
                                        anotherExists = true;
                                        break;
                                    }
                                }

                                if (anotherExists)
                                {
                                    item.Selected = false;
                                }
                                else
                                {
                                    DataRow newdr;
                                    newdr = dtHaveSelect.NewRow();

                                    var showName = item.Text;
                                    if (showName.ToLower().Trim().StartsWith("<span "))
                                    {
                                        showName = showName.Substring(5).Trim();
                                        var index = showName.IndexOf(">");
                                        var endIndex = showName.IndexOf("<");
                                        if (index >= 0 && endIndex > 0 && endIndex > index + 1)
                                        {
                                            showName = showName.Substring(index + 1, endIndex - index - 1);
                                        }
                                    }

                                    newdr["SelectOptionsShow"] = showName + "【" + valueAndName[1] + "】";
                                    newdr["SelectOptionsValue"] = valueAndName[0];
                                    dtHaveSelect.Rows.Add(newdr);
                                }
                            }
                        }
                    }
                }
            }
        }
        Session["dtHaveSelect"] = dtHaveSelect;
        this.BindGrid2();
    }

    protected void CtrlGrid2_RowDeleting(object sender, GridViewDeleteEventArgs e)
    {
        // The first data key of the row is the pick's key.
        string strUser = CtrlGrid2.DataKeys[e.RowIndex][0].ToString();
        DataRow[] dr = dtHaveSelect.Select("SelectOptionsValue='" + strUser + "'");
        if (dr.Length > 0)
        {
            dtHaveSelect.Rows.Remove(dr[0]);
            // Only the visible list is rebound, so its checkboxes lose the removed tick.
            if (CtrlGrid.Visible == true)
            {
                BindGrid();
            }
            if (CtrlGridUser.Visible == true)
            {
                BindGridByUser();
            }
            this.BindGrid2();
        }
    }
    protected void btnByUser_Click(object sender, EventArgs e)
    {
        // Switches to the search view: the post list and its bulk buttons are hidden, and
        // btnBypost is shown for returning.
        btnBypost.Visible = true;
        CtrlGrid.Visible = false;
        CtrlGridUser.Visible = true;
        btnSelOnJobUsers.Visible = false;
        btnClearSel.Visible = false;
        BindGridByUser();
    }
    protected void btnBypost_Click(object sender, EventArgs e)
    {
        // Reloads the page in the post view with the same department and exclusions.
        // IsSessionClear is not passed, so the picks stay in Session.
        Response.Redirect(string.Format("SelectDepPostUserMain.aspx?OID={0}&ShortName={1}&ExcUserOid={2}", OID, DepName, ExcUserOid));
    }
    protected void chkPost_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Works like chkUser_SelectedIndexChanged, but here the value's second part is the user's
        // name and the item text is "path：post". The label becomes "name【path：post】", so
        // btnOk_Click still recovers the user's name.
        CheckBoxList chkPost = (CheckBoxList)sender;

        for (int i = 0; i < chkPost.Items.Count; i++)
        {
            string str = chkPost.Items[i].Value;
            string[] valueAndName;

            valueAndName = str.Split('|');
            DataRow[] dr = dtHaveSelect.Select("SelectOptionsValue='" + valueAndName[0] + "'");
            if (dr.Length > 0)
            {
                dtHaveSelect.Rows.Remove(dr[0]);
            }
            if (chkPost.Items[i].Selected == true)
            {
                DataRow newdr;
                newdr = dtHaveSelect.NewRow();
                newdr["SelectOptionsShow"] = valueAndName[1] + "【" + chkPost.Items[i].Text + "】";
                newdr["SelectOptionsValue"] = valueAndName[0];
                dtHaveSelect.Rows.Add(newdr);
            }
        }
        Session["dtHaveSelect"] = dtHaveSelect;
        this.BindGrid2();
    }
    /// <summary>
    /// Lists each found user's posts as "path：PostName" with the value "postOid:userOid|UserName",
    /// then checks the posts already picked.
    /// </summary>
    protected void CtrlGridUser_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        //绑定职位
        CheckBoxList chkPost = (CheckBoxList)e.Row.FindControl("chkPost");
        if (chkPost != null)
        {
            chkPost.CssClass = "userlistcontrol";
            long userOid = long.Parse(((DataRowView)e.Row.DataItem)["oid"].ToString());
            DataTable dt = norviNia.Web.Business.Console.UserBll.GetUserPostByOid(userOid);
            if (dt != null && dt.Rows.Count > 0)
            {
                chkPost.Items.Clear();
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    long postOid = long.Parse(dt.Rows[i]["Postoid"].ToString());
                    string deptPath;
                    if (_postDepts.ContainsKey(postOid))
                    {
                        deptPath = _postDepts[postOid];
                    }
                    else
                    {
                        // A post with no path shows its oid instead. Either result is cached for
                        // later rows.
                        deptPath = PublicAssistant.GetDeptPathByPostOID(postOid, false);
                        if (string.IsNullOrEmpty(deptPath))
                        {
                            deptPath = postOid.ToString();
                        }

                        _postDepts[postOid] = deptPath;
                    }

                    chkPost.Items.Add(new ListItem(
                        deptPath + "：" + dt.Rows[i]["PostName"].ToString(),
                        postOid.ToString() + ":" + userOid + "|" + ((DataRowView)e.Row.DataItem)["Name"].ToString()));
                }
            }
            //选中职位
            for (int i = 0; i < chkPost.Items.Count; i++)
            {
                string str = chkPost.Items[i].Value;
                string[] valueAndName;

                valueAndName = str.Split('|');
                DataRow[] dr = dtHaveSelect.Select("SelectOptionsValue='" + valueAndName[0] + "'");
                if (dr.Length > 0)
                {
                    chkPost.Items[i].Selected = true;
                }
            }
        }
    }
}
