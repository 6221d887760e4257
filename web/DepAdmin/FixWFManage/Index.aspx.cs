/*
 * Lists a department's fixed workflows in a grid, either all of them or only those under one
 * business category given on the query string, and lets the user filter, page, delete, reorder and
 * add entries. Page_Load reads the query parameters into fields, binds the grid on first load
 * through BindGrid, then sets buttons and titles by whether a category id is present. BindGrid
 * turns the filter kept in view state into a condition string, queries through BusinessBll and
 * rebuilds returnUrl so child pages can come back to the same page, filter and category. Delete
 * removes a workflow only after checking business records, scheduled tasks and downstream
 * references, while move up and down call a stored procedure.
 */
#region

using System;
using System.Data;
using System.Data.Common;
using System.Web.UI.WebControls;
using norviNia.Core;
using norviNia.Core.Database;
using norviNia.EConsole.Business;
using norviNia.EConsole.Entity;
using norviNia.Utility;

#endregion

public partial class DepAdmin_FixWFManage_Index : BasePage
{
    /// <summary>
    /// Shared by the two lookup queries at the end of the class, which delete runs before removing
    /// a row.
    /// </summary>
    private DatabaseHelper _dbHelper = new DatabaseHelper();
    protected string deptcatname = "";
    protected string returnUrl;
    protected string titlestring1 = "";
    protected string titlestring2 = "";
    /// <summary>
    /// Category id from "catoid"; a value above zero switches the page into category mode for
    /// queries, buttons, titles and URLs.
    /// </summary>
    protected long deptcatoid;
    /// <summary>
    /// Department id from "dept"; stays zero when absent or not numeric, and queries then fall back
    /// to PostDep.
    /// </summary>
    private long deptoid;
    private string deptname;

    protected void Page_Load(object sender, EventArgs e)
    {
        //接收传入的部门
        Int64.TryParse(Request.QueryString["dept"], out deptoid);
        // Appending "" turns a missing value into an empty string, so the deptname != "" checks
        // below never meet null.
        deptname = Request.QueryString["deptname"] + "";

        //如果有传入业务分类参数，则进入查看固定流程
        if (Request.QueryString["catoid"] != null)
        {
            // Int64.Parse throws when catoid is present but not numeric, unlike the TryParse used
            // for dept.
            deptcatoid = Int64.Parse(Request.QueryString["catoid"]);
            if (Request.QueryString["catname"] != null)
            {
                //业务分类的名称
                deptcatname = Request.QueryString["catname"].Trim();
            }

            // With an id but no name the id text serves as the name, e.g. catoid=12 without
            // catname gives "12" in the title.
            if (deptcatoid > 0 && deptcatname == "")
            {
                deptcatname = deptcatoid.ToString();
            }
        }

        // Binding only on first load keeps the posted checkbox states for the click handlers to
        // read; each handler rebinds after its work.
        if (!IsPostBack)
        {
            BindGrid();
        }

        // Button visibility and titles are set on every request, so they must be derived from the
        // query string each time.
        if (deptcatoid > 0)
        {
            btnSearch.Visible = false;
            btnSetOrder.Visible = false;
            btnMoveUp.Visible = true;
            btnMoveDown.Visible = true;
            btnReturn.Visible = true;
            btnDelete.Attributes.Add("onclick", "javascript:return CheckNo(true);");
            btnMoveUp.Attributes.Add("onclick", "javascript:return CheckNo(false);");
            btnMoveDown.Attributes.Add("onclick", "javascript:return CheckNo(false);");
            titlestring1 = "业务分类 &gt;&gt; 查看固定流程";
            titlestring2 = deptcatname + " 下的固定流程";
            if (deptname != "")
            {
                titlestring2 += string.Format("({0})", deptname);
            }
        }
        else
        {
            btnAddSub.Visible = true;
            btnDelete.Visible = true;
            btnSearch.Visible = true;
            btnSetOrder.Visible = true;
            btnMoveUp.Visible = false;
            btnMoveDown.Visible = false;
            btnReturn.Visible = false;
            btnDelete.Attributes.Add("onclick", "javascript:return CheckNo(true);");
            titlestring1 = "固定流程";
            titlestring2 = "流程列表";
            if (deptname != "")
            {
                titlestring2 += string.Format("({0})", deptname);
            }
        }
        // The order button stays hidden in both modes whatever the branches above set.
        btnSetOrder.Visible = false;
    }

