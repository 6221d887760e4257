using System;
using System.Data;
using norviNia.Web.DALFactory.ConsignReg;
using norviNia.Web.DataEntity.ConsignReg;
using norviNia.Web.IDAL.ConsignReg;
using norviNia.Web.OracleDAL;

namespace norviNia.Web.Business.ConsignReg
{
    /// <summary>
    /// 工作委托。STATE：0 已申请，1 已确认（委托中），2 已注销，3 被拒绝
    /// </summary>
    public class ConsignRegBll
    {
        /// <summary>
        /// Each BLL object gets its own data-layer instance from the factory.
        /// </summary>
        private IConsignReg Dal = new ConsignRegDFactory().CreateInstance();

        /// <summary>
        /// 登记委托申请（待代理人确认）；vUpdateState 记下要移交的当前工作：1 待签收，2 在办，3 两者
        /// </summary>
        public bool InserNewRecord(long vUserOID, long vUserPostOID, long vReplaceUserOID, string vReason, int vUpdateState, bool vIsSendSMS)
        {
            ConsignRegInfo info = new ConsignRegInfo();
            info.Useroid = vUserOID;
            info.Userpostoid = vUserPostOID;
            info.Replaceuseroid = vReplaceUserOID;
            info.Reason = vReason;
            // A new application always starts at state 0 (applied) until the agent confirms or
            // refuses it.
            info.State = 0;
            info.Updatestate = vUpdateState;
            info.IsSendSMS = vIsSendSMS;
            return Dal.InserNewRecord(info);
        }

        /// <summary>
        /// 用户岗位当前（已申请或委托中）的委托：{ 代理人OID, 代理人姓名, 状态 }；没有时为 null
        /// </summary>
        public object[] GetReplaceUserInfo(long vUserOID, long vUserPostOID)
        {
            ConsignRegInfo info = new ConsignRegInfo();
            info.Useroid = vUserOID;
            info.Userpostoid = vUserPostOID;
            return Dal.GetReplaceUserInfo(info);
        }

        /// <summary>
        /// 用户处于给定状态的委托
        /// </summary>
        public DataTable GetRefuseConsign(long vUserOID, int vState)
        {
            ConsignRegInfo info = new ConsignRegInfo();
            info.Useroid = vUserOID;
            info.State = vState;
            return Dal.GetRefuseInfo(info);
        }

        /// <summary>
        /// 用户的委托申请：等待确认的和被拒绝的
        /// </summary>
        public DataTable GetApplyConsign(long vUserOID)
        {
            // Pending records (state 0) come first and refused ones (state 3) are merged after
            // them. If either query gives null, nothing is merged and the first result is returned
            // as is, which may itself be null.
            DataTable dt = GetRefuseConsign(vUserOID, 0);
            DataTable refused = GetRefuseConsign(vUserOID, 3);
            if (dt != null && refused != null)
            {
                dt.Merge(refused);
            }
            return dt;
        }

        public DataTable GetOldConsignInfoByUserOID(long vUserOID, int vCurPage, int vPageSize, out int vPageCount, out int vTotalCount)
        {
            // Out parameters must be assigned before they can be passed on by ref. The data layer
            // overwrites both.
            vPageCount = 0;
            vTotalCount = 0;
            return Dal.GetOldConsignInfoByUserOID(vUserOID, vCurPage, vPageSize, ref vPageCount, ref vTotalCount);
        }

        /// <summary>
        /// 注销委托，状态改为 vState
        /// </summary>
        public bool LogOutConsignReg(long vConsignRegOID, int vState)
        {
            ConsignRegInfo info = new ConsignRegInfo();
            info.Oid = vConsignRegOID;
            info.State = vState;
            return Dal.LogOutRecord(info);
        }

        /// <summary>
        /// 代理人确认（1）或拒绝（3）委托
        /// </summary>
        public bool ConfirmConsignReg(long vConsignRegOID, int vState, long vAssessor, string vAssessorIdea)
        {
            ConsignRegInfo info = new ConsignRegInfo();
            info.Oid = vConsignRegOID;
            info.State = vState;
            info.Assessor = vAssessor;
            info.Assessoridea = vAssessorIdea;
            return Dal.ConfirmRecord(info);
        }

