using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using norviNia.Core;
using norviNia.Core.Engine.EAPI;
using norviNia.Core.Meta;
using norviNia.Core.Meta.EAPI;
using norviNia.Core.Meta.Objects;
using norviNia.Web.Common.SysBizInfo;
using norviNia.Web.Common.WS;
using norviNia.Web.OracleDAL;

namespace norviNia.Web.Business.CurWork
{
    /// <summary>
    /// 其他系统经 Web 服务（ECOBPMService）对业务的操作；失败时抛出 WSException，其代码返回给调用方：
    /// 1001 引擎的操作失败，1100 工作项不存在或不在办理中，1200 业务（流程）不存在或没有启用的版本，1300 用户或岗位无效
    /// </summary>
    public partial class HandlerBll
    {
        // The post a user works on: the given one when the user holds it, else the user's first post.
        private static long WSUserPost(long userOID, long postOID)
        {
            // A null delflag counts as not deleted. A user flagged as deleted is treated as
            // missing.
            if (DbAccess.ScalarInt64("select count(*) from eng_user where oid = :p0 and coalesce(delflag, 0) = 0", userOID) == 0)
            {
                throw new WSException(1300, string.Format("用户【{0}】不存在。", userOID));
            }
            // With postOID 0 or less, any post matches and the first by priority, then by OID, is
            // taken. With a positive postOID, only that post matches, so a post the user does not
            // hold fails with 1300 and there is no fallback.
            object post = DbAccess.Scalar("select postoid from eng_userpost where useroid = :p0 and (:p1 <= 0 or postoid = :p1) order by priority, postoid limit 1", userOID, postOID);
            // No row comes back as null and a null column as DBNull. Both mean the user has no
            // post.
            if (post == null || post == DBNull.Value)
            {
                throw new WSException(1300, postOID > 0 ? string.Format("用户【{0}】不在岗位【{1}】上。", userOID, postOID) : string.Format("用户【{0}】没有岗位。", userOID));
            }
            return Convert.ToInt64(post);
        }

        private WorkItem WSOpenWorkItem(long assignOID)
        {
            WorkItem wi = _wlh.GetWorkItem(assignOID, false, false, false);
            if (wi == null)
            {
                throw new WSException(1100, "指定的工作项未找到。");
            }
            // The item must be running and in one of the three states below. Otherwise it is 1100,
            // even though it exists.
            if (wi.ProcState != ProcessState.运行中 || (wi.State != AssignmentState.拟办 && wi.State != AssignmentState.签收未办 && wi.State != AssignmentState.未签收))
            {
                throw new WSException(1100, string.Format("工作【{0}】不在办理中。", wi.Subject));
            }
            return wi;
        }

        /// <summary>
        /// 以用户（岗位，0 为其第一个岗位）发起业务 bizOID 的启用版本，主题为空时用业务名称；formDatas 中各表的行写入同名的业务数据表
        /// （只写表中有的列，并记下新业务的 PROCOID）。返回发起人拟办的工作
        /// </summary>
        public WSWorkItem WSNewBizProcess(long bizOID, string subject, int importance, long draftUserOID, long draftUserPostOID, DataSet formDatas)
        {
            DataTable biz = DbAccess.Query("select name, definitionoid from eng_business where oid = :p0", bizOID);
            // A business whose definitionoid is null has no enabled version.
            if (biz.Rows.Count == 0 || biz.Rows[0]["definitionoid"] == DBNull.Value)
            {
                throw new WSException(1200, string.Format("业务【{0}】不存在或没有启用的版本。", bizOID));
            }
            // The user is checked before StartProcess, so an invalid user leaves no process
            // behind.
            long postOID = WSUserPost(draftUserOID, draftUserPostOID);
            if (string.IsNullOrEmpty(subject))
            {
                subject = biz.Rows[0]["name"].ToString();
            }
            ProcessController pc = new ProcessController();
            // A value outside WorkImportance's defined members becomes General; for example, 99.
            WorkItem wi = pc.StartProcess(Convert.ToInt64(biz.Rows[0]["definitionoid"]), subject,
                Enum.IsDefined(typeof(WorkImportance), importance) ? (WorkImportance)importance : WorkImportance.General,
                draftUserOID, postOID, 0, 0, BusinessSecrecyLevel.NONE, 0);
            if (wi == null)
            {
                throw new WSException(1001, pc.LastError);
            }
            // Form data is written after the process starts. A failure here throws, but the
            // process stays started, along with any tables already written.
            if (formDatas != null)
            {
                foreach (DataTable t in formDatas.Tables)
                {
                    WSWriteFormData(t, wi.ProcessOID);
                }
            }
            WSWorkItem ret = new WSWorkItem();
            ret.ProcOID = wi.ProcessOID;
            ret.AssignOID = wi.AssignOID;
            return ret;
        }

