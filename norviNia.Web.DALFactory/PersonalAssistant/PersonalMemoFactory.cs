/*
 * Static CreateInstance constructs a fresh PersonalMemoDal per call and exposes it only through
 * IPersonalMemo.
 */
using norviNia.Web.IDAL.PersonalAssistant;
using norviNia.Web.OracleDAL.PersonalAssistant;

namespace norviNia.Web.DALFactory.PersonalAssistant
{
    public class PersonalMemoFactory 
    {
        public static IPersonalMemo CreateInstance()
        {
            return new PersonalMemoDal();
        }
    }
}
