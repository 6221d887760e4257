using System;
using norviNia.Core;
using norviNia.Web.OracleDAL;

namespace norviNia.Web.Business.CurWork
{
    public partial class AsstBll
    {
        /// <summary>离岗登记：ENG_USER.OFFJOBOID 记上一个新编号。成功返回 null，否则返回原因</summary>
        public string SetOffjob(long userOID)
        {
            try
            {
                // Each call stores a new id, replacing any earlier mark. An unknown userOID
                // updates no row and still returns null.
                DbAccess.Execute("update eng_user set offjoboid = :p0 where oid = :p1", PublicAssistant.NewObjectID("ENG_USER_OFFJOB"), userOID);
                return null;
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        /// <summary>设为在岗：清除 ENG_USER.OFFJOBOID。成功返回 null，否则返回原因</summary>
        public string ClearOffjob(long userOID)
        {
            try
            {
                // Once this is cleared, GetPostUsersByOffJobStateAndPriority counts the user as on
                // the job (offjob 0).
                DbAccess.Execute("update eng_user set offjoboid = null where oid = :p0", userOID);
                return null;
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }
    }
}
