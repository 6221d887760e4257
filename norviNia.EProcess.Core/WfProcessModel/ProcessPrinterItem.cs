/*
 * Extends ProcessItem with department and post names and their long keys, which start as null and
 * long.MinValue. All of them are carried through ISerializable. The serialization constructor and
 * GetObjectData must use the same four keys, and the base class handles Name in both directions.
 */
using System;
using System.Runtime.Serialization;

namespace norviNia.EProcess.Core.WfProcessModel
{
	/// <summary>
	/// 流程属性类
	/// </summary>
	[Serializable()]
	public class ProcessPrinterItem : ProcessItem
	{	
        /// <summary>
        /// 部门名称
        /// </summary>
		public string DepartMentName = null;

        /// <summary>
        /// 职位名称
        /// </summary>
		public string PostName = null;

        /// <summary>
        /// 部门主键
        /// </summary>
        public long DepartMentOid = long.MinValue;

        /// <summary>
        /// 职位主键
        /// </summary>
        public long PostOid = long.MinValue;

        /// <summary>
        /// 构造函数
        /// </summary>
        public ProcessPrinterItem()
		{
		}

        /// <summary>
        /// 序列化构造函数
        /// </summary>        
        /// <param name="info">序列化信息对象</param>
        /// <param name="context">序列化数据流</param>
        protected ProcessPrinterItem(SerializationInfo info, StreamingContext context)
            : base(info,context)
        {
            // Values are looked up by key, so reading order need not match writing order, but a
            // key absent from the stream makes the read throw.
            DepartMentName = info.GetString("DepartMentName");
            PostName = info.GetString("PostName");
            // GetValue returns object, so the stored long is cast back.
            DepartMentOid = (long)info.GetValue("DepartMentOid", typeof(long));
            PostOid = (long)info.GetValue("PostOid", typeof(long));
        }

        /// <summary>
        /// 返回序列化数据流
        /// </summary>
        /// <param name="info">序列化信息对象</param>
        /// <param name="context">序列化数据流</param>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // The base writes Name, which the base serialization constructor reads back before
            // these fields.
            base.GetObjectData(info,context);
            info.AddValue("DepartMentName", DepartMentName);
            info.AddValue("PostName", PostName);            
            info.AddValue("DepartMentOid", DepartMentOid);
            info.AddValue("PostOid", PostOid);
        }
	}	
}
