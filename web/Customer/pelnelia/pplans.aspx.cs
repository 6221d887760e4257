/*
 * Lists purchase plan rows from xbiz_wpcgjhb, either for one work item assignment or for a whole
 * process, and deletes rows on postback for users allowed to change data. Page_Load reads the
 * assign, proc, xform and source query values on every request. On first load it fetches the work
 * item or process and reads the add, delete and edit flags and customTag from the form's
 * definition. It keeps these in ViewState so postbacks reuse them. On postback it handles a delete
 * command sent in the hidden fieldCmd and fieldArg inputs; bindData then queries rows and
 * getRenderHtml turns them into the dsHtmlString table.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using norviNia.Core;
using norviNia.Core.Database;
using norviNia.Core.Engine;
using norviNia.Core.Engine.EAPI;
using norviNia.Core.Meta.Objects;
using norviNia.Core.Meta;
using norviNia.Customer.pelnelia;


public class Customer_pelnelia_pplans : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    #region shortcut properties
    protected System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return (System.Web.Profile.DefaultProfile)this.Context.Profile;
        }
    }
    protected System.Web.HttpApplication ApplicationInstance
    {
        get
        {
            return this.Context.ApplicationInstance;
        }
    }
    #endregion

    protected System.Web.UI.WebControls.Button btnNew;
    protected System.Web.UI.HtmlControls.HtmlForm form1;

    private DatabaseHelper dbHelper = new DatabaseHelper();

    /// <summary>
    /// Start month of the process, set only on first load and kept in ViewState so postbacks still
    /// show it; empty when never set.
    /// </summary>
    protected string yyyyMM
    {
        get
        {
            if (ViewState["yyyyMM"] == null)
                return "";
            return (string)ViewState["yyyyMM"];
        }
        set
        {
            ViewState["yyyyMM"] = value;
        }
    }
    private long wkItemProcOID
    {
        get
        {
            if (ViewState["wkItemProcOID"] == null)
                return 0;
            return (long)ViewState["wkItemProcOID"];
        }
        set
        {
            ViewState["wkItemProcOID"] = value;
        }
    }
    /// <summary>
    /// Permission flags: false unless first load set them, which happens only for an editable work
    /// item opened with source=wkitem. They decide the action column, the row icons, btnNew and
    /// which delete query runs.
    /// </summary>
    private bool canAddData
    {
        get
        {
            if (ViewState["canAddData"] == null)
                return false;
            return (bool)ViewState["canAddData"];
        }
        set
        {
            ViewState["canAddData"] = value;
        }
    }
    private bool canDeleteData
    {
        get
        {
            if (ViewState["canDeleteData"] == null)
                return false;
            return (bool)ViewState["canDeleteData"];
        }
        set
        {
            ViewState["canDeleteData"] = value;
        }
    }
    private bool canEditData
    {
        get
        {
            if (ViewState["canEditData"] == null)
                return false;
            return (bool)ViewState["canEditData"];
        }
        set
        {
            ViewState["canEditData"] = value;
        }
    }
    /// <summary>
    /// When it equals "fulllist" in any letter case, getRenderHtml adds department and creator
    /// columns.
    /// </summary>
    private string customTag
    {
        get
        {
            if (ViewState["customTag"] == null)
                return "";
            return (string)ViewState["customTag"];
        }
        set
        {
            ViewState["customTag"] = value;
        }
    }

    /// <summary>
    /// Both are recomputed on every request and written into the form markup.
    /// </summary>
    protected string desc;
    protected string dsHtmlString;

    /// <summary>
    /// Parsed from the query on every request; TryParse leaves 0 when the value is missing or not a
    /// number.
    /// </summary>
    protected long assignOID;

    private long procOID;
    private long xformOID;
    private string uisource;


    protected void Page_Load(object sender, EventArgs e)
    {
        if (MyHelper.CurrentUserOID <= 0)
        {
            MyHelper.ClearResponseAndShowError("请登录。");
            return;
        }

        // Failed parses yield 0, which the validity check below treats as absent.
        long.TryParse(Request.QueryString["assign"], out assignOID);
        long.TryParse(Request.QueryString["proc"], out procOID);
        long.TryParse(Request.QueryString["xform"], out xformOID);
        // Appending "" turns a missing value into an empty string, so Trim and ToLower cannot hit
        // null.
        uisource = Request.QueryString["source"] + "";
        uisource = uisource.Trim().ToLower();
        // Needs xform and at least one of assign or proc. For example assign=0, proc=5, xform=3
        // passes and takes the process branch.
        if ((assignOID <= 0 && procOID <= 0) || xformOID <= 0)
        {
            MyHelper.ClearResponseAndShowError();
            return;
        }

        if (!IsPostBack)
        {
            DbDataReader reader = null;
            try
            {
                // When both assign and proc are given, assign wins and proc is used only if
                // bindData falls through to the process query.
                if (assignOID > 0)
                {
                    WorkListHandler wlh = new WorkListHandler();
                    WorkItem wkItem = wlh.GetWorkItem(assignOID, false, false, false);
                    if (wkItem == null)
                        throw new Exception(wlh.LastError);

                    yyyyMM = wkItem.ProcessStartTime.ToString("yyyy年MM月");
                    wkItemProcOID = wkItem.ProcessOID;

                    // The activity ID has its single quotes doubled because it is placed inside a
                    // quoted literal; the numeric IDs are inserted directly.
                    string strSql = string.Format(
                        "select t.canadd, t.candelete, t.canedit, t.customtag from eng_activitydefxform t " +
                        "where t.bizdefoid = {0} and t.activityid = '{1}' and t.xformoid = {2}",
                        wkItem.BizDefOID, (wkItem.ActivityID + "").Replace("'", "''"), xformOID);
                    reader = dbHelper.ExecuteReader(strSql);

                    bool canAdd = false, canDelete = false, canEdit = false;
                    // With no matching row all three flags stay false and customTag keeps its
                    // previous value.
                    if (reader.Read())
                    {
                        canAdd = reader["CANADD"].ToString() == "1";
                        canDelete = reader["CANDELETE"].ToString() == "1";
                        canEdit = reader["CANEDIT"].ToString() == "1";
                        customTag = reader["CUSTOMTAG"].ToString().Trim();
                    }
                    reader.Close();

                    // Flags are granted only when the page came from the work list and the process
                    // and activity are active with the assignment parked or not started; otherwise
                    // the page stays read-only.
                    if (uisource == "wkitem" && 
                        wkItem.ProcState == ProcessState.Active && wkItem.ActState == ActivityState.Active &&
                        (wkItem.State == AssignmentState.Parked || wkItem.State == AssignmentState.NotStarted))
                    {
                        canAddData = canAdd;
                        canDeleteData = canDelete;
                        canEditData = canEdit;
                    }
                }
                else
                {
                    ProcessController pc = new ProcessController();
                    Process proc = pc.GetProcess(procOID, false, false, false);
                    if (proc == null)
                        throw new Exception(pc.LastError);

                    yyyyMM = proc.StartTime.ToString("yyyy年MM月");

                    string strSql = string.Format(
                        "select t.customtag from eng_businessdefxform t " +
                        "where t.bizdefoid = {0} and t.xformoid = {1}",
                        proc.BizDefOID, xformOID);
                    reader = dbHelper.ExecuteReader(strSql);

                    if (reader.Read())
                    {
                        customTag = reader["CUSTOMTAG"].ToString().Trim();
                    }
                    reader.Close();
                }
            }
            catch (Exception ex)
            {
                MyHelper.ClearResponseAndShowError(ex.Message);
            }
            finally
            {
                // Closes the reader when an exception skipped the explicit Close above.
                if (reader != null && !reader.IsClosed)
                    reader.Close();
            }

            btnNew.Visible = canAddData;
        }
        else
        {
            string cmd = Request.Form["fieldCmd"] + "";
            string arg = Request.Form["fieldArg"] + "";
            // Delete is honoured only in the work item view opened from the work list; other
            // postbacks just rebind.
            if (cmd == "delete" && assignOID > 0 && uisource == "wkitem")
            {
                try
                {
                    //wkitem
                    WorkListHandler wlh = new WorkListHandler();
                    WorkItem wkItem = wlh.GetWorkItem(assignOID, false, false, false);
                    if (wkItem == null)
                        throw new Exception(wlh.LastError);
                    // State is checked again because the ViewState flags reflect first load, and
                    // the work item may have moved on since then.
                    if (!(wkItem.ProcState == ProcessState.Active &&
                        wkItem.ActState == ActivityState.Active &&
                        (wkItem.State == AssignmentState.Parked ||
                        wkItem.State == AssignmentState.NotStarted)))
                        throw new Exception("当前工作项已不可编辑。");

                    long deleteOID;
                    // An arg that is not a number skips the delete without a message.
                    if (long.TryParse(arg, out deleteOID) && (canAddData || canDeleteData || canEditData))
                    {
                        string strSql;
                        // With delete rights, rows from the forwarding assignment can go too. For
                        // example, if a row has creatorassignoid 7 and eng_assignlog links
                        // assignoid 12 to fromassignoid 7, assignment 12 may delete it. Without
                        // delete rights, only rows created by this assignment match.
                        if (canDeleteData)
                            strSql = string.Format(
                                "delete from xbiz_wpcgjhb where oid = {0} and (creatorassignoid = {1} or creatorassignoid in " +
                                "(select b.fromassignoid from eng_assignlog b where b.assignoid = {1}))",
                                deleteOID, assignOID);
                        else
                            strSql = string.Format(
                                "delete from xbiz_wpcgjhb where oid = {0} and creatorassignoid = {1}",
                                deleteOID, assignOID);
                        dbHelper.ExecuteNonQuery(strSql);
                    }
                }
                catch (Exception ex)
                {
                    // The error is shown as an alert, and the page continues to bindData so the
                    // list still renders.
                    MyHelper.Alert(this, ex.Message);
                }
            }
        }

        // Runs after any delete, so a deleted row is already gone from the list.
        bindData();
        if (assignOID > 0)
            desc = "(依据权限、状态等实现数据的浏览与增删改)";
        else
            desc = "(查看业务详情时，列出申请部门、录入人)";

    }
    protected void btnNew_Click(object sender, EventArgs e)
    {
    }

    private void bindData()
    {
        try
        {
            string strSql;
            // Three query shapes. The first is for an assignment with rights. A read-only
            // assignment sees only rows created by assignments that forwarded to it, not its own.
            // The process view lists all rows of procOID, ordered by posting department.
            if (assignOID > 0 && (canAddData || canDeleteData || canEditData))//the rows priv users may edit: their own and those of the step the work came from
                strSql = string.Format("select a.* from xbiz_wpcgjhb a where a.creatorassignoid = {0} or a.creatorassignoid in " +
                    "(select b.fromassignoid from eng_assignlog b where b.assignoid = {0}) order by a.oid desc", assignOID);
            else if (assignOID > 0)
                strSql = string.Format("select a.* from xbiz_wpcgjhb a inner join eng_assignlog b on b.assignoid = {0} and a.creatorassignoid = b.fromassignoid order by a.oid desc", assignOID);
            else
                strSql = string.Format("select a.* from xbiz_wpcgjhb a where a.procoid = {0} " +
                    "order by a.postdeptoid, a.oid desc", procOID);
            DataSet ds = dbHelper.ExecuteDataSet(strSql);
            dsHtmlString = getRenderHtml(ds.Tables[0]);
        }
        catch (Exception ex)
        {
            // On any failure the table area shows the error text instead, so the page still
            // renders.
            dsHtmlString = string.Format("<span style=\"font-size: 11pt; font-weight: bold; color: Red\">错误：{0}</span>",
                MyHelper.RepInnerTxt(ex.Message));
        }
    }

    private string getRenderHtml(DataTable dt)
    {
        string s0 = "<td class=\"dsCell{0}\">{1}</td>";
        string s1 = "<td class=\"dsCell{0}\" nowrap>{1}</td>";
        string s0H = "<td class=\"dsCellHead\" nowrap>{0}</td>";
        string btnOPInnerHtml = "<img src=\"./images/del.gif\" alt=\"删除\" title=\"删除\" style=\"cursor: hand;\" onclick=\"ondelete({0})\" />&nbsp;";
        string btnOPInnerHtml2 = "<img src=\"./images/edit.gif\" alt=\"编辑\" title=\"编辑\" style=\"cursor: hand;\" onclick=\"onedit({0})\" />";

        string html = "";
        html += "<table class=\"dsTable\" border=\"0\" cellpadding=\"4\" cellspacing=\"0\">";
        html += "<tr class=\"dsRowHead\">";
        html += string.Format(s0H, "物品名称");
        html += string.Format(s0H, "规格/型号");
        html += string.Format(s0H, "单位");
        html += string.Format(s0H, "数量");
        html += string.Format(s0H, "参考单价");
        html += string.Format(s0H, "备注");
        // Header columns must follow the same conditions as the row cells below, or columns shift.
        if (customTag.ToLower() == "fulllist")
        {
            html += string.Format(s0H, "申请部门");
            html += string.Format(s0H, "录入人");
        }
        // Pairs with the action cell added to each row at the matching check further down.
        if (canAddData || canDeleteData || canEditData)//only priv users can add/edit/delete data
            html += string.Format("<td class=\"dsCellHead\" style=\"width: 40px;\" nowrap>{0}</td>", "&nbsp;");
        html += "</tr>";
        // With no rows the table holds only its header, and the record-count footer is left out.
        if (dt.Rows.Count == 0)
        {
            html += "</table>";
            return html;
        }
        
        for (int i = 0; i < dt.Rows.Count; i++)
        {
            DataRow dr = dt.Rows[i];

            string alt = "";
            // Odd rows get the Alt suffix, so row 0 uses dsRow/dsCell and row 1 uses
            // dsRowAlt/dsCellAlt.
            if (i % 2 != 0)
                alt = "Alt";
            html += string.Format("<tr class=\"dsRow{0}\" onmouseover=\"currentClassName=this.className;this.className='dsRowMouseOver';\"" +
                " onmouseout=\"this.className=currentClassName;\">",
                alt);

            string cell;
            cell = HttpUtility.HtmlEncode(dr["WPMC"].ToString().Trim());
            html += string.Format(s0, alt, cell);
            cell = HttpUtility.HtmlEncode(dr["GGXH"].ToString().Trim());
            // Empty cells get &nbsp; after encoding; the item name column above gets no such
            // substitution.
            html += string.Format(s0, alt, cell == "" ? "&nbsp;" : cell);
            cell = HttpUtility.HtmlEncode(dr["JSDW"].ToString().Trim());
            html += string.Format(s0, alt, cell == "" ? "&nbsp;" : cell);
            cell = HttpUtility.HtmlEncode(dr["CGSL"].ToString().Trim());
            html += string.Format(s0, alt, cell == "" ? "&nbsp;" : cell);
            cell = HttpUtility.HtmlEncode(dr["CKDJ"].ToString().Trim());
            html += string.Format(s0, alt, cell == "" ? "&nbsp;" : cell);
            cell = HttpUtility.HtmlEncode(dr["WPBZ"].ToString().Trim());
            html += string.Format(s0, alt, cell == "" ? "&nbsp;" : cell);
            if (customTag.ToLower() == "fulllist")
            {
                // long.Parse throws on an empty or non-numeric value; bindData catches it and
                // replaces the whole table with the error text.
                html += string.Format(s0, alt, HttpUtility.HtmlEncode(PublicAssistant.GetDeptPath(long.Parse(dr["POSTDEPTOID"].ToString()), false)));
                html += string.Format(s0, alt, HttpUtility.HtmlEncode(MyHelper.GetUserName(long.Parse(dr["CREATOROID"].ToString()))));
            }


            if (canAddData || canDeleteData || canEditData)//only priv users can add/edit/delete data
            {
                // Convert.ToInt64 throws on a DBNull creator assignment, which also ends in
                // bindData's error text.
                bool ownedByAssign = assignOID == Convert.ToInt64(dr["CREATORASSIGNOID"]);
                cell = "";
                // The row's own creator gets both icons even without delete or edit rights. For
                // example, with only canAddData, an own row shows delete and edit, and another
                // assignment's row shows &nbsp;.
                if (canDeleteData || ownedByAssign)
                    cell += string.Format(btnOPInnerHtml, dr["OID"]);
                if (canEditData || ownedByAssign)
                    cell += string.Format(btnOPInnerHtml2, dr["OID"]);
                html += string.Format(s1, alt, cell == "" ? "&nbsp;" : cell);
            }
            html += "</tr>";
        }
        html += "</table>";
        // The footer reports dt.Rows.Count, so it is written only for non-empty results.
        html += string.Format("<div style=\"width: 100%; font-size: 10pt; padding: 5px;\">(共{0}条记录)</div>", dt.Rows.Count);
        return html;
    }
}
