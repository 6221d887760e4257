using System;
using System.Collections.Generic;
using System.Data;
using norviNia.EProcess.Common;

namespace norviNia.EProcess.ServerMeta
{
	/// <summary>
	/// 流程编辑器访问流程服务端的远程接口
	/// </summary>
	public interface IGdFlowDataMeta
	{
		#region 组织机构与用户
		/// <summary>顶级部门</summary>
		DataSet GetDepartMentTop();
		/// <summary>部门的下级部门</summary>
		DataSet GetDepartMentChild(long depOid);
		/// <summary>部门的岗位</summary>
		DataSet GetDepartMentPost(long depOid);
		/// <summary>部门的用户</summary>
		DataSet GetDepartMentUser(long depOid);
		/// <summary>二级部门（部门切换菜单：OID、SHORTNAME）</summary>
		DataSet GetDepartMentTwolist();
		/// <summary>用户所在的顶级（二级）部门</summary>
		long GetDepartMentTopOid(long userOid);
		/// <summary>部门名称；部门不存在时为 null</summary>
		string GetDepartMentCNName(long depOid);
		/// <summary>登录名对应的用户 OID；用户不存在时为 Int64.MinValue</summary>
		long GetUserOID(string userId);
		/// <summary>用户姓名</summary>
		string GetUserCNName(long userOid);
		/// <summary>是否根机构管理员（可在各部门的业务规划间切换）</summary>
		bool IsSuperMange(long userOid);
		/// <summary>是否担任根机构的岗位</summary>
		bool IsSuperPost(long userOid);
		#endregion

		#region 业务规划与业务
		/// <summary>顶级业务规划（OID、CODE、NAME）</summary>
		DataSet GetBusinessTop();
		/// <summary>业务规划的下级规划</summary>
		DataSet GetBussinessChild(long catalogOid);
		/// <summary>业务规划下的业务（部门为 deptOid 的与公共的）</summary>
		DataSet GetBussinessInfo(long catalogOid, long userOid, long deptOid);
		/// <summary>用户所在部门的业务（部门业务规划）</summary>
		DataSet GetDepBussinessInfo(long userOid);
		/// <summary>所有业务（下游业务的选择）</summary>
		DataSet GetAllBusiness();
		/// <summary>启用业务的某一版本</summary>
		bool SetProcessVersion(long bizOid, long bizDefOid);
		/// <summary>业务（OID、CODE、NAME、STATE、CATALOGOID、DEPARTMENTOID、MEMO）</summary>
		DataSet GetBussiness(long bizOid);
		/// <summary>新建（bizOid 为 Int64.MinValue）或修改业务，返回其 OID；名称已被其它业务使用时为 Int64.MinValue</summary>
		long SaveBussinessInfo(long bizOid, long catalogOid, string code, string name, int state, string memo, long deptOid, long userOid);
		#endregion

		#region 流程（业务定义）
		/// <summary>业务的各流程版本（OID、NAME、VERSION、STATE、CREATOROID）</summary>
		DataSet GetProcessDefine(string bizName);
		/// <summary>业务启用的版本；没有时为 Int64.MinValue</summary>
		long GetRunFlowDefinitionOid(string bizName);
		/// <summary>新建流程版本</summary>
		bool SaveNewWorkFlow(string bizName, out long bizDefOid, string bizCode, long userOid, DateTime createDate, string versionNum, string author, CSObject flowBuffer);
		/// <summary>保存流程图及其环节定义（flowBuffer.Oid 为业务定义）</summary>
		void SaveBizDefAndActDefs(CSObject flowBuffer);
		/// <summary>流程图</summary>
		CSObject GetWorkFlow(long bizDefOid, bool compress);
		/// <summary>流程版本的创建、发布、修改信息</summary>
		DataSet GetWrokFlowInfo(long bizDefOid);
		/// <summary>修改流程版本的作者与版本号</summary>
		bool ModifyWorkFlowInfo(long bizDefOid, string author, string versionNum);
		/// <summary>保存流程的办理时限与下游业务</summary>
		void SaveProcessInfo(long bizDefOid, int limitDays, int limitHours, int limitMins, string subBizOids);
		/// <summary>保存流程图的图片</summary>
		void SaveImageFile(long bizDefOid, byte[] image);
		/// <summary>发布前的检查；可以发布时为 null</summary>
		string CheckBizDefIsValid(long bizDefOid);
		/// <summary>发布流程；成功时为 null，否则为原因</summary>
		string ReleaseWorkFlow(long bizDefOid, long userOid);
		/// <summary>删除流程版本</summary>
		bool DeleteFlow(long bizDefOid, bool isReleased);
		#endregion

