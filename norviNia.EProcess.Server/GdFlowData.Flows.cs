using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using norviNia.EProcess.Common;
using norviNia.EProcess.Core;
using norviNia.EProcess.Core.Base;
using norviNia.EProcess.Core.Entities;
using norviNia.EProcess.Core.WfActivityModel;
using norviNia.EProcess.Core.WfProcessModel;
using norviNia.EProcess.Framework;
using norviNia.Services.Common;

namespace norviNia.EProcess.Server
{
    /// <summary>
    /// 流程服务端：流程版本（ENG_BUSINESSDEFINITION）、环节（ENG_ACTIVITYDEFINITION 及其表单与考核规则）、消息设置与附件。
    /// 发布的版本（STATE = 1）与其环节即工作流引擎运行的流程。
    /// </summary>
    public partial class GdFlowData
    {
        #region 流程版本
        public DataSet GetProcessDefine(string bizName)
        {
            // A missing creator reads as 0.
            return QuerySet("select oid, name, version, state, coalesce(creatoroid, 0) as creatoroid from eng_businessdefinition " +
                "where name = @p0 order by oid", bizName);
        }

        public long GetRunFlowDefinitionOid(string bizName)
        {
            // Returns long.MinValue when no business with this name has a running version. When
            // there are several, the lowest business OID wins.
            return ScalarInt64("select definitionoid from eng_business where name = @p0 and definitionoid is not null order by oid limit 1",
                long.MinValue, bizName);
        }

        public bool SaveNewWorkFlow(string bizName, out long bizDefOid, string bizCode, long userOid, DateTime createDate, string versionNum,
            string author, CSObject flowBuffer)
        {
            // A new version starts unreleased (state 0). A null flowBuffer stores no flow data, so
            // CheckBizDefIsValid reports it as not yet saved.
            bizDefOid = NewOID("ENG_BUSINESSDEFINITION");
            Query("insert into eng_businessdefinition (oid, name, version, state, creatoroid, createtime, author, flowdata) " +
                "values (@p0, @p1, @p2, 0, @p3, @p4, @p5, @p6)", bizDefOid, bizName, versionNum, userOid, createDate, author,
                flowBuffer == null ? null : flowBuffer.OriginalBuffer);
            // Returns true on every path that completes.
            return true;
        }

