/*
 * Carries one operation log entry as plain serializable data. Each property is a direct get/set
 * over a private field, with no validation, defaults or computed values. Nothing ties the fields
 * to one another, so callers fill in the ones they need, and unset strings stay null. Because the
 * class is Serializable, runtime serialization copies every private field declared at the end.
 */
using System;

namespace norviNia.Web.DataEntity.OperationLog
{
    /// <summary>
    /// 操作日志的?理数据?
    /// </summary>
    [Serializable]
    public class OperationLogInfo
    {
        #region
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
        public long Useroid
        {
            // The user is identified by a long here, while LoginInfoData keeps its user number as
            // a string, so moving a user value between the two records needs a conversion.
            get { return _useroid; }
            set { _useroid = value; }
        }

        /// <summary>
        /// 操作时间
        /// </summary>
        public DateTime Optime
        {
            // Optime is a non-nullable DateTime, so an entry that never had it set reports
            // DateTime.MinValue.
            get { return _optime; }
            set { _optime = value; }
        }

        /// <summary>
        /// 操作模?
        /// </summary>
        public string Opmodel
        {
            get { return _opmodel; }
            set { _opmodel = value; }
        }

        /// <summary>
        /// 操作位置
        /// </summary>
        public string Oplocation
        {
            get { return _oplocation; }
            set { _oplocation = value; }
        }

        /// <summary>
        /// 操作者IP
        /// </summary>
        public string Ip
        {
            get { return _ip; }
            set { _ip = value; }
        }

        /// <summary>
        /// 操作内容
        /// </summary>
        public string Opcontent
        {
            get { return _opcontent; }
            set { _opcontent = value; }
        }

        /// <summary>
        /// 操作的?型
        /// </summary>
        public string Opobject
        {
            get { return _opobject; }
            set { _opobject = value; }
        }

        /// <summary>
        /// 方法名称
        /// </summary>
        public string Optype
        {
            // Optype and Opobject are plain strings with no list of allowed values in this class,
            // so any text is accepted.
            get { return _optype; }
            set { _optype = value; }
        }

        /// <summary>
        /// 描述信息
        /// </summary>
        public string Opdes
        {
            get { return _opdes; }
            set { _opdes = value; }
        }

        /// <summary>
        /// 操作日志?型
        /// </summary>
        public string LogType
        {
            get { return _logtype; }
            set { _logtype = value; }
        }

        #endregion

        #region

        /// <summary>
        /// The backing fields are declared in a different order from the properties, which has no
        /// effect, because each property touches only its own field.
        /// </summary>
        private long _oid;
        private long _useroid;
        private DateTime _optime;
        private string _opmodel;
        private string _oplocation;
        private string _ip;
        private string _opobject;
        private string _optype;
        private string _opcontent;
        private string _opdes;
        private string _logtype;

        #endregion
    }
}
