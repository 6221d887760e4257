/*
 * Builds the HTML table the current scorer uses to rate the people who submitted work into their
 * assignment. Page_Load validates the user and the "assign" query value and loads the work item.
 * It refuses unless the process is running, the activity is working and the assignment is
 * processing. It then loads summed existing scores, sorts submitters by activity ID and queries
 * each activity's evaluation-rule count and mandatory flag. Only submitters whose activity has
 * rules get a row, showing whether scoring is mandatory and the current score or "(未评)". The
 * result is left in evalListHtml and forceEvalCount.
 */
using System;
using norviNia.Web.Common;
using System.Collections.Generic;
using System.Web.UI.HtmlControls;
using norviNia.Web.Business.CurWork;
using norviNia.Core.Meta.Objects;
using norviNia.Core.Meta;
using System.Data;
using norviNia.Core.Database;
using norviNia.Core.Engine;
using norviNia.Web.Business.FileOperation;

/// <summary>
/// 给呈送人评分
/// </summary>
public class CurWork_evallist : BasePageV3
{
    protected HtmlForm form1;
    /// <summary>
    /// These IDs are filled from the work item only after the state checks pass; an early return
    /// leaves them zero.
    /// </summary>
    protected long procOID;
    protected long scorerAssignOID;
    protected long scorerOID;
    protected long bizOID;
    protected long bizDefOID;
    /// <summary>
    /// 界面HTML代码
    /// </summary>
    protected string evalListHtml;
    /// <summary>
    /// Text shown in the score link when no summed score row exists for that submitter.
    /// </summary>
    protected string natxt = "(未评)";
    /// <summary>
    /// 是否有强制评分
    /// </summary>
    protected int forceEvalCount = 0;

    DatabaseHelper _dbHelper = new DatabaseHelper();

