/*
 * Renders, for one workflow process named in the query string, an HTML table of how many minutes
 * of delay each performer built up, grouped by top-level department. Page_Load checks login and
 * the YSTJ root permission, reads proc, bizoid and subject, then calls BindData. BindData opens a
 * connection and has filldt build one row per post-and-performer pair from the process trace
 * entries. It then rewrites each row's department to its top-level department and totals people
 * and minutes per department. GetRenderHtml turns those totals into markup held in dsHtmlString,
 * while tracesrc and traceDisplay drive an embedded trace frame.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.Common;
using norviNia.Utility;
using norviNia.Web.Common.SysBizInfo;
using norviNia.Core.Database;

public class common_procdelay : BasePage, System.Web.SessionState.IRequiresSessionState
{
    protected HyperLink hlSubject;
    protected HtmlForm form1;
    /// <summary>
    /// Stays 0 when the proc query value is missing or not a number, because long.TryParse writes 0
    /// on failure. Page_Load then stops before binding anything.
    /// </summary>
    protected long procOID;
    /// <summary>
    /// Used only to decide whether the subject link opens the process diagram; it plays no part in
    /// the delay queries.
    /// </summary>
    protected long bizOID;
    protected string subject;
    /// <summary>
    /// tracesrc and traceDisplay are set together at the end of Page_Load, so an empty source
    /// always pairs with display none.
    /// </summary>
    protected string tracesrc;
    protected string traceDisplay;

    /// <summary>
    /// The command timeout comes from the shared configuration; BindData opens one connection
    /// through this helper per request.
    /// </summary>
    private DatabaseHelper _dbHelper = new DatabaseHelper(SysBizString.Instance.DBCommandTimeout);
    /// <summary>
    /// Holds either the rendered delay table or an error span, and stays empty when procOID is not
    /// positive.
    /// </summary>
    protected string dsHtmlString = "";
    private SysBizString cfg = SysBizString.Instance;
    private norviNia.Web.Business.CurWork.AsstBll asbll = new norviNia.Web.Business.CurWork.AsstBll();

    protected void Page_Load(object sender, EventArgs e)
    {
        //不缓存页面。
        Response.Cache.SetExpires(DateTime.Now);
        // Expiring at once and disabling caching makes every visit recompute the delays from the
        // current trace data.
        Response.Cache.SetCacheability(System.Web.HttpCacheability.NoCache);

        //检查登录情况
        if (NewAssistant.CurrentUserOID <= 0)
        {
            // Returning right after the error response keeps anonymous requests from reaching any
            // process data.
            NewAssistant.ClearResponseAndShowError(Response, "请登录。");
            return;
        }

        //检查系统管理员
        if (!NewAssistant.IsCurrentUserCanYSTJRoot)
        {
            NewAssistant.ClearResponseAndShowError(Response, "访问被拒绝。");
            return;
        }

        //获取流程OID和主题
        subject = Request.QueryString["subject"] + "";
        // The subject comes straight from the query string, so it is escaped for inner text before
        // it is placed in the link.
        subject = NewAssistant.ReplaceForInnerText(subject);
        long.TryParse(Request.QueryString["proc"], out procOID);
        long.TryParse(Request.QueryString["bizoid"], out bizOID);

        //验证
        if (procOID <= 0)
        {
            // Returning here leaves the subject link text and dsHtmlString empty, so the page
            // shows no table.
            return;
        }

        //显示流程主题
        hlSubject.Text = string.Format("工作主题：{0}", subject);

        // The link calls ShowProcImg with the process OID only when a positive business object OID
        // was passed.
        if (bizOID > 0 && NewAssistant.IsCurrentUserCanYSTJRoot)
        {
            hlSubject.ToolTip = "点击查看流程图示";
            hlSubject.NavigateUrl = string.Format("javascript:ShowProcImg({0});", procOID);
        }

        try
        {
            BindData();
        }
        catch (System.Threading.ThreadAbortException) { }
        catch (Exception ex)
        {
            // ThreadAbortException is swallowed above because Response.End and Redirect raise it.
            // Any other failure has its message escaped and shown in place of the table.
            this.dsHtmlString = string.Format(NewAssistant.HtmlFmtErrorSpan, NewAssistant.ReplaceForInnerText(ex.Message));
        }

        // Only users with the root permission get the monitor URL and a visible frame; all others
        // get an empty source and display none.
        if (NewAssistant.IsCurrentUserCanYSTJRoot)
        {
            tracesrc = string.Format("../WorkWatch/WorkFlowMainDetial.aspx?ismonitor=1&proc={0}&infrm=1", procOID);
            traceDisplay = "block";
        }
        else
        {
            tracesrc = "";
            traceDisplay = "none";
        }
    }

    #region Protected Properties & Fields
    protected System.Web.Profile.DefaultProfile Profile { get { return (System.Web.Profile.DefaultProfile)this.Context.Profile; } }
    protected ASP.global_asax ApplicationInstance { get { return (ASP.global_asax)this.Context.ApplicationInstance; } }
    #endregion
    #region Private Method
    /// <summary>
    /// Builds the working table, maps every row to its top-level department, and tallies
    /// per-department row counts and minute sums before rendering. The column names added here must
    /// match those that filldt and GetRenderHtml read.
    /// </summary>
    private void BindData()
    {
        DbConnection dbconn = null;
        DbDataReader dr = null;

        try
        {
            dbconn = _dbHelper.CreateConnection();
            dbconn.Open();

            DbCommand comm = dbconn.CreateCommand();
            DataTable dt = new DataTable();
            dt.Columns.Add("postoid", typeof(long));
            dt.Columns.Add("performeroid", typeof(long));
            dt.Columns.Add("delayed", typeof(int));
            dt.Columns.Add("deptoid", typeof(long));
            dt.Columns.Add("deptname", typeof(string));
            dt.Columns.Add("deptparentoid", typeof(long));
            dt.Columns.Add("deptlevel", typeof(int));
            dt.Columns.Add("username", typeof(string));

            //填充数据
            filldt(comm, dr, dt);

            //把岗位所在部门替换成顶级节点部门（总公司的下一节点，即“下属公司”节点）
            System.Collections.Generic.Dictionary<long, long> topDeptOIDs
                = new System.Collections.Generic.Dictionary<long, long>();
            System.Collections.Generic.Dictionary<long, string> topDeptNames
                = new System.Collections.Generic.Dictionary<long, string>();

            // Each distinct deptoid is resolved once and cached in the two dictionaries. Later
            // rows with the same department reuse the result, so the top-department lookup runs at
            // most once per department.
            foreach (DataRow dr_ in dt.Rows)
            {
                long deptOID, deptParentOID;
                long.TryParse(dr_["deptoid"].ToString(), out deptOID);
                long.TryParse(dr_["deptparentoid"].ToString(), out deptParentOID);

                if (!topDeptOIDs.ContainsKey(deptOID))
                {
                    if (deptOID > 0)
                    {
                        // A parent of 0, which filldt also stores for a null parent, or of 5000
                        // counts as already top level, so the row keeps its own id and name.
                        if (deptParentOID == 0 || deptParentOID == 5000)
                        {
                            //本身是顶级部门了
                            topDeptOIDs.Add(deptOID, deptOID);
                            topDeptNames.Add(deptOID, dr_["deptname"].ToString());
                        }
                        else
                        {
                            // Index 0 of the returned array is the top department OID and index 1
                            // its name. A null result keeps the original department.
                            object[] topDepts = norviNia.Core.PublicAssistant.GetTopDeptOIDByDeptOID2(comm, deptOID);
                            if (topDepts == null)
                            {
                                //获取不到顶级部门的话，就维持原部门。
                                topDeptOIDs.Add(deptOID, deptOID);
                                topDeptNames.Add(deptOID, dr_["deptname"].ToString());
                            }
                            else
                            {
                                topDeptOIDs.Add(deptOID, (long)topDepts[0]);
                                topDeptNames.Add(deptOID, topDepts[1].ToString());
                            }
                        }
                    }
                    else
                    {
                        // Rows without a positive department keep their id and get an empty name,
                        // which GetRenderHtml shows as a non-breaking space.
                        topDeptOIDs.Add(deptOID, deptOID);
                        topDeptNames.Add(deptOID, "");
                    }
                }

                // The cache key is the deptoid read before this overwrite, so rows are updated in
                // place without losing the key. Example: rows in departments 12 and 15 that both
                // resolve to top department 3 both end with deptoid 3 and fall into one group.
                dr_["deptoid"] = topDeptOIDs[deptOID];
                dr_["deptname"] = topDeptNames[deptOID];
            }

            //统计部门相关用户的数量和延迟时间
            System.Collections.Generic.List<long> deptOIDs = new System.Collections.Generic.List<long>();
            System.Collections.Generic.Dictionary<long, int> deptCounts = new System.Collections.Generic.Dictionary<long, int>();
            System.Collections.Generic.Dictionary<long, int> deptSums = new System.Collections.Generic.Dictionary<long, int>();

            // Second pass over the rewritten rows. deptCounts holds how many rows fall in each top
            // department and deptSums their total delay. Example: two rows in department 3 with 30
            // and 90 minutes give count 2 and sum 120.
            foreach (DataRow dr_ in dt.Rows)
            {
                long deptOID = Convert.ToInt64(dr_["deptoid"].ToString());
                int d;
                int.TryParse(dr_["delayed"].ToString(), out d);

                if (!deptOIDs.Contains(deptOID))
                {
                    deptOIDs.Add(deptOID);
                }

                if (deptCounts.ContainsKey(deptOID))
                {
                    deptCounts[deptOID]++;
                }
                else
                {
                    deptCounts.Add(deptOID, 1);
                }

                if (deptSums.ContainsKey(deptOID))
                {
                    deptSums[deptOID] += d;
                }
                else
                {
                    deptSums.Add(deptOID, d);
                }
            }

            this.dsHtmlString = GetRenderHtml(deptOIDs, deptCounts, deptSums, dt);
        }
        catch (Exception e)
        {
            throw e;
        }
        finally
        {
            if (dr != null)
            {
                if (!dr.IsClosed)
                {
                    dr.Close();
                }
            }

            // Runs in finally, so the connection is closed even when filldt or the department
            // lookup throws.
            if (dbconn != null)
            {
                if (dbconn.State == ConnectionState.Open)
                {
                    dbconn.Close();
                }
            }
        }
    }

    /// <summary>
    /// Collects delay minutes from the process trace entries into dt, one row per post OID plus
    /// performer OID. It throws with the business layer's error text when the process or its trace
    /// list cannot be loaded. With no entries it returns and dt stays empty.
    /// </summary>
    private void filldt(DbCommand comm, DbDataReader dr, DataTable dt)
    {
        if (dr != null && !dr.IsClosed)
        {
            dr.Close();
        }

        norviNia.Web.Business.CurWork.HandlerBll ntbll = new norviNia.Web.Business.CurWork.HandlerBll();
        norviNia.Core.Meta.Objects.Process m_process = ntbll.getproc(procOID);

        if (m_process == null)
        {
            throw new Exception(ntbll.Error);
        }

        norviNia.Core.Meta.Objects.TraceEntryList tracentries = ntbll.gettrances(procOID, false);

        if (tracentries == null)
        {
            throw new Exception(ntbll.Error);
        }

        if (tracentries.Count == 0)
        {
            return;
        }

        foreach (norviNia.Core.Meta.Objects.TraceEntry tracentry in tracentries)
        {
            // Delay is measured against the process state. Entries with zero delay are skipped, so
            // a person with no delay never gets a row.
            int dl = tracentry.GetDelayedMinutes(m_process.State);
            if (dl == 0)
            {
                continue;
            }

            DataRow drNew = null;
            // Linear search, comparing as strings, for an existing row with the same post and
            // performer. A match adds to that row instead of creating a new one.
            foreach (DataRow dr_ in dt.Rows)
            {
                if (dr_["postoid"].ToString() == tracentry.PerformerPostOID.ToString())
                {
                    if (dr_["performeroid"].ToString() == tracentry.PerformerOID.ToString())
                    {
                        drNew = dr_;
                        break;
                    }
                }
            }

            if (drNew == null)
            {
                //1.新建dt行；

                drNew = dt.NewRow();

                drNew["postoid"] = tracentry.PerformerPostOID;
                drNew["performeroid"] = tracentry.PerformerOID;
                // The new row starts at 0, so the shared accumulation at the end of the loop works
                // the same way for new and existing rows.
                drNew["delayed"] = 0;
                drNew["deptlevel"] = 0;

                //2.获取岗位名称、部门OID、部门名称信息；
                comm.Parameters.Clear();
                comm.CommandType = CommandType.Text;
                // Looks up the post's department, its short name and its parent. A post with no
                // matching row stops the whole page with an error.
                comm.CommandText = string.Format(@"select b.oid as deptoid, b.shortname as deptname, b.parentoid as deptparentoid
from eng_actualpost a, eng_department b where a.departmentoid = b.oid and a.oid = {0}",
                    tracentry.PerformerPostOID);

                dr = comm.ExecuteReader();
                if (dr.Read())
                {
                    drNew["deptoid"] = Convert.ToInt64(dr["deptoid"].ToString());
                    drNew["deptname"] = dr["deptname"].ToString();
                    if (dr["deptparentoid"] == DBNull.Value)
                    {
                        // A null parent is stored as 0, which BindData treats as a top-level
                        // department.
                        drNew["deptparentoid"] = 0;
                    }
                    else
                    {
                        drNew["deptparentoid"] = Convert.ToInt64(dr["deptparentoid"].ToString());
                    }
                }
                else
                {
                    throw new Exception(string.Format("找不到岗位({0})信息。", tracentry.PerformerPostOID));
                }
                dr.Close();

                //3.获取办理人姓名信息；
                comm.CommandText = string.Format(@"select name from eng_user where oid = {0}", tracentry.PerformerOID);
                // A missing or empty user name also throws, with the same post-based message.
                object objName = comm.ExecuteScalar();
                if (objName == null || objName.ToString() == "")
                {
                    throw new Exception(string.Format("找不到岗位({0})信息。", tracentry.PerformerPostOID));
                }
                else
                {
                    drNew["username"] = objName.ToString();
                }

                // The row is added only after both lookups succeed, so a failed lookup never
                // leaves a half-filled row in dt.
                dt.Rows.Add(drNew);
            }
            // Example: two trace entries for the same post and performer with 15 and 45 delayed
            // minutes leave one row with delayed 60.
            drNew["delayed"] = Convert.ToInt32(drNew["delayed"].ToString()) + dl;
        }
    }

    private void filldt1(DbCommand comm, DbDataReader dr, DataTable dt)
    {
        try
        {
            //关闭数据读写器
            if (dr != null && !dr.IsClosed)
            {
                dr.Close();
            }

            //构建数据库业务（存储过程）
            comm.Parameters.Clear();
            comm.CommandType = CommandType.StoredProcedure;
            comm.CommandText = @"PKG_BIZ_COMMON.GetDelayedInfo";
            if (_dbHelper.DatabaseType != norviNiaDatabaseType.Oracle)
            {
                comm.CommandText = comm.CommandText.Replace(".", "_");
            }

            _dbHelper.AddParameter(comm, "v_procOID", norviNiaDataType.BigInt, procOID);

            if (_dbHelper.DatabaseType == norviNiaDatabaseType.Oracle)
            {
                _dbHelper.AddParameter(comm, "v_refCur", norviNiaDataType.Cursor, null, ParameterDirection.Output);
            }

            //读取数据
            dr = comm.ExecuteReader();

            while (dr.Read())
            {
                DataRow dr_ = dt.NewRow();

                long lValue;

                long.TryParse(_dbHelper.GetDataReaderValue(dr, "postoid", norviNiaDataType.BigInt).ToString(), out lValue);
                dr_["postoid"] = lValue;

                long.TryParse(_dbHelper.GetDataReaderValue(dr, "performeroid", norviNiaDataType.BigInt).ToString(), out lValue);
                dr_["performeroid"] = lValue;

                int d;
                int.TryParse(_dbHelper.GetDataReaderValue(dr, "delayed", norviNiaDataType.Int32).ToString(), out d);
                dr_["delayed"] = d;

                long.TryParse(_dbHelper.GetDataReaderValue(dr, "deptoid", norviNiaDataType.BigInt).ToString(), out lValue);
                dr_["deptoid"] = lValue;

                dr_["deptname"] = (_dbHelper.GetDataReaderValue(dr, "deptname", norviNiaDataType.String)).ToString();

                long.TryParse(_dbHelper.GetDataReaderValue(dr, "deptparentoid", norviNiaDataType.BigInt).ToString(), out lValue);
                dr_["deptparentoid"] = lValue;

                int.TryParse(_dbHelper.GetDataReaderValue(dr, "deptlevel", norviNiaDataType.Int32).ToString(), out d);
                dr_["deptlevel"] = d;

                dr_["username"] = (_dbHelper.GetDataReaderValue(dr, "username", norviNiaDataType.String)).ToString();

                dt.Rows.Add(dr_);
            }
            dr.Close();
        }
        catch (Exception e)
        {

            throw e;
        }
        finally
        {
            if (dr != null && !dr.IsClosed)
            {
                dr.Close();
            }
        }
    }

    /// <summary>
    /// Builds a four-column table. The department name and its total appear once per group, with a
    /// rowspan covering the group's members, and each person's own delay follows. The view must be
    /// sorted by deptoid so each group's rows are consecutive, and deptCounts must hold each
    /// group's exact row count.
    /// </summary>
    private string GetRenderHtml(System.Collections.Generic.List<long> deptOIDs, System.Collections.Generic.Dictionary<long, int> deptCounts,
        System.Collections.Generic.Dictionary<long, int> deptSums, DataTable dt)
    {
        string str = "";

        str += "<table class=\"dsTable\" border=\"0\" cellpadding=\"4\" cellspacing=\"0\">";
        str += "<tr class=\"dsRowHead\">";
        str += "<td class=\"dsCellHead\" nowrap>部门</td>";
        str += "<td class=\"dsCellHead\" nowrap>延迟时间</td>";
        str += "<td class=\"dsCellHead\" nowrap>人员</td>";
        str += "<td class=\"dsCellHead\" nowrap>延迟时间</td>";
        str += "</tr>";

        string fmtCell = "<td class=\"dsCell{0}\" nowrap>{1}</td>";
        string fmtCell1 = "<td class=\"dsCell{0}\" rowspan=\"{1}\" valign=\"top\" nowrap>{2}</td>";

        DataView v = dt.DefaultView;
        // Sorting the default view puts equal deptoid values next to each other. Unsorted, a
        // rowspan would spill over rows of other departments.
        v.Sort = "deptoid";

        // i is the position inside the current department group; the department cells are written
        // only at position 0.
        int i = 0;

        for (int idx = 0; idx < v.Count; idx++)
        {
            DataRow dr_ = v[idx].Row;

            long deptOID = Convert.ToInt64(dr_["deptoid"].ToString());
            int count = deptCounts[deptOID];
            int sum = deptSums[deptOID];
            // Names are HTML-encoded here, and an empty text is replaced by a non-breaking space
            // when its cell is written.
            string deptName = HttpUtility.HtmlEncode(dr_["deptname"].ToString());
            string userName = HttpUtility.HtmlEncode(dr_["username"].ToString());
            int d;
            int.TryParse(dr_["delayed"].ToString(), out d);
            // The person's own minutes and the department sum are both turned into display text by
            // the same helper.
            string delayedText = BaseHelper.MinutesToTimeTextDescription(d);
            string deptSumText = BaseHelper.MinutesToTimeTextDescription(sum);
            string flg = "";

            // Rows at odd positions get the Alt suffix on the row class and on every cell class.
            if (idx % 2 != 0)
            {
                flg = "Alt";
            }

            str += string.Format("<tr class=\"dsRow{0}\">", flg);

            if (i == 0)
            {
                // A group of one gets plain cells, and larger groups get a rowspan equal to the
                // count. Example: count 3 writes the department and sum cells on the first row
                // with rowspan 3, and the next two rows carry only person and delay cells.
                if (count == 1)
                {
                    str += string.Format(fmtCell, flg, deptName == "" ? "&nbsp;" : deptName);
                    str += string.Format(fmtCell, flg, deptSumText == "" ? "&nbsp;" : deptSumText);
                }
                else
                {
                    str += string.Format(fmtCell1, flg, count, deptName == "" ? "&nbsp;" : deptName);
                    str += string.Format(fmtCell1, flg, count, deptSumText == "" ? "&nbsp;" : deptSumText);
                }
            }

            str += string.Format(fmtCell, flg, userName == "" ? "&nbsp;" : userName);
            str += string.Format(fmtCell, flg, delayedText == "" ? "&nbsp;" : delayedText);

            i++;
            // Resetting when i reaches count starts the next group. This lines up only because
            // count equals the number of sorted rows with that deptoid.
            if (i == count)
            {
                i = 0;
            }

            str += "</tr>";
        }

        str += "</table>";

        return str;
    }

    #endregion
}
