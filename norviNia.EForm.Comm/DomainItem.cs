using System;
using System.Collections.Generic;

namespace norviNia.EForm.Comm
{
	/// <summary>
	/// 表单的一个数据域：域名称及归入该域的控件（控件ID → 控件类型）
	/// </summary>
	[Serializable]
	public class DomainItem
	{
		public string Name = "";
		/// <summary>
		/// A control id appears at most once per domain; keys are compared case-sensitively.
		/// </summary>
		public Dictionary<string, HtmlControlType> ControlInfoList = new Dictionary<string, HtmlControlType>();
	}
}
