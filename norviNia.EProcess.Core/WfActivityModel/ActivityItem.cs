/*
 * Holds the settings of one workflow activity: participants, field access lists, permissions,
 * messaging, time limits, parallel-path and joint options, event flags, evaluation rules and pixel
 * bounds. Serialization is done by hand through ISerializable. GetObjectData writes the fields
 * under string keys, and the protected constructor reads them back in groups. Each group sits in
 * its own try block, so data lacking newer keys still loads and leaves those fields at their
 * initializer values. Clone builds a new instance, gives it fresh lists, and clones the
 * collections and nested objects that expose Clone.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Collections;
using System.Runtime.Serialization;

using norviNia.EProcess.Common;
using norviNia.EProcess.ServerMeta;

namespace norviNia.EProcess.Core.WfActivityModel
{
    [Serializable]
    public class ActivityItem : ISerializable
    {
        public ActivityItem()
        {

        }

        /// <summary>
        /// The formatter calls this when deserializing. C# field initializers run before this body,
        /// so any key that is not read leaves its field at the initializer value, for example 1 for
        /// the attach modes and -1 for the pixel bounds.
        /// </summary>
        protected ActivityItem(SerializationInfo info,
          StreamingContext context)
        {
            #region 修改点
            // SerializationInfo throws when a key is absent. Inside one block, the fields read
            // before the failing key keep their loaded values and the ones after it are skipped.
            // For example, data without MessageCount leaves MessageCount at 1 and IsMobileMessage
            // through MinuteCount unread.
            try
            {
                // If ID is absent, the whole first block is skipped and ID stays null.
                this.ID = info.GetString("ID");
                this.Name = info.GetString("Name");
                this.BranchNum = info.GetString("BranchNum");
                this.ParticipantList = (ActivityExtCollection)info.GetValue("ParticipantList", typeof(ActivityExtCollection));
                this.ParticipantItem = (ParticipantType)info.GetValue("ParticipantItem", typeof(ParticipantType));
                this.ActivityTypeItem = (ActivityType)info.GetValue("ActivityTypeItem", typeof(ActivityType));
                this.ActivityPattern = (FlowPattern)info.GetValue("ActivityPattern", typeof(FlowPattern));
                this.DomainReadOnlyList = (ActivityExtCollection)info.GetValue("DomainReadOnlyList", typeof(ActivityExtCollection));
                this.DomainReadList = (ActivityExtCollection)info.GetValue("DomainReadList", typeof(ActivityExtCollection));
                this.DomainWriteList = (ActivityExtCollection)info.GetValue("DomainWriteList", typeof(ActivityExtCollection));
                this.FilterList = (ActivityExtCollection)info.GetValue("FilterList", typeof(ActivityExtCollection));
                // Value-type fields are unboxed from GetValue. A stored null or a value of the
                // wrong type throws, and the catch swallows it like a missing key.
                this.IsLastActivityItem = (bool)info.GetValue("IsLastActivityItem", typeof(bool));
                this.ActivityNavigation = (NavigationType)info.GetValue("ActivityNavigation", typeof(NavigationType));
                this.DoWithNumberOfDays = (int)info.GetValue("DoWithNumberOfDays", typeof(int));
                this.MessageCount = (int)info.GetValue("MessageCount", typeof(int));

                this.IsMobileMessage = (bool)info.GetValue("IsMobileMessage", typeof(bool));

                this.IsEditDocument = (bool)info.GetValue("IsEditDocument", typeof(bool));
                this.IsViewMindGather = (bool)info.GetValue("IsViewMindGather", typeof(bool));
                this.IsDistributeDocument = (bool)info.GetValue("IsDistributeDocument", typeof(bool));
                this.IsPrintDocument = (bool)info.GetValue("IsPrintDocument", typeof(bool));
                this.IsEditAttach = (bool)info.GetValue("IsEditAttach", typeof(bool));
                this.IsTracker = (bool)info.GetValue("IsTracker", typeof(bool));
                this.HasForwardActivity = (bool)info.GetValue("HasForwardActivity", typeof(bool));
                this.ParticipantBoundItem = (ParticipantBound)info.GetValue("ParticipantBoundItem", typeof(ParticipantBound));
                this.DayCount = (int)info.GetValue("DayCount", typeof(int));
                this.HourCount = (int)info.GetValue("HourCount", typeof(int));
                this.MinuteCount = (int)info.GetValue("MinuteCount", typeof(int));
            }
            catch
            {

            }
            #endregion
            //增加信息
            try
            {
                // LoopPathIntersectActivityIDs is read before SubmitMode, so data holding only the
                // first key keeps it while SubmitMode stays at its default.
                this.LoopPathIntersectActivityIDs = (List<string>)info.GetValue("LoopPathIntersectActivityIDs", typeof(List<string>));
                this.SubmitMode = (JointExaminationSubmitMode)info.GetValue("SubmitMode", typeof(JointExaminationSubmitMode));
            }
            catch
            {
            }
            try
            {
                this.MsgUserList = (List<string>)info.GetValue("MsgUserList", typeof(List<string>));
            }
            catch
            {
            }
            try
            {
                // IMDelayedUserFilter is read first; if MsgNFilterUserList is then missing, that
                // list keeps its empty initial instance.
                this.IMDelayedUserFilter = (IMUsersFilter)info.GetValue("IMDelayedUserFilter", typeof(IMUsersFilter));
                this.MsgNFilterUserList = (List<string>)info.GetValue("MsgNFilterUserList", typeof(List<string>));
            }
            catch
            {
            }
            try
            {//文件权限
                // The three attach modes default to 1 when the keys are missing, not to 0.
                this.AttachUploadMode = (int)info.GetValue("AttachUploadMode", typeof(int));
                this.AttachEditMode = (int)info.GetValue("AttachEditMode", typeof(int));
                this.AttachDeleteMode = (int)info.GetValue("AttachDeleteMode", typeof(int));
            }
            catch
            {
            }
            try
            {//会签
                // The five joint-examination settings share one block, so a missing
                // MinParallelPaths also leaves MaxParallelPaths, JointMode and ActGuide unread.
                this.IsParallelPathOptional = (bool)info.GetValue("IsParallelPathOptional", typeof(bool));
                this.MinParallelPaths = (int)info.GetValue("MinParallelPaths", typeof(int));
                this.MaxParallelPaths = (int)info.GetValue("MaxParallelPaths", typeof(int));
                this.JointMode = (SynchronousJoinJointMode)info.GetValue("JointMode", typeof(SynchronousJoinJointMode));
                this.ActGuide = (string)info.GetValue("ActGuide", typeof(string));
            }
            catch
            {
            }
            try
            {
                // When any pixel key is missing, the remaining bounds stay -1.
                this.PixelLeft = (int)info.GetValue("PixelLeft", typeof(int));
                this.PixelTop = (int)info.GetValue("PixelTop", typeof(int));
                this.PixelRight = (int)info.GetValue("PixelRight", typeof(int));
                this.PixelBottom = (int)info.GetValue("PixelBottom", typeof(int));
            }
            catch
            {

            }
            try
            {//驳回受理限制+显示XForm定义
                this.CanNotReject = (bool)info.GetValue("CanNotReject", typeof(bool));
                this.CanNotBack = (bool)info.GetValue("CanNotBack", typeof(bool));
                this.CanViewAllAttaches = (bool)info.GetValue("CanViewAllAttaches", typeof(bool));
                this.CanEditOrDeleteAllAttaches = (bool)info.GetValue("CanEditOrDeleteAllAttaches", typeof(bool));
                // ActivityXForms is read last in its block; if it is missing, the list created by
                // the initializer remains.
                this.ActivityXForms = (List<ActivityXFormItem>)info.GetValue("ActivityXForms", typeof(List<ActivityXFormItem>));
            }
            catch
            {
            }
            try
            {//事件脚本
                this.EnableEventPrepareSubmit = (bool)info.GetValue("EnableEventPrepareSubmit", typeof(bool));
                this.EnableEventBeforeSubmit = (bool)info.GetValue("EnableEventBeforeSubmit", typeof(bool));
                this.EnableEventAfterSubmit = (bool)info.GetValue("EnableEventAfterSubmit", typeof(bool));
                this.EnableEventPrepareBack = (bool)info.GetValue("EnableEventPrepareBack", typeof(bool));
                this.EnableEventBeforeBack = (bool)info.GetValue("EnableEventBeforeBack", typeof(bool));
                this.EnableEventAfterBack = (bool)info.GetValue("EnableEventAfterBack", typeof(bool));
            }
            catch
            {
            }
            try
            {//时限设置+t5
                // When this key is missing, the instance from the field initializer is kept, so
                // Clone still has an object to call Clone on.
                this.actTimeLimitSetting = (TimeLimitSettingClass)info.GetValue("actTimeLimitSetting", typeof(TimeLimitSettingClass));
            }
            catch
            {
            }
            try
            {//动态训签
                this.IsParallelPathDynamic = (bool)info.GetValue("IsParallelPathDynamic", typeof(bool));
            }
            catch
            {
            }
            try
            {//增加了指定岗位任选一搜索支持类型
                this.PostUserSearchBound = (SpecifiedPostsSearchBound)info.GetValue("PostUserSearchBound", typeof(SpecifiedPostsSearchBound));
            }
            catch
            {
            }
            try
            {//评价规则+参数
                this.ForceEval = (bool)info.GetValue("ForceEval", typeof(bool));
                this.ActEvalRules = (List<ActivityEvalRule>)info.GetValue("ActEvalRules", typeof(List<ActivityEvalRule>));

            }
            catch
            {

            }
            try //增加到达提醒
            {
                // When absent, sendSMSMode and sendEMAILMode stay 0 and hidingFormOIDs stays null.
                sendSMSMode = (int)info.GetValue("sendSMSMode", typeof(int));
                sendEMAILMode = (int)info.GetValue("sendEMAILMode", typeof(int));
                hidingFormOIDs = info.GetString("hidingFormOIDs");
            }
            catch { }
            // Data written before the cancel items were kept has no such key and keeps the empty list.
            try
            {
                this.CancelItemList = (IList<String>)info.GetValue("CancelItemList", typeof(List<String>));
            }
            catch
            {
            }
        }

        /// <summary>
        /// The keys written here must match the names the protected constructor reads. A mismatched
        /// name would make its block's catch skip that field and every later field in the block on
        /// load. The reader looks values up by name, so the order of these calls does not matter.
        /// </summary>
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {

            info.AddValue("ID", this.ID);
            info.AddValue("Name", this.Name);
            info.AddValue("BranchNum", this.BranchNum);
            info.AddValue("ParticipantList", this.ParticipantList);
            info.AddValue("ParticipantItem", this.ParticipantItem);
            info.AddValue("ActivityTypeItem", this.ActivityTypeItem);
            info.AddValue("ActivityPattern", this.ActivityPattern);
            info.AddValue("DomainReadOnlyList", this.DomainReadOnlyList);
            info.AddValue("DomainReadList", this.DomainReadList);
            info.AddValue("DomainWriteList", this.DomainWriteList);
            info.AddValue("FilterList", this.FilterList);
            info.AddValue("IsLastActivityItem", this.IsLastActivityItem);
            info.AddValue("ActivityNavigation", this.ActivityNavigation);
            info.AddValue("DoWithNumberOfDays", this.DoWithNumberOfDays);
            info.AddValue("MessageCount", this.MessageCount);
            info.AddValue("IsMobileMessage", this.IsMobileMessage);


            info.AddValue("IsEditDocument", this.IsEditDocument);
            info.AddValue("IsViewMindGather", this.IsViewMindGather);
            info.AddValue("IsDistributeDocument", this.IsDistributeDocument);
            info.AddValue("IsPrintDocument", this.IsPrintDocument);
            info.AddValue("IsEditAttach", this.IsEditAttach);
            info.AddValue("IsTracker", this.IsTracker);
            info.AddValue("ParticipantBoundItem", this.ParticipantBoundItem);
            info.AddValue("HasForwardActivity", this.HasForwardActivity);

            info.AddValue("DayCount", this.DayCount);
            info.AddValue("HourCount", this.HourCount);
            info.AddValue("MinuteCount", this.MinuteCount);

            info.AddValue("LoopPathIntersectActivityIDs", this.LoopPathIntersectActivityIDs);
            info.AddValue("SubmitMode", this.SubmitMode);
            info.AddValue("MsgUserList", this.MsgUserList);
            info.AddValue("IMDelayedUserFilter", this.IMDelayedUserFilter);
            info.AddValue("MsgNFilterUserList", this.MsgNFilterUserList);
            info.AddValue("AttachUploadMode", this.AttachUploadMode);
            info.AddValue("AttachEditMode", this.AttachEditMode);
            info.AddValue("AttachDeleteMode", this.AttachDeleteMode);
            info.AddValue("IsParallelPathOptional", this.IsParallelPathOptional);
            info.AddValue("MinParallelPaths", this.MinParallelPaths);
            info.AddValue("MaxParallelPaths", this.MaxParallelPaths);
            info.AddValue("JointMode", this.JointMode);
            info.AddValue("ActGuide", this.ActGuide);
            info.AddValue("PixelLeft", this.PixelLeft);
            info.AddValue("PixelTop", this.PixelTop);
            info.AddValue("PixelRight", this.PixelRight);
            info.AddValue("PixelBottom", this.PixelBottom);
            info.AddValue("CanNotReject", this.CanNotReject);
            info.AddValue("CanNotBack", this.CanNotBack);
            info.AddValue("CanViewAllAttaches", this.CanViewAllAttaches);
            info.AddValue("CanEditOrDeleteAllAttaches", this.CanEditOrDeleteAllAttaches);
            info.AddValue("ActivityXForms", this.ActivityXForms);
            info.AddValue("EnableEventPrepareSubmit", this.EnableEventPrepareSubmit);
            info.AddValue("EnableEventBeforeSubmit", this.EnableEventBeforeSubmit);
            info.AddValue("EnableEventAfterSubmit", this.EnableEventAfterSubmit);
            info.AddValue("EnableEventPrepareBack", this.EnableEventPrepareBack);
            info.AddValue("EnableEventBeforeBack", this.EnableEventBeforeBack);
            info.AddValue("EnableEventAfterBack", this.EnableEventAfterBack);
            info.AddValue("actTimeLimitSetting", this.actTimeLimitSetting);
            info.AddValue("IsParallelPathDynamic", this.IsParallelPathDynamic);
            info.AddValue("PostUserSearchBound", this.PostUserSearchBound);
            info.AddValue("ForceEval", this.ForceEval);
            info.AddValue("ActEvalRules", this.ActEvalRules);
            info.AddValue("sendSMSMode", this.sendSMSMode);
            info.AddValue("sendEMAILMode", this.sendEMAILMode);
            info.AddValue("hidingFormOIDs", this.hidingFormOIDs);
            info.AddValue("CancelItemList", this.CancelItemList);
        }


        /// <summary>
        /// 增加了文件上传编辑删除权限
        /// </summary>
        public int AttachUploadMode = 1;
        /// <summary>
        /// The three attach modes start at 1, both for new objects and for loaded data that lacks
        /// their keys.
        /// </summary>
        public int AttachEditMode = 1;
        public int AttachDeleteMode = 1;

        public ActivityItem Clone()
        {
            // Plain fields are assigned directly. The collections and nested setting objects are
            // given new instances, so edits to the copy's lists do not reach the source.
            ActivityItem item = new ActivityItem();
            item.ID = ID;
            item.Name = Name;
            item.BranchNum = BranchNum;
            item.ParticipantItem = ParticipantItem;
            item.ParticipantBoundItem = ParticipantBoundItem;
            item.ActivityTypeItem = ActivityTypeItem;
            item.ActivityPattern = ActivityPattern;
            // The participant, domain and filter collections are copied through
            // ActivityExtCollection.Clone.
            item.ParticipantList = ParticipantList.Clone();
            item.DomainReadOnlyList = DomainReadOnlyList.Clone();
            item.DomainReadList = DomainReadList.Clone();
            item.DomainWriteList = DomainWriteList.Clone();
            item.FilterList = FilterList.Clone();
            item.IsLastActivityItem = IsLastActivityItem;
            item.ActivityNavigation = ActivityNavigation;
            item.DoWithNumberOfDays = DoWithNumberOfDays;
            item.MessageCount = MessageCount;
            item.IsMobileMessage = IsMobileMessage;
            item.IsEditDocument = IsEditDocument;
            item.IsViewMindGather = IsViewMindGather;
            item.IsDistributeDocument = IsDistributeDocument;
            item.IsPrintDocument = IsPrintDocument;
            item.IsEditAttach = IsEditAttach;
            item.IsTracker = IsTracker;
            item.HasForwardActivity = HasForwardActivity;

            // The string lists are rebuilt item by item, so a null list in the source becomes an
            // empty list in the copy. The same pattern follows for LoopPathIntersectActivityIDs,
            // MsgUserList and MsgNFilterUserList.
            item.CancelItemList = new List<String>();
            if (this.CancelItemList != null)
            {
                foreach (String it in this.CancelItemList)
                {
                    item.CancelItemList.Add(it);
                }
            }
            item.DayCount = DayCount;
            item.HourCount = HourCount;
            item.MinuteCount = MinuteCount;

            item.LoopPathIntersectActivityIDs = new List<string>();
            if (this.LoopPathIntersectActivityIDs != null)
            {
                foreach (var it in this.LoopPathIntersectActivityIDs)
                {
                    item.LoopPathIntersectActivityIDs.Add(it);
                }
            }
            item.SubmitMode = this.SubmitMode;
            item.MsgUserList = new List<string>();
            if (this.MsgUserList != null)
            {
                foreach (var s in this.MsgUserList)
                {
                    item.MsgUserList.Add(s);
                }
            }
            item.MsgNFilterUserList = new List<string>();
            if (this.MsgNFilterUserList != null)
            {
                foreach (var s in this.MsgNFilterUserList)
                {
                    item.MsgNFilterUserList.Add(s);
                }
            }
            item.IMDelayedUserFilter = this.IMDelayedUserFilter;
            item.AttachUploadMode = this.AttachUploadMode;
            item.AttachEditMode = this.AttachEditMode;
            item.AttachDeleteMode = this.AttachDeleteMode;
            item.IsParallelPathOptional = this.IsParallelPathOptional;
            item.MinParallelPaths = this.MinParallelPaths;
            item.MaxParallelPaths = this.MaxParallelPaths;
            item.JointMode = this.JointMode;
            item.ActGuide = this.ActGuide;
            item.PixelLeft = this.PixelLeft;
            item.PixelTop = this.PixelTop;
            item.PixelRight = this.PixelRight;
            item.PixelBottom = this.PixelBottom;
            item.CanNotReject = this.CanNotReject;
            item.CanNotBack = this.CanNotBack;
            item.CanViewAllAttaches = this.CanViewAllAttaches;
            item.CanEditOrDeleteAllAttaches = CanEditOrDeleteAllAttaches;
            item.ActivityXForms = new List<ActivityXFormItem>();
            // Each XForm item is cloned into a new list, and each evaluation rule is handled the
            // same way further down.
            foreach (var it in this.ActivityXForms)
            {
                item.ActivityXForms.Add(it.Clone());
            }
            item.EnableEventPrepareSubmit = this.EnableEventPrepareSubmit;
            item.EnableEventBeforeSubmit = this.EnableEventBeforeSubmit;
            item.EnableEventAfterSubmit = this.EnableEventAfterSubmit;
            item.EnableEventPrepareBack = this.EnableEventPrepareBack;
            item.EnableEventBeforeBack = this.EnableEventBeforeBack;
            item.EnableEventAfterBack = this.EnableEventAfterBack;
            // The time-limit setting is copied with its own Clone method rather than shared.
            item.actTimeLimitSetting = this.actTimeLimitSetting.Clone();
            item.IsParallelPathDynamic = this.IsParallelPathDynamic;
            item.PostUserSearchBound = this.PostUserSearchBound;
            item.ForceEval = ForceEval;
            item.ActEvalRules = new List<ActivityEvalRule>();
            foreach (var rule in this.ActEvalRules)
            {
                item.ActEvalRules.Add(rule.Clone());
            }
            item.sendSMSMode = this.sendSMSMode;
            item.sendEMAILMode = this.sendEMAILMode;
            item.hidingFormOIDs = this.hidingFormOIDs;
            return item;
        }

        #region 参与者参数
        public String ID;
        public String Name;
        public String BranchNum;
        public ParticipantType ParticipantItem = ParticipantType.SpecifiedHuman;
        public ParticipantBound ParticipantBoundItem;
        public bool IsLastActivityItem;
        public ActivityType ActivityTypeItem = ActivityType.ManualTransaction;
        public FlowPattern ActivityPattern = FlowPattern.Sequential;
        public bool HasForwardActivity;
        public NavigationType ActivityNavigation;
        public int DoWithNumberOfDays;
        public int MessageCount = 1;
        public bool IsMobileMessage;
        public bool IsEditDocument;
        public bool IsViewMindGather;
        public bool IsDistributeDocument;
        public bool IsPrintDocument;
        public bool IsEditAttach;
        public bool IsTracker;

        /// <summary>
        /// These collections are created empty with each instance, so they are non-null unless
        /// deserialization assigns a stored null.
        /// </summary>
        public ActivityExtCollection ParticipantList = new ActivityExtCollection();
        public ActivityExtCollection DomainReadOnlyList = new ActivityExtCollection();
        public ActivityExtCollection DomainReadList = new ActivityExtCollection();
        public ActivityExtCollection DomainWriteList = new ActivityExtCollection();
        public ActivityExtCollection FilterList = new ActivityExtCollection();
        /// <summary>
        /// Declared as IList&lt;String&gt; but loaded and cloned as List&lt;String&gt;.
        /// </summary>
        public IList<String> CancelItemList = new List<String>();

        public int DayCount;
        public int HourCount;
        public int MinuteCount;
        #endregion
        /// <summary>
        /// 环路相交的活动节点 即迂回相交的节点 甲-乙-丙-甲-丁-乙-。。-*
        /// 当其中一个选择流转出边时，检查LoopPathIntersectActivityIDs中是否会选择了已经发起流程的人，如果有则重新选发起人为转发人.
        /// </summary>
        public List<string> LoopPathIntersectActivityIDs = new List<string>();
        public List<ActivityXFormItem> ActivityXForms = new List<ActivityXFormItem>();
        /// <summary>
        /// 会签提交规则
        /// </summary>
        public JointExaminationSubmitMode SubmitMode;
        /// <summary>
        /// 新增的提示用户列表
        /// </summary>
        public List<String> MsgUserList = new List<String>();
        /// <summary>
        /// 延迟用户过滤条件
        /// </summary>
        public IMUsersFilter IMDelayedUserFilter;
        /// <summary>
        /// 延迟剔除用户列表
        /// </summary>
        public List<String> MsgNFilterUserList = new List<String>();
        /// <summary>
        /// 延迟提醒用户
        /// </summary>
        public List<Int64> IMUsersWhenDelayed
        {
            // The getter builds a new list on every call. It reads the text between the first 【
            // and the first 】 of each MsgUserList entry as an Int64 and keeps the first occurrence
            // of each ID. For example, "a【1001】" and "b【1001】" give the single value 1001, while
            // "x【】" is skipped because its ID is empty.
            get
            {
                List<Int64> res = new List<Int64>();
                foreach (var item in MsgUserList)
                {
                    // The entry is expected to contain 【 before 】; the ID is the text between
                    // them.
                    int start = item.IndexOf("【");
                    int end = item.IndexOf("】");
                    string id = item.Substring(start + 1, end - start - 1);
                    if (!string.IsNullOrEmpty(id))
                    {
                        Int64 longId = Int64.Parse(id);
                        if (!res.Contains(longId))
                        {
                            res.Add(longId);
                        }
                    }
                }
                return res;
            }
        }

        public List<Int64> IMUsersWhenDelayed2
        {
            // This getter works the same way as IMUsersWhenDelayed, but it reads
            // MsgNFilterUserList.
            get
            {
                List<Int64> res = new List<Int64>();
                foreach (var item in MsgNFilterUserList)
                {
                    int start = item.IndexOf("【");
                    int end = item.IndexOf("】");
                    string id = item.Substring(start + 1, end - start - 1);
                    if (!string.IsNullOrEmpty(id))
                    {
                        Int64 longId = Int64.Parse(id);
                        if (!res.Contains(longId))
                        {
                            res.Add(longId);
                        }
                    }
                }
                return res;
            }
        }

        /// <summary>
        /// Returns the same object as the public field IMDelayedUserFilter; changes go through the
        /// field.
        /// </summary>
        public IMUsersFilter IMDelayedFilter
        {
            get
            {
                return this.IMDelayedUserFilter;
            }
        }
        /// <summary>
        /// 并行过程可用岗位或者人员 选填
        /// 只有在并行过程为选填时有意义 选填并行过程可选择哪些岗位或哪些人来参与 转发过程中可用
        /// </summary>
        public bool IsParallelPathOptional = false;
        /// <summary>
        /// Both values start at 0 and stay 0 when older data lacks the joint-examination block.
        /// </summary>
        public int MinParallelPaths = 0;
        public int MaxParallelPaths = 0;
        public SynchronousJoinJointMode JointMode;
        public string ActGuide;
        /// <summary>
        /// -1 is the initial value of all four pixel bounds and is kept when loaded data lacks
        /// them.
        /// </summary>
        public int PixelLeft = -1;
        public int PixelTop = -1;
        public int PixelRight = -1;
        public int PixelBottom = -1;
        public bool CanNotReject = false;
        public bool CanNotBack = false;
        /// <summary>
        /// 查看所有附件的权限
        /// </summary>
        public bool CanViewAllAttaches = false;
        /// <summary>
        /// 编辑或者删除所有附件的权限
        /// </summary>
        public bool CanEditOrDeleteAllAttaches = false;

        #region 环节事件注册
        /// <summary>
        /// 是否启用对应环节检查
        /// </summary>
        public bool EnableEventPrepareSubmit = false;
        /// <summary>
        /// 是否启用提交前事件
        /// </summary>
        public bool EnableEventBeforeSubmit = false;
        /// <summary>
        /// 是否启用提交后事件
        /// </summary>
        public bool EnableEventAfterSubmit = false;
        /// <summary>
        /// 是否启用对应环节检查
        /// </summary>
        public bool EnableEventPrepareBack = false;
        /// <summary>
        /// 是否启用回退前事件
        /// </summary>
        public bool EnableEventBeforeBack = false;
        /// <summary>
        /// 是否启用回退后事件
        /// </summary>
        public bool EnableEventAfterBack = false;
        #endregion

        /// <summary>
        /// 设置环节时限属性
        /// </summary>
        public TimeLimitSettingClass actTimeLimitSetting = new TimeLimitSettingClass();

        /// <summary>
        /// Read in its own try block, so its absence affects no other field.
        /// </summary>
        public bool IsParallelPathDynamic = false;

        /// <summary>
        /// Also read in its own block; it keeps the type's default when the key is missing.
        /// </summary>
        public SpecifiedPostsSearchBound PostUserSearchBound;


        /// <summary>
        /// ForceEval and ActEvalRules load together, and a missing ForceEval leaves ActEvalRules as
        /// the empty initial list.
        /// </summary>
        public bool ForceEval = false;
        public List<ActivityEvalRule> ActEvalRules = new List<ActivityEvalRule>();


        #region 到达提醒
        /// <summary>
        /// 短信发送方式（0：不启用到达发送模式，1：表单到达环节时弹出发送模式）
        /// </summary>
        public int sendSMSMode = 0;
        /// <summary>
        /// 邮件发送方式（0：不启用到达发送模式，1：表单到达环节时弹出发送模式）
        /// </summary>
        public int sendEMAILMode = 0;
        /// <summary>
        /// Read with GetString and written back unchanged; Clone shares the same string reference.
        /// </summary>
        public String hidingFormOIDs = null;
        #endregion
    }
}
