using System;
using System.Collections.Generic;
using System.Data;
using norviNia.Core;
using norviNia.Core.Engine.EAPI;
using norviNia.Core.Meta;
using norviNia.Core.Meta.Objects;
using norviNia.Web.OracleDAL;

namespace norviNia.Web.Business.CurWork
{
    /// <summary>
    /// 业务列表的分页：要取的页（取出后为实际取出的页）、每页行数与符合条件的总行数
    /// </summary>
    public class ProcessPageSet
    {
        public long PageNumber { get; set; }
        public long PageSize { get; set; }
        public long TotalRecordCount { get; set; }

        public long PageCount
        {
            // Pages needed for TotalRecordCount rows, never less than 1, e.g. 25 rows at 10 a page
            // give 3 and 0 rows give 1. A PageSize of 0 or less means one page holding everything.
            get { return PageSize <= 0 ? 1 : Math.Max(1, (TotalRecordCount + PageSize - 1) / PageSize); }
        }
    }

    public partial class HandlerBll
    {
        /// <summary>
        /// Null means no paging. It is set by the paging constructor or the first use of
        /// ProcessControllerPageSet.
        /// </summary>
        private ProcessPageSet _pageSet;

        public HandlerBll()
        {
        }

        /// <summary>业务列表按页取出：取第 pageNumber 页，每页 pageSize 行</summary>
        public HandlerBll(long pageNumber, long pageSize)
        {
            _pageSet = new ProcessPageSet();
            _pageSet.PageNumber = pageNumber;
            _pageSet.PageSize = pageSize;
        }

        /// <summary>最近一次取业务列表的分页情况（不分页时为全部行在第 1 页）</summary>
        public ProcessPageSet ProcessControllerPageSet
        {
            get
            {
                if (_pageSet == null)
                {
                    // Created with PageSize 0, so QueryProcOIDs returns all rows.
                    _pageSet = new ProcessPageSet();
                    _pageSet.PageNumber = 1;
                }
                return _pageSet;
            }
        }

        // The conditions of a process list, gathered as SQL on eng_process p (with its business bs) and its parameters.
        private class ProcFilter
        {
            public readonly List<string> Where = new List<string>();
            public readonly List<object> Args = new List<object>();

            /// <summary>
            /// Each value gets the next placeholder :pN, N being its index in Args. Where text and
            /// Args stay in step only while values are added through Arg.
            /// </summary>
            public string Arg(object value)
            {
                Args.Add(value);
                return ":p" + (Args.Count - 1);
            }

            /// <summary>
            /// Values are converted to long, so enums bind as their integer values. An empty
            /// sequence gives "()", so callers check for empty first.
            /// </summary>
            public string In<T>(IEnumerable<T> values)
            {
                List<string> ps = new List<string>();
                foreach (T v in values)
                {
                    ps.Add(Arg(Convert.ToInt64(v)));
                }
                return "(" + string.Join(", ", ps.ToArray()) + ")";
            }
        }

        // Conditions on the process itself: its business (0 free flows only, 1 or less any) and definition, subject, states,
        // start time, department business category, importance and the extra SQL a page gives (on p and bs).
        private static void ProcConditions(ProcFilter f, long bizOID, long bizDefOID, string subject, ProcessState[] procStates, DateTime startLeft,
            DateTime startRight, BusinessCharacter[] characters, long deptCatalogOID, WorkImportance? importance, string filterSql)
        {
            if (bizOID == 0)
            {
                // Only a null definition counts as a free flow here, not a 0.
                f.Where.Add("p.definitionoid is null");
            }
            else if (bizOID > 1)
            {
                // bs is the business joined in QueryProcOIDs. Processes with no matching business
                // have a null bs and fail this condition.
                f.Where.Add("bs.oid = " + f.Arg(bizOID));
            }
            if (bizDefOID > 0)
            {
                f.Where.Add("p.definitionoid = " + f.Arg(bizDefOID));
            }
            if (!string.IsNullOrEmpty(subject))
            {
                // The subject may match anywhere. % and _ in it keep their like meaning.
                f.Where.Add("p.subject like " + f.Arg("%" + subject + "%"));
            }
            // With no states given, only states 2, 4, 10 and 14 are listed, the ones
            // GetProcStateString names. Other states, such as 20, never appear.
            f.Where.Add(procStates == null || procStates.Length == 0 ? "p.state in (2, 4, 10, 14)" : "p.state in " + f.In(procStates));
            // DateTime.MinValue leaves a bound open. Both bounds are inclusive.
            if (startLeft != DateTime.MinValue)
            {
                f.Where.Add("p.starttime >= " + f.Arg(startLeft));
            }
            if (startRight != DateTime.MinValue)
            {
                f.Where.Add("p.starttime <= " + f.Arg(startRight));
            }
            if (characters != null && characters.Length > 0)
            {
                f.Where.Add("p.bizcharacter in " + f.In(characters));
            }
            if (deptCatalogOID > 0)
            {
                f.Where.Add("p.deptcatalogoid = " + f.Arg(deptCatalogOID));
            }
            if (importance.HasValue)
            {
                f.Where.Add("p.importance = " + f.Arg((int)importance.Value));
            }
            if (!string.IsNullOrEmpty(filterSql))
            {
                f.Where.Add(filterSql);
            }
        }

