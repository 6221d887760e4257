using System;
using System.Runtime.Serialization;

namespace norviNia.EProcess.Core.WfProcessModel
{
	/// <summary>
	/// 流程属性类
	/// </summary>
	[Serializable()]
	public class ProcessItem :ISerializable
	{
		/// <summary>
		/// 流程名称
		/// </summary>
		public string Name = null;

        /// <summary>
        /// 构造函数
        /// </summary>
		public ProcessItem()
		{
		}
		
		/// <summary>
		/// 序列化构造函数
		/// </summary>        
		/// <param name="info">序列化信息对象</param>
		/// <param name="context">序列化数据流</param>
        protected ProcessItem(SerializationInfo info, StreamingContext context)
        {
            // GetString fails if the "Name" key is missing, so streams without it cannot be read.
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
}
