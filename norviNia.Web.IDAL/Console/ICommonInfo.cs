using System.Data;

namespace norviNia.Web.IDAL.Console
{
    /// <summary>
    /// Shared lookups. IsWorkDay returns a code: 0 is a normal working day, 1 a weekend, 2 a
    /// statutory holiday, 3 an adjusted day, and any negative value an error. Callers must
    /// therefore check for a negative result before treating the value as a category.
    /// GetAvailableDays also uses a negative value to signal an error, and its count is capped at a
    /// single year's working days. GetEndDay returns a string rather than a DateTime, so callers
    /// have to parse it. GetDicBindList takes a table name and column names as raw strings, so
    /// whatever is passed in is used directly as the object to query.
    /// </summary>
    public interface ICommonInfo
    {

        /// <summary>
        /// 判断某一日期是否为工作日
        /// </summary>
        /// <param name="CurDate">需要判断的日期</param>
        /// <returns>
        /// 0，正常工作日
        /// 1，周末
        /// 2，法定节假日
        /// 3，调整日
        /// 
        /// 负值，报错
        /// </returns>
        int IsWorkDay(System.DateTime CurDate);

        /// <summary>
        /// 取得开始时间和结束时间之间所包含的有效工作日的实际天数。不超过全年工作日计算。
        /// </summary>
        /// <param name="StartDate">开始时间</param>
        /// <param name="EndDate">结束时间</param>
        /// <returns>
        /// 所包含的有效工作日的天数
        /// 
        /// 负值，报错
        /// </returns>
        int GetAvailableDays(System.DateTime StartDate, System.DateTime EndDate);

        /// <summary>
        /// 获取指定开始日期再加上指定的工作日循环所得到的日期
        /// </summary>
        /// <param name="StartDate">开始日期</param>
        /// <param name="DateCount">工作日的天数</param>
        /// <returns>最后的日期</returns>
        string GetEndDay(System.DateTime StartDate, int DateCount);

        /// <summary>
        /// 根据文档类别编号获取文档类别名称
        /// </summary>
        /// <param name="CatalogOID">文档类别编号</param>
        /// <returns>文档类别名称</returns>
        string GetCatalogName(long CatalogOID);

        /// <summary>
        /// Ibuilder专用,返回属性字典表
        /// </summary>
        /// <param name="tableName">对应数据库表名</param>
        /// <param name="fieldS">显示名称对应的列</param>
        /// <param name="fieldV">属性值对应的列</param>
        /// <returns>绑定的数据集</returns>
        DataTable GetDicBindList(string tableName, string fieldS, string fieldV);

        /// <summary>
        /// 取得单证名称
        /// </summary>
        /// <param name="FormOID">单证OID</param>
        /// <returns>单证名称</returns>
        string GetCertificateName(long FormOID);

        /// <summary>
        /// 取得表单名称
        /// </summary>
        /// <param name="FormOID">表单OID</param>
        /// <returns>表单名称</returns>
        string GetFormName(long FormOID);

        /// <summary>
        /// 根据业务OID，获取业务名称
        /// </summary>
        /// <param name="BizOID">业务OID</param>
        /// <returns>业务名称</returns>
        string GetBizNameByOID(long BizOID);

        /// <summary>
        /// 检查用户是否具有进入某功能的权限
        /// </summary>
        /// <param name="userOid"></param>
        /// <param name="RightName"></param>
        /// <returns>具有相应的权限返回true,否则返回false</returns>
        bool CheckRightByUserOId(long userOid, string RightName);

        /// <summary>
        /// 获取最后一次方法执行失败的错误消息
        /// </summary>
        /// <returns></returns>
        string GetLastError();

    }
}