    protected new System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return ((System.Web.Profile.DefaultProfile)(Context.Profile));
        }
    }

    protected new ASP.global_asax ApplicationInstance
    {
        get
        {
            return ((ASP.global_asax)(Context.ApplicationInstance));
        }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        // Immediate expiry plus NoCache make every visit re-run the queries, so newly saved scores
        // show up.
        Response.Cache.SetExpires(DateTime.Now);
        Response.Cache.SetCacheability(System.Web.HttpCacheability.NoCache);
        // TryParse leaves the value zero on a missing or malformed parameter, which the check
        // below rejects.
        long.TryParse(Request.QueryString["assign"], out scorerAssignOID);
        if (NewAssistant.CurrentUserOID <= 0 || scorerAssignOID <= 0)
        {
            NewAssistant.ClearResponseAndShowError(Response, null);
            return;
        }

        HandlerBll bll = new HandlerBll();
        WorkItem item = bll.GetWorkItem(scorerAssignOID, true, true, true);
        if (item == null)
        {
            NewAssistant.ClearResponseAndShowError(Response, bll.Error);
            return;
        }
        // A positive BizDefOID is required because every rule and score lookup below is keyed on
        // it.
        if (item.BizDefOID <= 0 || item.ProcState != ProcessState.Running || item.ActState != ActivityState.Working || item.State != AssignmentState.Processing)
        {
            NewAssistant.ClearResponseAndShowError(Response, "当前尚不能进行评分操作(业务已被暂停、中止等等情况下)。");
            return;
        }

        this.procOID = item.ProcessOID;
        this.scorerOID = item.PerformerOID;
        this.bizOID = item.BizOID;
        this.bizDefOID = item.BizDefOID;

        try
        {
            int evalTotalScore = NewAssistant.GetEvalTotalScore();

            // One row per activity and submitter assignment with its detail scores summed, e.g.
            // details 3 and 4 for the same pair give one row with 7; rows are later matched with
            // DataTable.Select instead of per-submitter queries.
            DataTable dt = this._dbHelper.ExecuteDataSet(string.Format("select activityid, assignoid, sum(evalscore) as evalscore from eng_assignevaldetails where scorerassignoid = {0} and bizdefoid = {1} group by activityid, assignoid", item.AssignOID, item.BizDefOID)).Tables[0];

            // 先按环节ID排序（不可改变呈送人集合本身的顺序，因为是来自数据层，与实体类无关）
            List<Performer> fromList = new List<Performer>();
            foreach (Performer p in item.FromPerformers)
            {
                fromList.Add(p);
            }
            // Ordinal comparison orders by character codes regardless of culture, so "A10" sorts
            // before "A2".
            fromList.Sort((p1, p2) => string.CompareOrdinal(p1.ActivityID, p2.ActivityID));

            evalListHtml = "<table class=\"dsTable\" border=\"0\" cellpadding=\"4\" cellspacing=\"0\">";
            evalListHtml += "<tr class=\"dsRowHead\">";
            evalListHtml += string.Format("<td class=\"dsCellHead\" nowrap>{0}</td>", "呈送环节");
            evalListHtml += string.Format("<td class=\"dsCellHead\" nowrap>{0}</td>", "呈送人");
            evalListHtml += string.Format("<td class=\"dsCellHead\" nowrap style=\"width: 60px;\">{0}</td>", "必须评分");
            evalListHtml += string.Format("<td class=\"dsCellHead\" nowrap style=\"width: 40px;\">{0}</td>", "得分");
            evalListHtml += "</tr>";

            ADClass2 adclass = new ADClass2();
            // Per-activity caches, so several submitters from one activity trigger only one
            // rule-count query and one flag query.
            Dictionary<string, int> dictCount = new Dictionary<string, int>();
            Dictionary<string, int> dictForce = new Dictionary<string, int>();
            // Counts emitted rows only, since activities without rules are skipped; it drives the
            // alternating style and the IDs of non-mandatory links.
            int j = 0;
            // Placeholders are link ID, submitter assignment OID, user OID, post OID, activity ID
            // and link text.
            string linkTemplate = "<a id=\"{0}\" href=\"javascript:doeval('{0}', {1}, {2}, {3}, '{4}');\">{5}</a>";
            for (int i = 0; i < fromList.Count; i++)
            {
                Performer l = fromList[i];
                // Any submitter whose action is not Apply aborts the whole list; the general catch
                // shows this message instead.
                if (l.Action != AssignmentState.Apply)
                {
                    throw new Exception("呈送人不是提交操作。");
                }
                string actid = l.ActivityID;
                // Single quotes are doubled for use inside quoted literals in both the SQL text
                // and the DataTable filter.
                string safeActId = actid.Replace("'", "''");
                int count = 0;
                if (dictCount.ContainsKey(actid))
                {
                    count = dictCount[actid];
                }
                else
                {
                    count = Convert.ToInt32(this._dbHelper.ExecuteScalar(string.Format("select count(*) from eng_activitydefevalrules where bizdefoid = {0} and activityid = '{1}'", item.BizDefOID, safeActId)));
                    dictCount[actid] = count;
                }
                int forceEval = 0;
                if (dictForce.ContainsKey(actid))
                {
                    forceEval = dictForce[actid];
                }
                else
                {
                    // The mandatory flag is only queried for activities with rules; others are
                    // skipped below, so zero suffices.
                    if (count > 0)
                    {
                        forceEval = Convert.ToInt32(this._dbHelper.ExecuteScalar(string.Format("select forceeval from eng_activitydefinition where bizdefoid = {0} and activityid = '{1}'", item.BizDefOID, safeActId)));
                    }
                    else
                    {
                        forceEval = 0;
                    }
                    dictForce[actid] = forceEval;
                }
                if (count == 0)
                {
                    continue;
                }

                string bgClassName = "";
                // Odd rows get the "Alt" suffix, e.g. rows 0 and 2 use dsRow/dsCell and row 1 uses
                // dsRowAlt/dsCellAlt.
                if (j % 2 != 0)
                {
                    bgClassName = "Alt";
                }
                evalListHtml += string.Format("<tr class=\"dsRow{0}\" onmouseover=\"currentClassName=this.className;this.className='dsRowMouseOver';\" onmouseout=\"this.className=currentClassName;\">", bgClassName);
                evalListHtml += string.Format("<td class=\"dsCell{0}\">{1}</td>", bgClassName, NewAssistant.ReplaceForInnerText(l.ActivityName));
                // The escaped backslash puts a literal backslash between the post's department
                // name and the user name.
                evalListHtml += string.Format("<td class=\"dsCell{0}\">{1}\\{2}</td>", bgClassName, adclass.GetDeptName(adclass.GetPostDeptOID(l.PostOID), false), adclass.GetUserName(l.UserOID));
                evalListHtml += string.Format("<td class=\"dsCell{0}\" nowrap>{1}</td>", bgClassName, forceEval == 0 ? "否" : "是");
                string txt = this.natxt;
                // The grouping in the score query allows at most one matching row, so only the
                // first is read.
                DataRow[] dar = dt.Select(string.Format("activityid='{0}' and assignoid={1}", safeActId, l.AssignOID));
                if (dar.Length > 0)
                {
                    float aa = Convert.ToSingle(dar[0]["evalscore"]);
                    txt = "&nbsp;" + NewAssistant.FormatEvalScore(evalTotalScore, aa) + "&nbsp;";
                }

                string elid;
                // Example: optional, mandatory, optional rows get IDs hleval0, hlevalf0, hleval2,
                // because mandatory rows use their own counter while j still advances.
                if (forceEval == 0)
                {
                    elid = string.Format("hleval{0}", j);
                }
                else
                {
                    elid = string.Format("hlevalf{0}", forceEvalCount++);
                }
                this.evalListHtml += string.Format("<td class=\"dsCell{0}\" nowrap>{1}</td>", bgClassName, string.Format(linkTemplate, elid, l.AssignOID, l.UserOID, l.PostOID, l.ActivityID, txt));
                evalListHtml += "</tr>";
                j++;
            }
            evalListHtml += "</table>";
        }
        catch (System.Threading.ThreadAbortException)
        {
            // do nothing
        }
        catch (Exception oe)
        {
            // Any other failure replaces the response with the message, leaving evalListHtml
            // partly built.
            NewAssistant.ClearResponseAndShowError(Response, oe.Message);
        }
    }
}
