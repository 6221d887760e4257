using System.Data;

namespace norviNia.Core
{
    public static partial class PublicAssistant
    {
        /// <summary>
        /// The business catalog tree of department deptOID (ENG_DEPTBUSINESSCATALOG: oid, name, code, parentoid,
        /// departmentoid, orderid, ..., oidpath; the roots have no parent), parents before children, in Tables[0];
        /// with withBizs also the department's fixed workflows (ENG_BUSINESS: oid, name, catalogoid, orderid, version)
        /// in Tables[1].
        /// </summary>
        public static DataSet GetDeptBizCatalogTreeDataByDeptOID(long deptOID, bool withBizs)
        {
            DataSet ds = new DataSet();
            ds.Tables.Add(Query(null, "select * from dbo.pkg_con_common_msfungetdeptbizcattreebydeptoid(@p0) order by oidpath", deptOID).Copy());
            if (withBizs)
            {
                DataTable bizs = Query(null, "select a.oid, a.name, a.catalogoid, a.orderid, b.version from eng_business a " +
                    "left join eng_businessdefinition b on a.definitionoid = b.oid where a.departmentoid = @p0 order by a.orderid, a.oid", deptOID).Copy();
                bizs.TableName = "bizs";
                ds.Tables.Add(bizs);
            }
            return ds;
        }
    }
}
