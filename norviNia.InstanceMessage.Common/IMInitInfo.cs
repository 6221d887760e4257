/*
 * Plain container for what a client sends when logging in to the instant message server: the
 * account name, the authentication token, the user's office and admin posts, and several interface
 * URLs. No setter checks or replaces null, so any property may be null.
 */
using System;

namespace norviNia.InstanceMessage.Common
{
    /// <summary>
    /// 登录即时通信服务器时发送到服务器的数据。
    /// </summary>
    [Serializable]
    public class IMInitInfo
    {
        private string _userName;
        /// <summary>
        /// 用户登录ECOS时的账户名
        /// </summary>
        public string UserName
        {
            get { return _userName; }
            set { _userName = value; }
        }

        private string _token;
        /// <summary>
        /// ECOS身份验证Token
        /// </summary>
        public string Token
        {
            get { return _token; }
            set { _token = value; }
        }

        /// <summary>
        /// The OID arrays and the name arrays are stored separately; nothing here checks that an
        /// OID array and its name array have the same length.
        /// </summary>
        private long[] _officePostOIDs;
        /// <summary>
        ///	当前用户的所有办公岗位的OID列表
        /// </summary>
        public long[] OfficePostOIDs
        {
            // The getter returns the stored array itself, so changing its elements changes this
            // object too; the same holds for every array property here.
            get { return _officePostOIDs; }
            set { _officePostOIDs = value; }
        }

        private string[] _officePostNames;
        /// <summary>
        ///	当前用户的所有办公岗位的名字列表
        /// </summary>
        public string[] OfficePostNames
        {
            get { return _officePostNames; }
            set { _officePostNames = value; }
        }

        private long[] _adminPostOIDs;
        /// <summary>
        ///	当前用户的所有管理岗位的OID列表
        /// </summary>
        public long[] AdminPostOIDs
        {
            get { return _adminPostOIDs; }
            set { _adminPostOIDs = value; }
        }

        private string[] _adminPostNames;
        /// <summary>
        ///	当前用户的所有管理岗位的名字列表
        /// </summary>
        public string[] AdminPostNames
        {
            get { return _adminPostNames; }
            set { _adminPostNames = value; }
        }

        private string _frameUrl;
        /// <summary>
        ///	ECOS主界面的URL
        /// </summary>
        public string FrameUrl
        {
            get { return _frameUrl; }
            set { _frameUrl = value; }
        }

        private string _consoleUrl;
        /// <summary>
        ///	ECOS控制面板界面的URL
        /// </summary>
        public string ConsoleUrl
        {
            get { return _consoleUrl; }
            set { _consoleUrl = value; }
        }

        private string[] _ieURLs;
        /// <summary>
        /// ECOS主界面左列的所有URL
        /// </summary>
        public string[] IEURLs
        {
            get { return _ieURLs; }
            set { _ieURLs = value; }
        }
    }
}
