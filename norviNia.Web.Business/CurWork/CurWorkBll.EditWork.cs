using System;
using System.Data;
using norviNia.Core.Meta.EAPI;
using norviNia.Core.Meta.Objects;
using norviNia.Web.DALFactory.CurWork;
using norviNia.Web.OracleDAL;

namespace norviNia.Web.Business.CurWork
{
    public partial class CurWorkBll
    {
        /// <summary>用户的常用意见（FRM_OFFICELANGUAGE：officelanguage 列）</summary>
        public static DataTable GetUserOpinion(long UserOID)
        {
            return CurWorkFactory.Create().GetUserOpinion(UserOID);
        }

        /// <summary>
        /// 业务的性质的名称：通知公告、仅作标记；其余（ENG_PROCESS.BIZCHARACTER 中统计用的工作性质，见 UpdateBizCharacter）为业务的类型
        /// （见 GetWorkType）
        /// </summary>
        public string GetBizCharacterByEnumValue(long ProcessOID, string character)
        {
            // The match is case-sensitive. Any other value, null included, falls through to
            // GetWorkType.
            switch (character)
            {
                case "Notice": return "通知公告";
                case "OnlyTag": return "仅作标记";
                default: return GetWorkType(ProcessOID);
            }
        }

        /// <summary>通知公告的业务结束：其公告（FRM_ELECNOTICE）以业务的主题与正文待 sendUserOID 发布，attachFlag 为 1 时带附件</summary>
        public bool UpdateNoticeDraft(WorkItem wi, string content, long sendUserOID, int attachFlag)
        {
            try
            {
                // The notice row is created once per process. Later calls overwrite its title and
                // content rather than adding a second notice.
                if (DbAccess.ScalarInt64("select count(*) from frm_elecnotice where processoid = :p0", wi.ProcessOID) == 0)
                {
                    DbAccess.Execute("insert into frm_elecnotice (oid, processoid, createdate, processstartdate) values (:p0, :p1, localtimestamp, :p2)",
                        DbAccess.NewOid("frm_elecnotice"), wi.ProcessOID, wi.ProcessStartTime);
                }
                // Each call sets state 1 again and replaces the creator with sendUserOID.
                DbAccess.Execute("update frm_elecnotice set title = :p0, content = :p1, creatoroid = :p2, state = 1, atachflag = :p3 where processoid = :p4",
                    wi.Subject, content, sendUserOID, attachFlag, wi.ProcessOID);
                return true;
            }
            catch (Exception ex)
            {
                _errMsg = ex.Message;
                return false;
            }
        }

        /// <summary>给结束业务的表单的打印人一项打印任务（CON_PRINTCONTROL）</summary>
        public bool SetPrintTask(ProcessFinishInstruction pfi, WorkItem wi)
        {
            norviNia.Web.IDAL.CurWork.ICurWork dal = CurWorkFactory.Create();
            // The data layer's own reason is not kept; the message is fixed.
            if (!dal.SetFormPrintTask(pfi.PrinterOID, wi.ProcessOID, wi.Subject, pfi.PrinterPostOID, 0))
            {
                _errMsg = "打印任务设置失败。";
                return false;
            }
            return true;
        }
    }
}