        /// <summary>
        /// 保存流程图，并由流程图写出版本的下游业务、前进路径、修改人，以及各环节（ENG_ACTIVITYDEFINITION）、
        /// 流程与环节的表单和环节的考核规则
        /// </summary>
        public void SaveBizDefAndActDefs(CSObject flowBuffer)
        {
            byte[] buffer = flowBuffer.OriginalBuffer;
            CsFlowDocument doc;
            using (MemoryStream ms = new MemoryStream(buffer))
            {
                // The cast throws unless the buffer holds a serialized CsFlowDocument.
                doc = (CsFlowDocument)new BinaryFormatter().Deserialize(ms);
            }
            long oid = flowBuffer.Oid;
            ProcessDefinition def = doc.ProcessDefinitionInfo;
            StringBuilder paths = new StringBuilder();
            // Each loop-free forward path becomes one line of comma-separated activity IDs ending
            // in CRLF. For example, paths [A,B] and [A,C] give "A,B\r\nA,C\r\n".
            foreach (List<string> path in doc.ForwardPathsWithoutLoops)
            {
                paths.Append(string.Join(",", path.ToArray())).Append("\r\n");
            }
            // long.MinValue means no revising user. It is passed as null, so the revisor and
            // revision time both keep their old values.
            Query("update eng_businessdefinition set flowdata = @p1, subbizoids = @p2, forwardpaths2 = @p3, " +
                "revisoroid = coalesce(@p4, revisoroid), revisiontime = case when @p4 is null then revisiontime else localtimestamp end where oid = @p0",
                oid, buffer, BracketedOids(def.SubBizOids), paths.ToString(), def.RevisioneUserOid == long.MinValue ? (object)null : def.RevisioneUserOid);

            // Version forms are replaced wholesale: all rows are deleted, then reinserted from the
            // document.
            Query("delete from eng_businessdefform where bizdefoid = @p0", oid);
            foreach (ProcessFormItem f in def.FormList)
            {
                Query("insert into eng_businessdefform (bizdefoid, formdefoid) values (@p0, @p1)", oid, f.OID);
            }
            Query("delete from eng_businessdefxform where bizdefoid = @p0", oid);
            foreach (ProcessXFormItem f in def.ProcessXForms)
            {
                Query("insert into eng_businessdefxform (bizdefoid, xformoid, xbiztbname, customtag, orderid) values (@p0, @p1, @p2, @p3, @p4)",
                    oid, f.XFormOID == long.MinValue ? (object)null : f.XFormOID, Empty(f.XBizTBName), f.CustomTag, f.OrderID);
            }

            // Computed once before the loop, because each activity is checked against it.
            List<string> firstIds = FirstActivityIDs(doc);
            List<string> ids = new List<string>();
            // Forms and evaluation rules are cleared for all activities up front, then reinserted
            // per activity. Activity rows themselves are updated in place, so columns not written
            // here (running-state flag, message users) survive a save.
            Query("delete from eng_activitydefxform where bizdefoid = @p0", oid);
            Query("delete from eng_activitydefevalrules where bizdefoid = @p0", oid);
            foreach (IEntity entity in doc.Entities)
            {
                // Only Activity entities become activity rows. Start, navigation and other
                // entities are skipped.
                if (entity.CsEtityType != EntityType.Activity) continue;
                ActivityItem a = ((CsFlowEntity)entity).ActivityItemInfo;
                ids.Add(a.ID);
                // This must come before the update below: it inserts the row when missing, and the
                // update only touches existing rows.
                SaveActivityInfo(oid, a.ID, a.Name, (int)a.ParticipantItem, ParticipantData(a), firstIds.Contains(a.ID), a.IsLastActivityItem,
                    a.AttachUploadMode, a.AttachEditMode, a.AttachDeleteMode, (int)a.SubmitMode, (int)a.JointMode, a.IsParallelPathOptional,
                    a.MinParallelPaths, a.MaxParallelPaths, a.ActGuide);
                Query("update eng_activitydefinition set locationinimage = @p2, hdformoids = @p3, sendsmsmode = @p4, sendemailmode = @p5, " +
                    "activitytype = @p6, flowpattern = @p7, participantbound = @p8, hasforwardactivity = @p9, tmlengthtotalseconds = @p10, " +
                    "considerworkdaysettings = @p11, considerworktimesettings = @p12, cannotback = @p13, cannotreject = @p14, forceeval = @p15, " +
                    "isparallelpathdynamic = @p16 " +
                    "where bizdefoid = @p0 and activityid = @p1", oid, a.ID,
                    string.Format("{0},{1},{2},{3}", a.PixelLeft, a.PixelTop, a.PixelRight, a.PixelBottom), a.hidingFormOIDs,
                    a.sendSMSMode.ToString(), a.sendEMAILMode.ToString(), (int)a.ActivityTypeItem, (int)a.ActivityPattern, (int)a.ParticipantBoundItem,
                    a.HasForwardActivity ? 1 : 0, a.actTimeLimitSetting.tmLengthTotalSeconds, a.actTimeLimitSetting.considerWorkDaySettings ? 1 : 0,
                    a.actTimeLimitSetting.considerWorkTimeSettings ? 1 : 0, a.CanNotBack ? 1 : 0, a.CanNotReject ? 1 : 0, a.ForceEval ? 1 : 0, a.IsParallelPathDynamic ? 1 : 0);
                foreach (ActivityXFormItem f in a.ActivityXForms)
                {
                    Query("insert into eng_activitydefxform (bizdefoid, activityid, xformoid, xbiztbname, customtag, canadd, canedit, candelete, orderid, domainnames) " +
                        "values (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9)", oid, a.ID, f.XFormOID == long.MinValue ? (object)null : f.XFormOID,
                        Empty(f.XBizTBName), f.CustomTag, f.CanAdd ? 1 : 0, f.CanEdit ? 1 : 0, f.CanDelete ? 1 : 0, f.OrderID, f.XFormDomainNameString);
                }
                foreach (ActivityEvalRule r in a.ActEvalRules)
                {
                    // Every rule gets a new OID, so rule OIDs change on each save.
                    Query("insert into eng_activitydefevalrules (oid, bizdefoid, activityid, ruleoid, ruledesc, rulescore, rulepropcode, orderid) " +
                        "values (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7)", NewOID("ENG_ACTIVITYDEFEVALRULES"), oid, a.ID,
                        r.RuleOID == long.MinValue ? (object)null : r.RuleOID, r.RuleDesc, r.RuleScore, r.RulePropCode, r.OrderID);
                }
            }
            // Runs after the loop and removes activities no longer in the document. With no
            // activities the array is empty, nothing matches it, and every activity row of this
            // version is deleted.
            Query("delete from eng_activitydefinition where bizdefoid = @p0 and not (activityid = any(@p1))", oid, ids.ToArray());
        }

