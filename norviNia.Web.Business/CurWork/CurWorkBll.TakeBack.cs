using System;
using System.Collections.Generic;
using System.Data;
using norviNia.Core.Meta;
using norviNia.Web.OracleDAL;

namespace norviNia.Web.Business.CurWork
{
    public partial class CurWorkBll
    {
        // A user's submitted (or distributed) work items whose receivers have not accepted any of them yet (receivers who refused
        // an earlier sending, 15, and deleted ones, 20, left it).
        private const string TakeBackSql =
            "select a.oid as assignoid, a.state, a.leavetime as entertime, a.activityoid, a.performeroid, a.delayreason, " +
            "p.oid as processoid, p.subject, p.importance, p.limitdate as processlimitdate, coalesce(p.definitionoid, 0) as bizdefoid, p.secrecylevel, " +
            "p.state as procstate, p.starttime, " +
            "coalesce((select max(bz.oid) from eng_business bz where bz.definitionoid = p.definitionoid " +
            "or bz.name = (select d.name from eng_businessdefinition d where d.oid = p.definitionoid)), 0) as bizoid, " +
            "(select cu.name from eng_user cu where cu.oid = a.consigneroid) as consigner " +
            "from eng_assignment a inner join eng_activity b on a.activityoid = b.oid inner join eng_process p on b.processoid = p.oid " +
            "where p.state in (2, 4) and a.state in (10, 14) " +
            "and exists (select 1 from eng_assignlog l inner join eng_assignment t on l.assignoid = t.oid where l.fromassignoid = a.oid and t.state not in (15, 20)) " +
            "and not exists (select 1 from eng_assignlog l inner join eng_assignment t on l.assignoid = t.oid where l.fromassignoid = a.oid and t.state not in (1, 4, 15, 20))";

