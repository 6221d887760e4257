/*
 * Lists the posts of one department in a paged grid and lets the user filter them by name, delete
 * checked posts, export them, or go to pages that add posts, reorder them or show rights.
 * Page_Load works out the department OID and its display name, and binds the grid only on the
 * first request. BindGrid restores the saved name filter from the query or view state, filters a
 * DataView and rebuilds retUrl before binding. Every child page gets that retUrl so it can come
 * back to the same page index and filter. Deleting runs a chain of checks on each checked row and
 * collects all failures into one message.
 */
using System;
using System.Data;
using norviNia.EConsole.Business;
using System.Web.UI.WebControls;

public partial class ActualPost_Main : BasePage
{

    /// <summary>
    /// Department whose posts are listed: the "OID" query value, or PostDep when the query has
    /// none; -1 hides both add buttons.
    /// </summary>
    protected long OID;
    /// <summary>
    /// Display name of the department; each BindGrid call appends a row count such as "(12)", or
    /// "(?)" when no data set comes back.
    /// </summary>
    protected string shortName;
    /// <summary>
    /// URL-encoded link back to this page; it is not kept across postbacks, so every handler that
    /// needs it builds it again.
    /// </summary>
    protected string retUrl;
    protected void Page_Load(object sender, EventArgs e)
    {
        // Convert.ToInt64 throws if the query holds a non-numeric OID.
        OID = GetParaValue("OID") == "" ? PostDep : System.Convert.ToInt64(GetParaValue("OID"));
        if (GetParaValue("shortName") != "")
        {
            shortName = GetParaValue("shortName");
        }
        else
        {
            // With no shortName in the query, the name is taken from PostDep's department; it
            // stays null if that lookup finds nothing.
            norviNia.EConsole.Entity.DepartmentData h = new DepartmentBll().GetModel(PostDep);
            if (h != null)
            {
                shortName = h.Shortname;
            }
        }
        if (!IsPostBack)
        {
            // The client-side CheckNo result decides whether the delete postback happens at all.
            btnDelete.Attributes.Add("onclick", "javascript:return CheckNo();");
            if (OID == -1)
            {
                btnAddSub.Visible = false;
                btnAddThis.Visible = false;
            }
            else
            {
                DepartmentBll _DepartBLL = new DepartmentBll();
                DataSet ds = _DepartBLL.GetList(string.Format("PARENTOID={0}", OID));
                DataView dv = ds.Tables[0].DefaultView;
                // The add-subordinate button shows only when some department has this OID as
                // PARENTOID.
                btnAddSub.Visible = dv.Count > 0 ? true : false;
            }
            // Binds only on the first request; on postbacks the grid comes from view state unless
            // a handler calls BindGrid.
            BindGrid();
        }
    }
    protected void btnAddSub_Click(object sender, EventArgs e)
    {
        // The filter is added to the return link only when a search has been stored in view state.
        if (GetViewState("GridFilter") != "")
        {
            retUrl = Server.UrlEncode(string.Format("Main.aspx?OID={0}&shortName={1}&pageIndex={2}&GridFilter={3}"
                                , OID, shortName, CtrlGrid.PageIndex, GetViewState("GridFilter")));
        }
        else
        {
            retUrl = Server.UrlEncode(string.Format("Main.aspx?OID={0}&shortName={1}&pageIndex={2}"
                                      , OID, shortName, CtrlGrid.PageIndex));
        }
        Response.Redirect("AddDown.aspx?OID=" + OID + "&shortName=" + shortName + "&retUrl=" + retUrl);
    }