    /// <summary>
    /// 绑定列表
    /// </summary>
    private void BindGrid()
    {
        DataSet ds;
        string filter = "";
        var bBll = new BusinessBll();

        #region 处理查询参数

        // A GridFilter from the query string is taken into view state only on first load; after
        // that view state is the source, and SetFilterCtrlValue puts it back into the text boxes
        // before they are read below.
        if (!IsPostBack && !String.IsNullOrEmpty(Request["GridFilter"]))
            SetViewState("GridFilter", Request["GridFilter"].ToString());
        if (GetViewState("GridFilter") != "")
            SetFilterCtrlValue(GetViewState("GridFilter"));

        if (txtBusinessCode.Text.Trim() != "")
        {
            // Each clause ends in " and " so a department condition can follow, with quotes
            // doubled; code O'K gives " Code LIKE '%O''K%' and ".
            filter += string.Format(" Code LIKE '%{0}%' and ", txtBusinessCode.Text.Trim().Replace("'", "''"));
        }

        if (txtBusinessName.Text.Trim() != "")
        {
            filter += string.Format(" Name LIKE '%{0}%' and ", txtBusinessName.Text.Trim().Replace("'", "''"));
        }
        #endregion

        //如果传入业务分类的参数，则进入查询分类的固定流程
        if (deptcatoid > 0)
        {
            // Category mode limits rows to the department and the chosen catalog.
            ds = bBll.GetDepWFList(filter + "DepartmentOid =" + ((deptoid > 0) ? deptoid : PostDep) + " and catalogOid = " + deptcatoid);
        }
        else if (deptoid > 0 && deptoid == 5000)
        {
            // Department 5000 gets no department condition; nothing follows the filter clauses, so
            // the filter is passed through BaseHelper.TrimEnd1 with " and".
            ds = bBll.GetDepWFList(" " + BaseHelper.TrimEnd1(filter, " and"));
        }
        else
        {
            //否则，进入查询固定流程
            ds = bBll.GetDepWFList(filter + "DepartmentOid =" + ((deptoid > 0) ? deptoid : PostDep));
        }
        DataView dv = ds.Tables[0].DefaultView;
        if (deptoid > 0 && deptoid == 5000)
        {
            // Rows for department 5000 span departments, so they are ordered by department,
            // catalog and order id.
            dv.Sort = "departmentoid, catalogoid, orderid";
        }
        // A pageIndex carried back by returnUrl is restored on first load; int.Parse throws on
        // non-numeric text.
        if (!IsPostBack && GetParaValue("pageIndex") != "")
        {
            CtrlGrid.PageIndex = int.Parse(GetParaValue("pageIndex"));
        }

        CtrlGrid.DataSource = dv;
        CtrlGrid.DataBind();

        // returnUrl is URL-encoded so it can travel as one query value to child pages; the
        // category part is encoded separately and appended, which yields the same text as encoding
        // the whole string.
        if (GetViewState("GridFilter") != "")
            returnUrl = Server.UrlEncode(String.Format("Index.aspx?pageIndex={0}&GridFilter={1}&dept={2}&deptname={3}", CtrlGrid.PageIndex, GetViewState("GridFilter"), deptoid, deptname));
        else
            returnUrl = Server.UrlEncode(String.Format("Index.aspx?pageIndex={0}&dept={1}&deptname={2}", CtrlGrid.PageIndex, deptoid, deptname));
        if (deptcatoid > 0)
            returnUrl += Server.UrlEncode(string.Format("&catoid={0}&catname={1}", deptcatoid, deptcatname));
    }

    /// <summary>
    /// Stores the search as "ID:value" pairs joined by "|", e.g. name A and code B give
    /// "txtBusinessName:A|txtBusinessCode:B", the form BindGrid restores through
    /// SetFilterCtrlValue.
    /// </summary>
    protected void btnSearch_Click(object sender, EventArgs e)
    {
        string filter = "";
        if (txtBusinessName.Text.Trim() != "")
        {
            filter = string.Format("{0}:{1}", txtBusinessName.ID, txtBusinessName.Text.Trim());
        }
        if (txtBusinessCode.Text.Trim() != "")
        {
            if (filter != "")
                filter += string.Format("|{0}:{1}", txtBusinessCode.ID, txtBusinessCode.Text.Trim());
            else
                filter += string.Format("{0}:{1}", txtBusinessCode.ID, txtBusinessCode.Text.Trim());
        }
        SetViewState("GridFilter", filter);
        BindGrid();
    }