        /// <summary>由开始节点直接连到的环节</summary>
        private static List<string> FirstActivityIDs(CsFlowDocument doc)
        {
            List<string> startIds = new List<string>();
            foreach (IEntity entity in doc.Entities)
            {
                // Navigations refer to the start node by the ID in its ActivityItemInfo.
                if (entity.CsEtityType == EntityType.Start) startIds.Add(((CsFlowEntity)entity).ActivityItemInfo.ID);
            }
            List<string> ids = new List<string>();
            foreach (IEntity entity in doc.Entities)
            {
                // Only direct successors of a start node count. The same ID may be added more than
                // once, which is harmless for the Contains check.
                if (entity.CsEtityType == EntityType.Navigation && startIds.Contains(((CsNavigation)entity).StartActivityID))
                    ids.Add(((CsNavigation)entity).EndActivityID);
            }
            return ids;
        }

        /// <summary>指定人员、岗位、机构时，参与者的 OID（以逗号分隔）</summary>
        private static string ParticipantData(ActivityItem a)
        {
            // Only these four participant types store participant OIDs; every other type stores
            // null.
            if (a.ParticipantItem != ParticipantType.SpecifiedHuman && a.ParticipantItem != ParticipantType.SpecifiedPost
                && a.ParticipantItem != ParticipantType.SomeOfSpecifiedDepartments && a.ParticipantItem != ParticipantType.SomeOfSpecifiedPosts)
                return null;
            List<string> oids = new List<string>();
            foreach (ActivityExtItem p in a.ParticipantList)
            {
                // List entries that are not ParticipantItem are skipped. An empty result gives
                // null rather than an empty string.
                if (p is ParticipantItem) oids.Add(((ParticipantItem)p).Oid.ToString());
            }
            return oids.Count == 0 ? null : string.Join(",", oids.ToArray());
        }

        /// <summary>“名称【OID】”列表中的 OID，以逗号分隔</summary>
        private static string BracketedOids(IEnumerable<string> items)
        {
            List<string> oids = new List<string>();
            foreach (string s in items ?? new List<string>())
            {
                // Takes the text between the first 【 and the first 】. For example, "Name【1024】"
                // gives "1024". Entries without both brackets in order are skipped, and the text
                // is not checked to be numeric.
                int st = s.IndexOf("【"), ed = s.IndexOf("】");
                if (st >= 0 && ed > st) oids.Add(s.Substring(st + 1, ed - st - 1));
            }
            return oids.Count == 0 ? null : string.Join(",", oids.ToArray());
        }

        private static object Empty(string s)
        {
            return string.IsNullOrEmpty(s) ? null : s;
        }

        public CSObject GetWorkFlow(long bizDefOid, bool compress)
        {
            object o = Scalar("select flowdata from eng_businessdefinition where oid = @p0", bizDefOid);
            // Null when the version does not exist or has no flow data saved.
            if (o == null || o == DBNull.Value) return null;
            CSObject flow = new CSObject((byte[])o, compress);
            flow.Oid = bizDefOid;
            return flow;
        }

        public DataSet GetWrokFlowInfo(long bizDefOid)
        {
            return QuerySet("select creatoroid, createtime, releaseroid, releasetime, revisoroid, revisiontime, version, author " +
                "from eng_businessdefinition where oid = @p0", bizDefOid);
        }

