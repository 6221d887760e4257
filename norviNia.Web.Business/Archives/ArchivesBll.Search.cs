using System.Data;
using norviNia.Web.DALFactory.Archives;

namespace norviNia.Web.Business.Archives
{
    public partial class ArchivesBll
    {
        /// <summary>
        /// 部门的归档，按条件检索并分页
        /// </summary>
        public DataTable GetArcInfoByDepOid(long DepOid, string Name, string StartDate, string EndDate, string Attch, string CreateUser, int CurPage, int PageSize, ref int PageCount, ref int totalCount, long userOid, string BizType, long bizDepCatalogOid)
        {
            // PageCount and totalCount are filled by the data layer through ref. Each call creates
            // a new data-layer instance through the factory.
            return ArchivesDFactory.CreateInstance().GetArcInfoByDepOid(DepOid, Name, StartDate, EndDate, Attch, CreateUser, CurPage, PageSize, ref PageCount, ref totalCount, userOid, BizType, bizDepCatalogOid);
        }

        /// <summary>
        /// 归档的基本信息
        /// </summary>
        public DataTable GetArcInfo(long ArcId)
        {
            return ArchivesDFactory.CreateInstance().GetArcInfo(ArcId);
        }

        /// <summary>
        /// 归档的表单
        /// </summary>
        public DataTable GetArcHtmlList(long ArcID)
        {
            // ArcID takes the same archive OID as ArcId in GetArcInfo.
            return ArchivesDFactory.CreateInstance().GetArcHtmlList(ArcID);
        }
    }
}
