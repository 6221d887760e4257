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

		/// <summary>
		/// 将控件归入名为 domainName 的域，没有该域时新建
		/// </summary>
		public void SetDomain(string domainName, string controlID, HtmlControlType controlType)
		{
			// The first domain with this name is used.
			DomainItem domain = DomainInfoList.Find(d => d.Name == domainName);
			if (domain == null)
			{
				domain = new DomainItem();
				domain.Name = domainName;
				DomainInfoList.Add(domain);
			}
			// The indexer adds or overwrites, so setting a control again changes its type without
			// a duplicate entry.
			domain.ControlInfoList[controlID] = controlType;
		}

		/// <summary>
		/// 删除预置的域名称及该名称的域
		/// </summary>
		public void DeletePrepDomainName(string domainName)
		{
			PrepDomainNameList.Remove(domainName);
			// Every domain with this name is dropped, and its controls lose their domain.
			DomainInfoList.RemoveAll(d => d.Name == domainName);
		}

		/// <summary>
		/// 修改域名称：预置名称与已归入控件的域一并改名
		/// </summary>
		public void RenameDomain(string oldName, string newName)
		{
			int i = PrepDomainNameList.IndexOf(oldName);
			// Only the first matching prepared name is renamed.
			if (i >= 0) PrepDomainNameList[i] = newName;
			foreach (DomainItem domain in DomainInfoList)
			{
				if (domain.Name == oldName) domain.Name = newName;
			}
		}

		/// <summary>
		/// 域列表的副本（列表是新的，其中的项与原列表相同）
		/// </summary>
		public IList<DomainItem> Clone(List<DomainItem> list)
		{
			return new List<DomainItem>(list);
		}
	}
}
