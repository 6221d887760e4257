/*
 * Static CreateInstance gives callers a new MessageDal through the PersonalAssistant IMessage
 * interface.
 */
using norviNia.Web.IDAL.PersonalAssistant;
using norviNia.Web.OracleDAL.PersonalAssistant;

namespace norviNia.Web.DALFactory.PersonalAssistant 
{
    public class MessageFactory
    {
        public static IMessage CreateInstance()
        {
            return new MessageDal();
        }
    }
}
