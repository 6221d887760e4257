using System;
using System.Data;
using norviNia.Core.Meta;
using norviNia.Core.Meta.Objects;

namespace norviNia.Core.Engine.EAPI
{
    /// <summary>
    /// 业务（流程实例）的读取、发起与结束。失败时返回 null/false，原因在 LastError 中
    /// </summary>
    public partial class ProcessController
    {
        private readonly string _configFilePath;
        /// <summary>
        /// Starts empty, so LastError is never null. A later success does not clear it.
        /// </summary>
        private string _lastError = "";

        public ProcessController()
        {
        }

        /// <param name="configFilePath">数据库连接所在的配置文件（或连接串），null 时用本程序的配置</param>
        public ProcessController(string configFilePath)
        {
            _configFilePath = configFilePath;
        }

        public string LastError
        {
            get { return _lastError; }
        }

        /// <summary>
        /// Every write method goes through here. Commit runs only if the action returns without
        /// throwing. Any exception skips it, its message becomes LastError, and false is returned.
        /// </summary>
        private bool Run(Action<EngineSession> action)
        {
            try
            {
                using (EngineSession s = new EngineSession(_configFilePath, true))
                {
                    action(s);
                    s.Commit();
                }
                return true;
            }
            catch (Exception ex)
            {
                _lastError = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// 读取业务；withCurrentPerformers 时带上当前处理人（待签收、在办、挂起的工作项，waitOrAcceptedOnly 时不含挂起的）。
        /// 业务数据表的列不在此读取。不存在时返回 null
        /// </summary>
        public Process GetProcess(long procOID, bool withBizTableData, bool withCurrentPerformers, bool waitOrAcceptedOnly)
        {
            try
            {
                // This only reads, so the session is opened with false and never committed.
                using (EngineSession s = new EngineSession(_configFilePath, false))
                {
                    // The left join keeps processes without a matching business. For them, bizoid,
                    // usesmpui and implevel come back as DBNull.
                    DataRow r = s.Row("select p.*, bz.oid as bizoid, bz.usesmpui, bz.implevel from eng_process p left join eng_business bz on bz.oid = " +
                        WorkListHandler.BizOfProcess + " where p.oid = :p0", procOID);
                    if (r == null)
                    {
                        // Thrown so that the catch below stores the message and returns null.
                        throw new Exception(string.Format("业务【{0}】不存在。", procOID));
                    }
                    Process p = new Process();
                    p.Oid = procOID;
                    p.Subject = r["subject"].ToString();
                    p.State = (ProcessState)EngineSession.I(r["state"]);
                    p.BizDefOID = EngineSession.L(r["definitionoid"]);
                    p.BizOID = EngineSession.L(r["bizoid"]);
                    p.DeptCatalogOID = EngineSession.L(r["deptcatalogoid"]);
                    p.InitiatorOID = EngineSession.L(r["initiatoroid"]);
                    p.InitiatorPostOID = EngineSession.L(r["initiatorpostoid"]);
                    p.Importance = (WorkImportance)EngineSession.I(r["importance"]);
                    p.StartTime = EngineSession.T(r["starttime"]);
                    p.EndTime = EngineSession.T(r["endtime"]);
                    p.EnderOID = EngineSession.L(r["enderoid"]);
                    p.EnderPostOID = EngineSession.L(r["enderpostoid"]);
                    p.LimitDate = EngineSession.T(r["limitdate"]);
                    p.SecrecyLevel = (BusinessSecrecyLevel)EngineSession.I(r["secrecylevel"]);
                    p.ArchivesCatalogOID = EngineSession.L(r["archivescatalogoid"]);
                    ReadControlInfo(s, r, p);
                    p.UseSimplifiedUI = EngineSession.I(r["usesmpui"]) == 1;
                    // Null rather than an empty string when no business row was joined.
                    p.ImpLevel = r["implevel"] == DBNull.Value ? null : r["implevel"].ToString();
                    if (withCurrentPerformers)
                    {
                        // :p1 is 2 when waitOrAcceptedOnly, so the set is (1, 2, 2), meaning
                        // states 1 and 2 only. Otherwise it is 3 and suspended items are included.
                        foreach (DataRow a in s.Query("select a.oid, a.performeroid, a.postoid, a.state, b.activityname, b.limitdate " +
                            "from eng_assignment a inner join eng_activity b on a.activityoid = b.oid where b.processoid = :p0 and a.state in (1, 2, :p1) order by a.oid",
                            procOID, waitOrAcceptedOnly ? 2 : 3).Rows)
                        {
                            Performer pf = new Performer();
                            pf.AssignOID = EngineSession.L(a["oid"]);
                            pf.UserOID = EngineSession.L(a["performeroid"]);
                            pf.PostOID = EngineSession.L(a["postoid"]);
                            pf.Action = (AssignmentState)EngineSession.I(a["state"]);
                            pf.ActivityName = a["activityname"].ToString();
                            pf.LimitDate = EngineSession.T(a["limitdate"]);
                            p.CurrentPerformers.Add(pf);
                        }
                    }
                    return p;
                }
            }
            catch (Exception ex)
            {
                _lastError = ex.Message;
                return null;
            }
        }

        /// <summary>
        /// 发起业务：按业务定义（bizDefOID 为 0 时为自由流程）建立业务及其第一个环节，发起人在其中有一项拟办的工作。
        /// deptCatalogOID 为 0 时取启用该定义的业务（ENG_BUSINESS）所在的部门业务分类；bizCharacter 为业务的性质（BusinessCharacter，
        /// 如 3 通知公告，0 没有）。统计用的工作性质起初为自助（21，交给别的部门后由办理人所在的部门定出）。返回这项工作，失败时返回 null
        /// </summary>
        public WorkItem StartProcess(long bizDefOID, string subject, WorkImportance importance, long userOID, long postOID,
            long deptCatalogOID, long archivesCatalogOID, BusinessSecrecyLevel secrecyLevel, int bizCharacter)
        {
            WorkItem wi = null;
            bool ok = Run(s =>
            {
                // Defaults for a free process, which has no definition to name its first activity.
                string actID = "A1", actName = "拟稿";
                // DateTime.MinValue means no limit. It passes through EngineSession.DbDate like
                // any other limit.
                DateTime procLimit = DateTime.MinValue, actLimit = DateTime.MinValue;
                if (bizDefOID > 0)
                {
                    ProcessDefinition def = ProcessDefinition.Load(s, bizDefOID);
                    // When several businesses enable the same definition, the highest catalog OID
                    // is taken.
                    deptCatalogOID = deptCatalogOID > 0 ? deptCatalogOID : s.Int64("select max(catalogoid) from eng_business where definitionoid = :p0", bizDefOID);
                    ActivityDefinition first = def.First;
                    actID = first.ID;
                    actName = first.Name;
                    if (def.LimitSeconds > 0)
                    {
                        // The process limit is plain elapsed seconds. The activity limit below
                        // honours work-day and work-time settings.
                        procLimit = DateTime.Now.AddSeconds(def.LimitSeconds);
                    }
                    if (first.TimeLimit.HasTimeLimit)
                    {
                        actLimit = PublicAssistant.GetDateTimeAfterDuration(DateTime.Now, first.TimeLimit.tmLengthTotalSeconds,
                            first.TimeLimit.considerWorkDaySettings, first.TimeLimit.considerWorkTimeSettings, PublicAssistant.getWorkTimeSettings());
                    }
                }
                long procOID = s.NewOID("ENG_PROCESS");
                // userOID fills both draftuseroid and initiatoroid (:p3). The literal 21 goes to
                // bizcharacter and the bizCharacter argument (:p12) goes to businesscharacter.
                // Zero OIDs are stored as null.
                s.Execute("insert into eng_process (oid, definitionoid, deptcatalogoid, draftuseroid, initiatoroid, initiatorpostoid, importance, limitdate, " +
                    "starttime, state, subject, secrecylevel, archivescatalogoid, bizcharacter, businesscharacter) values (:p0, :p1, :p2, :p3, :p3, :p4, :p5, :p6, :p7, :p8, :p9, :p10, :p11, 21, :p12)",
                    procOID, bizDefOID > 0 ? (object)bizDefOID : null, deptCatalogOID > 0 ? (object)deptCatalogOID : null, userOID, postOID, (int)importance,
                    EngineSession.DbDate(procLimit), DateTime.Now, (int)ProcessState.运行中, subject, (int)secrecyLevel,
                    archivesCatalogOID > 0 ? (object)archivesCatalogOID : null, bizCharacter);
                if (bizDefOID > 0)
                {
                    // Copies the definition's forms to the process, titled with each form
                    // definition's name. A free process gets none.
                    s.Execute("insert into eng_processform (processoid, formdefoid, formtitle) select :p0, f.formdefoid, d.name " +
                        "from eng_businessdefform f inner join eng_formdefinition d on f.formdefoid = d.oid where f.bizdefoid = :p1", procOID, bizDefOID);
                }
                long actOID = s.NewOID("ENG_ACTIVITY");
                s.Execute("insert into eng_activity (oid, activityid, activityname, limitdate, processoid, state) values (:p0, :p1, :p2, :p3, :p4, :p5)",
                    actOID, actID, actName, EngineSession.DbDate(actLimit), procOID, (int)ActivityState.Running);
                WorkListHandler.NewActivityForms(s, procOID, actOID);
                // from is null here, so no delegation is looked up and no eng_assignlog row is
                // written for the first item.
                long assignOID = WorkListHandler.NewAssignment(s, actOID, userOID, postOID, AssignmentState.拟办, null);
                // Read in the same session, so it sees the rows inserted above before they are
                // committed.
                wi = WorkListHandler.ReadWorkItem(s, assignOID, false, false, false);
            });
            return ok ? wi : null;
        }

        /// <summary>
        /// 删除草稿：拟办的工作及其业务记为已删除
        /// </summary>
        public bool DeleteDraft(long assignOID)
        {
            return Run(s =>
            {
                WorkItem wi = WorkListHandler.ReadWorkItem(s, assignOID, false, false, false);
                // Only a draft (拟办) may be deleted.
                if (wi.State != AssignmentState.拟办)
                {
                    throw new Exception(string.Format("工作【{0}】已送出，不是草稿。", wi.Subject));
                }
                // Marks every assignment of the process, not just this one.
                s.Execute("update eng_assignment set state = :p0 where activityoid in (select oid from eng_activity where processoid = :p1)",
                    (int)AssignmentState.已删除, wi.ProcessOID);
                s.Execute("update eng_activity set state = :p0 where processoid = :p1", (int)AssignmentState.已删除, wi.ProcessOID);
                s.Execute("update eng_process set state = :p0 where oid = :p1", (int)AssignmentState.已删除, wi.ProcessOID);
            });
        }

        /// <summary>
        /// 结束业务：在办的工作项办理完毕，其环节离开，业务正常结束并记下结束人、时间与结果（1 通过，0 不通过）；
        /// 其业务数据表单（XBIZ_）中本业务的记录随之完成（STATE 10，业务数据查询的“已完成”与统计按此读取）
        /// </summary>
        public bool FinishProcess(long assignOID, int procResult)
        {
            return Run(s =>
            {
                WorkItem wi = WorkListHandler.ReadWorkItem(s, assignOID, false, false, false);
                // Both the process and the activity must be running.
                if (wi.ProcState != ProcessState.运行中 || wi.ActState != ActivityState.Running)
                {
                    throw new Exception("业务不在运行中，不能结束。");
                }
                if (wi.State != AssignmentState.签收未办 && wi.State != AssignmentState.拟办)
                {
                    throw new Exception(string.Format("工作【{0}】不在办理中，不能结束。", wi.Subject));
                }
                // Only the definition's last activity may end the process.
                if (!wi.IsActivityLast)
                {
                    throw new Exception(string.Format("环节【{0}】不能结束业务。", wi.ActivityName));
                }
                s.Execute("update eng_assignment set state = :p0, leavetime = :p1 where oid = :p2", (int)AssignmentState.已转交, DateTime.Now, assignOID);
                s.Execute("update eng_activity set state = :p0 where oid = :p1", (int)ActivityState.Completed, wi.ActivityOID);
                // The ender is whoever performs this work item, taken from the item rather than
                // from the caller.
                s.Execute("update eng_process set state = :p0, endtime = :p1, enderoid = :p2, enderpostoid = :p3, procresult = :p4 where oid = :p5",
                    (int)ProcessState.正常结束, DateTime.Now, wi.PerformerOID, wi.PerformerPostOID, procResult, wi.ProcessOID);
                // :p0 appears twice but binds one argument. UNION drops duplicate table names. For
                // a free process only the business's own table can match.
                foreach (DataRow t in s.Query("select xbiztbname from eng_activitydefxform where bizdefoid = :p0 union " +
                    "select xbiztbname from eng_businessdefxform where bizdefoid = :p0 union " +
                    "select biztbname from eng_business where oid = :p1", wi.BizDefOID, wi.BizOID).Rows)
                {
                    string tb = t[0].ToString().Trim().ToUpper();
                    // The name is put into the SQL text unquoted. Only names made of XBIZ_
                    // followed by word characters, $ or # are used. Blank names (from DBNull) and
                    // any others are skipped.
                    if (System.Text.RegularExpressions.Regex.IsMatch(tb, @"^XBIZ_[\w$#]+$"))
                    {
                        s.Execute("update " + tb + " set state = :p0 where procoid = :p1", (int)ProcessState.正常结束, wi.ProcessOID);
                    }
                }
            });
        }
    }
}
