/*
 * Carries one message: its sender, send time, type and text, the workflow and source IDs it
 * relates to, and the sender's client information. ReadDataFromDataReader and ReadDataFromDataRow
 * fill it from the same upper-case column names through three private helpers. Neither read
 * touches DialogueSenderInfo. Clone makes a copy that does not share the sender information.
 */
using System;
using System.Data;
using System.Data.Common;

namespace norviNia.InstanceMessage.Common
{
    /// <summary>
    /// 表示一条消息的主体内容
    /// </summary>
    [Serializable]
    public class IMBody
    {
        #region 属性

        private long _oid;
        private long _senderOID;
        private string _senderName;
        private string _senderDeptName;
        /// <summary>
        /// Takes the local time at construction. A database read replaces it, and DBNull gives
        /// DateTime.MinValue.
        /// </summary>
        private DateTime _sendTime = DateTime.Now;
        private int _type;
        private string _message;
        private int _msgSourceType;			//消息来源类型。
        private long _assignOID;			//活动ID
        private long _actOID;				//活动实例ID
        private long _procOID;				//流程实例ID
        private long _sourceOID;			//消息来源ID；通知公告来源ID,办公来源ID，督办来源ID,委托来源ID。

        /// <summary>
        /// Left as it is by both database reads; Clone copies it only when it is not null.
        /// </summary>
        private DialogueUserInfo _dialogueSenderInfo; //发送者的客户端信息

        public string SenderName
        {
            get { return _senderName; }
            set { _senderName = value; }
        }

        /// <summary>
        ///	 消息发送者部门
        /// </summary>
        public string SenderDeptName
        {
            get { return _senderDeptName; }
            set { _senderDeptName = value; }
        }

        public DateTime SendTime
        {
            get { return _sendTime; }
            set { _sendTime = value; }
        }

        /// <summary>
        ///	 消息类型 办公/督办/委托....
        /// </summary>
        public int Type
        {
            get { return _type; }
            set { _type = value; }
        }

        /// <summary>
        /// 消息内容
        /// </summary>
        public string Message
        {
            get { return _message; }
            set { _message = value; }
        }

        /// <summary>
        /// 消息来源类型
        /// </summary>
        public int MsgSourceType
        {
            get { return _msgSourceType; }
            set { _msgSourceType = value; }
        }

        /// <summary>
        /// 活动ID
        /// </summary>
        public long AssignOID
        {
            get { return _assignOID; }
            set { _assignOID = value; }
        }

        /// <summary>
        /// 活动实例ID
        /// </summary>
        public long ActOID
        {
            get { return _actOID; }
            set { _actOID = value; }
        }

        /// <summary>
        /// 流程实例ID
        /// </summary>
        public long ProcOID
        {
            get { return _procOID; }
            set { _procOID = value; }
        }

        /// <summary>
        /// 消息来源ID；通知公告来源ID,办公来源ID，督办来源ID,委托来源ID。
        /// </summary>
        public long SourceOID
        {
            get { return _sourceOID; }
            set { _sourceOID = value; }
        }

        public DialogueUserInfo DialogueSenderInfo
        {
            get { return _dialogueSenderInfo; }
            set { _dialogueSenderInfo = value; }
        }

        public long OID
        {
            get { return _oid; }
            set { _oid = value; }
        }

        public long SenderOID
        {
            get { return _senderOID; }
            set { _senderOID = value; }
        }
        #endregion

        /// <summary>
        /// 克隆这个实例
        /// </summary>
        public IMBody Clone()
        {
            IMBody result = new IMBody();
            result._oid = this._oid;
            result._senderOID = this._senderOID;
            result._senderName = this._senderName;
            result._senderDeptName = this._senderDeptName;
            result._sendTime = this._sendTime;
            result._type = this._type;
            result._message = this._message;
            result._msgSourceType = this._msgSourceType;
            result._assignOID = this._assignOID;
            result._actOID = this._actOID;
            result._procOID = this._procOID;
            result._sourceOID = this._sourceOID;
            // The sender information is cloned rather than shared, so changing the copy's sender
            // information leaves the original alone, and a null stays null. The other fields are
            // strings or value types, so direct copies are enough.
            if (this._dialogueSenderInfo != null)
            {
                result._dialogueSenderInfo = this._dialogueSenderInfo.Clone();
            }
            return result;
        }

