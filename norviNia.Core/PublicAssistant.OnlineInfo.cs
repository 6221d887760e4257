using System;
using System.Data;
using System.Data.Common;

namespace norviNia.Core
{
    public static partial class PublicAssistant
    {
        /// <summary>用户及岗位的名称与部门路径，另有用户的离岗记录、在线记录（没有时为 0）及是否在客户端中在线</summary>
        public class asUserAndPostNameDeptPathAndOnlineInfo : asDeptPostUserInfo
        {
            public long offJobOID;
            public long olOID;
            public bool isInECOS;
        }

        public static asUserAndPostNameDeptPathAndOnlineInfo GetUserAndPostNameDeptPathAndOnlineInfo(long userOID, long postOID, bool includeRoot)
        {
            return GetUserAndPostNameDeptPathAndOnlineInfo(null, userOID, postOID, includeRoot);
        }

        /// <summary>GetDeptPostUserInfo 的内容及用户的离岗与在线情况（CON_ONLINEUSER）</summary>
        public static asUserAndPostNameDeptPathAndOnlineInfo GetUserAndPostNameDeptPathAndOnlineInfo(DbCommand comm, long userOID, long postOID, bool includeRoot)
        {
            // The user and post parts come from GetDeptPostUserInfo and are copied field by field
            // into the derived type.
            asDeptPostUserInfo d = GetDeptPostUserInfo(comm, userOID, postOID, includeRoot);
            asUserAndPostNameDeptPathAndOnlineInfo info = new asUserAndPostNameDeptPathAndOnlineInfo();
            info.userOID = d.userOID;
            info.userName = d.userName;
            info.userDeptOID = d.userDeptOID;
            info.userDeptPath = d.userDeptPath;
            info.postOID = d.postOID;
            info.postName = d.postName;
            info.postDeptOID = d.postDeptOID;
            info.postDeptPath = d.postDeptPath;
            // The left join keeps the user row when there is no online record. oloid and isinecos
            // then come back as DBNull.
            DataTable dt = Query(comm, "select u.offjoboid, o.oid as oloid, o.incustombrowser as isinecos from eng_user u " +
                "left join con_onlineuser o on o.useroid = u.oid where u.oid = @p0", userOID);
            // With no matching user, the online fields keep their defaults of 0, 0 and false. With
            // several online rows, only the first returned is used.
            if (dt.Rows.Count > 0)
            {
                DataRow r = dt.Rows[0];
                info.offJobOID = r["offjoboid"] == DBNull.Value ? 0 : Convert.ToInt64(r["offjoboid"]);
                info.olOID = r["oloid"] == DBNull.Value ? 0 : Convert.ToInt64(r["oloid"]);
                // Only the text "1" counts as online in the client. DBNull reads as an empty
                // string and so gives false.
                info.isInECOS = r["isinecos"].ToString() == "1";
            }
            return info;
        }
    }
}
