/*
 * Carries a user's login data, such as token, identity, department, posts, rights, server time and
 * error text, as one serializable object. Every member is a plain get/set pair over a private
 * field, with no checks or derived values. Objects are built empty and filled property by
 * property. Because the class is [Serializable], all fields, including the arrays, travel together
 * when an instance is serialized.
 */
#region USING DIRECTIVES

using System;

#endregion

namespace norviNia.Studio.Common{
    /// <summary>
    /// 系统的初始化信息，当用户登录时，返回该对象
    /// </summary>
    [Serializable]  
    public class CMInitInfo
    {
        /// <summary>
        /// The post names and post OIDs are held in separate arrays. Nothing here keeps them the
        /// same length or in matching order.
        /// </summary>
        private string[] _adminPostNames;
        private long[] _adminPostOIDs;
        private string[] _officePostNames;
        private long[] _officePostOIDs;
        private string[] _rightName;

        /// <summary>
        /// String fields other than _userDeptPath start as null, so a property that is never set
        /// returns null.
        /// </summary>
        private string _token;
        private string _errorinfo;

        private string _userName;
        private string _userid;
        /// <summary>
        /// Numeric and bool fields default to 0 and false when never set.
        /// </summary>
        private long _useroid;
        private bool _allowDialog;
        private long _userDeptOID;
        /// <summary>
        /// Starts as an empty string rather than null, so UserDeptPath reads as "" until it is set.
        /// </summary>
        private string _userDeptPath = "";

        /// <summary>
        /// Captured from the local clock when the object is constructed. Serialization copies the
        /// field value, so the receiver sees the creator's time unless RemoteCurrentTime is set
        /// again.
        /// </summary>
        private DateTime _remoteCurrentTime = DateTime.Now;

        public CMInitInfo()
        {
        }

        #region 属性
        
        public string[] AdminPostNames
        {
            get
            {
                // Returns the stored array itself, so changes to its elements by a caller show up
                // in this object.
                return _adminPostNames;
            }
            set
            {
                _adminPostNames = value;
            }
        }
        public long[] AdminPostOIDs
        {
            get
            {
                return _adminPostOIDs;
            }
            set
            {
                _adminPostOIDs = value;
            }
        }
        public string[] OfficePostNames
        {
            get
            {
                return _officePostNames;
            }
            set
            {
                _officePostNames = value;
            }
        }
        public long[] OfficePostOIDs
        {
            get
            {
                return _officePostOIDs;
            }
            set
            {
                _officePostOIDs = value;
            }
        }
        public string[] RightName
        {
            get
            {
                return _rightName;
            }
            set
            {
                _rightName = value;
            }
        }

        public string Token
        {
            get
            {
                return _token;
            }
            set
            {
                _token = value;
            }
        }
        
        public string UserName
        {
            get
            {
                return _userName;
            }
            set
            {
                _userName = value;
            }
        }
        public string UserID
        {
            get
            {
                return _userid;
            }
            set
            {
                _userid = value;
            }
        }
        public long UserOID
        {
            get
            {
                return _useroid;
            }
            set
            {
                _useroid = value;
            }
        }
        public bool AllowDialog
        {
            get
            {
                return _allowDialog;
            }
            set
            {
                _allowDialog = value;
            }
        }
        public long UserDeptOID
        {
            get
            {
                return _userDeptOID;
            }
            set
            {
                _userDeptOID = value;
            }
        }
        //用户部门路径
        public string UserDeptPath
        {
            get
            {
                return _userDeptPath;
            } 
            set
            {
                _userDeptPath = value; 
            } 
        }

        public DateTime RemoteCurrentTime
        {
            get
            {
                return _remoteCurrentTime;
            }
            set
            {
                _remoteCurrentTime = value;
            }
        }
        /// <summary>
        /// 记录一些在服务器端运行的额外错误信息.
        /// </summary>
        public string Error
        {
            get
            {
                return _errorinfo;
            }
            set
            {
                _errorinfo = value;
            }
        }
        #endregion
    }
}
