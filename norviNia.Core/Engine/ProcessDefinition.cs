using System;
using System.Collections.Generic;
using System.Data;
using norviNia.Core.Meta;
using norviNia.Core.Meta.EAPI;
using norviNia.EProcess.Common;

namespace norviNia.Core.Engine
{
    /// <summary>
    /// 环节定义（ENG_ACTIVITYDEFINITION 的一行）
    /// </summary>
    internal class ActivityDefinition
    {
        public string ID;
        public string Name;
        public bool IsFirst;
        public bool IsLast;
        public bool HasForwardActivity;
        public ActivityType Type;
        public FlowPattern Pattern;
        public ParticipantType ParticipantType;
        public ParticipantBound ParticipantBound;
        public long[] ParticipantData;
        /// <summary>
        /// Never null, so time-limit fields can be set right after construction.
        /// </summary>
        public TimeLimitSettingClass TimeLimit = new TimeLimitSettingClass();
        public bool IsParallelPathOptional;
        public int MinParallelPaths;
        public int MaxParallelPaths;
        public bool IsParallelPathDynamic;
        public bool CanNotBack;
        public bool CanNotReject;
        public int AttachUploadMode;
        public int AttachEditMode;
        public int AttachDeleteMode;

        /// <summary>
        /// SynchronousJoinParallel counts as both a join and a split.
        /// </summary>
        public bool IsJoin
        {
            get { return Pattern == FlowPattern.SynchronousJoin || Pattern == FlowPattern.SynchronousJoinParallel; }
        }

        public bool IsSplit
        {
            get { return Pattern == FlowPattern.Parallel || Pattern == FlowPattern.SynchronousJoinParallel; }
        }
    }

    /// <summary>
    /// 发布的业务定义：环节及其流向。流向取自 ENG_BUSINESSDEFINITION.FORWARDPATHS2，每行一条自开始至结束的路径，
    /// 逗号分隔的环节 ID，末项为结束点；路径上相邻的两个环节即一条流向
    /// </summary>
    internal class ProcessDefinition
    {
        public long OID;
        /// <summary>业务时限的秒数，0 为无时限</summary>
        public long LimitSeconds;
        public readonly Dictionary<string, ActivityDefinition> Activities = new Dictionary<string, ActivityDefinition>();
        private readonly Dictionary<string, List<string>> _next = new Dictionary<string, List<string>>();
        private readonly HashSet<string> _toEnd = new HashSet<string>();

