using System.Data;

namespace norviNia.Web.IDAL.Archives
{
    /// <summary>
    /// Archive read contract. GetArcInfoByDepOid pages its results: CurPage and PageSize go in, and
    /// PageCount and totalCount come back through the ref parameters. Its dates and the attachment
    /// flag are passed as strings, which means the implementation decides how they are parsed.
    /// userOid is a fixed filter applied on top of whatever search conditions the caller supplies.
    /// BizType has no doc entry, although it sits between userOid and bizDepCatalogOid. A failure
    /// leaves its message in GetLastError.
    /// </summary>
    public interface IArchives
    {
        /// <summary>
        /// 根据部门ID获取归档数据
        /// </summary>
        /// <param name="DepOid">部门ID</param>
        /// <param name="Name">检索</param>
        /// <param name="StartDate">归档起始日期</param>
        /// <param name="EndDate">归档结束日期</param>
        /// <param name="Attch">是否有附件</param>
        /// <param name="CreateUser">归档人</param>
        /// <param name="CurPage">第几页</param>
        /// <param name="PageSize">页大小</param>
        /// <param name="PageCount">总页数</param>
        /// <param name="totalCount">总条数</param>
        /// <param name="userOid">检索使用，除检索条件外的固定检索条件用户OID</param>
        /// <param name="bizDepCatalogOid">部门文档分类</param>
        /// <returns>归档数据表</returns>
        DataTable GetArcInfoByDepOid(long DepOid,string Name,string StartDate,string EndDate,string Attch,string CreateUser, int CurPage, int PageSize, ref int PageCount, ref int totalCount, long userOid, string BizType, long bizDepCatalogOid);

        /// <summary>
        /// 获取归档表单基本信息
        /// </summary>
        /// <param name="ArcId">归档ID</param>
        /// <returns>归档信息表</returns>
        DataTable GetArcInfo(long ArcId);

        /// <summary>
        /// 获取归档实例HTML数据
        /// </summary>
        /// <param name="ArcID">归档ID</param>
        /// <returns>归档HTML表</returns>
        DataTable GetArcHtmlList(long ArcID);

        /// <summary>
        /// 获取归档附件列表
        /// </summary>
        /// <param name="ArcID">归档ID</param>
        /// <returns>附件列表数据表</returns>
        DataTable GetArcAttachList(long ArcID);

        /// <summary>
        /// 根据附件OId获取附件数据
        /// </summary>
        /// <param name="AttachOId">附件OId</param>
        /// <returns>附件内容数据表</returns>
        DataTable GetArcAttachContent(long AttachOId);

        /// <summary>
        /// 获得执行DAL方法失败的最后一次错误信息
        /// </summary>
        /// <returns>最后一次错误</returns>
        string GetLastError();
    }
}
