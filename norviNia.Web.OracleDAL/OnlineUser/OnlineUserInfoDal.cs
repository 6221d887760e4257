using System;
using System.Data;
using norviNia.Web.DataEntity.OnlineUser;
using norviNia.Web.IDAL.OnlineUser;

namespace norviNia.Web.OracleDAL.OnlineUser
{
    /// <summary>
    /// 在线用户（CON_ONLINEUSER）
    /// </summary>
    public class OnlineUserInfoDal : IOnlineUserInfo
    {
        /// <summary>
        /// The left join keeps every undeleted user of the department, with o.useroid null for
        /// users who are not online. So count(*) counts all users and count(o.useroid) counts only
        /// users with an online row. A user with several online rows adds one row per location to
        /// both counts.
        /// </summary>
        private const string DeptUsers = "from eng_user u left join con_onlineuser o on o.useroid = u.oid where u.departmentoid = :p0 and u.delflag = 0";

        private string _lastError = "";

        /// <summary>
        /// Returns 0 on success. On failure it returns -1 and keeps the message; lCount may already
        /// be set if only the second count fails.
        /// </summary>
        public int LoadOnlineUserCountByDep(long lDeptOID, ref int lCount, ref int lOnlCount)
        {
            try
            {
                lCount = (int)DbAccess.ScalarInt64("select count(*) " + DeptUsers, lDeptOID);
                lOnlCount = (int)DbAccess.ScalarInt64("select count(o.useroid) " + DeptUsers, lDeptOID);
                return 0;
            }
            catch (Exception ex)
            {
                _lastError = ex.Message;
                return -1;
            }
        }

        public DataTable LoadOnlineUserCountByDepForPage(long lDeptOID, ref int lCount, ref int lOnlCount, int pIndex, int pSize, ref int pCount, ref int totalCount)
        {
            LoadOnlineUserCountByDep(lDeptOID, ref lCount, ref lOnlCount);
            // The total is the online count, which matches the inner-join rows listed below.
            totalCount = lOnlCount;
            // Ceiling division: 25 rows at 10 per page gives 3 pages. A pSize of 0 or less gives 1
            // page.
            pCount = pSize > 0 ? (totalCount + pSize - 1) / pSize : 1;
            // The inner join lists only users with an online row. Pages start at 1, and a pIndex
            // of 0 or less reads page 1 (offset 0).
            return DbAccess.Query("select u.oid, u.id, u.name, o.oid as onlineoid, o.logintime, o.location, o.lastactivetime, o.ip, o.serverip " +
                DeptUsers.Replace("left join", "inner join") +
                " order by o.logintime desc, u.oid limit :p1 offset :p2", lDeptOID, pSize, Math.Max(pIndex - 1, 0) * pSize);
        }

        public int InsertOrUpdate(OnlineuserData entity)
        {
            try
            {
                // The update matches by useroid, and a row is inserted only when no row was
                // changed. A failed update returns -1, which is not 0, so the insert is skipped
                // and -1 is returned.
                int n = UpdateDetail(entity);
                if (n == 0)
                {
                    entity.Oid = DbAccess.NewOid("con_onlineuser");
                    n = DbAccess.Execute("insert into con_onlineuser (oid, useroid, logintime, location, lastactivetime, ip, incustombrowser, serverip, usertag, clientversion, forcequit, fromwan) " +
                        "values (:p0, :p1, :p2, :p3, :p4, :p5, :p6, :p7, :p8, :p9, :p10, :p11)",
                        entity.Oid, entity.Useroid, entity.Logintime, entity.Location, entity.Lastactivetime, entity.Ip, entity.Incustombrowse,
                        entity.Serverip, entity.Usertag, entity.Clientversion, entity.ForceQuit ? 1 : 0, entity.FromWan ? 1 : 0);
                }
                return n;
            }
            catch (Exception ex)
            {
                _lastError = ex.Message;
                return -1;
            }
        }

        public int UpdateDetail(OnlineuserData model)
        {
            try
            {
                // Every online row of the user is updated. logintime, usertag and the other
                // insert-only columns keep their values.
                return DbAccess.Execute("update con_onlineuser set lastactivetime = :p0, location = :p1, ip = :p2, serverip = :p3 where useroid = :p4",
                    model.Lastactivetime, model.Location, model.Ip, model.Serverip, model.Useroid);
            }
            catch (Exception ex)
            {
                _lastError = ex.Message;
                return -1;
            }
        }

        public int DeleteOnLineUser(long userOid)
        {
            try
            {
                return DbAccess.Execute("delete from con_onlineuser where useroid = :p0", userOid);
            }
            catch (Exception ex)
            {
                _lastError = ex.Message;
                return -1;
            }
        }

        public int DeleteDetail(long UserOID, string aLocation)
        {
            try
            {
                // Only the row for that location is removed; DeleteOnLineUser removes all of the
                // user's rows.
                return DbAccess.Execute("delete from con_onlineuser where useroid = :p0 and location = :p1", UserOID, aLocation);
            }
            catch (Exception ex)
            {
                _lastError = ex.Message;
                return -1;
            }
        }

        public int GetOnLineUserCount()
        {
            // distinct counts a user online from several locations once. Errors are not caught
            // here and reach the caller.
            return (int)DbAccess.ScalarInt64("select count(distinct useroid) from con_onlineuser");
        }

        public string GetLastError()
        {
            return _lastError;
        }
    }
}