        // Running-state flags of a business (ENG_BUSINESS.RUNSTFLAGS): the process has a running activity of one of these names.
        private static void RunningFlags(ProcFilter f, string[] actRunningStateFlags)
        {
            if (actRunningStateFlags == null || actRunningStateFlags.Length == 0)
            {
                return;
            }
            List<string> ps = new List<string>();
            foreach (string flag in actRunningStateFlags)
            {
                ps.Add(f.Arg(flag));
            }
            // Activity states 1 and 2 count as running. Each flag name is bound, not written into
            // the SQL.
            f.Where.Add("exists (select 1 from eng_activity fa where fa.processoid = p.oid and fa.state in (1, 2) and fa.activityname in (" + string.Join(", ", ps.ToArray()) + "))");
        }

        // Conditions on a work item a of the process: its states, arrival and leaving time, and (delaysOnly) that it
        // went past its step's time limit (to its leaving time, or to now while open in a running process).
        private static List<string> ItemConditions(ProcFilter f, AssignmentState[] assignStates, DateTime enterLeft, DateTime enterRight,
            DateTime leaveLeft, DateTime leaveRight, bool delaysOnly)
        {
            List<string> w = new List<string>();
            if (assignStates != null && assignStates.Length > 0)
            {
                w.Add("a.state in " + f.In(assignStates));
            }
            if (enterLeft != DateTime.MinValue) w.Add("a.entertime >= " + f.Arg(enterLeft));
            if (enterRight != DateTime.MinValue) w.Add("a.entertime <= " + f.Arg(enterRight));
            if (leaveLeft != DateTime.MinValue) w.Add("a.leavetime >= " + f.Arg(leaveLeft));
            if (leaveRight != DateTime.MinValue) w.Add("a.leavetime <= " + f.Arg(leaveRight));
            if (delaysOnly)
            {
                // Open items (states 1, 2, 3) are late only while the process runs (state 2) and
                // now is past the limit. Closed items are late when they left after it. A step
                // with no limit date is never late.
                w.Add("b.limitdate is not null and ((a.state in (1, 2, 3) and p.state = 2 and localtimestamp > b.limitdate) " +
                    "or (a.state not in (1, 2, 3) and a.leavetime > b.limitdate))");
            }
            return w;
        }

        private static string ItemExists(List<string> w)
        {
            // With no conditions this only asks that the process have some work item. The aliases
            // a and b match the ones ItemConditions uses.
            return "exists (select 1 from eng_assignment a inner join eng_activity b on a.activityoid = b.oid where b.processoid = p.oid" +
                (w.Count == 0 ? "" : " and " + string.Join(" and ", w.ToArray())) + ")";
        }

