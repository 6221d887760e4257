using System;
using System.Data;
using norviNia.Web.OracleDAL;

namespace norviNia.Web.Business.Archives
{
    /// <summary>
    /// 归档资料
    /// </summary>
    public partial class ArchivesBll
    {
        /// <summary>
        /// 根据附件OId获取附件数据：附件标题、扩展名、所属业务及归档时间
        /// </summary>
        public DataTable GetArcAttachContent(long AttachOId)
        {
            // Only rows with isattach = 1 are returned, so an OID that belongs to non-attachment
            // content gives an empty table.
            return DbAccess.Query(
                "select c.oid, c.title, c.attachext, c.attachtype, b.processoid, b.archivestime " +
                "from frm_archivescontent c inner join frm_archives b on c.archivesoid = b.oid " +
                "where c.oid = :p0 and c.isattach = 1", AttachOId);
        }
    }
}
