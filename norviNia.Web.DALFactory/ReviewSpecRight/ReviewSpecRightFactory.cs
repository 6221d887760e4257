/*
 * Static CreateInstance returns a new ReviewSpecRightDal, typed as IReviewSpecRight, each time it
 * is called.
 */
using norviNia.Web.IDAL.ReviewSpecRight;
using norviNia.Web.OracleDAL.ReviewSpecRight;

namespace norviNia.Web.DALFactory.ReviewSpecRight
{
    public class ReviewSpecRightFactory
    {
        public static IReviewSpecRight CreateInstance()
        {
            return new ReviewSpecRightDal();
        }
    }
}
