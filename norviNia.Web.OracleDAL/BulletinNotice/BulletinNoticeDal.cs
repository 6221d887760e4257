using System;
using System.Collections.Generic;
using System.Data;
using norviNia.Web.DataEntity.BulletinNotice;
using norviNia.Web.IDAL.BulletinNotice;

namespace norviNia.Web.OracleDAL.BulletinNotice
{
    /// <summary>
    /// 通知公告（FRM_ELECNOTICE：STATE 0 草稿，1 待发布，2 已发布；接收人及阅读记录 FRM_ELECINFOLOG；附件 FRM_PROCESSATTACH）
    /// </summary>
    public class BulletinNoticeDal : IBulletinNotice
    {
        private const string Received = "select n.oid, n.title, n.issuancedate, n.processoid, n.processstartdate, n.creatoroid, " +
            "coalesce(u.departmentoid, 0) as deptoid, l.readdate from frm_elecinfolog l inner join frm_elecnotice n on l.noticeoid = n.oid " +
            "left join eng_user u on n.creatoroid = u.oid where l.useroid = :p0 and n.state = 2";

        private string _lastError = "";

        public string LastError
        {
            get { return _lastError; }
        }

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

        // 标题与起止日期（含结束日当天）的检索条件，参数接在 args 之后
        private static string Filter(string dateColumn, string title, string startDate, string endDate, List<object> args)
        {
            string where = "";
            if (!string.IsNullOrEmpty(title))
            {
                where += " and n.title like :p" + args.Count;
                args.Add("%" + title + "%");
            }
            if (!string.IsNullOrEmpty(startDate))
            {
                where += " and " + dateColumn + " >= :p" + args.Count;
                args.Add(DateTime.Parse(startDate).Date);
            }
            if (!string.IsNullOrEmpty(endDate))
            {
                where += " and " + dateColumn + " < :p" + args.Count;
                args.Add(DateTime.Parse(endDate).Date.AddDays(1));
            }
            return where;
        }

        private DataTable Page(string sql, string orderBy, List<object> args, int curPage, int pageSize, ref int pageCount, ref int totalCount)
        {
            try
            {
                totalCount = (int)DbAccess.ScalarInt64("select count(*) from (" + sql + ") t", args.ToArray());
                pageCount = pageSize > 0 ? (totalCount + pageSize - 1) / pageSize : 1;
                args.Add(pageSize);
                args.Add(Math.Max(curPage - 1, 0) * pageSize);
                return DbAccess.Query(sql + " order by " + orderBy + " limit :p" + (args.Count - 2) + " offset :p" + (args.Count - 1), args.ToArray());
            }
            catch (Exception ex)
            {
                _lastError = ex.Message;
                return null;
            }
        }

        /// <summary>取公告并填入 model；公告不存在时返回 null</summary>
        public DataTable SearchNotice(long OID, BulletinNoticeData model)
        {
            try
            {
                DataTable dt = DbAccess.Query("select * from frm_elecnotice where oid = :p0", OID);
                if (dt.Rows.Count == 0)
                {
                    _lastError = string.Format("通知公告【{0}】不存在。", OID);
                    return null;
                }
                DataRow row = dt.Rows[0];
                model.OID = OID;
                model.Title = row["title"].ToString();
                model.Content = row["content"].ToString();
                model.CreatorOID = row["creatoroid"] == DBNull.Value ? 0 : Convert.ToInt64(row["creatoroid"]);
                model.CreateDate = row["createdate"] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(row["createdate"]);
                model.IsSuanceDate = row["issuancedate"] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(row["issuancedate"]);
                model.Readdep = row["readdep"].ToString();
                model.ReadPeople = row["readpeople"].ToString();
                model.State = Convert.ToInt32(row["state"]);
                model.IsSnddepartment = Convert.ToInt32(row["issnddepartment"]);
                model.AtachFlag = Convert.ToInt32(row["atachflag"]);
                model.SendDepOrPeople = Convert.ToInt32(row["senddeporpeople"]);
                model.ProcessOID = row["processoid"] == DBNull.Value ? 0 : Convert.ToInt64(row["processoid"]);
                model.ProcessStartDate = row["processstartdate"] == DBNull.Value ? (DateTime?)null : Convert.ToDateTime(row["processstartdate"]);
                return dt;
            }
            catch (Exception ex)
            {
                _lastError = ex.Message;
                return null;
            }
        }

