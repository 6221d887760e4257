using System;
using norviNia.Web.DataEntity;
using norviNia.Web.IDAL;

namespace norviNia.Web.OracleDAL
{
    /// <summary>
    /// 登录日志（CON_LOGINFO）
    /// </summary>
    public class LoginInfoDal : ILoginInfo
    {
        private string _lastError = "";

        public string GetLastError()
        {
            return _lastError;
        }

        public long AddLoginLog(LoginInfoData model)
        {
            try
            {
                long oid = DbAccess.NewOid("con_loginfo");
                // The oid is drawn before the insert so the same value can be written back to
                // model and returned. On failure -1 is returned, model.Oid is left as it was, and
                // the message is kept for GetLastError.
                DbAccess.Execute("insert into con_loginfo (oid, userid, logintime, success, ip, loginlocation, usertag, reson, serverip, memoinfo) " +
                    "values (:p0, :p1, :p2, :p3, :p4, :p5, :p6, :p7, :p8, :p9)",
                    oid, model.Userid, model.Logintime, model.Success, model.Ip, model.Loginlocation, model.Usertag, model.Reson, model.Serverip, model.MemoInfo);
                model.Oid = oid;
                return oid;
            }
            catch (Exception ex)
            {
                _lastError = ex.Message;
                return -1;
            }
        }

        public int UpdateLoginLog(long loginLogOid)
        {
            try
            {
                // Returns the number of rows changed, so 0 means no login record has that oid. The
                // logoff time is this server's local clock.
                return DbAccess.Execute("update con_loginfo set logofftime = :p0 where oid = :p1", DateTime.Now, loginLogOid);
            }
            catch (Exception ex)
            {
                _lastError = ex.Message;
                return -1;
            }
        }
    }
}