    protected void btnDelete_Click(object sender, EventArgs e)
    {
        ActualpostBll _Actualpost = new ActualpostBll();
       string msg = "";
        // Walks only the rows of the current grid page; DataKeys[i] matches Rows[i].
        for (int i = 0; i < CtrlGrid.Rows.Count; i++)
        {
            CheckBox chkActualPost = (CheckBox)CtrlGrid.Rows[i].FindControl("chkActualPost");
            if (chkActualPost.Checked == true)
            {

                    long UserOID = 0;
                    long wfCount = 0;
                    // DataKeys holds the post OID at index 0 and the post name at index 2.
                    string postName = CtrlGrid.DataKeys[i][2].ToString();
                    long postOID = long.Parse(CtrlGrid.DataKeys[i][0].ToString());

                    // ContainsWorkPost fills wfCount through ref; a return of -1 skips the row
                    // without any message.
                    int ret = _Actualpost.ContainsWorkPost(postOID, ref UserOID, ref wfCount);
                    if (ret != -1)
                    {
                        // Checks run in order: running business count, task use (null means
                        // unused), workflow setup (empty means unused), then
                        // VerifyPostCanDeleteByPostOID (empty means allowed); the first failing
                        // check adds one line to msg.
                        if (wfCount > 0)
                        {
                            msg += string.Format("岗位【{0}】删除失败，该岗位目前有{1}份正在运行中的业务\r\n", postName, wfCount.ToString());
                        }
                        else
                        {
                            var gallevioPostUsedMsg = NewAssistant.IsUserPostUsedInTasks(0, postOID);

                            if (gallevioPostUsedMsg==null)
                            {
                                var departmentBll = new DepartmentBll();
                                var isUsedMsg = departmentBll.DepOrPostIsSetInWorkFlow(postOID);
                                if (isUsedMsg == "")
                                {
                                    string strMsg = _Actualpost.VerifyPostCanDeleteByPostOID(postOID);
                                    if (strMsg != "")
                                    {
                                        msg += string.Format("岗位【{0}】删除失败，{1}\r\n", postName, strMsg);
                                    }
                                    else
                                    {
                                        // Runs only after every check has passed, and records the
                                        // current user's OID; a log entry follows each deletion.
                                        _Actualpost.DeleteFalse(postOID, NewAssistant.CurrentUserOID);
                                        WritePostOpLog("删除", postOID, postName);
                                    }
                                }
                                else
                                {
                                    msg += string.Format("岗位【{0}】删除失败，{1}\r\n", postName, isUsedMsg);
                                }
                            }
                            else
                            {
                                msg += string.Format("岗位【{0}】删除失败，{1}\r\n", postName, gallevioPostUsedMsg);
                            }
                        }
                    } 
            }
        }
        // All failures are shown together, and the grid is rebound so deleted posts drop out.
        if (msg != "") ShowMessageBox(msg);
        BindGrid();
    }

