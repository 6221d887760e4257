using System;
using System.Data;
using norviNia.Core.Database;
using norviNia.Web.DataEntity.PersonalAssistant;
using norviNia.Web.IDAL.PersonalAssistant;

namespace norviNia.Web.OracleDAL.PersonalAssistant
{
    /// <summary>
    /// 个人备忘（FRM_MEMO）
    /// </summary>
    public class PersonalMemoDal : IPersonalMemo
    {
        private string _lastError = "";

        public int AddNewMemo(PersonalMemoData data)
        {
            try
            {
                // A create date left at DateTime.MinValue is replaced by now. Returns the rows
                // inserted, or -1 on error.
                return DbAccess.Execute("insert into frm_memo (useroid, title, createdate, content, eventdate, starttime, endtime, webremindflag, webreminddays) " +
                    "values (:p0, :p1, :p2, :p3, :p4, :p5, :p6, :p7, :p8)",
                    data.mUSEROID, data.mTITLE, data.mCREATEDATE == DateTime.MinValue ? DateTime.Now : data.mCREATEDATE, data.mCONTENT, data.mEVENTDATE, data.mSTARTTIME, data.mENDTIME, data.mWEBREMINDFLAG, data.mWEBREMINDDAYS);
            }
            catch (Exception ex)
            {
                _lastError = ex.Message;
                return -1;
            }
        }

        public DataTable GetUserMemoList(long userOid)
        {
            return GetUserMemoListForFilter(userOid, "");
        }

        /// <summary>filter：页面给出的 " and ..." 条件（按 PostgreSQL 模式改写）</summary>
        public DataTable GetUserMemoListForFilter(long userOid, string filter)
        {
            // The filter follows the useroid condition, so it must start with " and"; an empty
            // filter adds nothing.
            return DbAccess.Query("select * from frm_memo where useroid = :p0 " + DatabaseHelper.AdaptSql(filter) + " order by eventdate desc, starttime, oid", userOid);
        }

        public DataTable GetUserMemoListForPage(long userOid, int pIndex, string filter, int pSize, ref int pCount, ref int totalCount)
        {
            // Adapted once so the count and the page use the same condition.
            filter = DatabaseHelper.AdaptSql(filter);
            totalCount = (int)DbAccess.ScalarInt64("select count(*) from frm_memo where useroid = :p0 " + filter, userOid);
            pCount = pSize > 0 ? (totalCount + pSize - 1) / pSize : 1;
            // starttime and oid order memos of the same day, so rows do not move between pages.
            return DbAccess.Query("select * from frm_memo where useroid = :p0 " + filter + " order by eventdate desc, starttime, oid limit :p1 offset :p2",
                userOid, pSize, Math.Max(pIndex - 1, 0) * pSize);
        }

        public DataTable GetMemoByOId(long MemoOid)
        {
            return DbAccess.Query("select * from frm_memo where oid = :p0", MemoOid);
        }

        public int DeleteMemoByOid(long MemoOid)
        {
            try
            {
                return DbAccess.Execute("delete from frm_memo where oid = :p0", MemoOid);
            }
            catch (Exception ex)
            {
                _lastError = ex.Message;
                return -1;
            }
        }

        public int UpdateMemoByOId(PersonalMemoData data)
        {
            try
            {
                return DbAccess.Execute("update frm_memo set title = :p0, content = :p1, eventdate = :p2, starttime = :p3, endtime = :p4, " +
                    "webremindflag = :p5, webreminddays = :p6 where oid = :p7",
                    data.mTITLE, data.mCONTENT, data.mEVENTDATE, data.mSTARTTIME, data.mENDTIME, data.mWEBREMINDFLAG, data.mWEBREMINDDAYS, data.mOID);
            }
            catch (Exception ex)
            {
                _lastError = ex.Message;
                return -1;
            }
        }

        /// <summary>
        /// 登录时要提醒的备忘：设了网页提醒，从事件日前提醒天数的那天起，到事件结束时间为止；
        /// 只提醒一次（WEBREMINDFLAG = 10）的当天已提醒过（LASTREMINDTIME）则不再提醒
        /// </summary>
        public DataTable GetRemindMemoListOnLogin(long userOid)
        {
            // ':00' is appended to endtime before the cast, so endtime is hours and minutes:
            // '17:30' becomes 17:30:00. An event on day 10 with 3 remind days is shown from day 7.
            // A null lastremindtime makes the coalesce false, so a memo never reminded is kept.
            // The dates and times come from the database clock.
            return DbAccess.Query("select * from frm_memo where useroid = :p0 and webremindflag > 0 and webreminddays > 0 " +
                "and localtimestamp < eventdate::date + (endtime || ':00')::time and current_date >= eventdate::date - webreminddays " +
                "and not (webremindflag = 10 and coalesce(lastremindtime::date = current_date, false)) " +
                "order by eventdate, starttime, oid", userOid);
        }

        public string GetLastError()
        {
            return _lastError;
        }
    }
}
