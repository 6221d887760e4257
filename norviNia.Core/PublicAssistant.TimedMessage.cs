using System;
using System.Collections.Generic;

namespace norviNia.Core
{
    public static partial class PublicAssistant
    {
        /// <summary>
        /// 给每个接收人写一条消息：recOIDs[i] 收到 messageText[i]，消息类型 subIDs[i]
        /// </summary>
        public static void InsertMessage(long senderOID, int senderPostOID, List<long> recOIDs, List<int> subIDs, List<string> messageText,
            DateTime sendTime, bool sendSMS)
        {
            // recOIDs sets the count. subIDs and messageText need at least as many items, or
            // indexing throws.
            for (int i = 0; i < recOIDs.Count; i++)
            {
                // The sender also serves as the message source. No work item, source type or
                // priority is given.
                InsertMessage2(senderOID, senderPostOID, recOIDs[i], subIDs[i], messageText[i], sendTime, sendSMS, 0, 0, 0, 0, senderOID, 0);
            }
        }

        /// <summary>用户所在部门的路径（见 GetDeptPath）</summary>
        public static string GetDeptPathByUserOID(long userOID, bool includeRoot)
        {
            object deptOID = new Database.DatabaseHelper().ExecuteScalar("select departmentoid from eng_user where oid = " + userOID);
            // An unknown user or a user with no department gives an empty path.
            return deptOID == null || deptOID == DBNull.Value ? "" : GetDeptPath(Convert.ToInt64(deptOID), includeRoot);
        }
    }
}