        /// <summary>
        /// 从DataReader读取一条消息
        /// </summary>
        public void ReadDataFromDataReader(DbDataReader dr)
        {
            // OID and TYPEID go straight to Convert, which throws on DBNull. The other numeric
            // columns pass through ToString, where DBNull becomes an empty string that the helpers
            // turn into 0. Text columns that are DBNull or empty become null, not empty strings as
            // in DialogueUserInfo. SENDTIME must hold a DateTime or DBNull, because the cast does
            // no conversion.
            _oid = Convert.ToInt64(dr["OID"]);
            _senderOID = dbValToInt64(dr["SENDEROID"].ToString());
            _senderName = emptyToNull(dr["SENDERNAME"].ToString());
            _senderDeptName = emptyToNull(dr["SENDERDEPTNAME"].ToString());
            _sendTime = (dr["SENDTIME"] == System.DBNull.Value ? DateTime.MinValue : (DateTime) dr["SENDTIME"]);
            _type= Convert.ToInt32(dr["TYPEID"]);
            _message = emptyToNull(dr["CONTEXT"].ToString());
            _msgSourceType = dbValToInt32(dr["IMSOURCE"].ToString());
		    _assignOID = dbValToInt64(dr["IMASSIGNOID"].ToString());
		    _actOID =dbValToInt64( dr["IMACTOID"].ToString());
		    _procOID =dbValToInt64( dr["IMPROCOID"].ToString());
            _sourceOID = dbValToInt64(dr["SOURCEOID"].ToString());
        }

        public void ReadDataFromDataRow(DataRow row)
        {
            // Mirrors ReadDataFromDataReader column for column, so change both together.
            _oid = Convert.ToInt64(row["OID"]);
            _senderOID = dbValToInt64(row["SENDEROID"].ToString());
            _senderName = emptyToNull(row["SENDERNAME"].ToString());
            _senderDeptName = emptyToNull(row["SENDERDEPTNAME"].ToString());
            _sendTime = (row["SENDTIME"] == System.DBNull.Value ? DateTime.MinValue : (DateTime)row["SENDTIME"]);
            _type = Convert.ToInt32(row["TYPEID"]);
            _message = emptyToNull(row["CONTEXT"].ToString());
            _msgSourceType = dbValToInt32(row["IMSOURCE"].ToString());
            _assignOID = dbValToInt64(row["IMASSIGNOID"].ToString());
            _actOID = dbValToInt64(row["IMACTOID"].ToString());
            _procOID = dbValToInt64(row["IMPROCOID"].ToString());
            _sourceOID = dbValToInt64(row["SOURCEOID"].ToString());
        }

        #region 辅助方法
        /// <summary>
        /// Maps both null and empty to null, so a blank SENDERNAME reads back as null.
        /// </summary>
        private string emptyToNull(string s)
        {
            if (!string.IsNullOrEmpty(s))
            {
                return s;
            }

            return null;
        }

        /// <summary>
        /// Null or blank gives 0; otherwise the trimmed text is parsed, e.g. " 42 " gives 42. Text
        /// that is not a whole number throws FormatException, and a number beyond the long range
        /// throws OverflowException.
        /// </summary>
        private long dbValToInt64(string dbval)
        {
            if (dbval == null || dbval.Trim() == "")
            {
                return 0;
            }

            return Convert.ToInt64(dbval.Trim());
        }

        /// <summary>
        /// Same rules as dbValToInt64 but for int, so a value above 2147483647 throws
        /// OverflowException.
        /// </summary>
        private int dbValToInt32(string dbval)
        {
            if (dbval == null || dbval.Trim() == "")
            {
                return 0;
            }

            return Convert.ToInt32(dbval.Trim());
        }
        #endregion
    }
}
