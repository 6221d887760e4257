using System;
using System.Data;
using norviNia.Web.IDAL.Console;

namespace norviNia.Web.OracleDAL.Console
{
    /// <summary>
    /// 公共信息：工作日（CON_WORKDATESETINFO）、名称查询、权限（CON_RIGHT, CON_POSTRIGHT）
    /// </summary>
    public class CommonInfoDal : ICommonInfo
    {
        private string _lastError = "";

        /// <summary>
        /// Codes: 0 normal working weekday, 1 weekend day off, 2 weekday set as a day off, 3
        /// weekend set as a working day, -1 error. With no setting row, only the day of the week
        /// decides. Only the date part is compared.
        /// </summary>
        public int IsWorkDay(DateTime CurDate)
        {
            try
            {
                bool weekend = CurDate.DayOfWeek == DayOfWeek.Saturday || CurDate.DayOfWeek == DayOfWeek.Sunday;
                object set = DbAccess.Scalar("select isworkdate from con_workdatesetinfo where workdate = :p0", CurDate.Date);
                if (set == null || set == DBNull.Value)
                {
                    return weekend ? 1 : 0;
                }
                if (Convert.ToInt32(set) == 1)
                {
                    return weekend ? 3 : 0;
                }
                return weekend ? 1 : 2;
            }
            catch (Exception ex)
            {
                _lastError = ex.Message;
                return -1;
            }
        }

        private bool Working(DateTime day)
        {
            int w = IsWorkDay(day);
            if (w < 0)
            {
                // Throws so that a loop stops at the first failed day instead of counting it as a
                // day off.
                throw new Exception(_lastError);
            }
            // Only codes 0 and 3 are working days.
            return w == 0 || w == 3;
        }

        public int GetAvailableDays(DateTime StartDate, DateTime EndDate)
        {
            try
            {
                int days = 0;
                // Both ends are counted, up to one year from StartDate. With no settings, Monday
                // to Friday of one week gives 5. An EndDate before StartDate gives 0.
                for (DateTime d = StartDate.Date; d <= EndDate.Date && d < StartDate.Date.AddYears(1); d = d.AddDays(1))
                {
                    if (Working(d)) days++;
                }
                return days;
            }
            catch (Exception ex)
            {
                _lastError = ex.Message;
                return -1;
            }
        }

        public string GetEndDay(DateTime StartDate, int DateCount)
        {
            DateTime d = StartDate.Date;
            int counted = 0;
            // StartDate itself is not counted. With no settings, a Friday start and DateCount 1
            // gives the next Monday. DateCount <= 0 returns StartDate. The search stops after one
            // year. Errors from Working are not caught here.
            while (counted < DateCount && d < StartDate.Date.AddYears(1))
            {
                d = d.AddDays(1);
                if (Working(d)) counted++;
            }
            return d.ToString("yyyy-MM-dd");
        }

        /// <summary>
        /// Returns "" when there is no row or the value is null.
        /// </summary>
        private static string Name(string sql, long oid)
        {
            object o = DbAccess.Scalar(sql, oid);
            return o == null || o == DBNull.Value ? "" : o.ToString();
        }

        public string GetCatalogName(long CatalogOID)
        {
            return Name("select shortname from eng_department where oid = :p0", CatalogOID);
        }

        public DataTable GetDicBindList(string tableName, string fieldS, string fieldV)
        {
            return DbAccess.Query(string.Format("select {0}, {1} from {2}", fieldS, fieldV, tableName));
        }

        public string GetCertificateName(long FormOID)
        {
            return Name("select name from eng_formdefinition where oid = :p0", FormOID);
        }

        public string GetFormName(long FormOID)
        {
            return Name("select name from eng_formdefinition where oid = :p0", FormOID);
        }

        public string GetBizNameByOID(long BizOID)
        {
            return Name("select name from eng_business where oid = :p0", BizOID);
        }

        public bool CheckRightByUserOId(long userOid, string RightName)
        {
            // True if any non-deleted post of the user holds the right with that name.
            return DbAccess.ScalarInt64("select count(*) from eng_userpost up inner join eng_actualpost ap on up.postoid = ap.oid and ap.isdeleted = 0 " +
                "inner join con_postright pr on pr.postoid = ap.oid inner join con_right r on pr.rightoid = r.oid " +
                "where up.useroid = :p0 and r.name = :p1", userOid, RightName) > 0;
        }

        public string GetLastError()
        {
            return _lastError;
        }
    }
}