		#region 环节
		/// <summary>保存环节定义</summary>
		bool SaveActivityInfo(long bizDefOid, string activityId, string activityName, int participantType, string participantData, bool isFirst, bool isLast,
			int attachUploadMode, int attachEditMode, int attachDeleteMode, int submitMode, int jointMode, bool isParallelPathOptional, int minParallelPaths, int maxParallelPaths, string actGuide);
		/// <summary>流程版本的环节 ID</summary>
		IList<string> GetActivtyItemList(long bizDefOid);
		/// <summary>删除环节定义</summary>
		void DeleteActivityInfo(long bizDefOid, string activityId);
		/// <summary>流程中活动的运行状态标志</summary>
		string getActRunningStateFlag(long flowOid, string activityID);
		/// <summary>流程中运行状态标志有异常的环节；没有时为 null</summary>
		string checkActRunningStateFlag(long flowOid);
		/// <summary>设置环节的运行状态标志</summary>
		void setActRunningStateFlag(long flowOid, string[] activityIds, string flag);
		#endregion

		#region 消息
		/// <summary>保存流程的消息接收用户</summary>
		void UpdateBizFlowMsgUserList(string msgUsers, string msgNFUsers, int msgFilter, string msgFlowUsers, string msgFlowNFUsers, int msgFlowFilter, long bizDefOid);
		/// <summary>保存各环节的消息接收用户</summary>
		void UpdateActivityMsgUserList(List<string> userList, List<string> nUserList, List<int> userWayList, long bizDefOid, List<string> activityIdList);
		/// <summary>消息设置中已被删除的用户；没有时为 null</summary>
		string CheckFlowMsgUserIsDel(List<string> users, long bizDefOid);
		#endregion

		#region 表单与业务数据表
		/// <summary>顶级表单业务分类</summary>
		DataSet GetFormBusinessTop();
		/// <summary>表单业务分类的下级分类</summary>
		DataSet GetFormBussinessChild(long catalogOid);
		/// <summary>表单业务分类下的表单</summary>
		DataSet GetXForms(long catalogOid);
		/// <summary>表单的扩展信息（序列化的表单数据域设置）</summary>
		byte[] GetFormExtendHost(long formOid);
		/// <summary>业务数据表的列</summary>
		DataSet getBizColDic(string bizTableName);
		/// <summary>表单所用的业务数据表（表名、中文名）</summary>
		Dictionary<string, string> GetUsedBizTables(List<long> xBizFormOids, List<long> xFormOids);
		/// <summary>执行查询</summary>
		DataSet GetDataSet(string sql);
		#endregion

		#region 流程附件
		/// <summary>
		/// Like every member here, it is called through .NET Remoting, so the whole content is sent
		/// in one call. overwrite decides what happens when the version already has a file of that
		/// name, and isReadOnly is passed along with the file.
		/// </summary>
		void AddAttach(long bizDefOid, string fileName, bool isReadOnly, byte[] content, bool overwrite);
		/// <summary>
		/// Returns the content of one named attachment of the flow version.
		/// </summary>
		byte[] GetAttachContent(long bizDefOid, string fileName);
		/// <summary>
		/// Takes several names so a batch of attachments goes in one remote call.
		/// </summary>
		void RemoveAttachs(long bizDefOid, string[] fileNames);
		/// <summary>
		/// Covers every attachment of the version without listing names.
		/// </summary>
		void RemoveAllAttachs(long bizDefOid);
		/// <summary>
		/// Sets or clears the read-only mark on the named attachments in one call, the same flag
		/// AddAttach accepts.
		/// </summary>
		void SetAttachsReadOnly(long bizDefOid, string[] fileNames, bool isReadOnly);
		#endregion

		#region 其它
		/// <summary>考核积分的总分（1 或 10）</summary>
		int GetEvalTotalScore();
		/// <summary>考核属性项</summary>
		DataSet GetEvalPropertyItems();
		/// <summary>证书类型</summary>
		DataSet GetCertificateTypeList();
		/// <summary>某类型的证书</summary>
		DataSet GetCertificateList(string typeName);
		/// <summary>可用的自定义处理程序（程序集 → 类型）</summary>
		Dictionary<string, List<string>> GetAvailableCustomHandlers();
		/// <summary>写操作日志</summary>
		void WriteOperatorLog(string module, string objectType, string operation, string objectName, string memo, long userOid, string ip);
		#endregion
	}
}
