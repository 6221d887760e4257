using System;
using System.Collections.Generic;
using System.Data;
using norviNia.Web.IDAL.Archives;

namespace norviNia.Web.OracleDAL.Archives
{
    /// <summary>
    /// 归档资料（FRM_ARCHIVES 及其表单和附件 FRM_ARCHIVESCONTENT，业务取自 ENG_PROCESS）
    /// </summary>
    public class ArchivesDal : IArchives
    {
        private string _lastError = "";

        /// <summary>部门的归档：按名称、归档时间、附件名、归档人、部门文档分类检索，分页返回</summary>
        public DataTable GetArcInfoByDepOid(long DepOid, string Name, string StartDate, string EndDate, string Attch, string CreateUser, int CurPage, int PageSize, ref int PageCount, ref int totalCount, long userOid, string BizType, long bizDepCatalogOid)
        {
            try
            {
                List<object> args = new List<object>();
                args.Add(DepOid);
                string from = "from frm_archives a inner join eng_process p on a.processoid = p.oid left join eng_user u on a.createuseroid = u.oid " +
                    "where a.isdeleted = 0 and a.catalogoid = :p0";
                if (!string.IsNullOrEmpty(Name))
                {
                    from += " and p.subject like :p" + args.Count;
                    args.Add("%" + Name + "%");
                }
                if (!string.IsNullOrEmpty(StartDate))
                {
                    from += " and a.archivestime >= :p" + args.Count;
                    args.Add(DateTime.Parse(StartDate));
                }
                if (!string.IsNullOrEmpty(EndDate))
                {
                    from += " and a.archivestime <= :p" + args.Count;
                    args.Add(DateTime.Parse(EndDate));
                }
                if (!string.IsNullOrEmpty(Attch))
                {
                    from += " and exists (select 1 from frm_archivescontent c where c.archivesoid = a.oid and c.isattach = 1 and c.title like :p" + args.Count + ")";
                    args.Add("%" + Attch + "%");
                }
                if (!string.IsNullOrEmpty(CreateUser))
                {
                    from += " and u.name like :p" + args.Count;
                    args.Add("%" + CreateUser + "%");
                }
                if (bizDepCatalogOid > 0)
                {
                    from += " and p.deptcatalogoid in (select oid from dbo.pkg_con_common_msfungetdeptbizcattreebydeptbizcatoid(:p" + args.Count + "))";
                    args.Add(bizDepCatalogOid);
                }
                if (!string.IsNullOrWhiteSpace(BizType))
                {
                    from += " and (" + BizType + ")";
                }
                totalCount = (int)DbAccess.ScalarInt64("select count(*) " + from, args.ToArray());
                PageCount = PageSize > 0 ? (totalCount + PageSize - 1) / PageSize : 1;
                args.Add(PageSize);
                args.Add(Math.Max(CurPage - 1, 0) * PageSize);
                return DbAccess.Query("select a.oid, p.subject as name, a.processoid, p.secrecylevel, coalesce(p.importance, 0) as importance, " +
                    "u.name as createusername, a.catalogoid, a.archivestime " + from +
                    " order by a.archivestime desc, a.oid desc limit :p" + (args.Count - 2) + " offset :p" + (args.Count - 1), args.ToArray());
            }
            catch (Exception ex)
            {
                _lastError = ex.Message;
                return null;
            }
        }

        public DataTable GetArcInfo(long ArcId)
        {
            return DbAccess.Query("select a.*, p.subject as name, p.importance, p.secrecylevel, p.starttime, p.endtime from frm_archives a " +
                "inner join eng_process p on a.processoid = p.oid where a.oid = :p0 and a.isdeleted = 0", ArcId);
        }

        /// <summary>归档的表单，按归档顺序（页面按行号取表单）</summary>
        public DataTable GetArcHtmlList(long ArcID)
        {
            return DbAccess.Query("select oid, title, content, formdefoid from frm_archivescontent where archivesoid = :p0 and isattach = 0 order by oid", ArcID);
        }

        public DataTable GetArcAttachList(long ArcID)
        {
            return DbAccess.Query("select oid, title, attachext, attachtype, isfileok from frm_archivescontent where archivesoid = :p0 and isattach = 1 order by oid", ArcID);
        }

        /// <summary>附件的标题、扩展名、所属业务及归档时间（据此得出附件的存放路径）</summary>
        public DataTable GetArcAttachContent(long AttachOId)
        {
            return DbAccess.Query("select c.oid, c.title, c.attachext, c.attachtype, b.processoid, b.archivestime " +
                "from frm_archivescontent c inner join frm_archives b on c.archivesoid = b.oid where c.oid = :p0 and c.isattach = 1", AttachOId);
        }

        public string GetLastError()
        {
            return _lastError;
        }
    }
}
