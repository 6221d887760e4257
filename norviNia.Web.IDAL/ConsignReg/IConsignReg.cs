using System.Data;
using norviNia.Web.DataEntity.ConsignReg;

namespace norviNia.Web.IDAL.ConsignReg
{
    /// <summary>
    /// Abstract data-access contract for delegation records. Every operation takes the same
    /// ConsignRegInfo carrier, so each implementation chooses which of its fields act as keys.
    /// Failures come back as false, null or an empty table rather than as exceptions, and
    /// GetLastErr is the only way to find out why. GetReplaceUserInfo is typed object[], but its
    /// own doc promises a fixed three-element layout. Callers index into that array by position, so
    /// an implementation must never change the count or the order. The two history queries page
    /// their results: vCurPage and vPageSize go in, and the page count and total row count come
    /// back through the ref parameters.
    /// </summary>
    public abstract class IConsignReg
    {
        /// <summary>
        /// 向数据库中，插入一个新的代理设置项
        /// </summary>
        /// <param name="_ConsingnRegInfo">代理的结构体对象</param>
        /// <returns>true 插入成功，false插入失败</returns>
        public abstract bool InserNewRecord(ConsignRegInfo _ConsingnRegInfo);

        /// <summary>
        /// 更新数据库中已存在的设置，一般都是
        /// </summary>
        /// <param name="_ConsingnRegInfo">当前的结构体对象</param>
        /// <returns>true 更新成功，false更新失败</returns>
        public abstract bool UpdateRecord(ConsignRegInfo _ConsingnRegInfo);

        /// <summary>
        /// 返回当前正在代理的信息
        /// </summary>
        /// <param name="_ConsingnRegInfo">结构体对象</param>
        /// <returns>返回当前表中所保存的代理信息，格式为 固定格式 string[3]</returns>
        public abstract object[] GetReplaceUserInfo(ConsignRegInfo _ConsingnRegInfo);

        /// <summary>
        /// 退出代理，将数据库表中的相关数据进行更改
        /// </summary>
        /// <returns>true 更改成功，false 更改失败</returns>
        public abstract bool LogOutRecord(ConsignRegInfo _ConsingnRegInfo);

        /// <summary>
        /// 代理时 确认 数据库中的数据
        /// </summary>
        /// <returns>true 确认成功，false 操作失败</returns>
        public abstract bool ConfirmRecord(ConsignRegInfo _ConsingnRegInfo);

        /// <summary>
        /// 将一个代理时间段删除
        /// </summary>
        /// <returns>true 操作成功 false 操作失败</returns>
        public abstract bool ConsignDelete(ConsignRegInfo _ConsingnRegInfo);

        /// <summary>
        /// 通过业务OID 得到该业务的拒绝代理信息
        /// </summary>
        /// <param name="_ConsingnRegInfo">结构体对象</param>
        /// <returns>一个datatable对象</returns>
        public abstract DataTable GetRefuseInfo(ConsignRegInfo _ConsingnRegInfo);

        /// <summary>
        /// 得到用户不同时期代理记录
        /// </summary>
        /// <param name="vUserOID">登陆人员OID</param>
        /// <param name="vCurPage">当前第几页</param>
        /// <param name="vPageSize">每页大小（条数）</param>
        /// <param name="vPageCount">总计划页数</param>
        /// <param name="vTotalCount">总量</param>
        /// <returns></returns>
        public abstract DataTable GetOldConsignInfoByUserOID(long vUserOID, int vCurPage, int vPageSize, ref int vPageCount, ref int vTotalCount);

        /// <summary>
        /// 得到用户不同时期替代理记录
        /// </summary>
        /// <param name="vUserOID">登陆人员OID</param>
        /// <param name="vCurPage">当前页</param>
        /// <param name="vPageSize">页大小</param>
        /// <param name="vPageCount">总页数</param>
        /// <param name="vTotalCount">总数</param>
        /// <returns></returns>
        public abstract DataTable GetOldReplaceConsignInfoByUserOID(long vUserOID, int vCurPage, int vPageSize, ref int vPageCount, ref int vTotalCount);

        /// <summary>
        /// 得到有效的，用于代理
        /// </summary>
        /// <returns></returns>
        public abstract DataTable GetIssueConsignInfo();

        /// <summary>
        /// 得到用户想成为哪个用户的代理人的信息
        /// </summary>
        /// <param name="_ConsingnRegInfo"></param>
        /// <returns></returns>
        public abstract DataTable GetWaitAffirm(ConsignRegInfo _ConsingnRegInfo);

        /// <summary>
        /// 得到代理人与被代理人信息总明细
        /// </summary>
        /// <param name="_ConsingnRegInfo"></param>
        /// <returns></returns>
        public abstract DataTable GetAllReplaceUserInfo(ConsignRegInfo _ConsingnRegInfo);

        /// <summary>
        /// 得到某个人的代理信息（结构体）
        /// </summary>
        /// <param name="_ConsingnRegInfo"></param>
        /// <returns></returns>
        public abstract ConsignRegInfo GetConsignStructInfo(ConsignRegInfo _ConsingnRegInfo);

        /// <summary>
        /// 通过代理人编号得到某数据记录 注意！状态不是等于 已撤消
        /// </summary>
        /// <param name="_ConsingnRegInfo"></param>
        /// <returns></returns>
        public abstract DataTable GetConsignInfoByReplaceUserOID(ConsignRegInfo _ConsingnRegInfo);

        /// <summary>
        /// 验证某条记录是否是合法用户去进行的修改
        /// </summary>
        /// <param name="para_ConsingnRegInfo"></param>
        /// <returns></returns>
        public abstract bool IsTrueUser(ConsignRegInfo para_ConsingnRegInfo);

        /// <summary>
        /// 获取互斥岗位的情况
        /// </summary>
        /// <returns></returns>
        public abstract DataTable GetMutexPostInfo();

        /// <summary>
        /// 获得上一次操作失败的原因
        /// </summary>
        /// <returns></returns>
        public abstract string GetLastErr();
    }
}
