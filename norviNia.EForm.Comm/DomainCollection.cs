using System;
using System.Collections.Generic;

namespace norviNia.EForm.Comm
{
	/// <summary>
	/// 表单的域设置：预置的域名称，及已有控件归入的各个域
	/// </summary>
	[Serializable]
	public class DomainCollection
	{
		public List<string> PrepDomainNameList = new List<string>();
		public List<DomainItem> DomainInfoList = new List<DomainItem>();
	}
}
