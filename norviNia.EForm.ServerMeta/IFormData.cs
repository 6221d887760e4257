using System;
using System.Collections.Generic;
using System.Data;

namespace norviNia.EForm.ServerMeta
{
	/// <summary>
	/// 表单设计器访问表单服务端的远程接口
	/// </summary>
	public interface IFormData
	{
		/// <summary>最近一次失败的错误信息</summary>
		string LastError { get; }
		/// <summary>数据库类型：1 为 Oracle，其他为 SQL Server 与 PostgreSQL</summary>
		int GetECODbType();
		/// <summary>服务端的当前时间</summary>
		DateTime GetDate();

		/// <summary>顶级业务分类（OID、CODE、NAME）</summary>
		DataSet GetBusinessTop();
		/// <summary>业务分类的下级分类</summary>
		DataSet GetBussinessChild(long catalogOid);
		/// <summary>业务分类下的表单（OID、NAME、CODE、VERSION、STATE）</summary>
		DataSet GetBussinessForm(long catalogOid);
		/// <summary>业务分类下的数据表（TABLENAME、CNNAME）</summary>
		DataTable GetTableData(long catalogOid);
		/// <summary>业务分类下的数据表，以表名作为分类编码（TABLENAME、CNNAME）</summary>
		DataSet GetBizColumn(string catalogOid);

		/// <summary>表单的名称、定义（DEFINITION）与扩展设置（DATAOBJECT）</summary>
		DataTable GetFormFields(string formOid);
		/// <summary>满足条件的表单定义</summary>
		DataTable GetFormDefData(string where);
		/// <summary>新建表单：名称、编码、作者、创建人、创建时间、业务分类、备注；返回新表单的 OID</summary>
		string PRC_ENG_FORMDEFINITION_INSERT(string[] values);
		/// <summary>修改表单属性：OID、名称、编码、作者、创建人、创建时间、（未用）、备注</summary>
		void PRC_ENG_FORMDEFINITION_UPDATE(string[] values);
		/// <summary>保存表单的 HTML、使用的数据表与扩展设置；失败时返回 false，LastError 为错误信息</summary>
		bool SaveForm3(string formOid, string definition, string[] tableNames, byte[] dataObject);
		/// <summary>保存初始化后的表单数据</summary>
		void IniFormByOid(string formOid, string initializedData);
		/// <summary>保存编辑过的表单源码（DEFINITION，或 isInitializedData 时的 INITIALIZEDDATA）</summary>
		void saveCLOB(long formOid, string text, bool isInitializedData);
		/// <summary>删除表单</summary>
		void DelFromFormDef(string formOid);
		/// <summary>发布表单：记下版本号并置为已发布；返回新表单的 OID，未发布时为 long.MinValue</summary>
		long ReleaseForm(long formOid, string name, string version);
		/// <summary>修订表单：复制出一个修订中的表单，返回其 OID，未复制时为 long.MinValue</summary>
		long RevisionForm(string formOid);
		/// <summary>将表单标记为修订中</summary>
		void UPDATEFormDef(string userOid, string formOid);
		/// <summary>修改同名表单中新版本的版本号</summary>
		void UPDATEFormDef1(string name, string version);
		/// <summary>发布修订中的表单：版本号、发布人、表单 OID</summary>
		void UpdateFormDef(string[] values);

		/// <summary>新建业务数据表</summary>
		void InsertBiztable(string tableName, string cnName, string catalogOid);
		/// <summary>删除业务数据表</summary>
		void DELETEBiztable(string tableName);
		/// <summary>数据表某列的下一个自增编号</summary>
		string GetIncreaseSelfNumber(string column, string tableName);

		/// <summary>
		/// Runs the SQL text as given on the server and returns the rows in a table named "Table".
		/// </summary>
		DataTable ExecuteDataTable(string sql);
		/// <summary>
		/// Returns the row count reported by the server's database helper.
		/// </summary>
		int ExecuteNonQuery(string sql);
		/// <summary>
		/// Adds one row to CON_OPLOGO stamped with the server's local time. module fills both the
		/// module and location columns.
		/// </summary>
		void WriteOperatorLog(string module, string tableName, string operation, string content, string memo, long userOid, string ip);
		/// <summary>
		/// Adds one row to CON_EXCEPTION stamped with the server's local time. module is stored as
		/// the page URL.
		/// </summary>
		void WriteException(string module, string exceptionType, string message, long userOid, string ip);
	}
}
