/*
 * Holds one login record as plain serializable data. Every property reads and writes its own
 * private field with no checks, conversion or derived values, so the object carries whatever the
 * caller assigns. Because the class is marked Serializable, runtime serialization copies all
 * private fields, _memoInfo included.
 */
using System;

namespace norviNia.Web.DataEntity
{
	/// <summary>
	/// 登录日志的数据?(对应<class ref="LoginInfoData" />)
	/// </summary>
	[Serializable]
	public class LoginInfoData 
	{

		/// <summary>
		/// 日志记录编号
		/// </summary>
		public long Oid
		{
			get { return _oid; }
			set { _oid = value; }
		}
		/// <summary>
		/// 用户编号
		/// </summary>
		public string Userid
		{
			get { return _userid; }
			set { _userid = value; }
		}
		/// <summary>
		/// 登陆系统时间
		/// </summary>
		public DateTime Logintime
		{
			get { return _logintime; }
			set { _logintime = value; }
		}
		/// <summary>
		/// 登陆是否成功
		/// </summary>
		public string Success
		{
			// Success is stored as a string rather than a bool, so any text is accepted and
			// nothing here checks it.
			get { return _success; }
			set { _success = value; }
		}
		/// <summary>
		/// 退出系统时间
		/// </summary>
		public DateTime Logofftime
		{
			// Logofftime is a non-nullable DateTime, so a record whose logoff time was never set
			// reads back as DateTime.MinValue, not null.
			get { return _logofftime; }
			set { _logofftime = value; }
		}
		/// <summary>
		/// 登陆人的IP
		/// </summary>
		public string Ip
		{
			get { return _ip; }
			set { _ip = value; }
		}
		/// <summary>
		/// 登陆地点
		/// </summary>
		public string Loginlocation
		{
			get { return _loginlocation; }
			set { _loginlocation = value; }
		}

        /// <summary>
        /// 系统编号，现?条筛欠?，两淠寺?
        /// </summary>
        public string Usertag
        {
            get { return _usertag; }
            set { _usertag = value; }
        }

		/// <summary>
		/// 原因
		/// </summary>
		public string Reson
		{
			get { return _reson; }
			set { _reson = value; }
		}

		/// <summary>
		/// 服务器IP
		/// </summary>
		public string Serverip
		{
			get { return _serverip; }
			set { _serverip = value; }
		}

		private long _oid;
		private string _userid;
		private DateTime _logintime;
		private string _success;
		private DateTime _logofftime;
		private string _ip;
		private string _loginlocation;
		private string _reson;
		private string _usertag;
		private string _serverip;

		/// <summary>
		/// 备注信息
		/// </summary>
		public string MemoInfo
		{
			get
			{
				return _memoInfo;
			}
			set
			{
				_memoInfo = value;
			}
		}
		private string _memoInfo;
		
		#region Constructor
		/// <summary>
		/// The parameterless constructor leaves every field at its default: null strings, zero Oid
		/// and DateTime.MinValue times.
		/// </summary>
		public LoginInfoData()
		{
		}

		#endregion


	}
}
