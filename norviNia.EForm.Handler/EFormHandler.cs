using System;
using System.Collections.Generic;
using norviNia.EForm.Comm;

namespace norviNia.EForm.Handler
{
	/// <summary>
	/// 读取表单保存的扩展设置
	/// </summary>
	public class EFormHandler
	{
		private readonly long _formDefOID;

		/// <summary>
		/// With this constructor _formDefOID stays 0, so DataSourceSettings queries oid 0.
		/// GetDomainItemName does not use the field.
		/// </summary>
		public EFormHandler()
		{
		}

		/// <param name="formDefOID">表单定义（ENG_FORMDEFINITION.OID）</param>
		public EFormHandler(long formDefOID)
		{
			_formDefOID = formDefOID;
		}

		/// <summary>
		/// 表单保存的各控件的数据源设置（ENG_FORMDEFINITION.DATAOBJECT 中的 FormExtHost）；没有设置时为空表
		/// </summary>
		public List<CtrlDataSourceItem> DataSourceSettings
		{
			get
			{
				// Every read of the property runs a new query.
				System.Data.DataTable dt = new norviNia.Core.Database.DatabaseHelper().ExecuteDataTable(
					"select dataobject from eng_formdefinition where oid = @p0", _formDefOID);
				if (dt.Rows.Count == 0 || dt.Rows[0][0] == DBNull.Value)
					return new List<CtrlDataSourceItem>();
				string msg;
				FormExtHost host = new FormExtHost().Deserialize((byte[])dt.Rows[0][0], out msg);
				// Deserialize reports failure through msg instead of throwing. Anything other than
				// an empty string becomes an exception here.
				if (msg != string.Empty)
					throw new Exception("读取表单数据源设置失败：" + msg);
				return host.CtrlDataSourceList.CtrlDbSourceList;
			}
		}

		/// <summary>
		/// 表单扩展设置（序列化的 FormExtHost）中各数据域的名称
		/// </summary>
		public IList<string> GetDomainItemName(byte[] extHostData)
		{
			string msg;
			FormExtHost host = new FormExtHost().Deserialize(extHostData, out msg);
			if (msg != string.Empty)
				throw new Exception("读取表单域设置失败：" + msg);
			List<string> names = new List<string>();
			foreach (DomainItem item in host.DomainList.DomainInfoList)
			{
				names.Add(item.Name);
			}
			return names;
		}
	}
}
