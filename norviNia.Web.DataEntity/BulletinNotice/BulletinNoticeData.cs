/*
 * Carries one serializable notice row as a flat set of fields, each behind a get/set property that
 * stores and returns the value unchanged. Notice fields (title, content, creator, dates, state and
 * flags) sit alongside read-tracking fields and attachment fields, so one instance can hold a
 * notice together with a reader or an attachment row. Nothing validates or links the fields, and
 * callers fill only the ones they need.
 */
using System;

namespace norviNia.Web.DataEntity.BulletinNotice
{
	/// <summary>
	/// BulletinNoticeData 的摘要说明
	/// </summary>
	[Serializable]
    public class BulletinNoticeData
	{
		#region
		private long _OID;
		private string _Title;
		private string _Content;
		private long _CreatorOID;
		/// <summary>
		/// Non-nullable dates here default to DateTime.MinValue when never set, so a caller cannot
		/// tell an unset date from that value. Only _ProcessStartDate below can be null.
		/// </summary>
		private DateTime _CreateDate;
		private DateTime _IsSuanceDate;
		private string _Readdep;
		/// <summary>
		/// State, IsSnddepartment, AtachFlag and SendDepOrPeople are plain ints with no range
		/// check: any int is kept, and an unset one reads as 0.
		/// </summary>
		private int _State;
		private int _IsSnddepartment;
		private int _AtachFlag;
		private long _ProcessOID;
		/// <summary>
		/// Nullable, so a missing process start stays null instead of falling back to
		/// DateTime.MinValue as the other dates do.
		/// </summary>
		private DateTime? _ProcessStartDate;
		private string _ReadPeople;
		private int _SendDepOrPeople;
		/// <summary>
		/// From here on the fields describe a read record and an attachment. They default to 0,
		/// DateTime.MinValue or null until a caller fills them.
		/// </summary>
		private long _ReadOID;
		private long _UserOID;
		private DateTime _ReadDate;
		private long _AttachOID;
		private string _Name;
		private string _FileExt;

		#region Properties
		/// <summary>
		/// OID
		/// </summary>
		public long OID
		{
			get { return _OID; }
			set { _OID = value; }
		}
		/// <summary>
		/// Title
		/// </summary>
		public string Title
		{
			get { return _Title; }
			set { _Title = value; }
		}
		/// <summary>
		/// Content
		/// </summary>
		public string Content
		{
			get { return _Content; }
			set { _Content = value; }
		}
		/// <summary>
		/// CreatorOID
		/// </summary>
		public long CreatorOID
		{
			get { return _CreatorOID; }
			set { _CreatorOID = value; }
		}
		/// <summary>
		/// CreateDate
		/// </summary>
		public DateTime CreateDate
		{
			get { return _CreateDate; }
			set { _CreateDate = value; }
		}
		/// <summary>
		/// IsSuanceDate
		/// </summary>
		public DateTime IsSuanceDate
		{
			get { return _IsSuanceDate; }
			set { _IsSuanceDate = value; }
		}
		/// <summary>
		/// Readdep
		/// </summary>
		public string Readdep
		{
			get { return _Readdep; }
			set { _Readdep = value; }
		}
		/// <summary>
		/// State
		/// </summary>
		public int State
		{
			get { return _State; }
			set { _State = value; }
		}
		/// <summary>
		/// IsSnddepartment
		/// </summary>
		public int IsSnddepartment
		{
			get { return _IsSnddepartment; }
			set { _IsSnddepartment = value; }
		}
		/// <summary>
		/// AtachFlag
		/// </summary>
		public int AtachFlag
		{
			get { return _AtachFlag; }
			set { _AtachFlag = value; }
		}
		/// <summary>
		/// ProcessOID
		/// </summary>
		public long ProcessOID
		{
			get { return _ProcessOID; }
			set { _ProcessOID = value; }
		}
		/// <summary>
		/// ProcessStartDate
		/// </summary>
		public DateTime? ProcessStartDate
		{
			get { return _ProcessStartDate; }
			set { _ProcessStartDate = value; }
		}
		/// <summary>
		/// ReadPeople
		/// </summary>
		public string ReadPeople
		{
			get { return _ReadPeople; }
			set { _ReadPeople = value; }
		}
		/// <summary>
		/// SendDepOrPeople
		/// </summary>
		public int SendDepOrPeople
		{
			get { return _SendDepOrPeople; }
			set { _SendDepOrPeople = value; }
		}
		/// <summary>
		/// ReadOID
		/// </summary>
		public long ReadOID
		{
			get { return _ReadOID; }
			set { _ReadOID = value; }
		}
		/// <summary>
		/// UserOID
		/// </summary>
		public long UserOID
		{
			get { return _UserOID; }
			set { _UserOID = value; }
		}
		/// <summary>
		/// ReadDate
		/// </summary>
		public DateTime ReadDate
		{
			get { return _ReadDate; }
			set { _ReadDate = value; }
		}
		/// <summary>
		/// AttachOID
		/// </summary>
		public long AttachOID
		{
			get { return _AttachOID; }
			set { _AttachOID = value; }
		}
		/// <summary>
		/// Name
		/// </summary>
		public string Name
		{
			get { return _Name; }
			set { _Name = value; }
		}
		/// <summary>
		/// FileExt
		/// </summary>
		public string FileExt
		{
			get { return _FileExt; }
			set { _FileExt = value; }
		}
		#endregion
		#endregion
	}
}