        // The OIDs of one page (or all) of the processes that meet the conditions, newest first; the page set is filled in.
        private long[] QueryProcOIDs(ProcFilter f)
        {
            // bs is the business with the highest OID that owns the definition or shares its name.
            // With the left join, a process with no such business is still listed.
            string from = " from eng_process p left join eng_business bs on bs.oid = (select max(bz.oid) from eng_business bz where bz.definitionoid = p.definitionoid " +
                "or bz.name = (select d.name from eng_businessdefinition d where d.oid = p.definitionoid)) where " + string.Join(" and ", f.Where.ToArray());
            ProcessPageSet ps = ProcessControllerPageSet;
            // The count is taken first so the page number can be held to the pages that exist.
            ps.TotalRecordCount = DbAccess.ScalarInt64("select count(*)" + from, f.Args.ToArray());
            // p.oid breaks ties in start time, so rows keep the same page between requests.
            string sql = "select p.oid" + from + " order by p.starttime desc, p.oid desc";
            if (ps.PageSize > 0)
            {
                // An out-of-range page is pulled back in, e.g. page 9 of 3 gives 3 and page 0
                // gives 1. With no rows it becomes page 1 and offset 0.
                ps.PageNumber = Math.Min(Math.Max(ps.PageNumber, 1), ps.PageCount);
                sql += string.Format(" limit {0} offset {1}", ps.PageSize, (ps.PageNumber - 1) * ps.PageSize);
            }
            else
            {
                ps.PageNumber = 1;
            }
            DataTable dt = DbAccess.Query(sql, f.Args.ToArray());
            long[] oids = new long[dt.Rows.Count];
            for (int i = 0; i < oids.Length; i++)
            {
                oids[i] = Convert.ToInt64(dt.Rows[i][0]);
            }
            return oids;
        }

        private ProcessList ToProcessList(long[] oids, bool withBizTableData, bool getCurrentPerformers, bool waitOrAcceptedOnly)
        {
            Process[] procs = getprocs(oids, withBizTableData, getCurrentPerformers, waitOrAcceptedOnly);
            // Null means one process could not be read, and Error already holds the reason.
            if (procs == null)
            {
                return null;
            }
            ProcessList list = new ProcessList();
            list.AddRange(procs);
            return list;
        }

        /// <summary>
        /// 用户（userOIDs，postOID 大于 0 时只算该岗位上的）参与的业务：用户在其中有符合工作项条件（状态、到达与离开时间、延迟）的工作，
        /// withConsigned 时也算委托给用户的人的工作；onlyMyStart 时只列用户发起的，onlyConsigned 时只列委托给用户办理的。
        /// 业务条件：bizOID（0 自由流程，1 或 -1 全部）、bizDefOID、主题、状态、发起时间、业务性质、部门业务分类、紧急程度、
        /// 运行状态（actRunningStateFlags：有所列名称的运行中的环节）及 filterSql（可用 p、bs 即业务与所属业务）。
        /// withBizTableData 时带上业务数据表的列，getCurrentPerformers 时带上当前处理人（waitOrAcceptedOnly 时不含挂起的）。
        /// 失败返回 null，原因在 Error 中
        /// </summary>
        public ProcessList GetProcessListByUser(long[] userOIDs, long postOID, string subject, ProcessState[] procStates, DateTime startLeft, DateTime startRight,
            BusinessCharacter[] characters, long deptCatalogOID, long bizOID, long bizDefOID, WorkImportance? importance, string impLevel,
            AssignmentState[] assignStates, DateTime enterLeft, DateTime enterRight, DateTime leaveLeft, DateTime leaveRight, bool delaysOnly,
            string[] actRunningStateFlags, bool withBizTableData, string filterSql, string orderBy, bool onlyMyStart, bool onlyConsigned,
            bool withConsigned, bool getCurrentPerformers, bool waitOrAcceptedOnly)
        {
            try
            {
                // An empty list is refused here rather than building "in ()".
                if (userOIDs == null || userOIDs.Length == 0)
                {
                    throw new Exception("没有指定用户。");
                }
                ProcFilter f = new ProcFilter();
                ProcConditions(f, bizOID, bizDefOID, subject, procStates, startLeft, startRight, characters, deptCatalogOID, importance, filterSql);
                RunningFlags(f, actRunningStateFlags);
                if (onlyMyStart)
                {
                    // Each In call binds its own copy of the user OIDs under fresh placeholders.
                    f.Where.Add("p.initiatoroid in " + f.In(userOIDs));
                }
                List<string> w = ItemConditions(f, assignStates, enterLeft, enterRight, leaveLeft, leaveRight, delaysOnly);
                if (postOID > 0)
                {
                    w.Add("a.postoid = " + f.Arg(postOID));
                }
                // These placeholders are bound once and used in both own and consigned.
                string users = f.In(userOIDs);
                string own = "a.performeroid in " + users;
                // A work item counts as consigned when its performer on that post had a
                // consignment in state 1 or 2 to one of the users, and the item's time overlaps
                // it. The item must have entered before the consignment ended (or now, if it has
                // not). It must also have left, or still be open, after the consignment was
                // confirmed (or created, when unconfirmed).
                string consigned = "exists (select 1 from frm_consignreg c where c.useroid = a.performeroid and c.userpostoid = a.postoid " +
                    "and c.replaceuseroid in " + users + " and c.state in (1, 2) and a.entertime <= coalesce(c.logoutdate, localtimestamp) " +
                    "and coalesce(a.leavetime, localtimestamp) >= coalesce(c.confirmdate, c.createdate))";
                // onlyConsigned wins over withConsigned.
                w.Add(onlyConsigned ? consigned : withConsigned ? "(" + own + " or " + consigned + ")" : own);
                // All item conditions sit in one exists, so they must hold for the same work item.
                f.Where.Add(ItemExists(w));
                return ToProcessList(QueryProcOIDs(f), withBizTableData, getCurrentPerformers, waitOrAcceptedOnly);
            }
            catch (Exception ex)
            {
                _error = ex.Message;
                return null;
            }
        }

