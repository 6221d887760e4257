/*
 * Stores one filter condition: an identifier, a variable, an operator, a relation and a value. The
 * item carries these through .NET serialization by writing each field under its own key. The
 * protected constructor then reads the same keys back.
 */
namespace norviNia.EProcess.Core.WfActivityModel
{
	using System;
	using System.Runtime.Serialization;
	using System.Windows.Forms;

	/// <summary>
	/// 满足条件表达式的数据结果。
	/// </summary>
	[Serializable]
	public class FilterItem : ActivityExtItem
	{
        #region 成员变量

		public string ID;
		public string VariableName;
		public string OperateName;
		public string RelationName;
		public object Value;

        #endregion

        #region 构造函数

		/// <summary>
		/// 默认构造函数
		/// </summary>
		public FilterItem()
		{
		}

        #endregion

        #region 序列化和反序列化

		/// <summary>
		/// 反序列化
		/// </summary>
		protected FilterItem(SerializationInfo info, StreamingContext context): base(info, context)
		{
			// These keys must match those written in GetObjectData, because a missing key makes
			// this constructor throw.
			this.ID = info.GetString("ID");
			this.VariableName = info.GetString("VariableName");
			this.OperateName = info.GetString("OperateName");
			this.RelationName = info.GetString("RelationName");
			// Value is typed as object, so whatever runtime type it holds must itself be
			// serializable.
			this.Value = info.GetValue("Value", typeof(object));
		}

		/// <summary>
		/// 序列化对象
		/// </summary>
		override public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// The base class writes its fields first, so ActivityExtItem data travels with this
			// item.
			base.GetObjectData(info, context);
			
			info.AddValue("ID", this.ID);
			info.AddValue("VariableName", this.VariableName);
			info.AddValue("OperateName", this.OperateName);
			info.AddValue("RelationName", this.RelationName);
			info.AddValue("Value", this.Value);
		}


        #endregion
	}
}
