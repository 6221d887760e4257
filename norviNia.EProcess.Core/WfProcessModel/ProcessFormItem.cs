/*
 * Links a process to a business data form and serializes that link. Edition says what may be
 * edited: ALL, NONE, EDITDDATTR or a single property name. OID identifies the business data and
 * defaults to long.MaxValue.
 */
namespace norviNia.EProcess.Core.WfProcessModel
{
	using System;
	using System.Runtime.Serialization;

	/// <summary>
	/// 流程关联业务数据表单的数据结构。
	/// </summary>
	[Serializable]
	public class ProcessFormItem: ProcessItem
	{
		/// <summary>
		/// 此关联的编辑属性，"ALL"表示全部，"NONE"表示无，"EDITDDATTR"表示编辑动态动作,其它表示编辑指定属性名
		/// </summary>
		public string Edition = "";

		/// <summary>
		/// 业务数据ID
		/// </summary>
		public long OID = long.MaxValue;
		public int OrderID = 0;

		public string BussinessName = "";

		#region 构造函数

		/// <summary>
		/// 默认构造函数。
		/// </summary>
		public ProcessFormItem()
		{
		}
		
		#endregion
		
		#region 序列化和反序列化

		/// <summary>
		/// 反序列化对象。
		/// </summary>
		protected ProcessFormItem(SerializationInfo info, StreamingContext context): base(info, context)
		{
			this.Edition = info.GetString("Edition");
			// Edition, OID and BussinessName are required, and a missing key throws.
			this.OID = (long)info.GetValue("OID", typeof(long));
            this.BussinessName = info.GetString("BussinessName");
            try
            {
                // This read sits in a try, so data saved without an OrderID key still loads with
                // OrderID left at 0. Any other failure in this read is swallowed as well.
                this.OrderID = (int)info.GetValue("OrderID", typeof(int));
            }
            catch { }
		}

		/// <summary>
		/// 序列化对象。
		/// </summary>
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			
			info.AddValue("Edition", this.Edition);
			info.AddValue("OID", this.OID);
            info.AddValue("BussinessName", this.BussinessName);
            // OrderID is always written, so newly saved data takes the normal path through the
            // constructor.
            info.AddValue("OrderID", this.OrderID);

		}

		#endregion
	}
}
