/*
 * Lets one scorer enter per-rule scores for one assignment's workflow activity, then stores them
 * as evaluation detail rows and recomputes the assignment's overall score. Page_Load reads and
 * checks the query-string ids on every request. On the first request it loads the stored detail
 * rows, or builds full-mark rows from the activity's rules, and adds display columns. It then puts
 * that table in Session and binds the grid. btnSave_Click reads the grid text boxes back against
 * the session table by row position, inserts or updates the detail rows, and recomputes the
 * assignment score as an average, all in one batch. btnClear_Click deletes this scorer's rows and
 * runs the same recomputation.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.Profile;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using norviNia.Core;
using norviNia.Web.Common;
using norviNia.Core.Database;

/// <summary>
/// IRequiresSessionState gives the page Session access, which holds the score table between the
/// first load and the save postback.
/// </summary>
public class CurWork_evalperf : BasePageV3, IRequiresSessionState
{
    #region Controls

    protected Label lbTip;
    protected Label lbScore;
    protected Label lbTotal;
    protected GridView gvCtrl;
    protected Button btnSave;
    protected Button btnClear;
    protected HtmlForm form1;

    #endregion

    #region Properties

    /// <summary>
    /// Set to true only when no stored detail rows existed on the first load, and save uses it to
    /// choose between inserting and updating. If view state lacks the flag, it reads as false,
    /// which selects the update path.
    /// </summary>
    private bool isFirstEval
    {
        get
        {
            if (ViewState["isFirstEval"] == null)
            {
                return false;
            }
            return (bool)ViewState["isFirstEval"];
        }
        set
        {
            ViewState["isFirstEval"] = value;
        }
    }

    /// <summary>
    /// Department of the assessed person's post, read on the first load and written into every
    /// inserted detail row. It reads as 0 when view state lacks it.
    /// </summary>
    private long postDeptOID
    {
        get
        {
            if (ViewState["postDeptOID"] == null)
            {
                return 0;
            }
            return (long)ViewState["postDeptOID"];
        }
        set
        {
            ViewState["postDeptOID"] = value;
        }
    }

    /// <summary>
    /// Submission time of the assignment, read on the first load and copied into ASSIGNLEAVETIME on
    /// insert. It reads as DateTime.MinValue when view state lacks it.
    /// </summary>
    private DateTime leaveTime
    {
        get
        {
            if (ViewState["leaveTime"] == null)
            {
                return DateTime.MinValue;
            }
            return (DateTime)ViewState["leaveTime"];
        }
        set
        {
            ViewState["leaveTime"] = value;
        }
    }

    #endregion

    #region Events

    protected DefaultProfile Profile
    {
        get { return (DefaultProfile)base.Context.Profile; }
        
    }
    protected ASP.global_asax ApplicationInstance
    {
        get { return (ASP.global_asax)base.Context.ApplicationInstance; }
        
    }

   

    /// <summary>
    /// Runs on every request, postbacks included, because the id fields and sessionKey are plain
    /// fields that are not kept between requests; the button handlers depend on this having run
    /// first.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        // Expires the response immediately and marks it no-cache, so reopening the page shows the
        // current scores rather than a cached copy.
        Response.Cache.SetExpires(DateTime.Now);
        Response.Cache.SetCacheability(HttpCacheability.NoCache);

        // A missing or non-numeric parameter leaves the id at 0, which the check below rejects.
        long.TryParse(Request.QueryString["proc"], out procOID);
        long.TryParse(Request.QueryString["assign"], out assignOID);
        long.TryParse(Request.QueryString["user"], out userOID);
        long.TryParse(Request.QueryString["post"], out postOID);
        long.TryParse(Request.QueryString["scorerAssign"], out scorerAssignOID);
        long.TryParse(Request.QueryString["scorer"], out scorerOID);
        long.TryParse(Request.QueryString["biz"], out bizOID);
        long.TryParse(Request.QueryString["bizdef"], out bizDefOID);

        // Appending an empty string turns a missing parameter into "" so Trim cannot be called on
        // null.
        actID = Request.QueryString["actid"] + "";
        actID = actID.Trim();

        // Besides requiring every id to be positive, the scorer id must equal the user that
        // NewAssistant reports for the scorer work item.
        if (NewAssistant.CurrentUserOID <= 0 ||
            scorerOID != NewAssistant.getWorkItemUserOID(scorerAssignOID) ||
            procOID <= 0 ||
            assignOID <= 0 ||
            userOID <= 0 ||
            postOID <= 0 ||
            scorerAssignOID <= 0 ||
            scorerOID <= 0 ||
            bizOID <= 0 ||
            bizDefOID <= 0 ||
            actID == "")
        {
            NewAssistant.ClearResponseAndShowError(Response, null);
            return;
        }

        // Refuses the page when this scorer assignment already has detail rows recorded under a
        // different scorer.
        object otherScorerCount = _dbHelper.ExecuteDataTable("select count(*) from eng_assignevaldetails where scorerassignoid = @p0 and scoreroid <> @p1", scorerAssignOID, scorerOID).Rows[0][0];
        if (otherScorerCount != null && otherScorerCount != DBNull.Value && Convert.ToInt64(otherScorerCount) > 0)
        {
            NewAssistant.ClearResponseAndShowError(Response, null);
            return;
        }

        // With scorer assignment 7 and assignment 42 the key is "evaldt7_42", so each scorer and
        // assignment pair gets its own table in Session.
        sessionKey = string.Format("evaldt{0}_{1}", scorerAssignOID, assignOID);

        // Only the first request builds the table; postbacks reuse the Session table and the grid
        // state.
        if (!Page.IsPostBack)
        {
            try
            {
                // 获取被评人岗位所属机构选项
                // 取得当前流程所属岗位的机构OID
                object result = _dbHelper.ExecuteScalar(string.Format("select departmentoid from eng_actualpost where oid = {0}", postOID));
                if (result == null || result == DBNull.Value)
                {
                    throw new Exception("被评人岗位所属机构未知。");
                }
                else
                {
                    postDeptOID = Convert.ToInt64(result);
                }

                // 获取呈送时间
                result = _dbHelper.ExecuteScalar(string.Format("select leavetime from eng_assignment where oid = {0}", assignOID));
                if (result == null || result == DBNull.Value)
                {
                    throw new Exception("呈送人提交时间未知。");
                }
                else
                {
                    // The cast requires the database to return leavetime as a DateTime.
                    leaveTime = (DateTime)result;
                }

                // 评分标准
                evalTotalScore = NewAssistant.GetEvalTotalScore();

                // 初始化数据
                DataTable dt = _dbHelper.ExecuteDataSet(string.Format("select * from eng_assignevaldetails where assignoid = {0} and scorerassignoid = {1} and bizdefoid = {2} and activityid = '{3}' order by orderid", assignOID, scorerAssignOID, bizDefOID, actID.Replace("'", "''"))).Tables[0];
                // No stored rows means this is the first evaluation, so one row per rule is built
                // in memory. None is written until save.
                if (dt.Rows.Count == 0)
                {
                    isFirstEval = true;

                    // 从评分标准读取
                    DataTable dtEvalRules = _dbHelper.ExecuteDataSet(string.Format("select * from eng_activitydefevalrules where bizdefoid = {0} and activityid = '{1}' order by orderid", bizDefOID, actID.Replace("'", "''"))).Tables[0];
                    if (dtEvalRules.Rows.Count == 0)
                    {
                        throw new Exception("评分标准可能已被删除，无法评分，请联系管理员检查评分设置。");
                    }
                    foreach (DataRow drEvalRule in dtEvalRules.Rows)
                    {
                        DataRow dr = dt.NewRow();
                        dr["ASSIGNOID"] = assignOID;
                        dr["SCORERASSIGNOID"] = scorerAssignOID;
                        dr["BIZDEFOID"] = drEvalRule["BIZDEFOID"];
                        dr["ACTIVITYID"] = drEvalRule["ACTIVITYID"];
                        dr["RULEOID"] = drEvalRule["RULEOID"];
                        dr["RULEDESC"] = drEvalRule["RULEDESC"];
                        dr["RULESCORE"] = drEvalRule["RULESCORE"];
                        dr["RULEPROPCODE"] = drEvalRule["RULEPROPCODE"];
                        dr["ORDERID"] = drEvalRule["ORDERID"];
                        // 根据评分性质计算实际分值
                        float ruleRealScore = Convert.ToSingle(drEvalRule["RULESCORE"]) * evalTotalScore / 100;
                        // A new row starts at the rule's full real score. With RULESCORE 20 and a
                        // total of 10, the value is 20 * 10 / 100 = 2, passed through
                        // FormatEvalScore.
                        dr["EVALSCORE"] = float.Parse(NewAssistant.FormatEvalScore(evalTotalScore, ruleRealScore));
                        dt.Rows.Add(dr);
                    }
                }

                // 计算当前得分
                float evalScore = 0.0F;
                // The score is summed only for stored rows. Rounding through FormatEvalScore after
                // each addition keeps the running float at the displayed precision.
                if (!isFirstEval)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        evalScore += Convert.ToSingle(dr["EVALSCORE"]);
                        evalScore = float.Parse(NewAssistant.FormatEvalScore(evalTotalScore, evalScore));
                    }

                    if (evalScore > evalTotalScore)
                    {
                        NewAssistant.Alert(this, string.Format("得分({0})大于标准总分({1})，请检查！", evalScore, evalTotalScore), "a");
                    }
                }

                // 显示评分
                ADClass2 adSvr = new ADClass2();
                lbTip.Text = string.Format("给用户【{0}】打分，当前得分：", adSvr.GetUserName(userOID));
                // Clear is disabled on a first evaluation because there are no stored rows to
                // delete yet.
                if (isFirstEval)
                {
                    lbScore.Text = "(尚未评分)";
                    btnClear.Enabled = false;
                }
                else
                {
                    lbScore.Text = NewAssistant.FormatEvalScore(evalTotalScore, evalScore) + "分";
                }
                lbTotal.Text = string.Format("(总分：{0}分)", evalTotalScore);

                // _XH is a 1-based row number and _RULEREALSCORE is the rule's maximum in points.
                // These columns exist only in memory; save uses _RULEREALSCORE as the upper bound
                // for each row.
                dt.Columns.Add("_XH", typeof(Int32));
                dt.Columns.Add("_RULEREALSCORE", typeof(float));
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    DataRow dr = dt.Rows[i];
                    dr["_XH"] = i + 1;
                    // 根据评分性质计算实际分值
                    float ruleRealScore = Convert.ToSingle(dr["RULESCORE"]) * evalTotalScore / 100;
                    dr["_RULEREALSCORE"] = float.Parse(NewAssistant.FormatEvalScore(evalTotalScore, ruleRealScore));
                }

                // 汇总标准总分
                float ruleRealSum = 0.0F;
                foreach (DataRow dr in dt.Rows)
                {
                    ruleRealSum += Convert.ToSingle(dr["_RULEREALSCORE"]);
                    ruleRealSum = float.Parse(NewAssistant.FormatEvalScore(evalTotalScore, ruleRealSum));
                }
                // This is a warning only. With rules of 30, 30 and 40 percent and a total of 100,
                // the sum is 100 and no alert is shown.
                if (ruleRealSum != evalTotalScore)
                {
                    NewAssistant.Alert(this, string.Format("各项目分值合计({0})与标准总分({1})不一致，请联系管理员检查评分设置！", ruleRealSum, evalTotalScore), "b");
                }

                // The table is stored before binding, so save can match grid row n to table row n.
                Session[sessionKey] = dt;
                gvCtrl.DataSource = dt;
                gvCtrl.DataBind();
            }
            catch (System.Threading.ThreadAbortException)
            {
            }
            catch (Exception ex)
            {
                // Any failure, including the messages thrown above, replaces the response with an
                // error page showing the exception text.
                NewAssistant.ClearResponseAndShowError(Response, ex.Message);
            }
        }
    }

    #endregion

    #region Private

    private long procOID;
    private long assignOID;
    private long userOID;
    private long postOID;
    private long scorerAssignOID;
    private long scorerOID;
    private long bizOID;
    private long bizDefOID;
    private string actID;
    private string sessionKey;
    /// <summary>
    /// Not kept in view state, so it is 0 on a postback until btnSave_Click reads it again.
    /// </summary>
    private int evalTotalScore;

    private DatabaseHelper _dbHelper = new DatabaseHelper();


    #endregion

    /// <summary>
    /// Fires during DataBind on the first load, once per grid row, with the DataRowView from the
    /// session table.
    /// </summary>
    protected void gvCtrl_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if(e.Row.RowType != DataControlRowType.DataRow)
        {
            return;
        }

        DataRowView drv = (DataRowView)e.Row.DataItem;
        TextBox txtScore = (TextBox)e.Row.FindControl("txtScore");
        if (txtScore != null)
        {
            // The keypress handler gets a last argument of 2 when the total is 1, 1 when it is 10,
            // and 0 otherwise.
            if (evalTotalScore == 1)
            {
                txtScore.Attributes["onkeypress"] = "IsNumeric(false, 3, 2)";
            }
            else if (evalTotalScore == 10)
            {
                txtScore.Attributes["onkeypress"] = "IsNumeric(false, 3, 1)";
            }
            else
            {
                txtScore.Attributes["onkeypress"] = "IsNumeric(false, 3, 0)";
            }

            // Shows the row's EVALSCORE formatted for the current total, so a new evaluation
            // displays full marks.
            txtScore.Text = NewAssistant.FormatEvalScore(evalTotalScore, Convert.ToSingle(drv["EVALSCORE"]));
        }

        // 回车转换为<br />
        e.Row.Cells[1].Text = e.Row.Cells[1].Text.Replace("\r\n", "<br />");
    }

    /// <summary>
    /// 保存
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btnSave_Click(object sender, EventArgs e)
    {
        try
        {
            // Session can expire or be cleared between load and save; without the table, rows
            // cannot be matched to rules.
            if (Session[sessionKey] == null)
            {
                throw new Exception("会话数据丢失，请关闭并重新打开页面再试。");
            }

            // 重新取总分值
            evalTotalScore = NewAssistant.GetEvalTotalScore();

            // 验证数据
            DataTable dt = (DataTable)Session[sessionKey];
            // Counts only data rows, so it indexes the session table in the same order the rows
            // were bound.
            int rowIndex = 0;
            float score = 0.0F;
            foreach (GridViewRow gvr in gvCtrl.Rows)
            {
                if (gvr.RowType == DataControlRowType.DataRow)
                {
                    TextBox txtScore = (TextBox)gvr.FindControl("txtScore");
                    if (txtScore == null)
                    {
                        throw new Exception(string.Format("无法获取第 {0} 项得分数据：找不到文本控件。", rowIndex + 1));
                    }

                    txtScore.Text = txtScore.Text.Trim();
                    float tmpScore;
                    // Rejects empty, non-numeric and negative input, naming the 1-based item
                    // number.
                    if (!float.TryParse(txtScore.Text, out tmpScore) || tmpScore < 0)
                    {
                        throw new Exception(string.Format("第 {0} 项得分输入无效。", rowIndex + 1));
                    }
                    // Each score is capped by that rule's real score computed on the first load,
                    // not by the total read again just above.
                    if (tmpScore > Convert.ToSingle(dt.Rows[rowIndex]["_RULEREALSCORE"]))
                    {
                        throw new Exception(string.Format("第 {0} 项得分不能大于标准分。", rowIndex + 1));
                    }

                    // The score is formatted, then parsed back, so the value stored and summed
                    // equals what the box now shows.
                    txtScore.Text = NewAssistant.FormatEvalScore(evalTotalScore, tmpScore);
                    tmpScore = float.Parse(txtScore.Text);
                    dt.Rows[rowIndex]["EVALSCORE"] = tmpScore;
                    score += tmpScore;
                    score = float.Parse(NewAssistant.FormatEvalScore(evalTotalScore, score));

                    rowIndex++;
                }
            }

            // The rounded sum is checked against the total read again at save time.
            if (score > evalTotalScore)
            {
                throw new Exception(string.Format("得分合计({0})不能大于标准总分({1})。", score, evalTotalScore));
            }

            List<string> sqls = new List<string>();
            // Each insert copies the rule columns from the rules table by RULEOID through
            // insert-select. A rule deleted since the load therefore produces no row for that
            // item.
            if (isFirstEval)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    // A fresh id is requested for every inserted row.
                    long newOID = PublicAssistant.NewObjectID("ENG_ASSIGNEVALDETAILS");
                    string sql = "insert into ENG_ASSIGNEVALDETAILS" +
                        "(OID, ASSIGNOID, USEROID, POSTOID, POSTDEPTOID, ASSIGNLEAVETIME, SCORERASSIGNOID, " +
                        "SCOREROID, EVALTIME, EVALSCORE, BIZOID, BIZDEFOID, ACTIVITYID, RULEOID, RULEDESC, " +
                        "RULESCORE, RULEPROPCODE, ORDERID) " +
                        "select {0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}, {8}, {9}, {10}, BIZDEFOID, ACTIVITYID, " +
                        "RULEOID, RULEDESC, RULESCORE, RULEPROPCODE, ORDERID " +
                        "from eng_activitydefevalrules where bizdefoid = {11} and activityid = '{12}' and ruleoid = {13}";
                    sql = string.Format(sql,
                        newOID, assignOID, userOID, postOID, postDeptOID,
                        PublicAssistant.GetStringToDateTimeExp(_dbHelper, leaveTime), scorerAssignOID,
                        scorerOID, (_dbHelper.DatabaseType == norviNiaDatabaseType.Oracle ? "sysdate" : "getdate()"), dr["EVALSCORE"],
                        bizOID, bizDefOID, actID.Replace("'", "''"), dr["RULEOID"]);
                    sqls.Add(sql);
                }
            }
            else
            {
                foreach (DataRow dr in dt.Rows)
                {
                    // Updates target the stored rows by their oid, which exists only when the
                    // table came from the database.
                    sqls.Add(string.Format("update eng_assignevaldetails set evalscore = {0}, evaltime = {1} where oid = {2}", dr["EVALSCORE"], (_dbHelper.DatabaseType == norviNiaDatabaseType.Oracle ? "sysdate" : "getdate()"), dr["oid"]));
                }
            }
            // 评分时需要取平均分
            sqls.Add(string.Format(@"update eng_assignment set evalscore = (select avg(t.evalscore) as evalscore 
 from (
   select assignoid, scorerassignoid, sum(evalscore) as evalscore
   from eng_assignevaldetails
   where assignoid = {0}
   group by assignoid, scorerassignoid
   ) t 
), evaltime = {1} where oid = {0}", assignOID, (_dbHelper.DatabaseType == norviNiaDatabaseType.Oracle ? "sysdate" : "getdate()")));
            // The batch ends with the assignment update, which takes each scorer assignment's sum
            // and then averages those sums. For example, sums of 80 and 90 give 85. The second
            // argument passed to ExecuteNonQueries is true.
            _dbHelper.ExecuteNonQueries(sqls.ToArray(), true);

            // Closes the window and passes back the formatted total score.
            NewAssistant.CloseWindow(this, null, NewAssistant.FormatEvalScore(evalTotalScore, score), true);
        }
        catch (System.Threading.ThreadAbortException)
        {
        }
        catch (Exception ex)
        {
            NewAssistant.Alert(this, ex.Message);
        }
    }
    /// <summary>
    /// Deletes this scorer's detail rows for the activity and then recomputes the assignment score.
    /// If no scorer rows remain, AVG over no rows yields NULL.
    /// </summary>
    protected void btnClear_Click(object sender, EventArgs e)
    {
        try
        {
            string[] sqls = null;
            sqls = new string[] { 
                string.Format("delete from eng_assignevaldetails where assignoid = {0} and scorerassignoid = {1} and bizdefoid = {2} and activityid = '{3}'", assignOID, scorerAssignOID, bizDefOID, actID.Replace("'", "''")),
                string.Format(@"update eng_assignment set evalscore = (select avg(t.evalscore) as evalscore 
 from (
   select assignoid, scorerassignoid, sum(evalscore) as evalscore
   from eng_assignevaldetails
   where assignoid = {0}
   group by assignoid, scorerassignoid
   ) t 
), evaltime = {1} where oid = {0}", assignOID, (_dbHelper.DatabaseType == norviNiaDatabaseType.Oracle ? "sysdate" : "getdate()"))
            };

            _dbHelper.ExecuteNonQueries(sqls, true);
            // Closes the window with an empty score, as nothing is recorded for this scorer any
            // more.
            NewAssistant.CloseWindow(this, null, "", true);
        }
        catch (System.Threading.ThreadAbortException)
        {
        }
        catch (Exception ex)
        {
            NewAssistant.Alert(this, ex.Message);
        }
    }
    
}
