/*
 * Lists running business processes for one activity of one business definition, which is chosen by
 * query string, and lets the user filter, page and export them. On first load Page_Load checks
 * access and reads the activity's definition row. It derives the activity IDs before and after
 * this one from the definition's path text and keeps them in ViewState with the manager's root
 * department. Every bind, search, page change or export calls getProcesses. That call runs a
 * stored procedure built from these stored values and the current filter controls, then feeds the
 * returned process IDs to procListCtrl.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Configuration;
using System.Text;
using System.Web;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using norviNia.Core.Database;
using norviNia.Web.Common.SysBizInfo;
using norviNia.Core;
using norviNia.Web.DataEntity;
using Controls;

public class flow_actwork : BasePage, System.Web.SessionState.IRequiresSessionState
{
    protected Label lbTip;
    protected Label lbActTip;
    protected TextBox txtSubject;
    protected RadioButtonList rdlistStates;
    protected DropDownList ddlWorkImportance;
    protected Button btnSearch;
    protected ProcessListControl procListCtrl;
    protected HtmlForm form1;

    /// <summary>
    /// Activity IDs that come after actID on any stored path, deduplicated; null until a definition
    /// with path text has been loaded.
    /// </summary>
    private String[] forwardActIDs
    {
        get { return ViewState["forwardActIDs"] != null ? (String[])ViewState["forwardActIDs"] : null; }
        set { ViewState["forwardActIDs"] = value; }
    }

    /// <summary>
    /// Activity IDs that come before actID on any stored path; kept in ViewState so postbacks can
    /// reuse them without reading the definition again.
    /// </summary>
    private String[] backwardActIDs
    {
        get { return ViewState["backwardActIDs"] != null ? (String[])ViewState["backwardActIDs"] : null; }
        set { ViewState["backwardActIDs"] = value; }
    }

    protected String bizName
    {
        get { return ViewState["bizName"] != null ? (String)ViewState["bizName"] : null; }
        set { ViewState["bizName"] = value; }
    }

    /// <summary>
    /// Root department the user may search under; 0 means none, and getProcesses then filters by
    /// the current user instead of by department.
    /// </summary>
    private long MngRootDeptOID
    {
        get { return ViewState["MngRootDeptOID"] != null ? (long)ViewState["MngRootDeptOID"] : 0; }
        set { ViewState["MngRootDeptOID"] = value; }
    }

    private String MngRootDeptName
    {
        get { return ViewState["MngRootDeptName"] != null ? (String)ViewState["MngRootDeptName"] : ""; }
        set { ViewState["MngRootDeptName"] = value != null ? value : ""; }
    }

    /// <summary>
    /// Runs on every request, so the access checks apply to postbacks too; the definition lookup
    /// and control setup happen only on the first request.
    /// </summary>
    protected void Page_Load(Object sender, EventArgs e)
    {
        Response.Cache.SetExpires(DateTime.Now);
        Response.Cache.SetCacheability(HttpCacheability.NoCache);
        long.TryParse(Request.QueryString["def"], out(bizDefOID));
        actID = Request.QueryString["actid"] + "";
        actID = actID.Trim();

        // A missing or non-numeric def parses to 0, and a missing actid becomes "", so both end
        // the request with an error.
        if (bizDefOID <= 0 || actID == "")
        {
            NewAssistant.ClearResponseAndShowError(Response, "...");
            return;
        }
        int.TryParse(Request.QueryString["flag"], out(flag));
        // Access needs the user to be among the top-most users or to hold the process search
        // right.
        if (!NewAssistant.TopMostUserOIDs.Contains(NewAssistant.CurrentUserOID) && !NewAssistant.IsCurrentUserHasRight("流程检索权"))
        {
            NewAssistant.ClearResponseAndShowError(Response, "未授权访问。");
            Response.End();
            return;
        }
        if (!IsPostBack)
        {
            procListCtrl.ShowOPDLTrace = NewAssistant.ParseConfigBoolean("showopdltraceinproclistctrl", false);
            txtSubject.Attributes["onblur"] = "RemoveInvalidCharsInTextBox(this, ' ~@#$%&()-_+=[]{}|\\:;,./')";
            String actName = "";
            String bizVersion = "";
            try 
            {
                // Joins the activity to its business definition to get the names, the version and
                // the path text in one row.
                DataSet ds = _dbHelper.ExecuteDataSet(String.Format(@"select b.name, b.version, a.activityname, b.forwardpaths2 from eng_activitydefinition a, eng_businessdefinition b where a.bizdefoid = b.oid and b.oid = {0} and a.activityid = '{1}'", 
                    bizDefOID, actID.Replace("'", "''")));
                if (ds.Tables[0].Rows.Count == 0)
                {
                    NewAssistant.ClearResponseAndShowError(Response, "找不到环节信息。");
                    return;
                }
                DataRow row = ds.Tables[0].Rows[0];
                bizName = row["name"].ToString();
                actName = row["activityname"].ToString();
                bizVersion = row["version"].ToString();
                //计算前驱后驱活动ID数组
                String paths = row["forwardpaths2"].ToString();
                // Empty path text leaves both ID arrays null, and getProcesses handles a null
                // array.
                if (paths.Length > 0)
                {
                    String reg = "\r\n";
                    // Splits on each '\r' and '\n' character, so CRLF and LF line ends both work
                    // and blank pieces are dropped.
                    String[] pathLines = paths.Split(reg.ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                    List<List<String>> pathList = new List<List<String>>();
                    foreach (String pl in pathLines)
                    {
                        List<String> lx = new List<String>();
                        foreach (String av in pl.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                            if (av.Trim() != "")
                                lx.Add(av.Trim());
                        // The last item of each path line is removed before use, and a line left
                        // with no items is ignored; e.g. "A,B,C,D,E" becomes [A,B,C,D].
                        if (lx.Count > 0)
                        {
                            lx.RemoveAt(lx.Count - 1);
                            if (lx.Count > 0)
                                pathList.Add(lx);
                        }
                    }
                    List<String> allPrevActIDs = new List<String>();
                    List<String> allNextActIDs = new List<String>();
                    foreach (List<String> l in pathList)
                    {
                        // Only the first occurrence of actID in a path counts. E.g. with actID "B"
                        // and path [A,B,C,D], A goes backward and C, D go forward. Duplicates
                        // across paths are added once.
                        int iCur = l.IndexOf(actID);
                        if (iCur >= 0)
                        {
                            for (int i = 0; i < iCur; i++)
                            {
                                if (actID != l[i] && !allPrevActIDs.Contains(l[i]))
                                    allPrevActIDs.Add(l[i]);
                            }
                            for (int i = iCur + 1; i < l.Count; i++)
                            {
                                if (actID != l[i] && !allNextActIDs.Contains(l[i]))
                                    allNextActIDs.Add(l[i]);
                            }
                        }
                    }
                    backwardActIDs = allPrevActIDs.ToArray();
                    forwardActIDs = allNextActIDs.ToArray();
                }
                //环节标签
                if (flag < -1)
                    lbActTip.Text = String.Format(ConfigurationManager.AppSettings["actworkstrL-2"], actName);
                else if (flag < 0)
                    lbActTip.Text = String.Format(ConfigurationManager.AppSettings["actworkstrL-1"], actName);
                else if (flag == 0)
                    lbActTip.Text = String.Format(ConfigurationManager.AppSettings["actworkstrL0"], actName);
                else
                    lbActTip.Text = String.Format(ConfigurationManager.AppSettings["actworkstrL1"], actName);
            }
            catch (Exception ex)
            {
                NewAssistant.ClearResponseAndShowError(Response, ex.Message);
                return;
            }

            //判断用户的本级检索权限
            DeptData rootNode = null;
            try
            {
                // A null result means the user manages no department for this right, so the list
                // falls back to processes the user took part in.
                rootNode = NewAssistant.GetFirstDeptThatCurrentUserCanManage(null, "根机构业务检索权");
            }
            catch (Exception ex)
            {
                NewAssistant.ClearResponseAndShowError(Response, ex.Message);
                return;
            }
            if (rootNode != null)
            {
                MngRootDeptOID = rootNode.OID;
                MngRootDeptName = rootNode.pathName;
                // For department OID 5000 the heading leaves out the department path; other
                // departments are named in it.
                if (rootNode.OID == 5000)
                {
                    lbTip.Text = string.Format("【{0}】v{1} 相关运行中的业务", bizName, bizVersion);
                }
                else
                {
                    lbTip.Text = string.Format("【{0}】参与的【{1}】v{2} 相关运行中的业务", rootNode.pathName, bizName, bizVersion);
                }
                // Cancel, suspend and delete actions are switched on only here, in the
                // department-scope branch; the user-scope branch sets no action flags.
                procListCtrl.UISource = "flowwk";
                procListCtrl.ShowOPCancel = cfg.AllowMonitorCancelProcess;
                procListCtrl.ShowOPSuspend = cfg.AllowMonitorSuspendProcess;
                procListCtrl.ShowOPDelete = NewAssistant.ParseConfigBoolean("EnableProcDelete", false) && NewAssistant.IsCurrentUserCanDeleteProcess;
                procListCtrl.ShowDeptNameInUserCol = true;
            }
            else
            {
                procListCtrl.UISource = "wksearch";
                lbTip.Text = string.Format("用户【{0}】参与的【{1}】v{2} 相关运行中的业务", NewAssistant.CurrentUserCNName, bizName, bizVersion);
            }
            //获取每页显示数
            int pageS = 20;
            int nh;
            int.TryParse(Request.QueryString["ph"], out(nh));
            nh -= 120;
            if (nh > 0)
                pageS =  nh / 26;
            if (pageS < 5)
                pageS = 5;
            procListCtrl.PageSize = pageS;

            BindProcesses(1);
        }
    }


    /// <summary>
    /// Exports every matching process, not just one page, as an .xls download, then rebinds the
    /// current page so the list shows paged results again.
    /// </summary>
    protected void procListCtrl_Export(object sender, EventArgs e)
    {
        try
        {
            // A page number of -1 sends a null page to the procedure and skips reading the page
            // and count outputs.
            long[] pkgRefOIDs = getProcesses(-1);//无需分页
            procListCtrl.setProcesses(pkgRefOIDs, true, true);
            procListCtrl.ShowColCurrentAct = true;
            procListCtrl.ShowColCurrentUser = true;
            // The third state option also passes its own value to the control as a single state,
            // which is used in the export.
            if (rdlistStates.SelectedIndex == 2)
            {

                procListCtrl.SingleProcState = int.Parse(rdlistStates.SelectedValue);//用于导出处理

            }
            
            String reportTitle = "业务列表";
            String html = procListCtrl.GetRenderHtml(true, reportTitle);
            // The hdUTF8 form field chooses UTF-8 bytes; otherwise the system default encoding is
            // used.
            NewAssistant.DownloadBuffer(Response, Request.Form["hdUTF8"] == "1" ? Encoding.UTF8.GetBytes(html) : Encoding.Default.GetBytes(html), reportTitle.Replace(@"\", "-") + ".xls");
        }
        catch (Exception ex)
        {
            NewAssistant.Alert(this.Page, ex.Message);
        }
        BindProcesses(procListCtrl.CurrentPageNumber);
    }

    protected void procListCtrl_PagerClick(object sender, EventArgs e)
    {
        BindProcesses(procListCtrl.CurrentPageNumber);
    }

    protected void procListCtrl_Changed(object sender, EventArgs e)
    {
        BindProcesses(procListCtrl.CurrentPageNumber);
    }

    /// <summary>
    /// A new search starts at page 1, because the page currently shown may not exist in the new
    /// result.
    /// </summary>
    protected void btnSearch_Click(object sender, EventArgs e)
    {
        BindProcesses(1);
    }

    /// <summary>
    /// Loads one page into the list and records the total in procCount; any error is shown in the
    /// control instead of being thrown.
    /// </summary>
    private void BindProcesses(long pageNumber)
    {
        try
        {
            long[] pkgRefOIDs = getProcesses(pageNumber);
            procListCtrl.setProcesses(pkgRefOIDs, true, true);
            procListCtrl.ShowColCurrentAct = true;
            procListCtrl.ShowColCurrentUser = true;
            procCount = procListCtrl.TotalRecordCount;
        }
        catch (Exception ex)
        {
            procListCtrl.ErrorString = ex.Message;
        }
    }

    protected long bizDefOID = 0;
    protected long procCount = 0;
    protected String actID = "";
    /// <summary>
    /// Label and filter mode taken from the flag query value; it is parsed on every request and
    /// passed to the procedure as v_flag.
    /// </summary>
    private int flag = 0;
    private DatabaseHelper _dbHelper = new DatabaseHelper();
    private SysBizString cfg = SysBizString.Instance;

    /// <summary>
    /// 按条件获取检索到的业务
    /// </summary>
    private long[] getProcesses(long pageNumber)
    {
        DbConnection conn = null;
        try
        {
            conn = _dbHelper.CreateConnection();
            conn.Open();
            DbCommand cmd = conn.CreateCommand();
            cmd.CommandText = "PKG_BIZ_COMMON.GetRunningProcByAct";
            // Non-Oracle databases use the name with the dot replaced by an underscore, e.g.
            // PKG_BIZ_COMMON_GetRunningProcByAct.
            if (_dbHelper.DatabaseType != norviNiaDatabaseType.Oracle)
                cmd.CommandText = cmd.CommandText.Replace(".", "_");

            cmd.CommandType = CommandType.StoredProcedure;

            _dbHelper.AddParameter(cmd, "v_bizDefOID", norviNiaDataType.BigInt, bizDefOID);
            _dbHelper.AddParameter(cmd, "v_actID", norviNiaDataType.String, actID);
            // The state filter is sent as the selected radio index, not as its value.
            _dbHelper.AddParameter(cmd, "v_procStateFlag", norviNiaDataType.Int32, rdlistStates.SelectedIndex);
            // On Oracle, a null or empty ID list is sent as a one-element array instead; other
            // databases receive the list as it is.
            if (_dbHelper.DatabaseType == norviNiaDatabaseType.Oracle && (backwardActIDs == null || backwardActIDs.Length == 0))
                _dbHelper.AddInArrayParameter(cmd, "v_backwardActIDs", norviNiaDataType.String, new String[] { "WhyCanNotNull" });
            else
                _dbHelper.AddInArrayParameter(cmd, "v_backwardActIDs", norviNiaDataType.String, backwardActIDs);
            if (_dbHelper.DatabaseType == norviNiaDatabaseType.Oracle && (forwardActIDs == null || forwardActIDs.Length == 0))
                _dbHelper.AddInArrayParameter(cmd, "v_forwardActIDs", norviNiaDataType.String, new String[] { "WhyCanNotNull" });
            else
                _dbHelper.AddInArrayParameter(cmd, "v_forwardActIDs", norviNiaDataType.String, forwardActIDs);
            _dbHelper.AddParameter(cmd, "v_flag", norviNiaDataType.Int32, flag);
            // Blank subject text is sent as null, so the subject filter is not applied.
            _dbHelper.AddParameter(cmd, "v_subjects", norviNiaDataType.String,
                txtSubject.Text.Trim() == "" ? null : txtSubject.Text.Trim());
            _dbHelper.AddParameter(cmd, "v_leftTime", norviNiaDataType.DateTime, null);
            _dbHelper.AddParameter(cmd, "v_rightTime", norviNiaDataType.DateTime, null);
            // Exactly one of department and user is sent as non-null, depending on whether a
            // manageable root department was found.
            _dbHelper.AddParameter(cmd, "v_deptOID", norviNiaDataType.BigInt, MngRootDeptOID > 0 ? MngRootDeptOID : (object)null);
            _dbHelper.AddParameter(cmd, "v_userOID", norviNiaDataType.BigInt, MngRootDeptOID > 0 ? (object)null : NewAssistant.CurrentUserOID);
            _dbHelper.AddParameter(cmd, "v_importance", norviNiaDataType.Int32, NewAssistant.GetWorkImportanceForCommValInDDL(ddlWorkImportance));
            _dbHelper.AddParameter(cmd, "v_tagFilter", norviNiaDataType.String, null);
            // Input-output parameter: the procedure may return a different page number than the
            // one asked for, and that returned number becomes the control's current page.
            DbParameter par_outPageNumber = _dbHelper.AddParameter(cmd, "v_pageNumber", norviNiaDataType.Int32,
                (pageNumber > 0) ? (object)(pageNumber) : (object)null, ParameterDirection.InputOutput);
            _dbHelper.AddParameter(cmd, "v_pageSize", norviNiaDataType.Int32, procListCtrl.PageSize);
            DbParameter par_outTotalRecordCount = _dbHelper.AddParameter(cmd, "v_totalRecordCount", norviNiaDataType.Int32,
                null, ParameterDirection.Output);

            DbParameter par_outProcOIDs = _dbHelper.AddOutArrayParameter(cmd, "v_procOIDs", norviNiaDataType.BigInt, 1000);

            cmd.ExecuteNonQuery();

            // The ID array is read on every call, but the page and total outputs are read only
            // when a real page was requested.
            long[] pkgRefOIDs = _dbHelper.GetArrayParameterValueInt64s(par_outProcOIDs);
            if (pageNumber > 0)
            {
                procListCtrl.CurrentPageNumber = Convert.ToInt32(_dbHelper.GetParameterValue(par_outPageNumber));
                procListCtrl.TotalRecordCount = Convert.ToInt32(_dbHelper.GetParameterValue(par_outTotalRecordCount));
            }

            conn.Close();

            return pkgRefOIDs;
        }
        catch (Exception ex)
        {
            throw ex;
        }
        finally
        {
            // Closes the connection if an exception left it open; on success it was already closed
            // above.
            if (conn != null && conn.State == ConnectionState.Open)
                conn.Close();
        }
    }
}
