using System.Data;
using norviNia.Web.OracleDAL;

namespace norviNia.EConsole.Business
{
    public partial class UserBll
    {
        /// <summary>机构的用户（ENG_USER.DEPARTMENTOID 为该机构、未删除）</summary>
        public DataSet GetAllUsers(long depOid)
        {
            return Users("u.departmentoid = :p0", depOid);
        }

        /// <summary>工作组的用户：在该工作组的岗位上的用户</summary>
        public DataSet GetWorkGroupAllUsers(long groupOid)
        {
            // Users on any undeleted actual post under the group. A user on several such posts
            // still appears once.
            return Users("u.oid in (select up.useroid from eng_userpost up join eng_actualpost ap on ap.oid = up.postoid where ap.departmentoid = :p0 and ap.isdeleted = 0)", groupOid);
        }

        private DataSet Users(string condition, long oid)
        {
            DataSet ds = new DataSet();
            // condition follows and without brackets and should be a single clause using alias u
            // and :p0.
            ds.Tables.Add(DbAccess.Query("select u.oid, u.id, u.name, u.code, u.email, u.mobile, u.confirmcode, u.departmentoid, u.offjoboid, d.shortname as depname from eng_user u " +
                "left join eng_department d on d.oid = u.departmentoid where u.delflag = 0 and " + condition + " order by u.orderid, u.oid", oid));
            return ds;
        }
    }
}
