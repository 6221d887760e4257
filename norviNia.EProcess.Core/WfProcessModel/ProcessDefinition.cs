/*
 * ProcessDefinition holds the settings of one workflow process template: item collections for
 * variables, forms, print posts and certificates, message recipient lists, time limits, event-hook
 * flags, data tables, attached forms and reference attachments. The public constructor seeds
 * VariableList with eleven built-in variables and records their IDs in the shared
 * Helper.UsingIdList. Clone builds a new instance through that constructor and then replaces every
 * copied field, giving fresh lists and cloned items where it copies collections. GetObjectData
 * writes each field under a key equal to its name, and the protected constructor reads the same
 * keys back. The core keys are required, while later groups are read inside try blocks so older
 * streams still load with default values.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.Serialization;
using norviNia.EProcess.Core.WfActivityModel;
using norviNia.EProcess.Framework.Utilities;
using norviNia.EProcess.Common;

namespace norviNia.EProcess.Core.WfProcessModel
{
    /**
    * 类： 流程定义类
    **/
    [Serializable]
    public class ProcessDefinition : ISerializable
    {
        //变量
        public ProcessItemCollection VariableList=new ProcessItemCollection();

        /// <summary>
        /// Copied with its own Clone in Clone and stored under the key "FormList"; a stream without
        /// this key cannot be deserialized.
        /// </summary>
        public ProcessItemCollection FormList = new ProcessItemCollection();

        public ProcessItemCollection PrintPostList = new ProcessItemCollection();

        /// <summary>
        /// Plain numeric value copied and serialized as is; zero is the value a new definition
        /// starts with.
        /// </summary>
        public Int64 PigeonholeCatalog = 0;

        /// <summary>
        /// 归档目录名称，增加于2012-4-17
        /// </summary>
        public string PigeonholeCatalogName ="";

        /// <summary>
        /// Like FormList, this collection is required on deserialization and is cloned, not shared,
        /// by Clone.
        /// </summary>
        public ProcessItemCollection CertificateList = new ProcessItemCollection();

        public bool IsPrintTable = false;

        /// <summary>
        /// Starts as true, unlike IsPrintTable, so a new definition has certificates switched on
        /// until a caller clears it.
        /// </summary>
        public bool IsCertificate = true;

        /// <summary>
        /// Paired with PrintActivityId; both are required keys when reading a serialized
        /// definition.
        /// </summary>
        public ParticipantType PrintSpecifiedType = ParticipantType.ProcessInitiator;

        public string PrintActivityId = "";

        //版本信息
        public string VersionNum = "";
        /// <summary>
        /// The version, author and time fields below are plain strings with no format check; they
        /// are copied and serialized verbatim.
        /// </summary>
        public string Author = "";
        public string CreateTime = "";
        public string CreateUserName = "";
        public long CreateUserOid = -9223372036854775808;       //未设置的话，为最小值
        public string RealseTime = "";
        public string RealseUserName = "";
        public long RealseUserOid = -9223372036854775808;     //未设置的话，为最小值
        public string RevisioneTime = "";
        public string RevisioneUserName = "";
        public long RevisioneUserOid = -9223372036854775808;       //未设置的话，为最小值

        /// <summary>
        /// The four recipient lists are copied element by element in Clone, so edits to a clone's
        /// lists leave the source's lists unchanged.
        /// </summary>
        public List<string> MsgUserList = new List<string>();
        public List<string> MsgNFUserList = new List<string>();
        public List<string> MsgFlowUserList = new List<string>();
        public List<string> MsgFlowNFUserList = new List<string>();

        /// <summary>
        /// No initializer, so these filters are null on a new definition and stay null after
        /// loading a stream that lacks their keys.
        /// </summary>
        public IMUsersFilter MsgUserListFilter;
        public IMUsersFilter MsgFlowUserListFilter;

        //时限设置
        public int LimitDays = 0;
        /// <summary>
        /// The three limit parts are stored separately and never combined or normalized here; for
        /// example 0 days, 25 hours stays 25 hours.
        /// </summary>
        public int LimitHours = 0;
        public int LimitMinutes = 0;

        //协同设计信息
        public List<string> SubBizOids = new List<string>();

        //结束条件模式
        public int ProcessResultMode = 1;

        //流程模版结果条件列表
        public ActivityExtCollection ProcessResultConditions = new ActivityExtCollection();

        //自定义事件名称
        public string CustomHandler;
        /// <summary>
        /// Both handler strings have no initializer and are null until set or loaded; the four
        /// flags below start as false.
        /// </summary>
        public string CustomHandlerType;
        public bool EnableEventBeforeDraft =false;      //发送之前
        public bool EnableEventAfterDraft = false;      //发送之后
        public bool EnableEventBeforeFinish = false;    //完成之前
        public bool EnableEventAfterFinish = false;     //完成之后

        //使用下列流程数据表
        public List<string> InputTables = new List<string>();
        /// <summary>
        /// A new GUID string is made for every instance, and neither Clone nor GetObjectData
        /// carries it over, so each clone and each deserialized definition gets a different value.
        /// </summary>
        public string cacheKeyTrace = Guid.NewGuid().ToString();

        /* 流程时限设置 */
        public norviNia.EProcess.Common.TimeLimitSettingClass procTimeLimitSetting = new norviNia.EProcess.Common.TimeLimitSettingClass();

        /// <summary>
        /// Clone copies each item through the item's own Clone, so a copied definition does not
        /// share form item objects with the source.
        /// </summary>
        public List<ProcessXFormItem> ProcessXForms = new List<ProcessXFormItem>();
        /* 流程默认紧急程度 */
        public WorkImportance DefaultImportance = WorkImportance.Normal;

        //增补短信、邮件发送模式配置
        public int sendSMSMode=0;
        /// <summary>
        /// Both modes start at 0 and are copied and serialized as plain ints without range checks.
        /// </summary>
        public int sendEMAILMode=0;

        //增补上传流程参考附件
        public List<ProcessAttachItem> ProcessAttachs = new List<ProcessAttachItem>();
        //是否显示内部附件上传页面
        public bool showInternalAttachPage = true;
        //是否显示内部流程图上传页面
        public bool showInternalFlowImagePage = true;

        /// <summary>
        /// Null by default; a definition loaded from a stream without the "subjectFormat" key keeps
        /// null.
        /// </summary>
        public string subjectFormat;

        /// <summary>
        /// Only this constructor calls InitVariableItem; the serialization constructor does not, so
        /// a loaded definition has exactly the variables stored in the stream.
        /// </summary>
        public ProcessDefinition()
        {
            InitVariableItem();
        }


        //复制
        public ProcessDefinition Clone()
        {
            // Building the copy through the public constructor runs InitVariableItem, which adds
            // the eleven default IDs to Helper.UsingIdList again; the default VariableList it
            // builds is then replaced on the next line.
            ProcessDefinition copyVal=new ProcessDefinition();
            //复制变量集合
            copyVal.VariableList = this.VariableList.Clone();
            //复制表单集合
            copyVal.FormList = this.FormList.Clone();
            //复制打印表均结合
            copyVal.PrintPostList = this.PrintPostList.Clone();
            //复制证书集合
            copyVal.CertificateList = this.CertificateList.Clone();
            //复制证书属性
            copyVal.IsCertificate = this.IsCertificate;
            //复制版本信息
            copyVal.PigeonholeCatalog = this.PigeonholeCatalog;
            // Value types and strings from here on are assigned directly; strings are immutable,
            // so sharing them with the source is harmless.
            copyVal.PigeonholeCatalogName = this.PigeonholeCatalogName;
            //是否打印环节审批表
            copyVal.IsPrintTable = this.IsPrintTable;
            copyVal.PrintSpecifiedType = this.PrintSpecifiedType;
            copyVal.PrintActivityId = this.PrintActivityId;

            copyVal.VersionNum = this.VersionNum;
            copyVal.Author = Author;
            copyVal.CreateTime = CreateTime;
            copyVal.CreateUserName = CreateUserName;
            copyVal.CreateUserOid = CreateUserOid;
            copyVal.RealseTime = RealseTime;
            copyVal.RealseUserName = RealseUserName;
            copyVal.RealseUserOid = RealseUserOid;
            copyVal.RevisioneTime = RevisioneTime;
            copyVal.RevisioneUserName = RevisioneUserName;
            copyVal.RevisioneUserOid = RevisioneUserOid;

            // A new list is created for each string list rather than assigning the source list, so
            // adding to or removing from the clone's list does not change the source.
            copyVal.MsgUserList = new List<string>();
            foreach (string _str in this.MsgUserList)
            {
                copyVal.MsgUserList.Add(_str);
            }
            copyVal.MsgFlowUserList = new List<string>();
            foreach (string _str in this.MsgFlowUserList)
            {
                copyVal.MsgFlowUserList.Add(_str);
            }

            //2008年7月8日新增 非法务
            copyVal.MsgNFUserList = new List<string>();
            foreach (string _str in this.MsgNFUserList)
            {
                copyVal.MsgNFUserList.Add(_str);
            }

            copyVal.MsgFlowNFUserList = new List<string>();
            foreach (string _str in this.MsgFlowNFUserList)
            {
                copyVal.MsgFlowNFUserList.Add(_str);
            }

            // The filters are shared by reference with the source.
            copyVal.MsgUserListFilter = MsgUserListFilter;
            copyVal.MsgFlowUserListFilter = MsgFlowUserListFilter;

            copyVal.LimitDays = LimitDays;
            copyVal.LimitHours = LimitHours;
            copyVal.LimitMinutes = LimitMinutes;

            // SubBizOids gets the same element-wise copy as the message lists.
            copyVal.SubBizOids = new List<string>();
            foreach (string _str in this.SubBizOids)
            {
                copyVal.SubBizOids.Add(_str);
            }

            copyVal.ProcessResultMode = ProcessResultMode;
            // The result conditions are cloned through ActivityExtCollection.Clone, so the copy
            // does not hold the source's collection object.
            copyVal.ProcessResultConditions = this.ProcessResultConditions.Clone();


            copyVal.CustomHandler = CustomHandler;
            copyVal.CustomHandlerType = CustomHandlerType;
            copyVal.EnableEventBeforeDraft = EnableEventBeforeDraft;
            copyVal.EnableEventAfterDraft = EnableEventAfterDraft;
            copyVal.EnableEventBeforeFinish = EnableEventBeforeFinish;
            copyVal.EnableEventAfterFinish = EnableEventAfterFinish;

            //初始化使用的数据表
            copyVal.InputTables = new List<string>();
            foreach (string _str in this.InputTables)
            {
                copyVal.InputTables.Add(_str);
            }

            // The time-limit settings object is cloned rather than shared, so editing the copy's
            // limits leaves the source unchanged.
            copyVal.procTimeLimitSetting = this.procTimeLimitSetting.Clone();

            copyVal.ProcessXForms = new List<ProcessXFormItem>();
            foreach (ProcessXFormItem xForm in this.ProcessXForms)
            {
                // Each form item is cloned one by one; a null item in the source list would make
                // this call throw.
                copyVal.ProcessXForms.Add(xForm.Clone());
            }

            copyVal.DefaultImportance = this.DefaultImportance;

            //增补复制附件上报参考
            copyVal.ProcessAttachs = new List<ProcessAttachItem>();
            foreach (ProcessAttachItem xForm in this.ProcessAttachs)
            {
                // Reference attachments follow the same per-item Clone as the form items above.
                copyVal.ProcessAttachs.Add(xForm.Clone());
            }

            copyVal.sendSMSMode = sendSMSMode;
            copyVal.sendEMAILMode = sendEMAILMode;

            copyVal.showInternalAttachPage = showInternalAttachPage;
            copyVal.showInternalFlowImagePage = showInternalFlowImagePage;

            // cacheKeyTrace is the only field not copied, so the clone keeps the new GUID its own
            // constructor made.
            copyVal.subjectFormat = subjectFormat;

            return copyVal;
        }

        //序列化使用的受保护构造方法
        protected ProcessDefinition(SerializationInfo info, StreamingContext context)
        {
            // Field initializers still run before this body, so any field whose key is missing in
            // an optional group keeps its initializer value, such as an empty list or false.
            VariableList=(ProcessItemCollection)info.GetValue("VariableList",typeof(ProcessItemCollection));
            FormList = (ProcessItemCollection)info.GetValue("FormList", typeof(ProcessItemCollection));
            PrintPostList = (ProcessItemCollection)info.GetValue("PrintPostList", typeof(ProcessItemCollection));
            PigeonholeCatalog = (Int64)info.GetValue("PigeonholeCatalog", typeof(Int64));
            // The reads up to RevisioneUserOid are outside any try, so a stream missing any of
            // these keys makes deserialization fail with an exception.
            PigeonholeCatalogName = (string)info.GetString("PigeonholeCatalogName");
            IsPrintTable = (bool)info.GetValue("IsPrintTable", typeof(bool));
            PrintSpecifiedType = (ParticipantType)info.GetValue("PrintSpecifiedType", typeof(ParticipantType));
            CertificateList = (ProcessItemCollection)info.GetValue("CertificateList", typeof(ProcessItemCollection));
            IsCertificate = (bool)info.GetValue("IsCertificate", typeof(bool));
            PrintActivityId = (string)info.GetString("PrintActivityId");
            VersionNum = (string)info.GetString("VersionNum");
            Author = (string)info.GetString("Author");
            CreateTime = (string)info.GetString("CreateTime");
            CreateUserName = (string)info.GetString("CreateUserName");
            RealseTime = (string)info.GetString("RealseTime");
            RealseUserName = (string)info.GetString("RealseUserName");
            RevisioneTime = (string)info.GetString("RevisioneTime");
            RevisioneUserName = (string)info.GetString("RevisioneUserName");
            // The three user OIDs are read after the names even though GetObjectData writes them
            // in the same order; SerializationInfo looks values up by key, so order does not
            // matter.
            CreateUserOid = (long)info.GetValue("CreateUserOid", typeof(long));
            RealseUserOid = (long)info.GetValue("RealseUserOid", typeof(long));
            RevisioneUserOid = (long)info.GetValue("RevisioneUserOid", typeof(long));
            // Each try block covers a group of keys read in order; if one read throws, the fields
            // before it keep the loaded values and the rest of the group keeps its defaults.
            try
            {
                MsgUserList = (List<string>)info.GetValue("MsgUserList", typeof(List<string>));
                MsgFlowUserList = (List<string>)info.GetValue("MsgFlowUserList", typeof(List<string>));
            }
            catch { }
            // The filters share this block with the NF lists, so a stream with the NF lists but no
            // filter keys loads the lists and leaves both filters null.
            try
            {
                MsgNFUserList = (List<string>)info.GetValue("MsgNFUserList", typeof(List<string>));
                MsgFlowNFUserList = (List<string>)info.GetValue("MsgFlowNFUserList", typeof(List<string>));

                MsgUserListFilter = (IMUsersFilter)info.GetValue("MsgUserListFilter", typeof(IMUsersFilter));
                MsgFlowUserListFilter = (IMUsersFilter)info.GetValue("MsgFlowUserListFilter", typeof(IMUsersFilter));

            }
            catch { }
            // Example: a stream holding LimitDays, LimitHours and LimitMinutes but no SubBizOids
            // loads all three limits and leaves SubBizOids as an empty list.
            try
            {
                LimitDays = (int)info.GetValue("LimitDays", typeof(int));
                LimitHours = (int)info.GetValue("LimitHours", typeof(int));
                LimitMinutes = (int)info.GetValue("LimitMinutes", typeof(int));

                SubBizOids = (List<string>)info.GetValue("SubBizOids", typeof(List<string>));
            }
            catch { }

            try
            {
                // If ProcessResultMode is missing, the condition list is not read either, so the
                // definition keeps mode 1 and an empty condition collection.
                ProcessResultMode = (int)info.GetValue("ProcessResultMode", typeof(int));
                ProcessResultConditions = (ActivityExtCollection)info.GetValue("ProcessResultConditions", typeof(ActivityExtCollection));
            }
            catch { }

            try
            {
                // A missing CustomHandler key skips all six reads, so the handler strings stay
                // null and every event flag stays false.
                CustomHandler = (string)info.GetString("CustomHandler");
                CustomHandlerType = (string)info.GetString("CustomHandlerType");
                EnableEventBeforeDraft = (bool)info.GetValue("EnableEventBeforeDraft",typeof(bool));
                EnableEventAfterDraft = (bool)info.GetValue("EnableEventAfterDraft", typeof(bool));
                EnableEventBeforeFinish = (bool)info.GetValue("EnableEventBeforeFinish", typeof(bool));
                EnableEventAfterFinish = (bool)info.GetValue("EnableEventAfterFinish", typeof(bool));
            }
            catch { }

            try
            {
                InputTables = (List<string>)info.GetValue("InputTables", typeof(List<string>));
            }
            catch
            {
            }


            try
            {
                // A missing key here leaves the fresh TimeLimitSettingClass made by the field
                // initializer.
                procTimeLimitSetting = (TimeLimitSettingClass)info.GetValue("procTimeLimitSetting", typeof(TimeLimitSettingClass));
            }
            catch
            {
            }
            
            try
            {
                ProcessXForms = (List<ProcessXFormItem>)info.GetValue("ProcessXForms", typeof(List<ProcessXFormItem>));
            }
            catch
            {
            }

            try
            {
                // Without this key the default importance stays WorkImportance.Normal.
                DefaultImportance = (WorkImportance)info.GetValue("DefaultImportance", typeof(WorkImportance));

            }
            catch 
            {
            }
            
            try
            {
                ProcessAttachs = (List<ProcessAttachItem>)info.GetValue("ProcessAttachs", typeof(List<ProcessAttachItem>));
            }
            catch
            {
            }

            try
            {
                // These five reads share one block, so a stream lacking sendSMSMode also leaves
                // both page flags true and subjectFormat null.
                sendSMSMode = (int)info.GetValue("sendSMSMode", typeof(int));
                sendEMAILMode = (int)info.GetValue("sendEMAILMode", typeof(int));
                showInternalAttachPage = (bool)info.GetValue("showInternalAttachPage", typeof(bool));
                showInternalFlowImagePage = (bool)info.GetValue("showInternalFlowImagePage", typeof(bool));
                subjectFormat = (string)info.GetString("subjectFormat");                
            }
            catch
            {
            }

            
        }


        //实现了接口 需要的序列化方法

        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Every key written here is the key the protected constructor reads; renaming a key in
            // one place and not the other makes that field fail to load or fall back to its
            // default.
            info.AddValue("VariableList",VariableList);

            info.AddValue("FormList", FormList);
            info.AddValue("PrintPostList", PrintPostList);
            info.AddValue("PigeonholeCatalog", PigeonholeCatalog);
            info.AddValue("PigeonholeCatalogName", PigeonholeCatalogName);
            info.AddValue("IsPrintTable", IsPrintTable);
            info.AddValue("PrintSpecifiedType", PrintSpecifiedType);
            info.AddValue("CertificateList", CertificateList);
            info.AddValue("IsCertificate", IsCertificate);
            info.AddValue("PrintActivityId", PrintActivityId);
            info.AddValue("VersionNum",VersionNum);
            info.AddValue("Author", Author);
            info.AddValue("CreateTime", CreateTime);
            info.AddValue("CreateUserName", CreateUserName);
            info.AddValue("RealseTime", RealseTime);
            info.AddValue("RealseUserName", RealseUserName);
            info.AddValue("RevisioneTime", RevisioneTime);
            info.AddValue("RevisioneUserName", RevisioneUserName);
            info.AddValue("CreateUserOid", CreateUserOid);
            info.AddValue("RealseUserOid", RealseUserOid);
            info.AddValue("RevisioneUserOid", RevisioneUserOid);
            info.AddValue("MsgUserList",MsgUserList);
            info.AddValue("MsgFlowUserList",MsgFlowUserList);

            info.AddValue("MsgNFUserList", MsgNFUserList);
            info.AddValue("MsgFlowNFUserList", MsgFlowNFUserList);

            // The filters are written even when null, so a later read finds the key and restores
            // null.
            info.AddValue("MsgUserListFilter", MsgUserListFilter);
            info.AddValue("MsgFlowUserListFilter", MsgFlowUserListFilter);

            info.AddValue("LimitDays", LimitDays);
            info.AddValue("LimitHours", LimitHours);
            info.AddValue("LimitMinutes", LimitMinutes);

            // SubBizOids is written right after the limits, matching the constructor block that
            // reads them together.
            info.AddValue("SubBizOids", SubBizOids);

            info.AddValue("ProcessResultMode", ProcessResultMode);
            info.AddValue("ProcessResultConditions", ProcessResultConditions);

            info.AddValue("CustomHandler",CustomHandler);
            info.AddValue("CustomHandlerType",CustomHandlerType);
            info.AddValue("EnableEventBeforeDraft", EnableEventBeforeDraft);
            info.AddValue("EnableEventAfterDraft", EnableEventAfterDraft);
            info.AddValue("EnableEventBeforeFinish", EnableEventBeforeFinish);
            info.AddValue("EnableEventAfterFinish", EnableEventAfterFinish);

            info.AddValue("InputTables", InputTables);

            // The settings object is written as a whole, so everything it holds is saved with the
            // definition.
            info.AddValue("procTimeLimitSetting", procTimeLimitSetting);

            info.AddValue("ProcessXForms",ProcessXForms);

            info.AddValue("DefaultImportance", DefaultImportance);

            info.AddValue("ProcessAttachs", ProcessAttachs);

            info.AddValue("sendSMSMode", sendSMSMode);
            info.AddValue("sendEMAILMode", sendEMAILMode);

            info.AddValue("showInternalAttachPage", showInternalAttachPage);
            info.AddValue("showInternalFlowImagePage", showInternalFlowImagePage);

            // cacheKeyTrace is not written, which is why a loaded definition gets a new GUID from
            // its initializer.
            info.AddValue("subjectFormat", subjectFormat);
        }

        /// <summary>
        /// Each built-in variable gets a name, a fixed ID, a type and DefaultVariable set to true,
        /// and is appended to VariableList in this order. The IDs are not contiguous, and three of
        /// them (0009, 0013, 0014) are Date typed while the rest are String.
        /// </summary>
        private void InitVariableItem()
        {
            ProcessVariableItem pvi = new ProcessVariableItem();
            pvi.Name = "发起人名称";
            pvi.ID = "0001";
            pvi.VarType = VariableType.String;
            pvi.DefaultVariable = true;
            // The same local is reused for each variable, but a new object is assigned before each
            // Add, so the list never holds the same object twice.
            VariableList.Add(pvi);

            //办理人名称;
            pvi = new ProcessVariableItem();
            pvi.Name = "处理人名称";
            pvi.ID = "0004";
            pvi.VarType = VariableType.String;
            pvi.DefaultVariable = true;
            VariableList.Add(pvi);

            //处理意见
            pvi = new ProcessVariableItem();
            pvi.Name = "处理意见";
            pvi.ID = "0007";
            pvi.VarType = VariableType.String;
            pvi.DefaultVariable = true;
            VariableList.Add(pvi);

            //日期
            pvi = new ProcessVariableItem();
            pvi.Name = "日期";
            pvi.ID = "0009";
            pvi.VarType = VariableType.Date;
            pvi.DefaultVariable = true;
            VariableList.Add(pvi);

            //年
            pvi = new ProcessVariableItem();
            pvi.Name = "年";
            pvi.ID = "0010";
            pvi.VarType = VariableType.String;
            pvi.DefaultVariable = true;
            VariableList.Add(pvi);

            //月
            pvi = new ProcessVariableItem();
            pvi.Name = "月";
            pvi.ID = "0011";
            pvi.VarType = VariableType.String;
            pvi.DefaultVariable = true;
            VariableList.Add(pvi);

            //日
            pvi = new ProcessVariableItem();
            pvi.Name = "日";
            pvi.ID = "0012";
            pvi.VarType = VariableType.String;
            pvi.DefaultVariable = true;
            VariableList.Add(pvi);

            //日期时间
            pvi = new ProcessVariableItem();
            pvi.Name = "日期时间";
            pvi.ID = "0013";
            pvi.VarType = VariableType.Date;
            pvi.DefaultVariable = true;
            VariableList.Add(pvi);

            //时间
            pvi = new ProcessVariableItem();
            pvi.Name = "时间";
            pvi.ID = "0014";
            pvi.VarType = VariableType.Date;
            pvi.DefaultVariable = true;
            VariableList.Add(pvi);

            //本人所在部门
            pvi = new ProcessVariableItem();
            // The department and office variables use IDs 0020 and 0021, leaving a gap after 0014.
            pvi.Name = "部门";
            pvi.ID = "0020";
            pvi.VarType = VariableType.String;
            pvi.DefaultVariable = true;
            VariableList.Add(pvi);

            //本人所在科室
            pvi = new ProcessVariableItem();
            pvi.Name = "科室";
            pvi.ID = "0021";
            pvi.VarType = VariableType.String;
            pvi.DefaultVariable = true;
            VariableList.Add(pvi);


            // Helper.UsingIdList is reached through the type name and is shared by all instances.
            // Every call to the public constructor adds these eleven IDs again, including the call
            // inside Clone. When adding a built-in variable, its ID has to be added both to
            // VariableList above and to this list.
            Helper.UsingIdList.Add("0001");
            Helper.UsingIdList.Add("0004");
            Helper.UsingIdList.Add("0007");
            Helper.UsingIdList.Add("0009");
            Helper.UsingIdList.Add("0010");
            Helper.UsingIdList.Add("0011");
            Helper.UsingIdList.Add("0012");
            Helper.UsingIdList.Add("0013");
            Helper.UsingIdList.Add("0014");
            Helper.UsingIdList.Add("0020");
            Helper.UsingIdList.Add("0021");
        }




    }
}
