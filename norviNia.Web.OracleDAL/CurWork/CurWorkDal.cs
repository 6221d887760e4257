using System;
using System.Data;
using norviNia.Web.DataEntity;
using norviNia.Web.IDAL.CurWork;
using norviNia.Web.OracleDAL.Console;

namespace norviNia.Web.OracleDAL.CurWork
{
    /// <summary>
    /// 工作处理中的记录：表单打印任务（CON_PRINTCONTROL，待打印的表单记录 ENG_ACTIVITYFORM）、常用意见、业务类型与工作性质、审批记录
    /// </summary>
    public class CurWorkDal : ICurWork
    {
        private string _lastError = "";

        public string LastError
        {
            get { return _lastError; }
        }

        public bool SetFormPrintTask(long PrinterOID, long ProcessOID, string Subject, long PrinterPostOID, long TopDeptOID)
        {
            try
            {
                // Arguments are not in signature order: PrinterOID binds to :p3 and TopDeptOID to
                // printertopoid. The time is the database's localtimestamp.
                DbAccess.Execute("insert into con_printcontrol (oid, processoid, subject, printeroid, printerpostoid, printertopoid, creatertime) " +
                    "values (:p0, :p1, :p2, :p3, :p4, :p5, localtimestamp)",
                    DbAccess.NewOid("con_printcontrol"), ProcessOID, Subject, PrinterOID, PrinterPostOID, TopDeptOID);
                return true;
            }
            catch (Exception ex)
            {
                _lastError = ex.Message;
                return false;
            }
        }

        public bool SetWorkForm(long ProcessOID, long FormOID, string Title)
        {
            try
            {
                // Upsert keyed on FormOID. Saving an existing form again resets printedflag to 0,
                // so it is pending printing again.
                DbAccess.Execute("insert into eng_activityform (oid, processoid, formtitle, printedflag) values (:p0, :p1, :p2, 0) " +
                    "on conflict (oid) do update set processoid = excluded.processoid, formtitle = excluded.formtitle, printedflag = 0",
                    FormOID, ProcessOID, Title);
                return true;
            }
            catch (Exception ex)
            {
                _lastError = ex.Message;
                return false;
            }
        }

        public DataTable GetUserOpinion(long UserOID)
        {
            return DbAccess.Query("select oid, officelanguage, sortid from frm_officelanguage where useroid = :p0 order by sortid, oid", UserOID);
        }

        /// <summary>业务类型：通知公告为“通知”，固定流程为其业务定义的名称，其余为“自由流程”</summary>
        public string GetWorkType(long ProcessOID)
        {
            // The notice check wins over the definition name. A process with no definition gives
            // '自由流程', and a missing process gives an empty string.
            object o = DbAccess.Scalar("select case when exists (select 1 from frm_elecnotice n where n.processoid = p.oid) then '通知' " +
                "else coalesce(d.name, '自由流程') end from eng_process p left join eng_businessdefinition d on p.definitionoid = d.oid where p.oid = :p0", ProcessOID);
            return o == null || o == DBNull.Value ? "" : o.ToString();
        }

        /// <summary>
        /// 由发起人所在部门与各环节办理岗位所在部门的关系定出工作性质：都在本部门为自助，都在上级为上报，
        /// 都在下级为领导交办（统计只分这四类：领导交办、上报、协作、自助），否则为协作
        /// </summary>
        public bool UpdateBizCharacter(long ProcessOID)
        {
            try
            {
                long initDep = DbAccess.ScalarInt64("select u.departmentoid from eng_process p inner join eng_user u on p.initiatoroid = u.oid where p.oid = :p0", ProcessOID);
                // The initiator's own department is excluded, so an empty result means every
                // assignment stayed in that department.
                DataTable deps = DbAccess.Query("select distinct ap.departmentoid from eng_assignment a inner join eng_activity b on a.activityoid = b.oid " +
                    "inner join eng_actualpost ap on a.postoid = ap.oid where b.processoid = :p0 and ap.departmentoid <> :p1", ProcessOID, initDep);
                DepDal dep = new DepDal();
                // Both flags start true and survive only if every other department passes its
                // JudgeInclude check.
                bool up = true, down = true;
                foreach (DataRow row in deps.Rows)
                {
                    long d = Convert.ToInt64(row["departmentoid"]);
                    up &= dep.JudgeInclude(d, initDep) == 1;
                    down &= dep.JudgeInclude(initDep, d) == 1;
                }
                // With no rows, up and down are still true, so the Count test must come first.
                // When both hold, ToSuperior wins because up is tested before down.
                BusinessCharacterInfo c = deps.Rows.Count == 0 ? BusinessCharacterInfo.WithinDept
                    : up ? BusinessCharacterInfo.ToSuperior : down ? BusinessCharacterInfo.FromSuperior : BusinessCharacterInfo.BetweenDepts;
                // Stored as the enum's integer, so renumbering BusinessCharacterInfo changes the
                // meaning of existing rows.
                DbAccess.Execute("update eng_process set bizcharacter = :p0 where oid = :p1", (int)c, ProcessOID);
                return true;
            }
            catch (Exception ex)
            {
                _lastError = ex.Message;
                return false;
            }
        }

        /// <summary>业务的审批记录：各环节的办理人、岗位、到达与离开时间，按时间先后</summary>
        public DataTable GetHistroyTraceList(long ProcessOID)
        {
            // waitingforreturn is 1 when an assignment forwarded from this one in the same
            // activity is still in state 1–3, otherwise null. consigner picks one name by max if
            // several consignments match. oid breaks ties on entertime.
            return DbAccess.Query("select a.oid as assignoid, b.oid as activityoid, b.activityname, a.performeroid, u.name as performername, " +
                "a.postoid, ap.name as postname, ap.departmentoid, d.shortname as depname, a.entertime, a.leavetime, a.state, a.signopinion as opinion, " +
                "b.state as actstate, b.limitdate, b.canceluseroid, a.delayreason, a.rejectreason, p.state as procstate, " +
                "(select max(1) from eng_assignlog l inner join eng_assignment t on l.assignoid = t.oid where l.fromassignoid = a.oid and t.activityoid = a.activityoid and t.state in (1, 2, 3)) as waitingforreturn, " +
                "(select max(cu.name) from frm_consignreg c inner join eng_user cu on c.useroid = cu.oid where c.replaceuseroid = a.performeroid and c.userpostoid = a.postoid) as consigner " +
                "from eng_assignment a inner join eng_activity b on a.activityoid = b.oid inner join eng_process p on b.processoid = p.oid left join eng_user u on a.performeroid = u.oid " +
                "left join eng_actualpost ap on a.postoid = ap.oid left join eng_department d on ap.departmentoid = d.oid " +
                "where b.processoid = :p0 order by a.entertime, a.oid", ProcessOID);
        }
    }
}
