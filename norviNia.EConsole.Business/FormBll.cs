using System.Data;
using norviNia.Core.Database;

namespace norviNia.EConsole.Business
{
    /// <summary>
    /// 表单打印控制：待打印的业务（CON_PRINTCONTROL）及其打印日志（CON_PRINTLOG），按打印执行者所在部门（含下级）
    /// </summary>
    public class FormBll
    {
        private const string InDept = " and u.departmentoid in (select oid from dbo.pkg_con_common_msfungetdepttree(@p0, 2, 1))";

        /// <summary>待打印的业务实例；strWhere 为附加条件（CREATERTIME 等）</summary>
        public DataSet GetList(string strWhere, long depOid)
        {
            // The subquery alias lets strWhere use output names such as processsubject and
            // creatertime with a plain where.
            return Query("select * from (select c.oid, c.processoid, c.subject as processsubject, c.printeroid, u.name as printername, u.departmentoid, " +
                "c.printedcount, c.changedcount, c.creatertime, p.secrecylevel from con_printcontrol c left join eng_process p on p.oid = c.processoid " +
                "left join eng_user u on u.oid = c.printeroid where c.deleteflag = 0" + InDept + ") a", strWhere, depOid);
        }

        /// <summary>已打印的业务实例（表单数、默认打印人、其部门、打印次数）；strWhere 为附加条件</summary>
        public DataSet GetPrintLogList(string strWhere, long depOid)
        {
            // countno is the number of log rows for each control row. Only rows printed at least
            // once are listed.
            return Query("select * from (select c.oid, c.processoid, c.subject as processsubject, c.creatertime, c.printedcount, p.secrecylevel, " +
                "(select count(*) from con_printlog lg where lg.assignoid = c.oid) as countno, u.id, u.name as printusername, d.shortname " +
                "from con_printcontrol c left join eng_process p on p.oid = c.processoid left join eng_user u on u.oid = c.printeroid " +
                "left join eng_department d on d.oid = u.departmentoid where c.printedcount > 0" + InDept + ") a", strWhere, depOid);
        }

        private static DataSet Query(string sql, string strWhere, long depOid)
        {
            // A single where is appended outside the subquery, so strWhere must not begin with
            // "and".
            if (!string.IsNullOrEmpty(strWhere))
            {
                sql += " where " + strWhere;
            }
            DataSet ds = new DataSet();
            // depOid is the only parameter, bound to @p0. Copy gives a table that belongs to no
            // other DataSet, as Tables.Add requires. Newest rows come first, with oid breaking
            // ties.
            ds.Tables.Add(new DatabaseHelper().ExecuteDataTable(sql + " order by creatertime desc, oid desc", depOid).Copy());
            return ds;
        }
    }
}