        /// <summary>
        /// 用户（consigned 时为其中受委托的）可收回的工作：已提交或已分发、接收人都还未签收的，按主题与紧急程度过滤；
        /// 所处环节、接收人及其部门为接收人的。失败返回 null，原因在 ErrMsg 中
        /// </summary>
        public DataTable GetTackBackableWorkList(long UserOID, bool consigned, string Subject, BusinessCharacter[] characters, WorkImportance? importance, string orderBy)
        {
            try
            {
                List<object> args = new List<object> { UserOID };
                // UserOID is always :p0. Each later argument is named after its index in args, so
                // it must be added before its SQL is appended.
                string sql = TakeBackSql + " and a.performeroid = :p0" + (consigned ? " and a.consigneroid > 0" : "");
                if (!string.IsNullOrEmpty(Subject))
                {
                    // Matched as a substring anywhere in the subject.
                    args.Add("%" + Subject + "%");
                    sql += " and p.subject like :p" + (args.Count - 1);
                }
                if (importance.HasValue)
                {
                    args.Add((int)importance.Value);
                    sql += " and p.importance = :p" + (args.Count - 1);
                }
                // Latest leave time first. Equal times are settled by the higher oid so that page
                // boundaries stay stable.
                DataTable src = Page(sql, " order by a.leavetime desc, a.oid desc", args);
                DataTable dt = new DataTable();
                foreach (string col in new[] { "AssignOID", "ProcessOID", "ActivityOID", "BizDefOID", "BizOID", "Importance" })
                {
                    dt.Columns.Add(col, col == "Importance" ? typeof(int) : typeof(long));
                }
                dt.Columns.Add("IsProcessDelayed", typeof(bool));
                dt.Columns.Add("ProcessLimitDate", typeof(object));
                dt.Columns.Add("EnterTime", typeof(object));
                foreach (string col in new[] { "Subject", "ActivityName", "Performer", "PerformerDept", "SecrecyLevel", "BizCharacter", "SuspendString", "ErrorMsg",
                    "Consigner", "ReAssigner", "DelayReason" })
                {
                    dt.Columns.Add(col, typeof(string));
                }
                foreach (DataRow r in src.Rows)
                {
                    DataRow n = dt.NewRow();
                    n["AssignOID"] = r["assignoid"];
                    n["ProcessOID"] = r["processoid"];
                    // The query turns null bizdefoid and bizoid into 0, so these conversions see
                    // numbers.
                    n["BizDefOID"] = Convert.ToInt64(r["bizdefoid"]);
                    n["BizOID"] = Convert.ToInt64(r["bizoid"]);
                    n["Importance"] = r["importance"] == DBNull.Value ? 0 : Convert.ToInt32(r["importance"]);
                    // Compared with the local time now. A process with no limit date never counts
                    // as delayed.
                    n["IsProcessDelayed"] = r["processlimitdate"] != DBNull.Value && DateTime.Now > Convert.ToDateTime(r["processlimitdate"]);
                    n["ProcessLimitDate"] = r["processlimitdate"];
                    n["EnterTime"] = r["entertime"];
                    n["Subject"] = r["subject"];
                    n["SecrecyLevel"] = r["secrecylevel"] == DBNull.Value || Convert.ToInt32(r["secrecylevel"]) == 0 ? "" : "密";
                    n["BizCharacter"] = "";
                    n["SuspendString"] = Convert.ToInt32(r["procstate"]) == (int)ProcessState.Suspended ? "业务已暂停" : "";
                    n["ErrorMsg"] = "";
                    // E.g. a consigner named X shows as "受[X]委托". Without a consigner the cell is
                    // empty.
                    n["Consigner"] = r["consigner"] == DBNull.Value ? "" : "受[" + r["consigner"] + "]委托";
                    n["DelayReason"] = r["delayreason"] == DBNull.Value ? "" : r["delayreason"];
                    List<string> names = new List<string>(), depts = new List<string>();
                    // Lists the receivers this item was sent to, leaving out refused (15) and
                    // deleted (20) ones, in oid order.
                    foreach (DataRow t in DbAccess.Query("select t.activityoid, b.activityname, u.name, d.shortname from eng_assignlog l " +
                        "inner join eng_assignment t on l.assignoid = t.oid inner join eng_activity b on t.activityoid = b.oid left join eng_user u on t.performeroid = u.oid " +
                        "left join eng_actualpost ap on t.postoid = ap.oid left join eng_department d on ap.departmentoid = d.oid " +
                        "where l.fromassignoid = :p0 and t.state not in (15, 20) order by t.oid", r["assignoid"]).Rows)
                    {
                        // With several receivers, the activity columns keep the last receiver's
                        // values.
                        n["ActivityOID"] = t["activityoid"];
                        n["ActivityName"] = t["activityname"];
                        // A missing user or department gives an empty string here. Two receivers A
                        // and B show as "A,B".
                        names.Add(t["name"].ToString());
                        depts.Add(t["shortname"].ToString());
                    }
                    n["Performer"] = string.Join(",", names.ToArray());
                    n["PerformerDept"] = string.Join(",", depts.ToArray());
                    // Only distributed items name their receivers here.
                    n["ReAssigner"] = Convert.ToInt32(r["state"]) == (int)AssignmentState.已改派 ? "已分发给：" + n["Performer"] : "";
                    dt.Rows.Add(n);
                }
                return dt;
            }
            catch (Exception ex)
            {
                _errMsg = ex.Message;
                return null;
            }
        }

        // One page of a list's rows (all of them when paging is off), counting them first.
        private DataTable Page(string sql, string orderBy, List<object> args)
        {
            // Counts the filtered rows before the order and limit are appended, so the total
            // covers every page.
            _totalRecordCount = DbAccess.ScalarInt64("select count(*) from (" + sql + ") t", args.ToArray());
            sql += orderBy;
            if (_enablePaging && _pageSize > 0)
            {
                // Ceiling division: 21 rows with a page size of 10 give 3 pages. 0 rows still give
                // 1 page.
                _pageCount = Math.Max(1, (_totalRecordCount + _pageSize - 1) / _pageSize);
                // Clamps the requested page into 1..pageCount, so asking for page 5 of 3 returns
                // page 3.
                _pageNumber = Math.Min(Math.Max(_pageNumber, 1), _pageCount);
                sql += string.Format(" limit {0} offset {1}", _pageSize, (_pageNumber - 1) * _pageSize);
            }
            else
            {
                // With paging off or a page size of 0, everything comes back as a single page.
                _pageCount = 1;
                _pageNumber = 1;
            }
            return DbAccess.Query(sql, args.ToArray());
        }
    }
}
