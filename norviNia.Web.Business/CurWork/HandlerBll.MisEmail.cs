using System;
using System.Data;
using norviNia.Core;
using norviNia.Web.OracleDAL;

namespace norviNia.Web.Business.CurWork
{
    public partial class HandlerBll
    {
        /// <summary>
        /// 数据管理的变更提醒：给目录 catOID 设定接收提醒的部门（MIS_TBCATDEPTMSG）中的用户各登记一封待发邮件
        /// （IMS_EMAIL，状态 0 待发，SOURCEOID 为记录 OID）；sendIM 时另发即时消息（sendSMS 时连同短信）
        /// </summary>
        public void RegMISEmail(long senderOID, long catOID, long recOID, string title, string content, bool sendIM, bool sendSMS)
        {
            // Every user of each department set to receive notices for the catalog, deleted users
            // (delflag not 0) left out. The in-subquery gives each user once even when a
            // department is listed twice.
            DataTable users = DbAccess.Query("select u.oid, u.id, u.name, u.email from eng_user u " +
                "where u.delflag = 0 and u.departmentoid in (select deptoid from mis_tbcatdeptmsg where catoid = :p0)", catOID);
            // Appending "" turns a missing sender into an empty name rather than null.
            string fromName = DbAccess.Scalar("select name from eng_user where oid = :p0", senderOID) + "";
            foreach (DataRow u in users.Rows)
            {
                long receiverOID = Convert.ToInt64(u["oid"]);
                // Users without an email get no mail row but can still get the instant message.
                if (u["email"].ToString() != "")
                {
                    DbAccess.Execute("insert into ims_email (emailtype, fromname, receiveremail, receiverid, receivername, receiveroid, regtime, sourceoid, state, title, content) " +
                        "values ('MIS', :p0, :p1, :p2, :p3, :p4, :p5, :p6, 0, :p7, :p8)",
                        fromName, u["email"].ToString(), u["id"].ToString(), u["name"].ToString(), receiverOID, DateTime.Now, recOID, title, content);
                }
                if (sendIM)
                {
                    // The record OID is the message's source, as it is the mail's SOURCEOID.
                    PublicAssistant.InsertMessage2(senderOID, 0, receiverOID, 0, title + "\r\n" + content, DateTime.Now, sendSMS, 0, 0, 0, 0, recOID, 0);
                }
            }
        }
    }
}
