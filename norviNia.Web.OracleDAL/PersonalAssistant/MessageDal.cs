using System;
using System.Collections.Generic;
using System.Data;
using norviNia.Core.Database;
using norviNia.Web.IDAL.PersonalAssistant;
using norviNia.Web.OracleDAL.Console;

namespace norviNia.Web.OracleDAL.PersonalAssistant
{
    /// <summary>
    /// 即时消息（IMS_MESSAGE）与手机短信（SMS_MESSAGE），不含对话消息（IMSOURCE = 81）；类别名见 IMS_MESSAGETYPE
    /// </summary>
    public class MessageDal : IMessage
    {
        /// <summary>页面上“全部”类别的值</summary>
        private const string AllTypes = "1000";

        /// <summary>
        /// The joins sit in a subquery so that filters and the order can reach the joined name and
        /// typename through alias m. imsource is compared as text, and rows with a null imsource
        /// are kept.
        /// </summary>
        private const string ImSelect = "select * from (select m.*, u.name, t.typename from ims_message m " +
            "left join eng_user u on m.senderoid = u.oid left join ims_messagetype t on m.typeid = t.typeid) m " +
            "where (m.imsource is null or m.imsource <> '81') ";
        private const string SmsSelect = "select * from (select m.*, u.name, r.name as receivername, t.typename from sms_message m " +
            "left join eng_user u on m.senderoid = u.oid left join eng_user r on m.receiveroid = r.oid " +
            "left join ims_messagetype t on m.typeid = t.typeid) m where (m.imsource is null or m.imsource <> '81') ";
        /// <summary>
        /// oid breaks ties between equal send times, so rows do not move between pages.
        /// </summary>
        private const string Order = " order by m.sendtime desc, m.oid desc";

        /// <summary>类别（空或“全部”为不限）与发送时间段 [begTime, endTime)（空为不限）</summary>
        private static string Filter(List<object> args, string msgType, string begTime, string endTime)
        {
            string where = "";
            // int.Parse throws on non-numeric text. "1000" (all) and empty add no condition.
            if (!string.IsNullOrEmpty(msgType) && msgType != AllTypes) where += " and m.typeid = " + PagedQuery.Arg(args, int.Parse(msgType));
            if (!string.IsNullOrEmpty(begTime)) where += " and m.sendtime >= " + PagedQuery.Arg(args, DateTime.Parse(begTime));
            // The end is exclusive, so Today to Tomorrow covers exactly one day.
            if (!string.IsNullOrEmpty(endTime)) where += " and m.sendtime < " + PagedQuery.Arg(args, DateTime.Parse(endTime));
            return where;
        }

        /// <summary>收发类别：2 发出的，其余为收到的；useroid 大于 0 时为这个用户发出/收到的</summary>
        private static string Direction(List<object> args, string receiveType, long useroid)
        {
            // Any value other than "2", null included, means received.
            string col = receiveType == "2" ? "m.senderoid" : "m.receiveroid";
            // With useroid 0 or less, any user matches, but the column must be set.
            return " and " + col + (useroid > 0 ? " = " + PagedQuery.Arg(args, useroid) : " is not null");
        }

        private static string Today
        {
            // DateTime.Parse in Filter reads this text back with the same current culture. Today
            // has no time part, so midnight is kept.
            get { return DateTime.Today.ToString(); }
        }

        private static string Tomorrow
        {
            get { return DateTime.Today.AddDays(1).ToString(); }
        }

        /// <summary>今天的即时消息；strFilter 为页面给出的 " and ..." 条件</summary>
        public DataTable GetTodayImmediateMessage(int aPageIndex, string strFilter, int PageSize, ref int aPageCount, ref int totalCount)
        {
            List<object> args = new List<object>();
            // strFilter is raw text and adds no parameters. Filter takes :p0 and :p1, and Page
            // then adds limit and offset as :p2 and :p3.
            string sql = ImSelect + Filter(args, "", Today, Tomorrow) + DatabaseHelper.AdaptSql(strFilter) + Order;
            return PagedQuery.Page(sql, args, aPageIndex, PageSize, ref aPageCount, ref totalCount);
        }

        public DataTable GetHistoryImmediateMessage(string msgType, string begTime, string endTime)
        {
            List<object> args = new List<object>();
            return DbAccess.Query(ImSelect + Filter(args, msgType, begTime, endTime) + Order, args.ToArray());
        }

        /// <summary>用户收到的即时消息；没有开始时间时取最近 SelDateType 天</summary>
        public DataTable GetPageMsgByFilter(long useroid, string begTime, string endTime, int msgType, int SelDateType, int pIndex, int pSize, ref int pCount, ref int totalCount)
        {
            if (string.IsNullOrEmpty(begTime) && SelDateType > 0)
            {
                // The start day is today + 1 - n: SelDateType 1 gives today only, 7 gives today
                // and the 6 days before.
                begTime = DateTime.Today.AddDays(1 - SelDateType).ToString();
            }
            List<object> args = new List<object>();
            // Parameter names follow call order, so Direction's user oid becomes :p0 and Filter's
            // values follow it.
            string sql = ImSelect + Direction(args, "1", useroid) + Filter(args, msgType.ToString(), begTime, endTime) + Order;
            return PagedQuery.Page(sql, args, pIndex, pSize, ref pCount, ref totalCount);
        }

        public DataTable GetTodayMobileMessage(string msgType, string MsgReceiveType)
        {
            return GetHistoryMobileMessage(msgType, Today, Tomorrow, MsgReceiveType);
        }

        public DataTable GetHistoryMobileMessage(string msgType, string begTime, string endTime, string MsgReceiveType)
        {
            List<object> args = new List<object>();
            // Useroid 0: messages of every sender or receiver, limited only by direction.
            return DbAccess.Query(SmsSelect + Direction(args, MsgReceiveType, 0) + Filter(args, msgType, begTime, endTime) + Order, args.ToArray());
        }

        /// <summary>用户收到（receiveType 1）或发出（2）的短信</summary>
        public DataTable GetPageMobileMsgByFilter(long useroid, string begTime, string endTime, int msgType, int receiveType, int pIndex, int pSize, ref int pCount, ref int totalCount)
        {
            List<object> args = new List<object>();
            // msgType 1000 means all types. Any other value, 0 included, filters on that type id.
            string sql = SmsSelect + Direction(args, receiveType.ToString(), useroid) + Filter(args, msgType.ToString(), begTime, endTime) + Order;
            return PagedQuery.Page(sql, args, pIndex, pSize, ref pCount, ref totalCount);
        }

        public string GetFullUserDepNameByOid(long vUserOid)
        {
            return new UserDal().GetFullUserDepNameByOid(vUserOid);
        }

        public DataTable GetMessageType()
        {
            return DbAccess.Query("select typeid, typename from ims_messagetype order by typeid");
        }
    }
}
