using System;
using System.Collections.Generic;
using System.Data;
using norviNia.Core.Meta;
using norviNia.Web.Common.SysBizInfo;
using norviNia.Web.OracleDAL;

namespace norviNia.Web.Business.CurWork
{
    public partial class CurWorkBll
    {
        private bool _enablePaging;
        /// <summary>
        /// Defaults are page 1 of 15 rows. Paging stays off until EnablePaging is set.
        /// </summary>
        private long _pageNumber = 1;
        private long _pageSize = 15;
        private long _pageCount;
        private long _totalRecordCount;

        /// <summary>列表分页：为 false 时取出全部行</summary>
        public bool EnablePaging
        {
            set { _enablePaging = value; }
        }

        /// <summary>要取的页（取出后为实际取出的页，在 1 到最后一页之间）</summary>
        public long PageNumber
        {
            get { return _pageNumber; }
            set { _pageNumber = value; }
        }

        public long PageSize
        {
            set { _pageSize = value; }
        }

        public long PageCount
        {
            get { return _pageCount; }
        }

        public long TotalRecordCount
        {
            get { return _totalRecordCount; }
        }

        /// <summary>
        /// :p1 is the assignment state. QueryWork adds :p0 for the performer. bizoid is the largest
        /// matching business oid, or 0. rejectreason comes from items sent on from this one that
        /// are now in state 15.
        /// </summary>
        private const string WorkSql =
            "select a.oid as assignoid, a.state, a.entertime, a.accepttime, a.activityoid, a.performeroid, b.activityname, b.limitdate as activitylimitdate, " +
            "p.oid as processoid, p.subject, p.importance, p.limitdate as processlimitdate, coalesce(p.definitionoid, 0) as bizdefoid, p.secrecylevel, " +
            "p.bizcharacter, p.state as procstate, p.starttime, coalesce(ad.cannotreject, 0) as cannotreject, " +
            "coalesce((select max(bz.oid) from eng_business bz where bz.definitionoid = p.definitionoid " +
            "or bz.name = (select d.name from eng_businessdefinition d where d.oid = p.definitionoid)), 0) as bizoid, " +
            "(select cu.name from eng_user cu where cu.oid = a.consigneroid) as consigner, " +
            "(select max(t.rejectreason) from eng_assignlog l inner join eng_assignment t on l.assignoid = t.oid where l.fromassignoid = a.oid and t.state = 15) as rejectreason " +
            "from eng_assignment a inner join eng_activity b on a.activityoid = b.oid inner join eng_process p on b.processoid = p.oid " +
            "left join eng_activitydefinition ad on ad.bizdefoid = p.definitionoid and ad.activityid = b.activityid " +
            "where p.state in (2, 4) and b.state = 2 and a.state = :p1";

        // The user's work items in the given state, or (consigned) those of them delegated to the user (ENG_ASSIGNMENT.CONSIGNEROID);
        // filtered by subject and importance, one page of them ordered by arrival.
        private DataTable QueryWork(long userOID, bool consigned, AssignmentState state, string subject, WorkImportance? importance, BusinessCharacter[] characters = null)
        {
            // The list position is the placeholder number: userOID is :p0 and state is :p1. Each
            // later filter uses :p{args.Count - 1} right after it adds its value.
            List<object> args = new List<object> { userOID, (int)state };
            string sql = WorkSql + " and a.performeroid = :p0" + (consigned ? " and a.consigneroid > 0" : "");
            if (!string.IsNullOrEmpty(subject))
            {
                // The subject matches anywhere in the text. % or _ typed by the user also act as
                // wildcards.
                args.Add("%" + subject + "%");
                sql += " and p.subject like :p" + (args.Count - 1);
            }
            if (importance.HasValue)
            {
                args.Add((int)importance.Value);
                sql += " and p.importance = :p" + (args.Count - 1);
            }
            if (characters != null && characters.Length > 0)
            {
                // The whole int[] is one parameter, matched with any().
                args.Add(Array.ConvertAll(characters, c => (int)c));
                sql += " and p.businesscharacter = any(:p" + (args.Count - 1) + ")";
            }
            // The count is taken before ordering and limit, so it covers every page.
            _totalRecordCount = DbAccess.ScalarInt64("select count(*) from (" + sql + ") t", args.ToArray());
            // oid desc breaks ties in arrival time so rows do not shift between pages.
            sql += " order by a.entertime desc, a.oid desc";
            if (_enablePaging && _pageSize > 0)
            {
                // 31 rows at 15 per page give (31 + 14) / 15 = 3 pages, and 0 rows give 1. A
                // requested page 5 becomes 3 (offset 30), and 0 becomes 1.
                _pageCount = Math.Max(1, (_totalRecordCount + _pageSize - 1) / _pageSize);
                _pageNumber = Math.Min(Math.Max(_pageNumber, 1), _pageCount);
                sql += string.Format(" limit {0} offset {1}", _pageSize, (_pageNumber - 1) * _pageSize);
            }
            else
            {
                // With paging off or a size of 0 or less, every row is returned as page 1 of 1.
                _pageCount = 1;
                _pageNumber = 1;
            }
            return DbAccess.Query(sql, args.ToArray());
        }