        public bool InsertNoticeDraft(long ProcessOID, long CreatorOID, DateTime prostartdate)
        {
            try
            {
                return Run("insert into frm_elecnotice (oid, processoid, creatoroid, createdate, processstartdate, state) values (:p0, :p1, :p2, localtimestamp, :p3, 0)",
                    DbAccess.NewOid("frm_elecnotice"), ProcessOID, CreatorOID, prostartdate);
            }
            catch (Exception ex)
            {
                _lastError = ex.Message;
                return false;
            }
        }

        public bool UpdateNotice(BulletinNoticeData myNotice)
        {
            return Run("update frm_elecnotice set title = :p0, content = :p1, creatoroid = :p2, state = :p3, atachflag = :p4 where oid = :p5",
                myNotice.Title, myNotice.Content, myNotice.CreatorOID, myNotice.State, myNotice.AtachFlag, myNotice.OID);
        }

        public bool InsertAttachedFile(AttachInfo myAttach)
        {
            try
            {
                return Run("insert into frm_processattach (oid, processoid, title, fileext, classic) values (:p0, :p1, :p2, :p3, :p4)",
                    DbAccess.NewOid("frm_processattach"), myAttach.INFOID, myAttach.NAME, myAttach.FileExt, myAttach.CLASSIC);
            }
            catch (Exception ex)
            {
                _lastError = ex.Message;
                return false;
            }
        }

        /// <summary>用户（草稿人或指定的发布人）处于给定状态的公告，分页</summary>
        public DataTable GetNoIssueNotice(long In_UserOID, int In_State, string In_Title, string In_StartDate, string In_EndDate,
                                          int In_CurPage, int In_PageSize, ref int In_PageCount, ref int In_PageTotalCount)
        {
            List<object> args = new List<object>();
            args.Add(In_UserOID);
            args.Add(In_State);
            string sql = "select n.oid, n.title, n.createdate, n.issuancedate, n.processoid, n.processstartdate from frm_elecnotice n " +
                "where n.creatoroid = :p0 and n.state = :p1" + Filter("n.createdate", In_Title, In_StartDate, In_EndDate, args);
            return Page(sql, "createdate desc, oid desc", args, In_CurPage, In_PageSize, ref In_PageCount, ref In_PageTotalCount);
        }

        /// <summary>发布公告：记下接收范围，把范围内的用户登记为接收人（未阅）</summary>
        public bool IssueNotice(BulletinNoticeData model)
        {
            try
            {
                List<long> users = new List<long>();
                if (model.SendDepOrPeople == 1)
                {
                    users.AddRange(Oids(model.ReadPeople));
                }
                else
                {
                    List<long> deps = Oids(model.Readdep);
                    if (model.IsSnddepartment == 0)
                    {
                        foreach (DataRow row in DbAccess.Query("select distinct t.oid from eng_department d, dbo.pkg_con_common_msfungetdepttree(d.oid, 2, 0) t " +
                            "where d.oid = any(:p0)", deps.ToArray()).Rows)
                        {
                            deps.Add(Convert.ToInt64(row["oid"]));
                        }
                    }
                    foreach (DataRow row in DbAccess.Query("select distinct up.useroid from eng_userpost up inner join eng_actualpost ap on up.postoid = ap.oid and ap.isdeleted = 0 " +
                        "inner join eng_user u on up.useroid = u.oid and u.delflag = 0 where ap.departmentoid = any(:p0)", deps.ToArray()).Rows)
                    {
                        users.Add(Convert.ToInt64(row["useroid"]));
                    }
                }
                DbAccess.Execute("update frm_elecnotice set readdep = :p0, readpeople = :p1, senddeporpeople = :p2, issnddepartment = :p3, " +
                    "state = 2, issuancedate = localtimestamp where oid = :p4",
                    model.Readdep, model.ReadPeople, model.SendDepOrPeople, model.IsSnddepartment, model.OID);
                DbAccess.Execute("insert into frm_elecinfolog (noticeoid, useroid) select distinct :p0, x from unnest(:p1) x on conflict do nothing",
                    model.OID, users.ToArray());
                return true;
            }
            catch (Exception ex)
            {
                _lastError = ex.Message;
                return false;
            }
        }

