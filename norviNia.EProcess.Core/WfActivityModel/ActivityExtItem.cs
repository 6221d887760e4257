using System;
using System.Runtime.Serialization;

namespace norviNia.EProcess.Core.WfActivityModel
{
	/// <summary>
	/// 活动扩展属性项。
	/// </summary>
	[Serializable()]
	public class ActivityExtItem :ISerializable
	{
		/// <summary>
		/// 用户名称
		/// </summary>
		public string Name=null;

        /// <summary>
        /// 构造函数
        /// </summary>
		public ActivityExtItem()
		{
		}
		
		/// <summary>
		/// 序列化构造函数
		/// </summary>        
		/// <param name="info">序列化信息对象</param>
		/// <param name="context">序列化数据流</param>
        protected ActivityExtItem(SerializationInfo info, StreamingContext context)
        {
            // Derived items read their own keys after this, so the base key set must stay stable
            // for saved data to load.
            Name = info.GetString("Name");
        }

        /// <summary>
        /// 返回序列化数据流
        /// </summary>
        /// <param name="info">序列化信息对象</param>
        /// <param name="context">序列化数据流</param>
		public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("Name", Name);
		}
	}


	/// <summary>
	/// 参与者项。
	/// </summary>
	[Serializable()]
	public class ParticipantItem :ActivityExtItem
	{	

		/// <summary>
		/// long.MinValue is the default for both ids when none is set, and it is serialized
		/// unchanged.
		/// </summary>
		public string DepartmentName=null;

		public long Oid=long.MinValue;
        public long PostOid = long.MinValue;

        /// <summary>
        /// 构造函数
        /// </summary>
		public ParticipantItem()
		{
		}

        #region New GetObjectData

        /// <summary>
        /// 序列化构造器
        /// </summary>        
        /// <param name="info">序列化信息对象</param>
        /// <param name="context">序列化数据流</param>
        protected ParticipantItem(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // "DepartmentName" is spelled differently from ProcessPrinterItem's "DepartMentName";
            // the two key sets are separate and must not be mixed.
            DepartmentName = info.GetString("DepartmentName");
            Oid = (long)info.GetValue("Oid", typeof(long));
            PostOid = (long)info.GetValue("PostOid", typeof(long));
        }

        /// <summary>
        /// 序列化操作
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // The base writes "Name" first, matching the constructor order so both sides use the
            // same key set.
            base.GetObjectData(info, context);
            info.AddValue("DepartmentName", DepartmentName);
            info.AddValue("Oid", Oid);
            info.AddValue("PostOid", PostOid);
        }

        #endregion
	}

}
