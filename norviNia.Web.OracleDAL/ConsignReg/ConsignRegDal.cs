using System;
using System.Data;
using norviNia.Web.DataEntity.ConsignReg;
using norviNia.Web.IDAL.ConsignReg;

namespace norviNia.Web.OracleDAL.ConsignReg
{
    /// <summary>
    /// 工作委托（FRM_CONSIGNREG）。STATE：0 已申请，1 已确认（委托中），2 已注销，3 被拒绝
    /// </summary>
    public class ConsignRegDal : IConsignReg
    {
        /// <summary>
        /// Left joins keep a registration even when its user or post row is missing; the cn* name
        /// columns then come back null.
        /// </summary>
        private const string Select = "select c.*, u.name as cnusername, ap.name as cnuserpostname, " +
            "r.name as cnreplacename, rp.name as cnreplacepostname from frm_consignreg c " +
            "left join eng_user u on c.useroid = u.oid left join eng_actualpost ap on c.userpostoid = ap.oid " +
            "left join eng_user r on c.replaceuseroid = r.oid left join eng_actualpost rp on c.replaceuserpostoid = rp.oid ";

        private string _lastError = "";

        /// <summary>
        /// Never throws: any database error becomes false, and the message is kept for GetLastErr.
        /// </summary>
        private bool Run(string sql, params object[] args)
        {
            try
            {
                DbAccess.Execute(sql, args);
                return true;
            }
            catch (Exception ex)
            {
                _lastError = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Returns null on failure and an empty table when nothing matches, so callers test both.
        /// </summary>
        private DataTable Get(string sql, params object[] args)
        {
            try
            {
                return DbAccess.Query(sql, args);
            }
            catch (Exception ex)
            {
                _lastError = ex.Message;
                return null;
            }
        }

        /// <summary>
        /// The where fragment may refer only to alias c, because the count query has no joins, and
        /// it must use :p0 for userOid. Pages start at 1 and curPage &lt;= 0 is read as 1. Example:
        /// 21 rows with pageSize 10 gives pageCount 3, and page 3 has offset 20.
        /// </summary>
        private DataTable GetPage(string where, long userOid, int curPage, int pageSize, ref int pageCount, ref int totalCount)
        {
            try
            {
                totalCount = (int)DbAccess.ScalarInt64("select count(*) from frm_consignreg c " + where, userOid);
                pageCount = pageSize > 0 ? (totalCount + pageSize - 1) / pageSize : 1;
                // The oid tiebreak keeps the page order stable when logoutdate values are equal.
                return DbAccess.Query(Select + where + " order by c.logoutdate desc, c.oid desc limit :p1 offset :p2",
                    userOid, pageSize, Math.Max(curPage - 1, 0) * pageSize);
            }
            catch (Exception ex)
            {
                _lastError = ex.Message;
                return null;
            }
        }

        /// <summary>
        /// DateTime.MinValue means "no date" and is written as SQL NULL. GetConsignStructInfo reads
        /// NULL back as MinValue.
        /// </summary>
        private static object Date(DateTime d)
        {
            return d == DateTime.MinValue ? (object)null : d;
        }

        public override bool InserNewRecord(ConsignRegInfo _ConsingnRegInfo)
        {
            ConsignRegInfo c = _ConsingnRegInfo;
            // The new key is set on the caller's object before the insert runs, so it is set even
            // when the insert fails.
            c.Oid = DbAccess.NewOid("frm_consignreg");
            // An unset Createdate takes the database's local time. IsSendSMS is stored as 1 or 0.
            return Run("insert into frm_consignreg (oid, useroid, userpostoid, createdate, replaceuseroid, replaceuserpostoid, reason, state, updatestate, issendsms) " +
                "values (:p0, :p1, :p2, coalesce(:p3, localtimestamp), :p4, :p5, :p6, :p7, :p8, :p9)",
                c.Oid, c.Useroid, c.Userpostoid, Date(c.Createdate), c.Replaceuseroid, c.Replaceuserpostoid, c.Reason, c.State, c.Updatestate, c.IsSendSMS ? 1 : 0);
        }

        public override bool UpdateRecord(ConsignRegInfo _ConsingnRegInfo)
        {
            ConsignRegInfo c = _ConsingnRegInfo;
            // The owner, owner post, creation date and the assess and logout fields are left as
            // they are.
            return Run("update frm_consignreg set replaceuseroid = :p0, replaceuserpostoid = :p1, reason = :p2, state = :p3, updatestate = :p4, issendsms = :p5 where oid = :p6",
                c.Replaceuseroid, c.Replaceuserpostoid, c.Reason, c.State, c.Updatestate, c.IsSendSMS ? 1 : 0, c.Oid);
        }

        /// <summary>用户岗位当前的委托：{ 代理人OID, 代理人姓名, 状态 }；没有时返回 null</summary>
        public override object[] GetReplaceUserInfo(ConsignRegInfo _ConsingnRegInfo)
        {
            // Only applied (0) or confirmed (1) records count. When there are several, the highest
            // oid wins. Null values come back as empty strings.
            DataTable dt = Get(Select + "where c.useroid = :p0 and c.userpostoid = :p1 and c.state in (0, 1) order by c.oid desc",
                _ConsingnRegInfo.Useroid, _ConsingnRegInfo.Userpostoid);
            if (dt == null || dt.Rows.Count == 0)
            {
                return null;
            }
            DataRow row = dt.Rows[0];
            return new object[] { row["replaceuseroid"].ToString(), row["cnreplacename"].ToString(), row["state"].ToString() };
        }

        /// <summary>注销委托：状态改为给定值，记下注销时间</summary>
        public override bool LogOutRecord(ConsignRegInfo _ConsingnRegInfo)
        {
            // The caller chooses the state. The logout time is always the database time.
            return Run("update frm_consignreg set state = :p0, logoutdate = localtimestamp where oid = :p1", _ConsingnRegInfo.State, _ConsingnRegInfo.Oid);
        }

        /// <summary>代理人确认（或拒绝）委托：状态改为给定值，记下确认人、意见和时间；确认时委托岗位上待签收（UPDATESTATE 含 1）、
        /// 在办（含 2）的工作交给代理人，委托人记为其委托人</summary>
        public override bool ConfirmRecord(ConsignRegInfo _ConsingnRegInfo)
        {
            ConsignRegInfo c = _ConsingnRegInfo;
            // The registration must be written first: the second statement moves work only when
            // the stored state is now 1, so a refusal moves nothing. If the first statement fails,
            // && skips the second. UPDATESTATE is a bit mask over assignment states 1 and 2: 3
            // moves both, 2 moves only in-progress work (2 & 2 <> 0).
            return Run("update frm_consignreg set state = :p0, assessor = :p1, assessoridea = :p2, assessdate = localtimestamp, confirmdate = localtimestamp where oid = :p3",
                c.State, c.Assessor, c.Assessoridea, c.Oid)
                && Run("update eng_assignment a set performeroid = c.replaceuseroid, consigneroid = c.useroid, consignerpostoid = c.userpostoid from frm_consignreg c " +
                "where c.oid = :p0 and c.state = 1 and a.performeroid = c.useroid and a.postoid = c.userpostoid and a.state in (1, 2) and (c.updatestate & a.state) <> 0", c.Oid);
        }

        public override bool ConsignDelete(ConsignRegInfo _ConsingnRegInfo)
        {
            return Run("delete from frm_consignreg where oid = :p0", _ConsingnRegInfo.Oid);
        }

        /// <summary>用户处于给定状态的委托</summary>
        public override DataTable GetRefuseInfo(ConsignRegInfo _ConsingnRegInfo)
        {
            // Returns records in whatever state the caller passes, not only refused ones.
            return Get(Select + "where c.useroid = :p0 and c.state = :p1 order by c.createdate desc, c.oid desc", _ConsingnRegInfo.Useroid, _ConsingnRegInfo.State);
        }

        public override DataTable GetOldConsignInfoByUserOID(long vUserOID, int vCurPage, int vPageSize, ref int vPageCount, ref int vTotalCount)
        {
            // History of cancelled (2) registrations where the user is the consignor.
            return GetPage("where c.useroid = :p0 and c.state = 2", vUserOID, vCurPage, vPageSize, ref vPageCount, ref vTotalCount);
        }

        public override DataTable GetOldReplaceConsignInfoByUserOID(long vUserOID, int vCurPage, int vPageSize, ref int vPageCount, ref int vTotalCount)
        {
            // History of cancelled (2) registrations where the user is the agent.
            return GetPage("where c.replaceuseroid = :p0 and c.state = 2", vUserOID, vCurPage, vPageSize, ref vPageCount, ref vTotalCount);
        }

        public override DataTable GetIssueConsignInfo()
        {
            // All confirmed registrations, grouped by consignor.
            return Get(Select + "where c.state = 1 order by c.useroid, c.oid");
        }

        /// <summary>等待代理人确认的委托</summary>
        public override DataTable GetWaitAffirm(ConsignRegInfo _ConsingnRegInfo)
        {
            return Get(Select + "where c.replaceuseroid = :p0 and c.state = 0 order by c.createdate, c.oid", _ConsingnRegInfo.Replaceuseroid);
        }

        /// <summary>用户委托过的代理人（USERSID, USERSNAME）</summary>
        public override DataTable GetAllReplaceUserInfo(ConsignRegInfo _ConsingnRegInfo)
        {
            // distinct lists an agent once however many registrations name them. Agents with no
            // user row are dropped.
            return Get("select distinct r.oid as usersid, r.name as usersname from frm_consignreg c inner join eng_user r on c.replaceuseroid = r.oid " +
                "where c.useroid = :p0 order by r.name", _ConsingnRegInfo.Useroid);
        }

        public override ConsignRegInfo GetConsignStructInfo(ConsignRegInfo _ConsingnRegInfo)
        {
            DataTable dt = Get("select * from frm_consignreg where oid = :p0", _ConsingnRegInfo.Oid);
            if (dt == null || dt.Rows.Count == 0)
            {
                return null;
            }
            DataRow row = dt.Rows[0];
            ConsignRegInfo c = new ConsignRegInfo();
            c.Oid = Convert.ToInt64(row["oid"]);
            c.Useroid = Convert.ToInt64(row["useroid"]);
            // Nullable columns map to 0 or MinValue. A null in oid, useroid, replaceuseroid,
            // state, updatestate or issendsms makes Convert throw, and that exception is not
            // caught here.
            c.Userpostoid = row["userpostoid"] == DBNull.Value ? 0 : Convert.ToInt64(row["userpostoid"]);
            c.Createdate = row["createdate"] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(row["createdate"]);
            c.Replaceuseroid = Convert.ToInt64(row["replaceuseroid"]);
            c.Replaceuserpostoid = row["replaceuserpostoid"] == DBNull.Value ? 0 : Convert.ToInt64(row["replaceuserpostoid"]);
            c.Reason = row["reason"].ToString();
            c.Assessor = row["assessor"] == DBNull.Value ? 0 : Convert.ToInt64(row["assessor"]);
            c.Assessoridea = row["assessoridea"].ToString();
            c.Assessdate = row["assessdate"] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(row["assessdate"]);
            c.State = Convert.ToInt32(row["state"]);
            c.Confirmdate = row["confirmdate"] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(row["confirmdate"]);
            c.Logoutdate = row["logoutdate"] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(row["logoutdate"]);
            c.Updatestate = Convert.ToInt32(row["updatestate"]);
            c.IsSendSMS = Convert.ToInt32(row["issendsms"]) != 0;
            return c;
        }

        /// <summary>代理人的委托（已注销的除外）</summary>
        public override DataTable GetConsignInfoByReplaceUserOID(ConsignRegInfo _ConsingnRegInfo)
        {
            // Refused (3) registrations are included.
            return Get(Select + "where c.replaceuseroid = :p0 and c.state <> 2 order by c.createdate desc, c.oid desc", _ConsingnRegInfo.Replaceuseroid);
        }

        /// <summary>委托记录是否属于给定的委托人</summary>
        public override bool IsTrueUser(ConsignRegInfo para_ConsingnRegInfo)
        {
            try
            {
                // False means either "not this user's record" or a query failure; GetLastErr tells
                // the two apart.
                return DbAccess.ScalarInt64("select count(*) from frm_consignreg where oid = :p0 and useroid = :p1", para_ConsingnRegInfo.Oid, para_ConsingnRegInfo.Useroid) > 0;
            }
            catch (Exception ex)
            {
                _lastError = ex.Message;
                return false;
            }
        }

        public override DataTable GetMutexPostInfo()
        {
            // Left joins keep a mutex pair whose post row is missing, with a null name.
            return Get("select m.postoid1, m.postoid2, a.name as postname1, b.name as postname2 from eng_mutexpost m " +
                "left join eng_actualpost a on m.postoid1 = a.oid left join eng_actualpost b on m.postoid2 = b.oid order by m.postoid1, m.postoid2");
        }

        public override string GetLastErr()
        {
            return _lastError;
        }
    }
}
