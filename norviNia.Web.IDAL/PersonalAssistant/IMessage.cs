using System.Data;

namespace norviNia.Web.IDAL.PersonalAssistant
{
    /// <summary>
    /// Message queries. The paged methods take a page index and size and return the page count and
    /// total through ref parameters. The message type is a string in the list queries and an int in
    /// the paged filters, so the two forms are not interchangeable. This contract declares no error
    /// accessor.
    /// </summary>
    public interface IMessage
    {
        /// <summary>
        /// 获取立即信息列表
        /// </summary>
        /// <returns></returns>
        DataTable GetTodayImmediateMessage(int aPageIndex, string strFilter, int PageSize, ref int aPageCount, ref int totalCount);

        /// <summary>
        /// 获取立即信息列表
        /// </summary>
        /// <param name="msgType">文件类型</param>
        /// <param name="begTime">开始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <returns></returns>
        DataTable GetHistoryImmediateMessage(string msgType, string begTime, string endTime);

        /// <summary>
        /// 按用户 过滤获取立即信息
        /// </summary>
        /// <param name="useroid">用户OID</param>
        /// <param name="begTime">开始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <param name="msgType">文件类型</param>
        /// <param name="SelDateType">时间类型（今天之前）</param>
        /// <param name="pIndex">页索引</param>
        /// <param name="pSize">页条数</param>
        /// <param name="pCount">页数</param>
        /// <param name="totalCount">信息总条数</param>
        /// <returns></returns>
        DataTable GetPageMsgByFilter(long useroid, string begTime, string endTime, int msgType, int SelDateType, int pIndex, int pSize, ref int pCount, ref int totalCount);

        /// <summary>
        /// 获取手机信息列表
        /// </summary>
        /// <param name="msgType">文件类型</param>
        /// <returns></returns>
        DataTable GetTodayMobileMessage(string msgType, string MsgReceiveType);

        /// <summary>
        /// 获取立即信息列表
        /// </summary>
        /// <param name="msgType">文件类型</param>
        /// <param name="begTime">开始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <returns></returns>
        DataTable GetHistoryMobileMessage(string msgType, string begTime, string endTime, string MsgReceiveType);

        /// <summary>
        /// 按用户过滤获取立即信息
        /// </summary>
        /// <param name="useroid">用户OID</param>
        /// <param name="begTime">开始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <param name="msgType">文件类型</param>
        /// <param name="pIndex">页索引</param>
        /// <param name="pSize">页条数</param>
        /// <param name="pCount">页数</param>
        /// <param name="totalCount">信息总条数</param>
        /// <returns></returns>
        DataTable GetPageMobileMsgByFilter(long useroid, string begTime, string endTime, int msgType, int receiveType, int pIndex, int pSize, ref int pCount, ref int totalCount);

        /// <summary>
        /// Same signature as IUser.GetFullUserDepNameByOid, repeated on this contract.
        /// </summary>
        string GetFullUserDepNameByOid(long vUserOid);

        /// <summary>
        /// 获取消息类别
        /// </summary>
        /// <returns></returns>
        DataTable GetMessageType();
    }
}
