/*
 * Static CreateInstance hands out a fresh OracleDAL BulletinNoticeDal typed as IBulletinNotice, so
 * callers never name it.
 */
using norviNia.Web.IDAL.BulletinNotice;

namespace norviNia.Web.DALFactory.BulletinNotice
{
    public class BulletinNoticeFactory 
    {
        public static IBulletinNotice CreateInstance()
        {
            return new norviNia.Web.OracleDAL.BulletinNotice.BulletinNoticeDal();
        }
    }
}
