using System;
using System.Data;
using System.IO;
using norviNia.Core;
using norviNia.Web.Common.SysBizInfo;
using norviNia.Web.OracleDAL;

namespace norviNia.Web.Business.FileOperation
{
    /// <summary>
    /// 附件文件的操作（文件存放位置见 files/configs/fileio.xml）
    /// </summary>
    public partial class FileWrite
    {
        /// <summary>
        /// 把一个环节的附件带到另一个环节：登记（FRM_ACTIVITYATTACH）与文件（{业务附件目录}\{环节OID}\{标题}{扩展名}）
        /// </summary>
        public void CopyFiles(long fromActivityOID, long toActivityOID)
        {
            // Ordering by oid registers the copies in the same order as the originals.
            DataTable files = DbAccess.Query("select a.*, b.processoid, p.starttime from frm_activityattach a inner join eng_activity b on a.activityoid = b.oid " +
                "inner join eng_process p on b.processoid = p.oid where a.activityoid = :p0 order by a.oid", fromActivityOID);
            foreach (DataRow f in files.Rows)
            {
                long procOID = Convert.ToInt64(f["processoid"]);
                DateTime start = Convert.ToDateTime(f["starttime"]);
                string name = f["title"].ToString() + f["fileext"];
                // The source and destination paths differ only in the activity OID; the process
                // and its start time are shared.
                string src = Path.Combine(PublicAssistant.GetActivityAttachFilePath(SysBizString.Instance.FSConfigFilePath, procOID, fromActivityOID, start), name);
                string destDir = PublicAssistant.GetActivityAttachFilePath(SysBizString.Instance.FSConfigFilePath, procOID, toActivityOID, start);
                // The registration row is inserted even when the file is not on disk.
                if (File.Exists(src))
                {
                    Directory.CreateDirectory(destDir);
                    // Overwrite is on, so running this again replaces earlier copies.
                    File.Copy(src, Path.Combine(destDir, name), true);
                }
                // The copy gets a new oid and ismodified = 0. Every other column is carried over.
                DbAccess.Execute("insert into frm_activityattach (oid, activityoid, existsinproc, fileext, ismodified, title, state, uploaderoid, " +
                    "uploadpostoid, uploadassignoid, uploadtime, ispublic) values (:p0, :p1, :p2, :p3, 0, :p4, :p5, :p6, :p7, :p8, :p9, :p10)",
                    PublicAssistant.NewObjectID("FRM_ACTIVITYATTACH"), toActivityOID, f["existsinproc"], f["fileext"], f["title"], f["state"],
                    f["uploaderoid"], f["uploadpostoid"], f["uploadassignoid"], f["uploadtime"], f["ispublic"]);
            }
        }

        /// <summary>
        /// 归档结束的业务（FRM_ARCHIVES，归档于业务的归档部门，没有时于结束人的部门），其表单（各表单最近环节中的那一份）
        /// 及所给的业务附件（标题加扩展名）（FRM_ARCHIVESCONTENT，文件从业务附件目录复制到 {归档目录}\{业务OID}）
        /// </summary>
        public void ArchiveFiles(long processOID, string[] files)
        {
            // Rows[0] throws when the process does not exist. The catalog falls back to the
            // department of the user who ended the process.
            DataRow p = DbAccess.Query("select p.starttime, p.endtime, p.enderoid, coalesce(p.archivescatalogoid, u.departmentoid) as catalogoid from eng_process p " +
                "left join eng_user u on p.enderoid = u.oid where p.oid = :p0", processOID).Rows[0];
            // endtime must be set, because DBNull makes Convert.ToDateTime throw. The process must
            // have ended.
            DateTime end = Convert.ToDateTime(p["endtime"]);
            long archiveOID = PublicAssistant.NewObjectID("FRM_ARCHIVES");
            DbAccess.Execute("insert into frm_archives (oid, archivestime, isdeleted, processoid, catalogoid, createuseroid) values (:p0, :p1, 0, :p2, :p3, :p4)",
                archiveOID, end, processOID, p["catalogoid"], p["enderoid"]);
            // One form is kept per case-insensitive title, from the highest activity OID, then the
            // highest oid. Removed forms are excluded. Example: "Plan" in activities 10 and 12
            // archives the copy from 12.
            DbAccess.Execute("insert into frm_archivescontent (oid, archivesoid, content, formdefoid, isattach, isfileok, title) " +
                "select pkg_public_getobjectid('FRM_ARCHIVESCONTENT'), :p0, f.content, f.formdefoid, 0, 1, f.formtitle from eng_activityform f where f.oid in " +
                "(select distinct on (lower(formtitle)) oid from eng_activityform where processoid = :p1 and removeassignoid is null order by lower(formtitle), activityoid desc, oid desc)",
                archiveOID, processOID);
            // The archive folder is keyed by the end time, while the process folder is keyed by
            // the start time.
            string dir = PublicAssistant.GetArchiveAttachFilePath(SysBizString.Instance.FSConfigFilePath, processOID, end);
            string procDir = PublicAssistant.GetProcessAttachFilePath(SysBizString.Instance.FSConfigFilePath, processOID, Convert.ToDateTime(p["starttime"]));
            foreach (string file in files)
            {
                // A missing file is skipped and gets no content row.
                if (!File.Exists(procDir + "\\" + file))
                {
                    continue;
                }
                // The folder is created only once a file actually exists.
                Directory.CreateDirectory(dir);
                File.Copy(procDir + "\\" + file, Path.Combine(dir, file), true);
                // The extension keeps its dot: "report.pdf" gives ".pdf" and title "report".
                DbAccess.Execute("insert into frm_archivescontent (oid, archivesoid, attachext, attachtype, isattach, isfileok, title) values (:p0, :p1, :p2, 0, 1, 1, :p3)",
                    PublicAssistant.NewObjectID("FRM_ARCHIVESCONTENT"), archiveOID, Path.GetExtension(file), Path.GetFileNameWithoutExtension(file));
            }
        }
    }
}