        /// <summary>
        /// 删除委托人自己的委托记录
        /// </summary>
        public bool DeleteConsignReg(long vConsignRegOID, long vUserOID)
        {
            ConsignRegInfo info = new ConsignRegInfo();
            info.Oid = vConsignRegOID;
            info.Useroid = vUserOID;
            // Because && short-circuits, the delete runs only after IsTrueUser confirms that the
            // record belongs to vUserOID.
            return Dal.IsTrueUser(info) && Dal.ConsignDelete(info);
        }

        public ConsignRegInfo GetConsignStruct(long vConsignRegOID)
        {
            ConsignRegInfo info = new ConsignRegInfo();
            info.Oid = vConsignRegOID;
            return Dal.GetConsignStructInfo(info);
        }

        /// <summary>
        /// 等待代理人确认的委托
        /// </summary>
        public DataTable GetWaitAffirm(long vReplaceUserOID)
        {
            ConsignRegInfo info = new ConsignRegInfo();
            info.Replaceuseroid = vReplaceUserOID;
            return Dal.GetWaitAffirm(info);
        }

        /// <summary>
        /// 代理人已确认（委托中）的委托
        /// </summary>
        public DataTable GetAffirmedConsign(long vReplaceUserOID)
        {
            ConsignRegInfo info = new ConsignRegInfo();
            info.Replaceuseroid = vReplaceUserOID;
            DataTable dt = Dal.GetConsignInfoByReplaceUserOID(info);
            if (dt == null)
            {
                return null;
            }
            // The agent's records are filtered to state 1 in memory. ToTable copies the matching
            // rows into a new table.
            DataView dv = new DataView(dt, "state = 1", "", DataViewRowState.CurrentRows);
            return dv.ToTable();
        }

        /// <summary>
        /// 用户委托过的岗位（UserPostID, UserPostName），首项“$”为全部
        /// </summary>
        public DataTable GetUserPostsWithConsignedPosts(long vUserOID)
        {
            // The OID is cast to varchar so that the column is a string and can also hold the "$"
            // row.
            DataTable dt = DbAccess.Query("select distinct cast(c.userpostoid as varchar) as userpostid, ap.name as userpostname from frm_consignreg c " +
                "inner join eng_actualpost ap on c.userpostoid = ap.oid where c.useroid = :p0 order by userpostname", vUserOID);
            DataRow row = dt.NewRow();
            row["userpostid"] = "$";
            row["userpostname"] = "全部";
            // The "all" row is inserted after the query, so it stays first regardless of the name
            // ordering.
            dt.Rows.InsertAt(row, 0);
            return dt;
        }

        /// <summary>
        /// 用户委托过的代理人（UsersID, UsersName），首项“$”为全部
        /// </summary>
        public DataTable GetAllReplaceUserInfo(long vUserOID)
        {
            ConsignRegInfo info = new ConsignRegInfo();
            info.Useroid = vUserOID;
            DataTable dt = Dal.GetAllReplaceUserInfo(info);
            if (dt == null)
            {
                return null;
            }
            // The columns are untyped, which means string, so "$" can sit alongside the user IDs.
            DataTable ret = new DataTable();
            ret.Columns.Add("UsersID");
            ret.Columns.Add("UsersName");
            ret.Rows.Add("$", "全部");
            foreach (DataRow r in dt.Rows)
            {
                ret.Rows.Add(r["usersid"].ToString(), r["usersname"].ToString());
            }
            return ret;
        }

        /// <summary>
        /// 受托人的岗位中是否有与委托岗位互斥的
        /// </summary>
        public bool IsMutexPost(long vPostOID, long vReplaceUserOID)
        {
            DataTable mutex = Dal.GetMutexPostInfo();
            // When no mutex pairs are defined there can be no conflict, and the agent's posts are
            // never loaded.
            if (mutex == null || mutex.Rows.Count == 0)
            {
                return false;
            }
            // This returns true at the first post of the agent that conflicts.
            foreach (DataRow post in norviNia.Web.Business.Console.UserBll.GetUserPostByOid(vReplaceUserOID).Rows)
            {
                long other = Convert.ToInt64(post["postoid"]);
                // Pairs are stored without direction, so both orders are checked. The values are
                // longs, formatted straight into the filter expression.
                if (mutex.Select(string.Format("(postoid1 = {0} and postoid2 = {1}) or (postoid1 = {1} and postoid2 = {0})", vPostOID, other)).Length > 0)
                {
                    return true;
                }
            }
            return false;
        }

        public string GetLastErr()
        {
            return Dal.GetLastErr();
        }
    }
}