        /// <summary>
        /// 业务的列表（业务条件见 GetProcessListByUser）；rootDeptOID 大于 0 时只列该部门（含下级）的人参与的（在其中有工作项，
        /// 或为发起人），并按工作项条件筛选。失败返回 null，原因在 Error 中
        /// </summary>
        public ProcessList getProcListByBiz(long bizOID, long bizDefOID, string subject, ProcessState[] procStates, DateTime startLeft, DateTime startRight,
            long deptCatalogOID, long rootDeptOID, WorkImportance? importance, string impLevel, AssignmentState[] assignStates,
            DateTime enterLeft, DateTime enterRight, DateTime leaveLeft, DateTime leaveRight, bool delaysOnly, string[] actRunningStateFlags,
            bool withBizTableData, string filterSql, string orderBy, bool getCurrentPerformers, bool waitOrAcceptedOnly)
        {
            try
            {
                ProcFilter f = new ProcFilter();
                ProcConditions(f, bizOID, bizDefOID, subject, procStates, startLeft, startRight, null, deptCatalogOID, importance, filterSql);
                RunningFlags(f, actRunningStateFlags);
                List<string> w = ItemConditions(f, assignStates, enterLeft, enterRight, leaveLeft, leaveRight, delaysOnly);
                // rootDeptOID 5000 is handled like 0: no department limit.
                if (rootDeptOID > 0 && rootDeptOID != 5000)
                {
                    string posts = "(select ap.oid from eng_actualpost ap where ap.departmentoid in (select oid from " +
                        PublicAssistant.GetDeptTreeDataSql(rootDeptOID, 2, true, false, false, false) + " dt))";
                    w.Add("a.postoid in " + posts);
                    // When the department is the only item condition, an initiator post in the
                    // department also qualifies. With other item conditions only work items count.
                    // w is cleared so the exists is not added twice.
                    if (w.Count == 1)
                    {
                        f.Where.Add("(" + ItemExists(w) + " or p.initiatorpostoid in " + posts + ")");
                        w.Clear();
                    }
                }
                if (w.Count > 0)
                {
                    f.Where.Add(ItemExists(w));
                }
                return ToProcessList(QueryProcOIDs(f), withBizTableData, getCurrentPerformers, waitOrAcceptedOnly);
            }
            catch (Exception ex)
            {
                _error = ex.Message;
                return null;
            }
        }

