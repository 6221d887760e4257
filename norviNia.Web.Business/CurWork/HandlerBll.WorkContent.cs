using System;
using System.Data;
using norviNia.Web.OracleDAL;

namespace norviNia.Web.Business.CurWork
{
    public partial class HandlerBll
    {
        /// <summary>
        /// 取业务的正文（ENG_PROCESS.WORKCONTENT，没有时为空串）；业务不存在或失败返回 null
        /// </summary>
        public string GetWorkContent(long procOID)
        {
            try
            {
                DataTable dt = DbAccess.Query("select workcontent from eng_process where oid = :p0", procOID);
                // No row means no such business. A null content comes back as an empty string,
                // because DBNull.ToString() is "".
                if (dt.Rows.Count == 0)
                {
                    _error = string.Format("业务【{0}】不存在。", procOID);
                    return null;
                }
                return dt.Rows[0]["workcontent"].ToString();
            }
            catch (Exception ex)
            {
                _error = ex.Message;
                return null;
            }
        }
    }
}
