using System;
using System.Data;
using norviNia.Core.Database;
using norviNia.Web.DALFactory.OnlineUser;
using norviNia.Web.DataEntity.OnlineUser;

namespace norviNia.EConsole.Business
{
    /// <summary>
    /// 控制台的在线用户（CON_ONLINEUSER）
    /// </summary>
    public class OnlineuserBll
    {
        /// <summary>部门的用户数与其中的在线人数</summary>
        public int LoadOnlineUserCountByDep(long depOid, ref int count, ref int onlineCount)
        {
            return OnlineUserInfoDFactory.CreateInstance().LoadOnlineUserCountByDep(depOid, ref count, ref onlineCount);
        }

        /// <summary>部门的在线用户（top 大于0时只取最近登录的 top 个）</summary>
        public DataSet GetList(int top, long depOid)
        {
            // Only users whose own department is depOid, without subordinates. A top of zero or
            // less returns everyone, newest login first.
            string sql = "select o.useroid, o.logintime, u.id, u.name, u.departmentoid, d.shortname, o.ip, o.fromwan, o.clientversion, o.port, o.forcequit " +
                "from con_onlineuser o join eng_user u on u.oid = o.useroid left join eng_department d on d.oid = u.departmentoid " +
                "where u.departmentoid = @p0 order by o.logintime desc" + (top > 0 ? " limit " + top : "");
            DataSet ds = new DataSet();
            ds.Tables.Add(new DatabaseHelper().ExecuteDataTable(sql, depOid).Copy());
            return ds;
        }

        /// <summary>刷新用户的在线记录（没有时新增），并读出是否已被强制退出</summary>
        public int Update(OnlineuserData model)
        {
            // Both times are set on every call before the save.
            model.Lastactivetime = DateTime.Now;
            model.Logintime = DateTime.Now;
            int n = OnlineUserInfoDFactory.CreateInstance().InsertOrUpdate(model);
            // Read after the save so a force-quit flag set elsewhere is seen; no matching row
            // means false.
            model.ForceQuit = new DatabaseHelper().ExecuteDataTable("select 1 from con_onlineuser where useroid = @p0 and forcequit = 1", model.Useroid).Rows.Count > 0;
            return n;
        }

        public int Delete(long userOid)
        {
            // Removes the user's online record; DeleteDetail takes a location as well.
            return OnlineUserInfoDFactory.CreateInstance().DeleteOnLineUser(userOid);
        }

        public int DeleteDetail(long userOid, string location)
        {
            return OnlineUserInfoDFactory.CreateInstance().DeleteDetail(userOid, location);
        }
    }
}