        // The list a page binds: the columns its grid and row handlers read.
        private DataTable ToWorkList(DataTable src, bool withSenders)
        {
            // Pages bind these column names, so they must not be renamed.
            DataTable dt = new DataTable();
            dt.Columns.Add("AssignOID", typeof(long));
            dt.Columns.Add("ProcessOID", typeof(long));
            dt.Columns.Add("ActivityOID", typeof(long));
            dt.Columns.Add("BizDefOID", typeof(long));
            dt.Columns.Add("BizOID", typeof(long));
            dt.Columns.Add("Subject", typeof(string));
            dt.Columns.Add("ActivityName", typeof(string));
            dt.Columns.Add("Importance", typeof(int));
            dt.Columns.Add("IsProcessDelayed", typeof(bool));
            dt.Columns.Add("ProcessLimitDate", typeof(object));
            dt.Columns.Add("ActivityLimitDate", typeof(object));
            dt.Columns.Add("LimitDays", typeof(string));
            dt.Columns.Add("EnterTime", typeof(DateTime));
            dt.Columns.Add("AcceptTime", typeof(object));
            dt.Columns.Add("RejectReason", typeof(string));
            dt.Columns.Add("BackReason", typeof(string));
            dt.Columns.Add("ProcessStartTime", typeof(DateTime));
            dt.Columns.Add("SecrecyLevel", typeof(string));
            dt.Columns.Add("BizCharacter", typeof(string));
            dt.Columns.Add("TagUser", typeof(string));
            dt.Columns.Add("SuspendString", typeof(string));
            dt.Columns.Add("ErrorMsg", typeof(string));
            dt.Columns.Add("Consigner", typeof(string));
            dt.Columns.Add("ReAssigner", typeof(string));
            dt.Columns.Add("FromUser", typeof(string));
            dt.Columns.Add("State", typeof(string));
            dt.Columns.Add("RejectLinkDisplay", typeof(string));
            dt.Columns.Add("FromUserNames", typeof(List<string>));
            dt.Columns.Add("FromUserDepts", typeof(List<string>));
            dt.Columns.Add("FromUserOpinions", typeof(List<string>));
            dt.Columns.Add("FromUserConsignerNames", typeof(List<string>));
            foreach (DataRow r in src.Rows)
            {
                DataRow n = dt.NewRow();
                n["AssignOID"] = r["assignoid"];
                n["ProcessOID"] = r["processoid"];
                n["ActivityOID"] = r["activityoid"];
                // WorkSql coalesces bizdefoid and bizoid to 0, so they are never null here.
                n["BizDefOID"] = Convert.ToInt64(r["bizdefoid"]);
                n["BizOID"] = Convert.ToInt64(r["bizoid"]);
                n["Subject"] = r["subject"];
                n["ActivityName"] = r["activityname"];
                n["Importance"] = r["importance"] == DBNull.Value ? 0 : Convert.ToInt32(r["importance"]);
                // Compares the web server's clock with the process limit. No limit means not
                // delayed.
                n["IsProcessDelayed"] = r["processlimitdate"] != DBNull.Value && DateTime.Now > Convert.ToDateTime(r["processlimitdate"]);
                n["ProcessLimitDate"] = r["processlimitdate"];
                n["ActivityLimitDate"] = r["activitylimitdate"];
                n["LimitDays"] = r["activitylimitdate"] == DBNull.Value ? "" : Convert.ToDateTime(r["activitylimitdate"]).ToString(SysBizString.Instance.TimeLimitUIFormat);
                n["EnterTime"] = r["entertime"];
                n["AcceptTime"] = r["accepttime"];
                n["RejectReason"] = r["rejectreason"] == DBNull.Value ? "" : "被拒签：" + r["rejectreason"];
                n["BackReason"] = "";
                n["ProcessStartTime"] = r["starttime"];
                // Any non-zero secrecy level is shown as "密".
                n["SecrecyLevel"] = r["secrecylevel"] == DBNull.Value || Convert.ToInt32(r["secrecylevel"]) == 0 ? "" : "密";
                n["BizCharacter"] = "";
                n["TagUser"] = "";
                n["SuspendString"] = Convert.ToInt32(r["procstate"]) == (int)ProcessState.Suspended ? "业务已暂停" : "";
                n["ErrorMsg"] = "";
                n["Consigner"] = r["consigner"] == DBNull.Value ? "" : "受[" + r["consigner"] + "]委托";
                n["State"] = HandlerBll.GetAssignStateString2((AssignmentState)Convert.ToInt32(r["state"]));
                // CSS display values: the reject link is hidden when the activity cannot be
                // rejected.
                n["RejectLinkDisplay"] = Convert.ToInt32(r["cannotreject"]) == 1 ? "none" : "inline";
                List<string> names = new List<string>(), depts = new List<string>(), opinions = new List<string>(), consigners = new List<string>(), reassigners = new List<string>();
                if (withSenders)
                {
                    // Runs one more query per row. Senders come in oid order, and 已改派 senders go
                    // to ReAssigner instead of the sender lists.
                    foreach (DataRow f in DbAccess.Query("select f.state, f.signopinion, u.name, d.shortname, cu.name as consigner from eng_assignlog l inner join eng_assignment f on l.fromassignoid = f.oid " +
                        "left join eng_user u on f.performeroid = u.oid left join eng_user cu on f.consigneroid = cu.oid left join eng_actualpost ap on f.postoid = ap.oid left join eng_department d on ap.departmentoid = d.oid " +
                        "where l.assignoid = :p0 order by f.oid", r["assignoid"]).Rows)
                    {
                        if (Convert.ToInt32(f["state"]) == (int)AssignmentState.已改派)
                        {
                            reassigners.Add(f["name"].ToString());
                            continue;
                        }
                        names.Add(f["name"].ToString());
                        depts.Add(f["shortname"].ToString());
                        opinions.Add(f["signopinion"].ToString());
                        consigners.Add(f["consigner"].ToString());
                    }
                }
                n["FromUserNames"] = names;
                n["FromUserDepts"] = depts;
                n["FromUserOpinions"] = opinions;
                n["FromUserConsignerNames"] = consigners;
                // FromUser is comma-separated; ReAssigner has one name per line.
                n["FromUser"] = string.Join(",", names.ToArray());
                n["ReAssigner"] = string.Join("\r\n", reassigners.ToArray());
                dt.Rows.Add(n);
            }
            return dt;
        }

