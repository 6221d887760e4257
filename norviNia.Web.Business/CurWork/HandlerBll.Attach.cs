using System;
using System.Data;
using norviNia.Core.Meta;
using norviNia.Core.Meta.Objects;
using norviNia.Web.OracleDAL;

namespace norviNia.Web.Business.CurWork
{
    public partial class HandlerBll
    {
        private static AttachedFile ToAttachedFile(DataRow row)
        {
            AttachedFile af = new AttachedFile();
            af.OID = Convert.ToInt64(row["oid"]);
            af.Title = row["title"].ToString();
            af.FileExt = row["fileext"].ToString();
            af.ProcessOID = Convert.ToInt64(row["processoid"]);
            // starttime must not be null, since the conversion throws on DBNull. A null endtime
            // becomes MinValue.
            af.ProcessStartTime = Convert.ToDateTime(row["starttime"]);
            af.ProcessEndTime = row["endtime"] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(row["endtime"]);
            af.ProcState = (ProcessState)Convert.ToInt32(row["state"]);
            return af;
        }

        /// <summary>
        /// 取业务的附件列表：结束时成为业务附件的（FRM_PROCESSATTACH），没有时为其未结束的环节所带的附件（文件在写入环节时也写入业务附件目录，
        /// 附件在那里读取）；失败返回 null
        /// </summary>
        public AttachedFileList Getprcattaches(long procOID)
        {
            try
            {
                // Process attachments come first. Activity attachments are used only when the
                // process has none, and only from activities in state 1, 2 or 4. For each title
                // and extension, only the highest oid is kept. The one argument fills both :p0
                // uses.
                DataTable dt = DbAccess.Query(
                    "select a.oid, a.title, a.fileext, p.oid as processoid, p.starttime, p.endtime, p.state " +
                    "from frm_processattach a inner join eng_process p on a.processoid = p.oid " +
                    "where a.processoid = :p0 union all select max(a.oid), a.title, a.fileext, p.oid, p.starttime, p.endtime, p.state " +
                    "from frm_activityattach a inner join eng_activity b on a.activityoid = b.oid inner join eng_process p on b.processoid = p.oid " +
                    "where p.oid = :p0 and b.state in (1, 2, 4) and not exists (select 1 from frm_processattach x where x.processoid = p.oid) " +
                    "group by a.title, a.fileext, p.oid, p.starttime, p.endtime, p.state order by 1", procOID);
                AttachedFileList list = new AttachedFileList();
                foreach (DataRow row in dt.Rows)
                {
                    list.Add(ToAttachedFile(row));
                }
                return list;
            }
            catch (Exception ex)
            {
                _error = ex.Message;
                return null;
            }
        }

        /// <summary>
        /// 取活动附件；不存在或失败返回 null
        /// </summary>
        public AttachedFile GetActAttachedFile(long attachFileOID)
        {
            try
            {
                // ActAttachSql has to end with whitespace for "where" to join it correctly.
                DataTable dt = DbAccess.Query(ActAttachSql + "where a.oid = :p0", attachFileOID);
                if (dt.Rows.Count == 0)
                {
                    // A missing attachment is reported with its oid. A query failure is reported
                    // with the exception message.
                    _error = string.Format("活动附件【{0}】不存在。", attachFileOID);
                    return null;
                }
                return ToActAttachedFile(dt.Rows[0]);
            }
            catch (Exception ex)
            {
                _error = ex.Message;
                return null;
            }
        }
    }
}
