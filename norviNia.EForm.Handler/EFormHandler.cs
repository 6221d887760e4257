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
