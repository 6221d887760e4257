/*
 * Holds one serializable error-log entry: the acting user's id, the client IP, the page URL, the
 * message, an exception type name and a record id. Each is kept as given by a plain get/set
 * property with no checks.
 */
using System;

namespace norviNia.Web.DataEntity
{
	/// <summary>
	/// ExceptionData
	/// </summary>
	[Serializable]
	public class ExceptionData
	{
		#region 
		private long _useroid;
		private string _userip; //IP
		private string _pageurl;
		private string _message;
		private string _extype;
		private long _oid;
		#endregion

		#region 
		public long Useroid
		{
			get{return _useroid;}
			set{_useroid=value;}
		}

		/// <summary>
		/// IP
		/// </summary>
		public string Userip
		{
			get{return _userip;}
			set{_userip=value;}
		}

		public string Pageurl
		{
			get{return _pageurl;}
			set{_pageurl=value;}
		}

		public string Message
		{
			get{return _message;}
			set{_message=value;}
		}

		public string Extype
		{
			get{return _extype;}
			set{_extype=value;}
		}

		public long Oid
		{
			get{return _oid;}
			set{_oid=value;}
		}
		#endregion
	}
}