        // Writes the rows of a table of form data into the business data table of the same name.
        private static void WSWriteFormData(DataTable t, long procOID)
        {
            // Tables are checked one at a time, so rows of earlier tables stay written when a
            // later table is refused.
            if (DbAccess.ScalarInt64("select count(*) from eng_biztable where lower(tablename) = lower(:p0)", t.TableName) == 0)
            {
                throw new WSException(21, string.Format("业务数据表【{0}】不存在。", t.TableName));
            }
            // Column names are compared in lower case on both sides, and the lookup uses the
            // lower-cased table name.
            DataTable cols = DbAccess.Query("select lower(column_name) as col from information_schema.columns where table_name = lower(:p0)", t.TableName);
            List<string> dbCols = new List<string>();
            foreach (DataRow c in cols.Rows)
            {
                dbCols.Add(c["col"].ToString());
            }
            foreach (DataRow r in t.Rows)
            {
                List<string> names = new List<string>(), ps = new List<string>();
                List<object> args = new List<object>();
                foreach (DataColumn dc in t.Columns)
                {
                    string n = dc.ColumnName.ToLower();
                    // oid and procoid from the caller are ignored. Both are set below, so each row
                    // gets a new OID and this process.
                    if (n == "oid" || n == "procoid" || !dbCols.Contains(n)) continue;
                    names.Add(n);
                    args.Add(r[dc]);
                    // Parameter names follow argument positions: the third column written uses
                    // :p2.
                    ps.Add(":p" + (args.Count - 1));
                }
                foreach (KeyValuePair<string, object> sys in new[] { new KeyValuePair<string, object>("oid", PublicAssistant.NewObjectID(t.TableName.ToUpper())),
                    new KeyValuePair<string, object>("procoid", procOID) })
                {
                    // A table lacking one of these columns simply doesn't get it. Without procoid,
                    // the row is not tied to the process.
                    if (!dbCols.Contains(sys.Key)) continue;
                    names.Add(sys.Key);
                    args.Add(sys.Value);
                    ps.Add(":p" + (args.Count - 1));
                }
                DbAccess.Execute(string.Format("insert into {0} ({1}) values ({2})", t.TableName.ToLower(), string.Join(", ", names.ToArray()), string.Join(", ", ps.ToArray())), args.ToArray());
            }
        }

        /// <summary>
        /// 为办理中的工作上传附件：文件存入其环节的附件目录及业务附件目录（已有同名的替换），登记为环节附件（readOnly 时 STATE 为 1，不能修改、删除）
        /// </summary>
        public void WSUploadAttachFile(long assignOID, string fileName, string fileEX, bool readOnly, byte[] buffer)
        {
            WorkItem wi = WSOpenWorkItem(assignOID);
            string dir = PublicAssistant.GetActivityAttachFilePath(SysBizString.Instance.FSConfigFilePath, wi.ProcessOID, wi.ActivityOID, wi.ProcessStartTime);
            Directory.CreateDirectory(dir);
            // The file name is fileName followed by fileEX as given, for example "a" + ".pdf".
            // WriteAllBytes replaces an existing file of that name.
            File.WriteAllBytes(Path.Combine(dir, fileName + fileEX), buffer);
            File.WriteAllBytes(Path.Combine(PublicAssistant.GetProcessAttachFilePath(SysBizString.Instance.FSConfigFilePath, wi.ProcessOID, wi.ProcessStartTime), fileName + fileEX), buffer);
            // The old record is deleted first, so only one record remains per activity, title and
            // extension.
            DbAccess.Execute("delete from frm_activityattach where activityoid = :p0 and title = :p1 and fileext = :p2", wi.ActivityOID, fileName, fileEX);
            // The uploader is recorded as the work item's performer and post.
            DbAccess.Execute("insert into frm_activityattach (oid, activityoid, existsinproc, fileext, ismodified, title, state, uploaderoid, uploadpostoid, uploadassignoid, uploadtime) " +
                "values (:p0, :p1, 1, :p2, 0, :p3, :p4, :p5, :p6, :p7, :p8)", PublicAssistant.NewObjectID("FRM_ACTIVITYATTACH"), wi.ActivityOID, fileEX, fileName,
                readOnly ? 1 : 0, wi.PerformerOID, wi.PerformerPostOID, assignOID, DateTime.Now);
        }

