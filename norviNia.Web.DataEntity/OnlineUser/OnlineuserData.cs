/*
 * Holds one serializable online-session record: user id, login and last-activity times, location,
 * client IP, server IP, a user tag, client version, an optional port and two flags. Each property
 * stores and returns its value as given; nothing here updates the activity time or checks the
 * version.
 */
using System;

namespace norviNia.Web.DataEntity.OnlineUser
{
	/// <summary>
	/// OnlineuserData 的摘要说明
	/// </summary>
	[Serializable]
	public class OnlineuserData
	{
        #region
        private long _oid;
        private long _useroid;
        /// <summary>
        /// Both DateTime fields default to DateTime.MinValue until set.
        /// </summary>
        private DateTime _logintime;
        private string _location;
        private DateTime _lastactivetime;
        /// <summary>
        /// IP addresses are plain strings with no format check.
        /// </summary>
        private string _ip;
        /// <summary>
        /// An int, not a bool, so any value is kept; an unset one reads as 0.
        /// </summary>
        private int _incustombrowse;
        private string _serverip;
        private string _usertag;
        /// <summary>
        /// No comparison happens in this class; the version string is stored as given.
        /// </summary>
        private string _clientversion;
        /// <summary>
        /// Nullable, so a record with no known port holds null instead of 0.
        /// </summary>
        private int? _port;
        #endregion

        #region Property

        /// <summary>
        /// Oid
        /// </summary>
        public long Oid
        {
            set { _oid = value; }
            get { return _oid; }
        }


        /// <summary>
        /// 用户Oid
        /// </summary>
        public long Useroid
        {
            set { _useroid = value; }
            get { return _useroid; }
        }


        /// <summary>
        /// 登录时间
        /// </summary>
        public DateTime Logintime
        {
            set { _logintime = value; }
            get { return _logintime; }
        }


        public string Location
        {
            set { _location = value; }
            get { return _location; }
        }


        /// <summary>
        /// 最后活动时间
        /// </summary>
        public DateTime Lastactivetime
        {
            set { _lastactivetime = value; }
            get { return _lastactivetime; }
        }


        /// <summary>
        /// ip
        /// </summary>
        public string Ip
        {
            set { _ip = value; }
            get { return _ip; }
        }


        /// <summary>
        /// 是否在norviNia内部浏览
        /// </summary>
        public int Incustombrowse
        {
            set { _incustombrowse = value; }
            get { return _incustombrowse; }
        }


        /// <summary>
        /// 服务器的ip
        /// </summary>
        public string Serverip
        {
            set { _serverip = value; }
            get { return _serverip; }
        }


        /// <summary>
        /// 使用者登录标识
        /// </summary>
        public string Usertag
        {
            set { _usertag = value; }
            get { return _usertag; }
        }


        /// <summary>
        /// 客户端的版本，与系统对比，看是否需要升级客户端
        /// </summary>
        public string Clientversion
        {
            set { _clientversion = value; }
            get { return _clientversion; }
        }


        /// <summary>
        /// 端口号
        /// </summary>
        public int? Port
        {
            set { _port = value; }
            get { return _port; }
        }
        /// <summary>
        /// Both bool flags are set to false explicitly, which matches their default, so a fresh
        /// record has neither ForceQuit nor FromWan set.
        /// </summary>
        private bool _forceQuit = false;

        public bool ForceQuit
        {
            get { return _forceQuit; }
            set { _forceQuit = value; }
        }

        private bool _fromWan = false;

        /// <summary>
        /// 是否来自外网标识
        /// </summary>
        public bool FromWan
        {
            get { return _fromWan; }
            set { _fromWan = value; }
        }
        #endregion
	}

    
}
