using System;
using System.Data;
using norviNia.Core;
using norviNia.EConsole.Entity;
using norviNia.Core.Database;
using norviNia.Web.OracleDAL;

namespace norviNia.EConsole.Business
{
    /// <summary>
    /// 表单打印申请（CON_PRINTREQUEST），按申请人所在部门（含下级）
    /// </summary>
    public class PrintrequestBll
    {
        /// <summary>
        /// Holds the message of the last failed Add; a later success does not clear it.
        /// </summary>
        private string _error = "";

        public string GetError()
        {
            return _error;
        }

        /// <summary>新增申请，返回其 OID；失败返回 -1</summary>
        public long Add(PrintrequestData model)
        {
            try
            {
                // Taken before the insert so the same OID can be returned.
                long oid = PublicAssistant.NewObjectID("CON_PRINTREQUEST");
                // processoid is looked up from the print control named by Printentityoid and is
                // stored null when there is none. New requests start in state 0.
                DbAccess.Execute("insert into con_printrequest (oid, processoid, printentityoid, requestuseroid, requestuserpostoid, requesttime, requestreason, operatoroid, memo, state) " +
                    "select :p0, (select processoid from con_printcontrol where oid = :p1), :p1, :p2, :p3, :p4, :p5, :p6, :p7, 0",
                    oid, model.Printentityoid, model.Requestuseroid, model.Requestuserpostoid, model.Requesttime, model.Requestreason, model.Operatoroid, model.Memo);
                return oid;
            }
            catch (Exception ex)
            {
                _error = ex.Message;
                return -1;
            }
        }

        /// <summary>申请列表；strWhere 为附加条件（REQUESTTIME 等）</summary>
        public DataSet GetList(string strWhere, long depOid)
        {
            string sql = "select * from (select r.*, coalesce(c.subject, p.subject) as processsubject, u.name as requestusername, u.departmentoid from con_printrequest r " +
                "left join con_printcontrol c on c.oid = r.printentityoid left join eng_process p on p.oid = r.processoid left join eng_user u on u.oid = r.requestuseroid) a " +
                "where a.departmentoid in (select oid from dbo.pkg_con_common_msfungetdepttree(@p0, 2, 1))";
            if (!string.IsNullOrEmpty(strWhere))
            {
                // Appended after and without brackets, so an or in strWhere needs its own
                // brackets.
                sql += " and " + strWhere;
            }
            DataSet ds = new DataSet();
            ds.Tables.Add(new DatabaseHelper().ExecuteDataTable(sql + " order by a.requesttime desc, a.oid desc", depOid).Copy());
            return ds;
        }
    }
}
