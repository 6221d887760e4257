using System;
using System.Runtime.Serialization;

namespace norviNia.EProcess.Core.WfActivityModel
{
	/// <summary>
	/// 活动对表单数据域的设置项：表单（Oid）、数据域名称，读写时还有对应的流程变量。
	/// </summary>
	[Serializable()]
	public class DomainItem : ActivityExtItem
	{
		public long Oid = long.MinValue;
		public string DomainName = null;
		public string VariableID = null;
		public string VariableName = null;

		public DomainItem()
		{
		}

		/// <summary>
		/// Reads the fields under the same keys GetObjectData writes. The base class reads its own
		/// fields first, as it writes them first below.
		/// </summary>
		protected DomainItem(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			Oid = info.GetInt64("Oid");
			DomainName = info.GetString("DomainName");
			VariableID = info.GetString("VariableID");
			VariableName = info.GetString("VariableName");
		}

		/// <summary>
		/// Key names must stay in step with the deserialization constructor above.
		/// </summary>
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			info.AddValue("Oid", Oid);
			info.AddValue("DomainName", DomainName);
			info.AddValue("VariableID", VariableID);
			info.AddValue("VariableName", VariableName);
		}
	}
}
