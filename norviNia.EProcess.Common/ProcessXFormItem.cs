using System;

namespace norviNia.EProcess.Common
{
	/// <summary>
	/// 流程关联的表单及其业务定义、显示顺序
	/// </summary>
	[Serializable]
	public class ProcessXFormItem
	{
		public long XFormOID = long.MinValue;
		public string XFormName = "";
		public string XBizTBName = "";
		public string CustomTag = "";
		public long BizDefOID = long.MinValue;
		public string BizDefName = "";
		public int OrderID;

		/// <summary>
		/// Every field is a value or an immutable string, so the shallow copy is fully independent.
		/// </summary>
		public ProcessXFormItem Clone()
		{
			return (ProcessXFormItem)MemberwiseClone();
		}
	}
}