    protected void CtrlGrid_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        // The grid is not bound on postback, so the new page index needs an explicit rebind.
        CtrlGrid.PageIndex = e.NewPageIndex;
        BindGrid();
    }

    protected void btnDelete_Click(object sender, EventArgs e)
    {
        string msg = "";
        var bBll = new BusinessBll();
        for (int i = 0; i < CtrlGrid.Rows.Count; i++)
        {
            var cb = (CheckBox)CtrlGrid.Rows[i].FindControl("chkPost");

            if (cb.Checked)
            {
                long runningCount = 0, finishedCount = 0;
                // Data key 0 is used as the workflow id and key 2 as its displayed name.
                long oid = Convert.ToInt64(CtrlGrid.DataKeys[i][0].ToString());
                string cnName = CtrlGrid.DataKeys[i][2].ToString();

                int ret = bBll.ContainsWorkBiz(oid, ref runningCount, ref finishedCount);
                // A result of -1 skips the row without adding any message.
                if (ret != -1)
                {
                    if (runningCount > 0 || finishedCount > 0)
                    {
                        msg += "【" + cnName + "】删除失败，该流程下有 " + runningCount + " 份正在运行的业务，" + finishedCount + " 份运行结束的业务\r\n";
                    }
                    else
                    {
                        // Checks run in order: business records, then scheduled tasks, then
                        // downstream references; the first failure adds one line to msg and the
                        // row is kept.
                        int schtaskCnt = scheduledtaskCount(oid);
                        if (schtaskCnt > 0)
                        {
                            msg += string.Format("【{0}】删除失败,因在 {1} 个计划任务设置中被使用\r\n", cnName, schtaskCnt);
                        }
                        else
                        {
                            var bdn = businessdefinitionName(oid);
                            if (bdn != null)
                            {
                                msg += string.Format("【{0}】删除失败,因被设置为 {1} 的下游业务\r\n", cnName, bdn);
                            }
                            else
                            {
                                // The log entry is written before the delete runs.
                                WriteOperateLog("部门固定流程管理", "ENG_BUSINESS", "删除", "OID=" + oid, "删除固定流程：" + cnName);
                                bBll.Delete(oid);
                            }
                        }
                    }
                }
            }
        }
        if (msg != "")
        {
            ShowMessageBox(msg);
        }
        // Rebinding drops deleted rows and resets the checkboxes.
        BindGrid();
    }

    /// <summary>
    /// returnUrl is rebuilt here because BindGrid, which sets it, does not run on a postback.
    /// </summary>
    protected void btnAddSub_Click(object sender, EventArgs e)
    {
        //保存返回信息
        if (GetViewState("GridFilter") != "")
            returnUrl = Server.UrlEncode(String.Format("Index.aspx?pageIndex={0}&GridFilter={1}&dept={2}&deptname={3}", CtrlGrid.PageIndex, GetViewState("GridFilter"), deptoid, deptname));
        else
            returnUrl = Server.UrlEncode(String.Format("Index.aspx?pageIndex={0}&dept={1}&deptname={2}", CtrlGrid.PageIndex, deptoid, deptname));

        //如果传入业务分类参数，就重定义页面参数
        if (deptcatoid > 0)
        {
            returnUrl += Server.UrlEncode(string.Format("&catoid={0}&catname={1}", deptcatoid, deptcatname));
            // Only returnUrl is encoded; the other values go into the query string as they are.
            Response.Redirect(String.Format("Add.aspx?dept={0}&deptname={1}&catoid={2}&catname={3}&returnUrl={4}", deptoid, deptname, deptcatoid, deptcatname, returnUrl));
        }
        else
        {
            Response.Redirect(String.Format("Add.aspx?dept={0}&deptname={1}&returnUrl={2}", deptoid, deptname, returnUrl));
        }
    }

    /// <summary>
    /// Adds a page counter to the pager row, e.g. page index 1 of 5 pages with 43 rows shows "2/5 页
    /// 共 43 条记录".
    /// </summary>
    protected void CtrlGrid_RowDataBound(Object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.Pager)
        {
            //设置数据操作员的分页
            var total = 0;
            // DataSource is set only while BindGrid binds, so the total counts the rows of the
            // current view.
            if (CtrlGrid.DataSource is DataView)
            {
                total = ((DataView)CtrlGrid.DataSource).Count;
            }
            else if (CtrlGrid.DataSource is DataTable)
            {
                total = ((DataTable)CtrlGrid.DataSource).Rows.Count;
            }
            else if (CtrlGrid.DataSource is DataSet)
            {
                total = ((DataSet)CtrlGrid.DataSource).Tables[0].Rows.Count;
            }

            var label = new Label
            {
                Text =
                    "<font color=red>{0}</font>/<font color=red>{1}</font> 页 共<font color=red> {2} </font>条记录 "
                        .FormatWith(CtrlGrid.PageIndex + 1, CtrlGrid.PageCount, total)
            };
            if (e.Row.Cells[0].Controls.Count > 0 && e.Row.Cells[0].Controls[0].Controls[0].Controls.Count > 0)
            {
                // The label becomes the first control inside the pager's nested container.
                e.Row.Cells[0].Controls[0].Controls[0].Controls[0].Controls.AddAt(0, label);
            }
        }

        // The shared base handler runs for every row type, not just the pager.
        GridView_RowDataBound(sender, e);
    }

    protected void btnSetOrder_Click(object sender, EventArgs e)
    {
        Response.Redirect("ModifyOrder.aspx");
    }

    protected void btnReturn_Click(object sender, EventArgs e)
    {
        // Goes back to the category page, passing the category id and name.
        Response.Redirect("~/DepAdmin/DEPTBUSINESSCATALOG/main.aspx?OID={0}&CodeName={1}".FormatWith(deptcatoid, deptcatname));
    }


    protected void btnMoveUp_Click(object sender, EventArgs e)
    {
        // A non-empty result is an error or selection message; the grid is rebound either way.
        string msg = ChangeWFOrder(true);
        if (!string.IsNullOrEmpty(msg))
        {
            Alert(msg);
        }
        BindGrid();
    }

    protected void btnMoveDown_Click(object sender, EventArgs e)
    {
        // Same flow as move up, with the direction flag reversed.
        string msg = ChangeWFOrder(false);
        if (!string.IsNullOrEmpty(msg))
        {
            Alert(msg);
        }
        BindGrid();
    }

    /// <summary>
    /// Returns null on success or outside category mode, a prompt when nothing is checked, and the
    /// exception text when the procedure fails.
    /// </summary>
    private string ChangeWFOrder(bool moveup)
    {
        if (deptcatoid <= 0)
            return null;

        try
        {
            var bizoids = new System.Collections.Generic.List<long>();
            for (int i = 0; i < CtrlGrid.Rows.Count; i++)
            {
                var cb = (CheckBox)CtrlGrid.Rows[i].FindControl("chkPost");

                if (cb.Checked)
                {
                    bizoids.Add(Convert.ToInt64(CtrlGrid.DataKeys[i][0].ToString()));
                }
            }

            if (bizoids.Count == 0)
            {
                return "尚未选取任何项目。";
            }

            DatabaseHelper db = new DatabaseHelper();
            // The procedure receives 0 for up and 1 for down.
            var p_upordown = db.CreateParameter("v_upordown", norviNiaDataType.Int32, moveup ? 0 : 1);
            // The checked ids go in one array parameter joined by commas.
            var p_bizoids = db.CreateInArrayParameter("v_bizOIDs", norviNiaDataType.BigInt, bizoids.ToArray(), ",");
            var p_deptoid = db.CreateParameter("v_deptOID", norviNiaDataType.BigInt, deptoid > 0 ? deptoid : PostDep);
            var p_catoid = db.CreateParameter("v_deptCatOID", norviNiaDataType.BigInt, deptcatoid);

            // Oracle-style package name by default; on PostgreSQL the package and procedure names
            // are joined by an underscore instead.
            string spname = "PKG_CON_COMMON.ChangeWFOrder";
            if (db.DatabaseType == norviNiaDatabaseType.PostgreSQL)
            {
                spname = "PKG_CON_COMMON_ChangeWFOrder";
            }
            db.ExecuteSPNonQuery(spname, new DbParameter[] { p_upordown, p_bizoids, p_deptoid, p_catoid }, true);
        }
        catch (Exception ex)
        {
            return ex.Message;
        }

        return null;
    }

    /// <summary>
    /// Returns "name【version】" of a business definition whose comma-separated subbizoids contains
    /// the id, or null when none matches or the query fails.
    /// </summary>
    private string businessdefinitionName(long bzoid)
    {
        string sql;
        if (_dbHelper.DatabaseType == norviNiaDatabaseType.Oracle)
        {
            // Wrapping both sides in commas matches whole items: "3,15" becomes ",3,15,", which
            // contains ",15," but not ",5,", so id 5 does not match.
            sql = "select t.name || '【' ||  t.version || '】' as namever from eng_businessdefinition t where t.subbizoids is not null and instr(',' || t.subbizoids || ',', ',{0},') > 0".FormatWith(bzoid);
        }
        else
        {
            // Same match written with + and charindex for non-Oracle databases.
            sql = "select t.name + '【' +  t.version + '】' as namever from eng_businessdefinition t where t.subbizoids is not null and charindex(',{0},', ',' + t.subbizoids + ',') > 0".FormatWith(bzoid);
        }

        try
        {
            object val = _dbHelper.ExecuteScalar(sql);
            if (val != null && val.ToString().Length > 0)
                return val.ToString();
        }
        catch
        {
        }
        return null;
    }

    private int scheduledtaskCount(long bzoid)
    {
        // Counts scheduled tasks for the id with state zero or above.
        string sql = "select count(*) from con_scheduledtask t where t.bizoid = {0} and t.state >= 0".FormatWith(bzoid);
        try
        {
            object val = _dbHelper.ExecuteScalar(sql);
            if (val != null)
                return Convert.ToInt32(val);
        }
        catch
        {
        }
        // A null result or a failed query yields 0, so the delete check treats the workflow as
        // unused by scheduled tasks.
        return 0;
    }
}
