using System.Data;

namespace norviNia.EProcess.ServerMeta
{
	/// <summary>
	/// 流程编辑器访问流程服务端的远程接口
	/// </summary>
	public interface IGdFlowDataMeta
	{
		/// <summary>顶级部门</summary>
		DataSet GetDepartMentTop();
		/// <summary>部门的下级部门</summary>
		DataSet GetDepartMentChild(long depOid);
		/// <summary>部门的岗位</summary>
		DataSet GetDepartMentPost(long depOid);
		/// <summary>部门的用户</summary>
		DataSet GetDepartMentUser(long depOid);
		/// <summary>顶级表单业务分类</summary>
		DataSet GetFormBusinessTop();
		/// <summary>表单业务分类的下级分类</summary>
		DataSet GetFormBussinessChild(long catalogOid);
		/// <summary>表单业务分类下的表单</summary>
		DataSet GetXForms(long catalogOid);
		/// <summary>表单的扩展信息（序列化的表单数据域设置）</summary>
		byte[] GetFormExtendHost(long formOid);
		/// <summary>流程中活动的运行状态标志</summary>
		string getActRunningStateFlag(long flowOid, string activityID);
		/// <summary>考核积分的总分（1 或 10）</summary>
		int GetEvalTotalScore();
		/// <summary>考核属性项</summary>
		DataSet GetEvalPropertyItems();
	}
}