        private DataTable WorkList(long userOID, bool consigned, AssignmentState state, string subject, WorkImportance? importance, bool withSenders, BusinessCharacter[] characters = null)
        {
            try
            {
                // Any failure returns null, with the reason in _errMsg.
                return ToWorkList(QueryWork(userOID, consigned, state, subject, importance, characters), withSenders);
            }
            catch (Exception ex)
            {
                _errMsg = ex.Message;
                return null;
            }
        }

        /// <summary>
        /// 用户的草稿（拟办的工作）；失败返回 null，原因在 ErrMsg 中
        /// </summary>
        public DataTable GetDraftList(long UserOID, string Subject, BusinessCharacter[] characters, WorkImportance? importance, string orderBy)
        {
            return WorkList(UserOID, false, AssignmentState.拟办, Subject, importance, false, characters);
        }

        /// <summary>
        /// 用户待签收的工作（consigned 时为其中受委托的）；失败返回 null，原因在 ErrMsg 中
        /// </summary>
        public DataTable GetWaitWorkList(long UserOID, bool consigned, string Subject, BusinessCharacter[] characters, WorkImportance? importance, string orderBy)
        {
            return WorkList(UserOID, consigned, AssignmentState.未签收, Subject, importance, true);
        }

        /// <summary>
        /// 用户在办（已签收未提交）的工作（consigned 时为其中受委托的）；失败返回 null，原因在 ErrMsg 中
        /// </summary>
        public DataTable GetAcceptWork(long UserOID, bool consigned, string Subject, BusinessCharacter[] characters, WorkImportance? importance, string orderBy)
        {
            return WorkList(UserOID, consigned, AssignmentState.签收未办, Subject, importance, true);
        }

        /// <summary>删除草稿</summary>
        public bool DeleteDraft(long AssignOID)
        {
            HandlerBll hb = new HandlerBll();
            if (!hb.DeleteDraft(AssignOID))
            {
                // The reason comes from HandlerBll.Error.
                _errMsg = hb.Error;
                return false;
            }
            return true;
        }
    }
}