        public bool ModifyWorkFlowInfo(long bizDefOid, string author, string versionNum)
        {
            // Rows come back only when the version exists, so false means no such OID.
            return Query("update eng_businessdefinition set author = @p1, version = @p2 where oid = @p0 returning oid",
                bizDefOid, author, versionNum).Rows.Count > 0;
        }

        public void SaveProcessInfo(long bizDefOid, int limitDays, int limitHours, int limitMins, string subBizOids)
        {
            Query("update eng_businessdefinition set limitdays = @p1, limithours = @p2, limitmins = @p3, subbizoids = @p4 where oid = @p0",
                bizDefOid, limitDays, limitHours, limitMins, subBizOids);
        }

        /// <summary>流程图的图片：文件库的 ecofs/flowimages/（OID）.（FlowImageFileExt），流程图页面从那里取</summary>
        public void SaveImageFile(long bizDefOid, byte[] image)
        {
            string dir = Path.Combine(Path.Combine(Path.Combine(SrvHelper.ECOWFMRootPath, "files"), "ecofs"), "flowimages");
            // The folder is created if missing. An image already saved for this OID is
            // overwritten.
            Directory.CreateDirectory(dir);
            string ext = SrvHelper.GetECOServicesCfg("FlowImageFileExt");
            // The extension defaults to png when the setting is empty.
            File.WriteAllBytes(Path.Combine(dir, string.Format("{0}.{1}", bizDefOid, string.IsNullOrEmpty(ext) ? "png" : ext)), image);
        }

        public string CheckBizDefIsValid(long bizDefOid)
        {
            // One query reads the state, whether flow data is saved, and the activity count. The
            // checks run in that order and the first failure is returned; null means the version
            // can be released.
            DataTable dt = Query("select state, flowdata is not null as saved, (select count(*) from eng_activitydefinition a " +
                "where a.bizdefoid = d.oid) as acts from eng_businessdefinition d where oid = @p0", bizDefOid);
            if (dt.Rows.Count == 0) return "流程不存在。";
            DataRow row = dt.Rows[0];
            // A null state counts as unreleased.
            if (row["state"] != DBNull.Value && Convert.ToInt32(row["state"]) == 1) return "此流程已经发布。";
            if (!Convert.ToBoolean(row["saved"])) return "流程尚未保存。";
            if (Convert.ToInt64(row["acts"]) == 0) return "流程没有环节。";
            return null;
        }

        public string ReleaseWorkFlow(long bizDefOid, long userOid)
        {
            string invalid = CheckBizDefIsValid(bizDefOid);
            if (invalid != null) return invalid;
            Query("update eng_businessdefinition set state = 1, releaseroid = @p1, releasetime = localtimestamp where oid = @p0", bizDefOid, userOid);
            return null;
        }

        /// <summary>删除版本及其环节、表单、考核规则与附件；启用的是这一版本的业务不再有启用的版本</summary>
        public bool DeleteFlow(long bizDefOid, bool isReleased)
        {
            // Child rows are deleted before the version row. A business using this version is
            // kept, with its running version cleared.
            _db.ExecuteNonQueries(new string[] {
                "delete from eng_activitydefinition where bizdefoid = " + bizDefOid,
                "delete from eng_activitydefxform where bizdefoid = " + bizDefOid,
                "delete from eng_activitydefevalrules where bizdefoid = " + bizDefOid,
                "delete from eng_businessdefform where bizdefoid = " + bizDefOid,
                "delete from eng_businessdefxform where bizdefoid = " + bizDefOid,
                "delete from eng_businessdefattach where bizdefoid = " + bizDefOid,
                "update eng_business set definitionoid = null where definitionoid = " + bizDefOid,
                "delete from eng_businessdefinition where oid = " + bizDefOid }, true);
            return true;
        }
        #endregion