        private static List<long> Oids(string list)
        {
            List<long> oids = new List<long>();
            foreach (string s in (list ?? "").Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                oids.Add(long.Parse(s.Trim()));
            }
            return oids;
        }

        public DataTable GetAttach(long OID)
        {
            try
            {
                return DbAccess.Query("select oid, title, title as name, fileext, processoid, classic from frm_processattach where processoid = :p0 order by oid", OID);
            }
            catch (Exception ex)
            {
                _lastError = ex.Message;
                return null;
            }
        }

        /// <summary>用户收到的公告，In_State "1" 未阅、"0" 已阅，分页</summary>
        public DataTable GetAllNotice(long In_UserOID, string In_State, string In_Title, string In_StartDate, string In_EndDate,
                                      int In_CurPage, int In_PageSize, ref int In_PageCount, ref int In_PageTotalCount)
        {
            List<object> args = new List<object>();
            args.Add(In_UserOID);
            string sql = Received + (In_State == "1" ? " and l.readdate is null" : " and l.readdate is not null") +
                Filter("n.issuancedate", In_Title, In_StartDate, In_EndDate, args);
            return Page(sql, "issuancedate desc, oid desc", args, In_CurPage, In_PageSize, ref In_PageCount, ref In_PageTotalCount);
        }

        private DataTable ReadList(BulletinNoticeData model, bool read, string title, string begTime, string endTime)
        {
            try
            {
                List<object> args = new List<object>();
                args.Add(model.UserOID);
                return DbAccess.Query(Received + (read ? " and l.readdate is not null" : " and l.readdate is null") +
                    Filter("n.issuancedate", title, begTime, endTime, args) + " order by n.issuancedate desc, n.oid desc", args.ToArray());
            }
            catch (Exception ex)
            {
                _lastError = ex.Message;
                return null;
            }
        }

        public DataTable GetAlreadyReadNotice(BulletinNoticeData model, string title, string begTime, string endTime)
        {
            return ReadList(model, true, title, begTime, endTime);
        }

        public DataTable GetNoReadNotice(BulletinNoticeData model, string title, string begTime, string endTime)
        {
            return ReadList(model, false, title, begTime, endTime);
        }

        /// <summary>记下用户阅读公告；返回公告的阅读人数，失败返回 0</summary>
        public int AddReadNoticeLog(BulletinNoticeData model)
        {
            try
            {
                DbAccess.Execute("insert into frm_elecinfolog (noticeoid, useroid, readdate) values (:p0, :p1, coalesce(:p2, localtimestamp)) " +
                    "on conflict (noticeoid, useroid) do update set readdate = excluded.readdate",
                    model.OID, model.UserOID, model.ReadDate == DateTime.MinValue ? (object)null : model.ReadDate);
                return (int)DbAccess.ScalarInt64("select count(*) from frm_elecinfolog where noticeoid = :p0 and readdate is not null", model.OID);
            }
            catch (Exception ex)
            {
                _lastError = ex.Message;
                return 0;
            }
        }

        public bool SetNoticeToRead(long oid, long userOid)
        {
            return Run("update frm_elecinfolog set readdate = localtimestamp where noticeoid = :p0 and useroid = :p1 and readdate is null", oid, userOid);
        }

        /// <summary>公告的接收人及其阅读时间（未阅为空）</summary>
        public DataTable GetReadNoticUser(long OID)
        {
            try
            {
                return DbAccess.Query("select l.useroid, u.name as username, u.departmentoid as deptoid, d.shortname as depname, l.readdate " +
                    "from frm_elecinfolog l left join eng_user u on l.useroid = u.oid left join eng_department d on u.departmentoid = d.oid " +
                    "where l.noticeoid = :p0 order by l.readdate nulls last, u.orderid, l.useroid", OID);
            }
            catch (Exception ex)
            {
                _lastError = ex.Message;
                return null;
            }
        }

        public DataTable GetReceiveNoticUser(long OID)
        {
            try
            {
                return DbAccess.Query("select useroid from frm_elecinfolog where noticeoid = :p0 order by useroid", OID);
            }
            catch (Exception ex)
            {
                _lastError = ex.Message;
                return null;
            }
        }
    }
}