        /// <summary>
        /// 提交工作（待签收的先签收），意见记入工作项：有后续环节时交给所给的用户（岗位，0 为其第一个岗位）办理，
        /// 没有时（环节可结束业务）结束业务。sendSMS 时以短信告知接收人
        /// </summary>
        public void WSSubmitWork(long assignOID, string opinion, long toUserOID, long toUserPostOID, bool sendSMS, bool sendEmail)
        {
            WorkItem wi = WSOpenWorkItem(assignOID);
            // A not-yet-accepted item is accepted first. If acceptance fails, nothing else is
            // changed.
            if (wi.State == AssignmentState.未签收 && !_wlh.Accept(assignOID))
            {
                throw new WSException(1001, _wlh.LastError);
            }
            // A null opinion is stored as an empty string. It stays written even when the submit
            // below fails.
            DbAccess.Execute("update eng_assignment set signopinion = :p0 where oid = :p1", opinion ?? "", assignOID);
            // The process is finished only when the item has no forward activity and its activity
            // can be the last one. toUserOID is not checked on this path.
            if (!wi.HasForwardActivity && wi.IsActivityLast)
            {
                ProcessController pc = new ProcessController();
                if (!pc.FinishProcess(assignOID, 1))
                {
                    throw new WSException(1001, pc.LastError);
                }
                return;
            }
            long postOID = WSUserPost(toUserOID, toUserPostOID);
            ActivityInstructionList acts = new ActivityInstructionList();
            // With a definition, the engine's first offered activity is used and its performers
            // are replaced by the single given recipient. Without one, a new instruction reuses
            // the current activity's ID and name.
            if (wi.BizDefOID > 0)
            {
                ActionInstruction action = _wlh.GetSubmitInstruction(assignOID);
                if (action == null || action.ActivityInstructions.Count == 0)
                {
                    throw new WSException(1001, action == null ? _wlh.LastError : "没有可提交到的环节。");
                }
                ActivityInstruction next = action.ActivityInstructions[0];
                next.PerformerInstructions.Clear();
                next.PerformerInstructions.Add(new PerformerInstruction(toUserOID, postOID, 0, 0));
                acts.Add(next);
            }
            else
            {
                ActivityInstruction next = new ActivityInstruction();
                next.ActivityID = wi.ActivityID;
                next.ActivityName = wi.ActivityName;
                next.PerformerInstructions.Add(new PerformerInstruction(toUserOID, postOID, 0, 0));
                acts.Add(next);
            }
            if (!SubmitBizWork(assignOID, acts, sendSMS, new FileOperation.FileWrite().CopyFiles))
            {
                throw new WSException(1001, _error);
            }
        }

        /// <summary>读取业务</summary>
        public WSProcess WSGetProcess(long procOID)
        {
            Process p = getproc(procOID);
            if (p == null)
            {
                // The 1200 message is whatever _error holds after getproc.
                throw new WSException(1200, _error);
            }
            WSProcess ret = new WSProcess();
            ret.OID = p.Oid;
            ret.Subject = p.Subject;
            ret.State = (int)p.State;
            ret.StartTime = p.StartTime;
            ret.EndTime = p.EndTime;
            return ret;
        }
    }
}