        #region 环节
        public bool SaveActivityInfo(long bizDefOid, string activityId, string activityName, int participantType, string participantData,
            bool isFirst, bool isLast, int attachUploadMode, int attachEditMode, int attachDeleteMode, int submitMode, int jointMode,
            bool isParallelPathOptional, int minParallelPaths, int maxParallelPaths, string actGuide)
        {
            object[] values = { bizDefOid, activityId, activityName, participantType, participantData, isFirst ? 1 : 0, isLast ? 1 : 0,
                attachUploadMode, attachEditMode, attachDeleteMode, submitMode, jointMode, isParallelPathOptional ? 1 : 0,
                minParallelPaths, maxParallelPaths, actGuide };
            // Update first, and insert only when no row matched. Both statements share one value
            // array, so the @p indexes must stay aligned.
            if (Query("update eng_activitydefinition set activityname = @p2, participanttype = @p3, participantdata = @p4, isfirst = @p5, " +
                "islast = @p6, attachuploadmode = @p7, attacheditmode = @p8, attachdeletemode = @p9, submitmode = @p10, jointmode = @p11, " +
                "isparallelpathoptional = @p12, minparallelpaths = @p13, maxparallelpaths = @p14, actguide = @p15 " +
                "where bizdefoid = @p0 and activityid = @p1 returning activityid", values).Rows.Count == 0)
            {
                Query("insert into eng_activitydefinition (bizdefoid, activityid, activityname, participanttype, participantdata, isfirst, islast, " +
                    "attachuploadmode, attacheditmode, attachdeletemode, submitmode, jointmode, isparallelpathoptional, minparallelpaths, " +
                    "maxparallelpaths, actguide) values (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9, @p10, @p11, @p12, @p13, @p14, @p15)", values);
            }
            return true;
        }

        public IList<string> GetActivtyItemList(long bizDefOid)
        {
            List<string> ids = new List<string>();
            foreach (DataRow row in Query("select activityid from eng_activitydefinition where bizdefoid = @p0", bizDefOid).Rows)
            {
                ids.Add(row[0].ToString());
            }
            return ids;
        }

        public void DeleteActivityInfo(long bizDefOid, string activityId)
        {
            Query("delete from eng_activitydefinition where bizdefoid = @p0 and activityid = @p1", bizDefOid, activityId);
        }

        public string getActRunningStateFlag(long flowOid, string activityID)
        {
            object o = Scalar("select runstflag from eng_activitydefinition where bizdefoid = @p0 and activityid = @p1", flowOid, activityID);
            // Null both when the row is missing and when no flag is set.
            return o == null || o == DBNull.Value ? null : o.ToString();
        }

        /// <summary>环节的运行状态标识须是业务的运行状态标识（ENG_BUSINESS.RUNSTFLAGS，以分号分隔）之一</summary>
        public string checkActRunningStateFlag(long flowOid)
        {
            // The business is matched by name, and the lowest OID wins. With no flags, the list
            // holds only "", which no reported activity can match, because empty flags are
            // excluded below.
            object flags = Scalar("select b.runstflags from eng_business b inner join eng_businessdefinition d on d.name = b.name " +
                "where d.oid = @p0 order by b.oid limit 1", flowOid);
            List<string> bizFlags = new List<string>((flags == null || flags == DBNull.Value ? "" : flags.ToString()).Split(';'));
            StringBuilder sb = new StringBuilder();
            foreach (DataRow row in Query("select activityname, runstflag from eng_activitydefinition where bizdefoid = @p0 " +
                "and coalesce(runstflag, '') <> '' order by activityname", flowOid).Rows)
            {
                if (!bizFlags.Contains(row["runstflag"].ToString()))
                    sb.AppendFormat("环节[{0}]的运行状态标识[{1}]不是业务的运行状态标识。", row["activityname"], row["runstflag"]);
            }
            return sb.Length == 0 ? null : sb.ToString();
        }

        public void setActRunningStateFlag(long flowOid, string[] activityIds, string flag)
        {
            // An empty flag is stored as null, which clears it and excludes it from the check.
            Query("update eng_activitydefinition set runstflag = @p2 where bizdefoid = @p0 and activityid = any(@p1)",
                flowOid, activityIds, string.IsNullOrEmpty(flag) ? null : flag);
        }
        #endregion

