/*
 * Holds one serializable special-right review record. It covers the approver, department and
 * creator post ids, a forwarding user, the creator and creation time, the verifier's post, user
 * and time, a verify state, a reason and cancel fields. Every property stores and returns its
 * field unchanged: unset ids read as 0, dates as DateTime.MinValue and the reason as null.
 */
using System;

namespace norviNia.Web.DataEntity.ReviewSpecRight
{
    /// <summary>
	///ReviewSecRightData 的摘要说明
	/// </summary>
	[Serializable]
	public class ReviewSpecRightData
	{
        #region
        private long _useroid;    //批准人编号
        private long _depoid;
        private long _postoid;    //创建人岗位编号
        private long _retransmituseroid; //转批人编号
        private long _createoruseroid;   //创建人编号
        /// <summary>
        /// Both DateTime fields are non-nullable, so a Vertime never set reads as DateTime.MinValue
        /// rather than null.
        /// </summary>
        private DateTime _createtimr;    //创建时间
        private long _verpostoid;        //核定人岗位编号
        private long _veruseroid;        //核定人编号
        private DateTime _vertime;       //核定时间
        /// <summary>
        /// Ispassed, IsCancel and CancelIspass are unchecked ints. Any value is kept, and an unset
        /// one reads as 0, which callers cannot tell apart from an explicit 0.
        /// </summary>
        private int _ispassed;           //核定状态
        /// <summary>
        /// The reason has no length cap, unlike ConsignRegInfo.Reason; any string or null is stored
        /// as given.
        /// </summary>
        private string _reason;          //理由 
        private int _iscancel;           //是否撤销
        private int _cancelispass;       //撤销状态
        #endregion

        #region 属性
        /// <summary>
        /// Explicit but empty, so it behaves like the default constructor and leaves every field at
        /// its default until properties are set.
        /// </summary>
        public ReviewSpecRightData()
        { }

        /// <summary>
        /// Userid
        /// </summary>
        public long Useroid
        {
            set { _useroid = value; }
            get { return _useroid; }
        }

        /// <summary>
        /// Depoid
        /// </summary>
        public long Depoid
        {
            set { _depoid = value; }
            get { return _depoid; }
        }

        /// <summary>
        /// Postoid
        /// </summary>
        public long Postoid
        {
            set { _postoid = value; }
            get { return _postoid; }
        }

        /// <summary>
        /// Retransmituseroid
        /// </summary>
        public long Retransmituseroid
        {
            set { _retransmituseroid = value; }
            get { return _retransmituseroid; }
        }

        /// <summary>
        /// Createoruseroid
        /// </summary>
        public long Createoruseroid
        {
            set { _createoruseroid = value; }
            get { return _createoruseroid; }
        }

        public DateTime Createtimr
        {
            set { _createtimr = value; }
            get { return _createtimr; }
        }

        /// <summary>
        /// Verpostoid
        /// </summary>
        public long Verpostoid //核定人岗位编号
        {
            set { _verpostoid = value; }
            get { return _verpostoid; }
        }

        /// <summary>
        /// Veruseroid
        /// </summary>
        public long Veruseroid
        {
            set { _veruseroid = value; }
            get { return _veruseroid; }
        }

        /// <summary>
        /// Vertime
        /// </summary>
        public DateTime Vertime
        {
            set { _vertime = value; }
            get { return _vertime; }
        }

        /// <summary>
        /// Ispassed
        /// </summary>
        public int Ispassed //核定状态
        {
            set { _ispassed = value; }
            get { return _ispassed; }
        }

        /// <summary>
        /// Reason
        /// </summary>
        public string Reason
        {
            set { _reason = value; }
            get { return _reason; }
        }

        /// <summary>
        /// IsCancel
        /// </summary>
        public int IsCancel //是否撤销
        {
            set { _iscancel = value; }
            get { return _iscancel; }
        }

        /// <summary>
        /// CancelIspass
        /// </summary>
        public int CancelIspass
        {
            set { _cancelispass = value; }
            get { return _cancelispass; }
        }
        #endregion
    }
}
