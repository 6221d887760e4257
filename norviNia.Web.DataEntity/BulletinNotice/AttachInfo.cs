/*
 * Holds one serializable attachment record: an int key, a long reference to the owning item, a
 * name, a file extension and an int classification. Each is a plain get/set property with no
 * checks.
 */
using System;

namespace norviNia.Web.DataEntity.BulletinNotice
{
	/// <summary>
	/// AttachInfo 的摘要说明
	/// </summary>
	[Serializable]
	public class AttachInfo
	{
		#region
		private int _oid;
		private long _infoid;
		private string _name;
		private string _fileext;
		private int _classic;
		#endregion
		#region 属性
		public int OID
		{
			get { return _oid; } 
			set { _oid = value; }
		}
		public long INFOID
		{
			get { return _infoid; } 
			set { _infoid = value; }
		}
		public string NAME
		{
			get { return _name; } 
			set { _name = value; }
		}
		public string FileExt
		{
			get { return _fileext; } 
			set { _fileext = value; }
		}
		public int CLASSIC
		{
			get { return _classic; } 
			set { _classic = value; }
		}
		#endregion
    }
}
