/*
 * Holds one serializable department node as public fields. shortName and pathName start empty, and
 * levelNO starts at 1.
 */
using System;

namespace norviNia.Web.DataEntity
{
	/// <summary>
	/// DeptData 的摘要说明
	/// </summary>
	[Serializable]
	public class DeptData
	{
		public long   OID;
		public string   shortName = "";
		public long	parentOID;
		public bool isGroup;
		public bool isDeleted;
		public int orderID;
		public int levelNO = 1;
		public string pathName = "";
		
	}
}
