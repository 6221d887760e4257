/*
 * Holds one person's profile and department placement as a serializable set of values. Every
 * property simply stores and returns its own private field, with no checks, formatting or lookups.
 * Several properties carry department identifiers and names, but each is independent: assigning
 * one never updates another, so callers must keep them consistent. Runtime serialization, enabled
 * by the Serializable attribute, copies all of the private fields.
 */
using System;

namespace norviNia.Web.DataEntity.PersonalAssistant
{

    /// <summary>
    /// личного?ого?на?для?<class ref="PersonalInfoData" />
    /// </summary>
    [Serializable]
    public class PersonalInfoData
    {
        #region
        /// <summary>
        /// SortID is only stored. This class does no sorting, and an unset value reads as 0.
        /// </summary>
        public int SortID
        {
            get { return _SortID; }
            set { _SortID = value; }
        }
        /// <summary>
        /// 办公语言
        /// </summary>
        public string OfficeLanguage
        {
            get { return _OfficeLanguage; }
            set { _OfficeLanguage = value; }
        }
        /// <summary>
        /// 用户编号
        /// </summary>
        public long UserOID
        {
            // UserOID and OID are separate long fields that the class does not relate, and both
            // read 0 until assigned.
            get { return _UserOID; }
            set { _UserOID = value; }
        }
        /// <summary>
        /// 所?部?编号
        /// </summary>
        public long DepOID
        {
            get { return _DepOID; }
            set { _DepOID = value; }
        }
        /// <summary>
        /// 所?部?的?称
        /// </summary>
        public string ShortName
        {
            get { return _ShortName; }
            set { _ShortName = value; }
        }
        /// <summary>
        /// 部?和?位?成的?称
        /// </summary>
        public string PostDepartMentName
        {
            get { return _PostDepartMentName; }
            set { _PostDepartMentName = value; }
        }
	    /// <summary>
	    /// 唯一编号。
	    /// </summary>
	    public long OID
	    {
		    get { return _OID; }
		    set { _OID = value; }
	    }
		
	    /// <summary>
	    /// 姓名。
	    /// </summary>
	    public string Name
	    {
		    get { return _Name; }
		    set { _Name = value; }
	    }
		
	    /// <summary>
	    /// 工号。
	    /// </summary>
	    public string ID
	    {
		    // ID is a string work number, distinct from the numeric OID, and the two are not
		    // cross-checked.
		    get { return _ID; }
		    set { _ID = value; }
	    }
		
	    /// <summary>
	    /// 姓别。
	    /// </summary>
	    public string Sex
	    {
		    get { return _Sex; }
		    set { _Sex = value; }
	    }
		
	    /// <summary>
	    /// 办公电话。
	    /// </summary>
	    public string OfficeTel
	    {
		    get { return _OfficeTel; }
		    set { _OfficeTel = value; }
	    }
		
	    /// <summary>
	    /// 出生日期。
	    /// </summary>
	    public DateTime? Birthdate
	    {
		    // Birthdate is a nullable DateTime, so an unknown birth date is held as null rather
		    // than DateTime.MinValue, and readers must check HasValue before using Value.
		    get { return _Birthdate; }
		    set { _Birthdate = value; }
	    }
		
	    /// <summary>
	    /// 工作免责。
	    /// </summary>
	    public string TecPost
	    {
		    get { return _TecPost; }
		    set { _TecPost = value; }
	    }
		
	    /// <summary>
	    /// 业务职责。
	    /// </summary>
	    public string SmaJob
	    {
		    get { return _SmaJob; }
		    set { _SmaJob = value; }
	    }
		
	    /// <summary>
	    /// 备注。
	    /// </summary>
	    public string DmaJob
	    {
		    get { return _DmaJob; }
		    set { _DmaJob = value; }
	    }
		
	    /// <summary>
	    /// 个人邮寄地址。
	    /// </summary>
	    public string Address
	    {
		    get { return _Address; }
		    set { _Address = value; }
	    }
		
	    /// <summary>
	    /// 个人邮寄地址邮编。
	    /// </summary>
	    public string Zip
	    {
		    get { return _Zip; }
		    set { _Zip = value; }
	    }
		
	    /// <summary>
	    /// 移动电话。
	    /// </summary>
	    public string Mobele
	    {
		    // OfficeTel, Mobele, FamTel and Zip are stored as strings, so leading zeros and
		    // separators survive unchanged.
		    get { return _Mobele; }
		    set { _Mobele = value; }
	    }
		
	    /// <summary>
	    /// 家庭电话。
	    /// </summary>
	    public string FamTel
	    {
		    get { return _FamTel; }
		    set { _FamTel = value; }
	    }
		
	    /// <summary>
	    /// 个人邮箱。
	    /// </summary>
	    public string Email
	    {
		    // Email is not validated, so any string, including null or empty, is accepted.
		    get { return _Email; }
		    set { _Email = value; }
	    }
		
	    /// <summary>
	    /// 默认主岗部门名称。
	    /// </summary>
	    public string DepartMentName
	    {
		    get { return _DepartMentName; }
		    set { _DepartMentName = value; }
	    }
		
	    /// <summary>
	    /// 默认主岗部门。
	    /// </summary>
	    public long DepartMentOID
	    {
		    // DepartMentOID and DepOID are both long department numbers in separate fields, and
		    // setting one leaves the other untouched.
		    get { return _DepartMentOID; }
		    set { _DepartMentOID = value; }
	    }
        /// <summary>
        /// 部门岗位OID
        /// </summary>
        public long OffJobOID
        {
            // OffJobOID is a long like the other identifiers and reads 0 when never set.
            get { return _offJobOID; }
            set { _offJobOID = value; }
        }

        #endregion

        #region
        /// <summary>
        /// A new instance starts with null for every string, 0 for the long and int fields, and
        /// null for the nullable birth date.
        /// </summary>
        private long _OID;
        private string _ID;
        private string _Name;
        private string _Sex;
        private string _OfficeTel;
        private DateTime? _Birthdate;
        private string _TecPost;
        private string _SmaJob;
        private string _DmaJob;
        private string _Address;
        private string _Zip;
        private string _Mobele;
        private string _FamTel;
        private string _Email;
        private long _DepartMentOID;
        private string _DepartMentName;
        private long _DepOID;
        private string _ShortName;
        private string _PostDepartMentName;
        private string _OfficeLanguage;
        private int _SortID;
        private long _UserOID;
        private long _offJobOID;
        #endregion
	}
}
