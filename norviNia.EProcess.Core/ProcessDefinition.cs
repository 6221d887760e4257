/*
 * Keeps process-editor state in static fields of ProcessItemInfo, and declares TreeNodeFormInfo as
 * a plain record for form nodes in a tree. Most ProcessItemInfo fields start at null or
 * long.MinValue and stay there until other code assigns them. EvalTotalScore and EvalPropertyItems
 * load from IServer on their first read and cache the result, so IServer must be set before either
 * is read. The two custom-tag dictionaries are created once and are changed in place by callers.
 */
namespace norviNia.EProcess.Core
{
    #region Using directives

    using System.Data;
    using System.Collections;
    using System.Collections.Generic;
    using norviNia.EProcess.ServerMeta;
    using norviNia.EProcess.Common;
    using norviNia.EProcess.Core.Forms;
    using norviNia.EProcess.Core.WfProcessModel;

    #endregion

    /// <summary>
    /// Every member is static, so all forms read and write one shared copy of this state.
    /// </summary>
    public class ProcessItemInfo
    {
        /// <summary>
        /// 当前流程定义
        /// </summary>
       public static WfProcessModel.ProcessDefinition ProcessDefItem = null;
       /// <summary>
       /// 当前文件ID
       /// </summary>
       public static long FlowOid =long.MinValue;
       /// <summary>
       /// 当前的FlowLobject
       /// </summary>
       public static IGdFlowDataMeta IServer = null;
       /// <summary>
       /// 当前用户Oid
       /// </summary>
       public static long UserOid = long.MinValue;
       /// <summary>
       /// 获取部门名称
       /// </summary>
       public static string DeptName = null;
       /// <summary>
       /// 获取部门Od
       /// </summary>
       public static long DeptNameOid = long.MinValue;

       /// <summary>
       /// 当前是否是业务质疑
       /// </summary>
       public static bool IsBizCatalog = true;
        /// <summary>
        /// 动作ID与名称列表
        /// </summary>
       public static IDictionary<string, string> ActionIDAndNameList = new Dictionary<string,string>();

       /// <summary>
       /// Zero or below means not loaded yet.
       /// </summary>
       private static int _evalTotalScore = 0;

       /// <summary>
       /// 积分总分 
       /// </summary>
       public static int EvalTotalScore
       {
           get
           {
               // If the server returns 0 or a negative value, nothing is cached and every later
               // read calls the server again. A null IServer throws here.
               if (_evalTotalScore <= 0)
               { _evalTotalScore = IServer.GetEvalTotalScore(); }
               return _evalTotalScore;
           }
       }

       private static DataSet _evalPropertyItems = null;
       /// <summary>
       /// 日志记录中，积分的属性项目
       /// </summary>
       public static DataSet EvalPropertyItems
       {
           get
           {
               // Once a DataSet is stored it is returned as-is; nothing here reloads or clears it.
               if (_evalPropertyItems == null)
               { _evalPropertyItems = IServer.GetEvalPropertyItems(); }
               return _evalPropertyItems;
           }
       }

       /// <summary>
       /// 进程自定义标签
       /// </summary>
       private static Dictionary<string, string> _procFormCustomTags = new Dictionary<string, string>();
       /// <summary>
       /// 进程自定义标签.
       /// </summary>
       public static Dictionary<string, string> ProcFormCustomTags
       {
           // No setter exists, so the same dictionary instance is always returned and callers
           // change its contents directly.
           get
           {
               return _procFormCustomTags;
           }
       }
       /// <summary>
       /// 活动自定义标签
       /// </summary>
       private static Dictionary<string, string> _actFormCustomTags = new Dictionary<string, string>();
       /// <summary>
       /// 活动自定义标签.
       /// </summary>
       public static Dictionary<string, string> ActFormCustomTags
       {
           // Like ProcFormCustomTags, this hands out one shared dictionary that callers fill or
           // clear in place.
           get
           {
               return _actFormCustomTags;
           }
       }

    }

    /// <summary>
    /// Fields left at long.MinValue, -1 or null mean no value has been assigned.
    /// </summary>
    public class TreeNodeFormInfo
    {
        public bool IsLoadedChild = false;
        public long Oid = long.MinValue;
        public long CatalogOid = long.MinValue;
        /// <summary>
        /// -1 marks that no form type is set.
        /// </summary>
        public int XFormType = -1;
        /// <summary>
        /// 表单代码
        /// </summary>
        public string Code = null;
        /// <summary>
        /// 是否是已发布表单 
        /// </summary>
        public bool IsRelease = false;
        /// <summary>
        /// 关联指标名称
        /// </summary>
        public string Domainnames = "";
        /// <summary>
        /// 动态表的表名称
        /// </summary>
        public string BizTableName = "";
        /// <summary>
        /// 表单名称
        /// </summary>
        public string Name = null;
        /// <summary>
        /// 表单类型 
        /// </summary>
        public NodeFormInfoType NodeType = NodeFormInfoType.Bussiness;
        public long CreateOID = long.MinValue;
        public long DeptOid = long.MinValue;
        /// <summary>
        /// 状态
        /// </summary>
        public int State = 0;
    }
}
