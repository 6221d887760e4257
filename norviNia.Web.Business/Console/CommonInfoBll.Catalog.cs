using norviNia.Web.DALFactory.Console;

namespace norviNia.Web.Business.Console
{
    public partial class CommonInfoBll
    {
        /// <summary>归档分类（归档的部门或工作组）的名称</summary>
        public static string GetCatalogName(long CatalogOID)
        {
            // Each call creates a new data-layer instance through the factory.
            return CommonInfoDFactory.CreateInstance().GetCatalogName(CatalogOID);
        }

        /// <summary>业务（ENG_BUSINESS）的名称</summary>
        public static string GetBizNameByOID(long BizOID)
        {
            // BizOID is an ENG_BUSINESS OID, and the name comes from the data layer.
            return CommonInfoDFactory.CreateInstance().GetBizNameByOID(BizOID);
        }
    }
}
