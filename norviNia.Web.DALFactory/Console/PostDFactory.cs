/*
 * Each static call builds a new OracleDAL PostDal, exposed to callers only as IPost.
 */
using System;
using norviNia.Web.IDAL.Console;

namespace norviNia.Web.DALFactory.Console
{
    public class PostDFactory
    {
        public static IPost CreateInstance()
        {
            return new norviNia.Web.OracleDAL.Console.PostDal();
        }
    }
}
