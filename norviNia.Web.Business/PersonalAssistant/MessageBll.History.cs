using System.Data;
using norviNia.Web.DALFactory.PersonalAssistant;

namespace norviNia.Web.Business.PersonalAssistant
{
    public partial class MessageBll
    {
        /// <summary>消息类型</summary>
        public DataTable GetMessageType()
        {
            return MessageFactory.CreateInstance().GetMessageType();
        }

        /// <summary>按时间、类型分页取用户的即时消息</summary>
        public DataTable GetPageMsgByFilter(long useroid, string begTime, string endTime, int msgType, int selDateType, int pIndex, int pSize, ref int pCount, ref int totalCount)
        {
            return MessageFactory.CreateInstance().GetPageMsgByFilter(useroid, begTime, endTime, msgType, selDateType, pIndex, pSize, ref pCount, ref totalCount);
        }

        /// <summary>按时间、类型、收发分页取用户的手机短信</summary>
        public DataTable GetPageMobileMsgByFilter(long useroid, string begTime, string endTime, int msgType, int receiveType, int pIndex, int pSize, ref int pCount, ref int totalCount)
        {
            return MessageFactory.CreateInstance().GetPageMobileMsgByFilter(useroid, begTime, endTime, msgType, receiveType, pIndex, pSize, ref pCount, ref totalCount);
        }
    }
}