        #region 消息
        public void UpdateBizFlowMsgUserList(string msgUsers, string msgNFUsers, int msgFilter, string msgFlowUsers, string msgFlowNFUsers,
            int msgFlowFilter, long bizDefOid)
        {
            Query("update eng_businessdefinition set msgusers = @p1, msgnfusers = @p2, msgfilter = @p3, msgflowusers = @p4, " +
                "msgflownfusers = @p5, msgflowfilter = @p6 where oid = @p0", bizDefOid, msgUsers, msgNFUsers, msgFilter, msgFlowUsers,
                msgFlowNFUsers, msgFlowFilter);
        }

        public void UpdateActivityMsgUserList(List<string> userList, List<string> nUserList, List<int> userWayList, long bizDefOid,
            List<string> activityIdList)
        {
            // The lists are read in parallel by index. Each must have at least
            // activityIdList.Count entries, or indexing throws. Empty user strings are stored as
            // null.
            for (int i = 0; i < activityIdList.Count; i++)
            {
                Query("update eng_activitydefinition set msgusers = @p2, msgnfusers = @p3, msguserway = @p4 where bizdefoid = @p0 and activityid = @p1",
                    bizDefOid, activityIdList[i], Empty(userList[i]), Empty(nUserList[i]), userWayList[i]);
            }
        }

        /// <summary>“名称【OID】”形式的用户中已删除或不存在的，以逗号分隔</summary>
        public string CheckFlowMsgUserIsDel(List<string> users, long bizDefOid)
        {
            List<string> deleted = new List<string>();
            foreach (string user in users)
            {
                int st = user.IndexOf("【"), ed = user.IndexOf("】");
                long oid;
                // Entries without brackets or with a non-numeric OID are skipped, not reported.
                if (st < 0 || ed <= st || !long.TryParse(user.Substring(st + 1, ed - st - 1), out oid)) continue;
                // Deleted and nonexistent users both count zero. The reported name is the text
                // before 【.
                if (ScalarInt64("select count(*) from eng_user where oid = @p0 and delflag = 0", 0, oid) == 0) deleted.Add(user.Substring(0, st));
            }
            return deleted.Count == 0 ? null : string.Join(",", deleted.ToArray());
        }
        #endregion

        #region 流程附件
        /// <summary>上传附件模板；同名的已有时，overwrite 为 false 则拒绝</summary>
        public void AddAttach(long bizDefOid, string fileName, bool isReadOnly, byte[] content, bool overwrite)
        {
            // When overwrite is false and the name exists, this throws before anything changes.
            if (!overwrite && ScalarInt64("select count(*) from eng_businessdefattach where bizdefoid = @p0 and filename = @p1", 0, bizDefOid, fileName) > 0)
                throw new Exception("附件模板【" + fileName + "】已存在。");
            // Removes the old template when overwriting; otherwise it matches nothing.
            Query("delete from eng_businessdefattach where bizdefoid = @p0 and filename = @p1", bizDefOid, fileName);
            Query("insert into eng_businessdefattach (bizdefoid, filename, isreadonly, content) values (@p0, @p1, @p2, @p3)",
                bizDefOid, fileName, isReadOnly ? 1 : 0, content);
        }

        public byte[] GetAttachContent(long bizDefOid, string fileName)
        {
            object o = Scalar("select content from eng_businessdefattach where bizdefoid = @p0 and filename = @p1", bizDefOid, fileName);
            // Null when no such attachment exists.
            return o == null || o == DBNull.Value ? null : (byte[])o;
        }

        public void RemoveAttachs(long bizDefOid, string[] fileNames)
        {
            Query("delete from eng_businessdefattach where bizdefoid = @p0 and filename = any(@p1)", bizDefOid, fileNames);
        }

        public void RemoveAllAttachs(long bizDefOid)
        {
            Query("delete from eng_businessdefattach where bizdefoid = @p0", bizDefOid);
        }

        public void SetAttachsReadOnly(long bizDefOid, string[] fileNames, bool isReadOnly)
        {
            Query("update eng_businessdefattach set isreadonly = @p2 where bizdefoid = @p0 and filename = any(@p1)",
                bizDefOid, fileNames, isReadOnly ? 1 : 0);
        }
        #endregion
    }
}
