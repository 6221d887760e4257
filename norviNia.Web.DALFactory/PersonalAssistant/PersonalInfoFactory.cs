/*
 * Each call returns a new PersonalInfoDAL, whose name ends in uppercase DAL, typed as
 * IPersonalInfo.
 */
using norviNia.Web.IDAL.PersonalAssistant;
using norviNia.Web.OracleDAL.PersonalAssistant;

namespace norviNia.Web.DALFactory.PersonalAssistant
{
    public class PersonalInfoFactory
    {
        public static IPersonalInfo CreateInstance()
        {
            return new PersonalInfoDAL();
        }
    }
}
