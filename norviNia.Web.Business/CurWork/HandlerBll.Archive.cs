using System;
using System.Data;
using norviNia.Core.Meta.Objects;
using norviNia.Web.OracleDAL;

namespace norviNia.Web.Business.CurWork
{
    public partial class HandlerBll
    {
        /// <summary>
        /// 读取业务及其结束人、发起与结束岗位、时限、保密级别与归档分类；没有时返回 null，原因在 Error 中
        /// </summary>
        public Process getproc(long procOID)
        {
            Process p = getproc(procOID, false, false, false);
            if (p == null)
            {
                return null;
            }
            DataRow r = DbAccess.Query("select p.initiatorpostoid, p.enderoid, p.enderpostoid, p.limitdate, p.secrecylevel, p.archivescatalogoid, " +
                "(select max(bz.oid) from eng_business bz where bz.definitionoid = p.definitionoid) as bizoid from eng_process p where p.oid = :p0", procOID).Rows[0];
            p.BizOID = r["bizoid"] == DBNull.Value ? 0 : Convert.ToInt64(r["bizoid"]);
            p.InitiatorPostOID = r["initiatorpostoid"] == DBNull.Value ? 0 : Convert.ToInt64(r["initiatorpostoid"]);
            p.EnderOID = r["enderoid"] == DBNull.Value ? 0 : Convert.ToInt64(r["enderoid"]);
            p.EnderPostOID = r["enderpostoid"] == DBNull.Value ? 0 : Convert.ToInt64(r["enderpostoid"]);
            p.LimitDate = r["limitdate"] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(r["limitdate"]);
            p.SecrecyLevel = (norviNia.Core.Meta.BusinessSecrecyLevel)Convert.ToInt32(r["secrecylevel"]);
            p.ArchivesCatalogOID = r["archivescatalogoid"] == DBNull.Value ? 0 : Convert.ToInt64(r["archivescatalogoid"]);
            return p;
        }
    }
}