        /// <summary>
        /// 业务的个数（条件同 getProcListByBiz 的业务条件及部门）；失败返回 -1
        /// </summary>
        public long getprocCount(long bizOID, long bizDefOID, string subject, ProcessState[] procStates, DateTime startLeft, DateTime startRight,
            long deptCatalogOID, long rootDeptOID, WorkImportance? importance, string impLevel, AssignmentState[] assignStates, bool delaysOnly, string filterSql)
        {
            // A separate one-row page gets the total while reading at most one process, and it
            // leaves this instance's page set alone.
            HandlerBll counter = new HandlerBll(1, 1);
            if (counter.getProcListByBiz(bizOID, bizDefOID, subject, procStates, startLeft, startRight, deptCatalogOID, rootDeptOID, importance, impLevel,
                assignStates, DateTime.MinValue, DateTime.MinValue, DateTime.MinValue, DateTime.MinValue, delaysOnly, null, false, filterSql, null, false, false) == null)
            {
                _error = counter.Error;
                return -1;
            }
            // TotalRecordCount is taken before paging, so it is the full number.
            return counter.ProcessControllerPageSet.TotalRecordCount;
        }

        /// <summary>
        /// 读取各业务（见 getproc），withBizTableData 时带上其业务数据表（ENG_BUSINESS.BIZTBNAME）中本业务那一行的列；
        /// 有一个读取失败时返回 null，原因在 Error 中
        /// </summary>
        public Process[] getprocs(long[] procOIDs, bool withBizTableData, bool getCurrentPerformers, bool waitOrAcceptedOnly)
        {
            ProcessController pc = new ProcessController();
            Process[] procs = new Process[procOIDs.Length];
            try
            {
                for (int i = 0; i < procOIDs.Length; i++)
                {
                    // Business table columns are read by FillBizInfo, so false is passed here.
                    procs[i] = pc.GetProcess(procOIDs[i], false, getCurrentPerformers, waitOrAcceptedOnly);
                    if (procs[i] == null)
                    {
                        _error = pc.LastError;
                        return null;
                    }
                    FillBizInfo(procs[i], withBizTableData);
                }
                return procs;
            }
            catch (Exception ex)
            {
                _error = ex.Message;
                return null;
            }
        }

        // The business's own settings on a process: whether it is a customised business, and its data table's row.
        private static void FillBizInfo(Process p, bool withBizTableData)
        {
            // Free flows (BizOID 0 or less) have no business row, so these fields keep their
            // defaults.
            if (p.BizOID <= 0)
            {
                return;
            }
            DataTable bz = DbAccess.Query("select iscustbiz, biztbname, implevel from eng_business where oid = :p0", p.BizOID);
            if (bz.Rows.Count == 0)
            {
                return;
            }
            // A null iscustbiz counts as not customised.
            p.IsCustomizedBiz = bz.Rows[0]["iscustbiz"] != DBNull.Value && Convert.ToInt32(bz.Rows[0]["iscustbiz"]) == 1;
            p.ImpLevel = bz.Rows[0]["implevel"].ToString();
            string table = bz.Rows[0]["biztbname"].ToString().Trim();
            if (!withBizTableData || table == "")
            {
                return;
            }
            // Tables whose name starts with XBIZ_, in any case, take their columns from
            // eng_xbiztablecolumn and the others from eng_bizcolumn. Hidden columns are left out.
            DataTable cols = DbAccess.Query("select columnname from " + (table.ToUpper().StartsWith("XBIZ_") ? "eng_xbiztablecolumn" : "eng_bizcolumn") + " where lower(tablename) = lower(:p0) and coalesce(hidecol, 0) = 0 " +
                "order by orderid, columnname", table);
            if (cols.Rows.Count == 0)
            {
                return;
            }
            List<string> names = new List<string>();
            foreach (DataRow c in cols.Rows)
            {
                names.Add(c["columnname"].ToString());
            }
            // Only the row with the lowest oid for this process is read.
            DataTable row = DbAccess.Query("select " + string.Join(", ", names.ToArray()) + " from " + table + " where procoid = :p0 order by oid limit 1", p.Oid);
            foreach (string n in names)
            {
                p.BizTableColNames.Add(n);
                // Without a row every column gets DBNull, so names and values always have the same
                // count.
                p.BizTableColVals.Add(row.Rows.Count == 0 ? DBNull.Value : row.Rows[0][n]);
            }
        }
    }
}
