/*
 * Holds one serializable personal memo: id, owner user id, title, creation date, content, event
 * date, start and end times as strings, a web reminder flag and a reminder day count. Each
 * property simply stores and returns its backing field, which is declared just below it.
 */
using System;

namespace norviNia.Web.DataEntity.PersonalAssistant
{
	/// <summary>
	/// PersonalMemoData 的摘要说明
	/// </summary>
	[Serializable]
    public class PersonalMemoData
	{
        #region 属性
        /// <summary>
        /// 编号
        /// </summary>
        public long mOID
        {
            set { _oid = value; }
            get { return _oid; }
        }
        private long _oid;
        /// <summary>
        /// mUSEROID
        /// </summary>
        public long mUSEROID
        {
            set { _useroid = value; }
            get { return _useroid; }
        }
        private long _useroid;
        /// <summary>
        /// mTITLE
        /// </summary>
        public string mTITLE
        {
            set { _title = value; }
            get { return _title; }
        }
        private string _title;
        /// <summary>
        /// mCREATEDATE
        /// </summary>
        public DateTime mCREATEDATE
        {
            // Both dates default to DateTime.MinValue until set.
            set { _createdate = value; }
            get { return _createdate; }
        }
        private DateTime _createdate;
        /// <summary>
        /// mCONTENT
        /// </summary>
        public string mCONTENT
        {
            set { _content = value; }
            get { return _content; }
        }
        private string _content;
        /// <summary>
        /// mEVENTDATE
        /// </summary>
        public DateTime mEVENTDATE
        {
            set { _eventdate = value; }
            get { return _eventdate; }
        }
        private DateTime _eventdate;
        /// <summary>
        /// mSTARTTIME
        /// </summary>
        public string mSTARTTIME
        {
            // Start and end times are strings, so no time format and no start-before-end order is
            // enforced here.
            set { _starttime = value; }
            get { return _starttime; }
        }
        private string _starttime;
        /// <summary>
        /// mENDTIME
        /// </summary>
        public string mENDTIME
        {
            set { _endtime = value; }
            get { return _endtime; }
        }
        private string _endtime;
        /// <summary>
        /// mWEBREMINDFLAG
        /// </summary>
        public int mWEBREMINDFLAG
        {
            // The reminder flag is an int, not a bool: any value is stored, and an unset one reads
            // as 0.
            set { _webremindflag = value; }
            get { return _webremindflag; }
        }
        private int _webremindflag;
        /// <summary>
        /// mWEBREMINDDAYS
        /// </summary>
        public int mWEBREMINDDAYS
        {
            // The day count has no range check, so zero or negative values are kept as given.
            get { return _webreminddays; }
            set { _webreminddays = value; }
        }
        private int _webreminddays;
        #endregion
    }
}
