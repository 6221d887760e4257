using System;
using System.Collections.Generic;

namespace norviNia.EProcess.Common
{
	/// <summary>
	/// 活动关联的表单：表单、可增加/编辑/删除数据的权限、显示顺序和可操作的数据域
	/// </summary>
	[Serializable]
	public class ActivityXFormItem
	{
		public long XFormOID = long.MinValue;
		public string XFormName = "";
		public string XBizTBName = "";
		public string CustomTag = "";
		public bool CanAdd;
		public bool CanEdit;
		public bool CanDelete;
		public long BizDefOID = long.MinValue;
		public string ActivityID = "";
		public int OrderID;
		/// <summary>数据域名称</summary>
		public List<string> DomainNameList = new List<string>();

		/// <summary>数据域名称，以逗号分隔</summary>
		public string XFormDomainNameString
		{
			get { return string.Join(",", DomainNameList.ToArray()); }
		}

		/// <summary>由逗号分隔的数据域名称设置数据域列表</summary>
		public void SetDomainNameList(string names)
		{
			// Empty segments are dropped, so "a,,b," gives [a, b]. Spaces are kept, so "a, b"
			// gives "a" and " b". A null argument throws.
			DomainNameList = new List<string>(names.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries));
		}

		public ActivityXFormItem Clone()
		{
			ActivityXFormItem item = (ActivityXFormItem)MemberwiseClone();
			// The list is copied so that changing the clone's domains leaves the original
			// unchanged.
			item.DomainNameList = new List<string>(DomainNameList);
			return item;
		}
	}
}