        public static ProcessDefinition Load(EngineSession s, long bizDefOID)
        {
            DataRow d = s.Row("select forwardpaths2, limitdays, limithours, limitmins from eng_businessdefinition where oid = :p0", bizDefOID);
            if (d == null)
            {
                throw new Exception(string.Format("业务定义【{0}】不存在。", bizDefOID));
            }
            ProcessDefinition def = new ProcessDefinition();
            def.OID = bizDefOID;
            // Null parts count as 0. For example, 1 day, 2 hours and 30 minutes gives 86400 + 7200
            // + 1800 = 95400 seconds.
            def.LimitSeconds = EngineSession.L(d["limitdays"]) * 86400 + EngineSession.L(d["limithours"]) * 3600 + EngineSession.L(d["limitmins"]) * 60;
            // Every activity gets an empty successor list before any paths are read, so _next has
            // a key exactly for the defined activities.
            foreach (DataRow r in s.Query("select * from eng_activitydefinition where bizdefoid = :p0", bizDefOID).Rows)
            {
                ActivityDefinition a = new ActivityDefinition();
                a.ID = r["activityid"].ToString();
                a.Name = r["activityname"].ToString();
                a.IsFirst = EngineSession.I(r["isfirst"]) == 1;
                a.IsLast = EngineSession.I(r["islast"]) == 1;
                a.HasForwardActivity = EngineSession.I(r["hasforwardactivity"]) == 1;
                a.Type = (ActivityType)EngineSession.I(r["activitytype"]);
                a.Pattern = (FlowPattern)EngineSession.I(r["flowpattern"]);
                a.ParticipantType = (ParticipantType)EngineSession.I(r["participanttype"]);
                a.ParticipantBound = (ParticipantBound)EngineSession.I(r["participantbound"]);
                a.ParticipantData = ParseOIDs(r["participantdata"].ToString());
                a.TimeLimit.tmLengthTotalSeconds = EngineSession.L(r["tmlengthtotalseconds"]);
                a.TimeLimit.considerWorkDaySettings = EngineSession.I(r["considerworkdaysettings"]) == 1;
                a.TimeLimit.considerWorkTimeSettings = EngineSession.I(r["considerworktimesettings"]) == 1;
                a.IsParallelPathOptional = EngineSession.I(r["isparallelpathoptional"]) == 1;
                a.MinParallelPaths = EngineSession.I(r["minparallelpaths"]);
                a.MaxParallelPaths = EngineSession.I(r["maxparallelpaths"]);
                a.IsParallelPathDynamic = EngineSession.I(r["isparallelpathdynamic"]) == 1;
                a.CanNotBack = EngineSession.I(r["cannotback"]) == 1;
                a.CanNotReject = EngineSession.I(r["cannotreject"]) == 1;
                a.AttachUploadMode = EngineSession.I(r["attachuploadmode"]);
                a.AttachEditMode = EngineSession.I(r["attacheditmode"]);
                a.AttachDeleteMode = EngineSession.I(r["attachdeletemode"]);
                def.Activities[a.ID] = a;
                def._next[a.ID] = new List<string>();
            }
            // Both \r and \n split lines and empty lines are dropped, so CRLF and LF texts parse
            // the same. A null column gives no paths.
            foreach (string line in d["forwardpaths2"].ToString().Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
            {
                List<string> path = new List<string>();
                foreach (string id in line.Split(','))
                {
                    // Blank IDs are dropped, so "A,,B" still gives the flow A→B.
                    if (id.Trim() != "") path.Add(id.Trim());
                }
                for (int i = 0; i + 1 < path.Count; i++)
                {
                    // Steps that start at an ID not in the definition are ignored.
                    if (!def._next.ContainsKey(path[i])) continue;
                    // Any successor that is not a defined activity counts as the end point, not
                    // only the last item. For example, "A,B,End" gives A→B and puts B in _toEnd.
                    if (def.Activities.ContainsKey(path[i + 1]))
                    {
                        // The same flow found on several paths is added once.
                        if (!def._next[path[i]].Contains(path[i + 1])) def._next[path[i]].Add(path[i + 1]);
                    }
                    else
                    {
                        def._toEnd.Add(path[i]);
                    }
                }
            }
            return def;
        }

        /// <summary>
        /// Empty and non-numeric parts are skipped; for example, "12, x,,34" gives [12, 34].
        /// </summary>
        public static long[] ParseOIDs(string data)
        {
            List<long> oids = new List<long>();
            foreach (string part in data.Split(','))
            {
                long oid;
                if (long.TryParse(part.Trim(), out oid)) oids.Add(oid);
            }
            return oids.ToArray();
        }

        /// <summary>
        /// Returns the first IsFirst activity in dictionary order. Throws when none is marked
        /// first.
        /// </summary>
        public ActivityDefinition First
        {
            get
            {
                foreach (ActivityDefinition a in Activities.Values)
                {
                    if (a.IsFirst) return a;
                }
                throw new Exception("业务定义中没有第一个环节。");
            }
        }

        public ActivityDefinition Get(string activityID)
        {
            ActivityDefinition a;
            if (!Activities.TryGetValue(activityID, out a))
            {
                throw new Exception(string.Format("业务定义中没有环节【{0}】。", activityID));
            }
            return a;
        }

        /// <summary>环节之后可去的环节</summary>
        public List<string> Next(string activityID)
        {
            // An unknown ID gives a new empty list. A known ID gives the stored list itself, so
            // callers must not modify it.
            List<string> next;
            return _next.TryGetValue(activityID, out next) ? next : new List<string>();
        }

        /// <summary>环节可结束业务：定义为最后环节，或有路径由它到结束点</summary>
        public bool CanEnd(string activityID)
        {
            // Get throws for an unknown ID instead of returning false.
            return Get(activityID).IsLast || _toEnd.Contains(activityID);
        }

        /// <summary>由 from 沿流向能否到达 to（from 本身不算）</summary>
        public bool CanReach(string from, string to)
        {
            // The seen set stops loops. CanReach(x, x) is true only when a loop leads back to x.
            HashSet<string> seen = new HashSet<string>();
            Queue<string> queue = new Queue<string>(Next(from));
            while (queue.Count > 0)
            {
                string id = queue.Dequeue();
                if (id == to) return true;
                if (!seen.Add(id)) continue;
                foreach (string n in Next(id)) queue.Enqueue(n);
            }
            return false;
        }

        /// <summary>由当前环节提交时可去的环节：并行环节同时去其全部后续环节，否则多于一个时由提交人选择其一</summary>
        public ActionInstruction GetSubmitInstruction(string activityID)
        {
            ActionInstruction action = new ActionInstruction();
            List<string> next = Next(activityID);
            // Successors are always defined activities, because only those enter _next, so Get
            // below cannot fail for them. A single successor never needs a choice.
            action.NeedSelectActivity = next.Count > 1 && !Get(activityID).IsSplit;
            foreach (string id in next)
            {
                action.ActivityInstructions.Add(NewInstruction(Get(id)));
            }
            return action;
        }

        public static ActivityInstruction NewInstruction(ActivityDefinition a)
        {
            ActivityInstruction ai = new ActivityInstruction();
            ai.ActivityID = a.ID;
            ai.ActivityName = a.Name;
            ai.ActivityType = a.Type;
            ai.ActivityFlowPattern = a.Pattern;
            // The time limit is cloned, so edits to the instruction do not reach the definition.
            // The participant array is passed as the same reference.
            ai.ActTimeLimitSetting = a.TimeLimit.Clone();
            ai.ActivityParticipantSettings.ParticipantType = a.ParticipantType;
            ai.ActivityParticipantSettings.ParticipantBound = a.ParticipantBound;
            ai.ActivityParticipantSettings.AdditionalData = a.ParticipantData;
            return ai;
        }
    }
}