    protected void CtrlGrid_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        // Paging needs a fresh DataSource, so the grid is bound again at the new index.
        CtrlGrid.PageIndex = e.NewPageIndex;
        BindGrid();
    }
    protected void BindGrid()
    {
        DataView dv = new DataView();
        ActualpostBll _Actualpost = new ActualpostBll();
        // A GridFilter passed in the query, such as one coming back from a child page, is copied
        // into view state only on the first request, so later postbacks keep it.
        if (!IsPostBack && Request["GridFilter"] != null && Request["GridFilter"].ToString() != "")
        {
            SetViewState("GridFilter", Request["GridFilter"].ToString());
        }
        if (GetViewState("GridFilter") != "")
        {
            // The stored filter has the form "id:text", as built by btnSearch_Click, for example
            // "txtPostName:sales".
            SetFilterCtrlValue((string)GetViewState("GridFilter"));
        }
        DataSet ds = _Actualpost.GetList(-1, OID);
        // On a null data set the grid is not rebound and retUrl is not rebuilt.
        if (ds == null)
        {
            shortName += "(?)";
            return;
        }
        dv.Table = ds.Tables[0];
        if (txtPostName.Text.Trim() != "")
        {
            // Single quotes are doubled for the DataView expression, so O'Neil becomes 'O''Neil';
            // the % on both sides matches any substring.
            dv.RowFilter = "Name like '%" + txtPostName.Text.Replace("'", "''") + "%'";
        }
        // The pageIndex query value is applied only on the first load, which is how a return link
        // restores the page.
        if (!IsPostBack && GetParaValue("pageIndex") != "")
            CtrlGrid.PageIndex = int.Parse(GetParaValue("pageIndex"));

        if (GetViewState("GridFilter") != "")
        {
            retUrl = Server.UrlEncode(string.Format("Main.aspx?OID={0}&shortName={1}&pageIndex={2}&GridFilter={3}"
                            , OID, shortName, CtrlGrid.PageIndex, GetViewState("GridFilter")));
        }
        else
        {
            retUrl = Server.UrlEncode(string.Format("Main.aspx?OID={0}&shortName={1}&pageIndex={2}"
                                     , OID, shortName, CtrlGrid.PageIndex));
        }
        // For example, 12 rows left after filtering turn "Sales" into "Sales(12)".
        shortName += string.Format("({0})", dv.Count);
        // retUrl is set before DataBind because CtrlGrid_RowDataBound puts it into each row's
        // link.
        CtrlGrid.DataSource = dv;
        CtrlGrid.DataBind();
    }
    protected void btnSearch_Click(object sender, EventArgs e)
    {
        // After a search both add buttons are hidden.
        btnAddSub.Visible = false;
        btnAddThis.Visible = false;
        string filter = "";
        // Stores the textbox ID with its trimmed text, for example "txtPostName:abc".
        filter = string.Format("{0}:{1}", txtPostName.ID, txtPostName.Text.Trim());
        SetViewState("GridFilter", filter);
        BindGrid();
    }
    protected void btnAddThis_Click(object sender, EventArgs e)
    {
        if (GetViewState("GridFilter") != "")
        {
            retUrl = Server.UrlEncode(string.Format("Main.aspx?OID={0}&shortName={1}&pageIndex={2}&GridFilter={3}"
                                , OID, shortName, CtrlGrid.PageIndex, GetViewState("GridFilter")));
        }
        else
        {
            retUrl = Server.UrlEncode(string.Format("Main.aspx?OID={0}&shortName={1}&pageIndex={2}"
                                      , OID, shortName, CtrlGrid.PageIndex));
        }
        Response.Redirect("Add1.aspx?OID=" + OID + "&shortName=" + shortName + "&retUrl=" + retUrl);
    }
    protected void CtrlGrid_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        // The pager row gets a label with the current page, page count and total records, counted
        // from whatever type DataSource has.
        if (e.Row.RowType == DataControlRowType.Pager)
        {
            int count = 0;
            if (CtrlGrid.DataSource is DataView)
            {
                count = ((System.Data.DataView)(CtrlGrid.DataSource)).Count;
            }
            else if (CtrlGrid.DataSource is DataTable)
            {
                count = ((System.Data.DataTable)(CtrlGrid.DataSource)).Rows.Count;
            }
            else if (CtrlGrid.DataSource is DataSet)
            {
                count = ((System.Data.DataSet)(CtrlGrid.DataSource)).Tables[0].Rows.Count;
            }
            Label lblCount = new Label();
            lblCount.Text = string.Format("<font color=red>{0}</font>/<font color=red>{1}</font> 页 共<font color=red> {2} </font>条记录 ", CtrlGrid.PageIndex + 1, CtrlGrid.PageCount, count);
            // Puts the label at the front of the pager's nested controls, checking only that the
            // first two levels have children.
            if (e.Row.Cells[0].Controls.Count > 0)
            {
                if (e.Row.Cells[0].Controls[0].Controls[0].Controls.Count > 0)
                    e.Row.Cells[0].Controls[0].Controls[0].Controls[0].Controls.AddAt(0, lblCount);
            }
        }

        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            DataRowView dataRowView = (DataRowView)e.Row.DataItem;
            HyperLink hlPostUser = (HyperLink)e.Row.FindControl("hlPostUser");
            string userName = ""; //组织人员链接名
            string userNameCnTip = "";//组织人员帮助
            // Each data row queries the post's users separately.
            getpostuser(long.Parse(dataRowView["OID"].ToString()), ref userName, ref userNameCnTip);
            hlPostUser.Text = Server.HtmlEncode(userName);
            if (userNameCnTip.Length > 0)
                e.Row.Cells[e.Row.Cells.Count - 2].ToolTip = userNameCnTip;//组织人员tip
            hlPostUser.NavigateUrl = string.Format("ShowUser.aspx?OID={0}&ActualPostName={1}&retUrl={2}", dataRowView["OID"]
                                                          , dataRowView["Name"], retUrl);
        }
        // The base-page row handler runs after this page's own formatting.
        GridView_RowDataBound(sender, e);
    }
    protected void btnExport_Click(object sender, EventArgs e)
    {
        DataView dv = new DataView();
        ActualpostBll _Actualpost = new ActualpostBll();
        // The export reads its own list, whose name column is named differently, and ignores grid
        // paging, so every matching row is written.
        DataSet ds = _Actualpost.GetExportList(-1, OID);
        dv.Table = ds.Tables[0];
        if (txtPostName.Text.Trim() != "")
        {
            dv.RowFilter = "岗位名称 like '%" + txtPostName.Text.Replace("'", "''") + "%'";
        }

        if (dv.Count == 0)
        {
            Alert("未找到满足条件的数据。");
            return;
        }
        // The file name joins the department name, today's date and a fixed suffix.
        GenerateFile(this, dv, shortName + DateTime.Now.ToString("yyyy-MM-dd") + "岗位列表");
    }
    /// <summary>
    /// With no users, sub is the placeholder and tip is empty; one user gives just that name;
    /// several give the first name plus "…" and a tip listing names with the total.
    /// </summary>
    private void getpostuser(long postOID2, ref string sub, ref string tip)
    {
        sub = "(尚无)";
        tip = "";
        UserpostBll _Userpost = new UserpostBll();

        DataSet postUserInfo = _Userpost.GetPostUserByPostOid(postOID2);
        if (postUserInfo != null && postUserInfo.Tables[0].Rows.Count > 0)
        {
            sub = postUserInfo.Tables[0].Rows[0]["namecn"].ToString();
            if (postUserInfo.Tables[0].Rows.Count > 1)
            {
                sub = sub + "…";
                for (int i = 0; i < postUserInfo.Tables[0].Rows.Count; i++)
                {
                    // Stops after 20 names: with 25 users, names 0 to 19 are listed, then "…",
                    // then the count line for 25.
                    if (i > 19)
                    {
                        tip = tip.TrimEnd(',') + "…";
                        break;
                    }
                    tip = tip + postUserInfo.Tables[0].Rows[i]["namecn"].ToString() + ",";
                }
                tip = tip.TrimEnd(',') + string.Format("\r\n(共{0}位)", postUserInfo.Tables[0].Rows.Count);
            }
        }
    }
    protected void btnSetOrder_Click(object sender, EventArgs e)
    {
        // Passes the department and its name to the order page; no return link is sent.
        Response.Redirect(string.Format("ModifyOrder.aspx?OID={0}&shortName={1}", OID, shortName));
    }
    protected void btnByRights_Click(object sender, EventArgs e)
    {
        Response.Redirect(string.Format("byrights.aspx?dept={0}&name={1}", OID, shortName));
    }

    private void WritePostOpLog(string OpType, long aPostOid, string PostName)
    {
        // Writes one operation-log entry with the post's OID and name under the post-management
        // module.
        WriteOperateLog("实体岗位管理", "ENG_ACTUALPOST", "删除", string.Format("OID={0}", aPostOid), string.Format("删除岗位：{0}", PostName));
    }  

}
