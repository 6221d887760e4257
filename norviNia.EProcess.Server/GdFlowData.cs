using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Reflection;
using norviNia.Core.Database;
using norviNia.EProcess.Common;
using norviNia.EProcess.ServerMeta;
using norviNia.Services.Common;

namespace norviNia.EProcess.Server
{
    /// <summary>
    /// 流程服务端：流程编辑器通过 .NET Remoting 调用的 IGdFlowDataMeta，数据在 ENG_ 各表中
    /// （组织机构、业务规划与业务、流程版本及其环节）。本文件为组织机构、业务规划、表单与其它；
    /// 流程版本、环节、消息与附件见 GdFlowData.Flows.cs。
    /// </summary>
    public partial class GdFlowData : MarshalByRefObject, IGdFlowDataMeta
    {
        /// <summary>根机构（ConstData.GetDepRoot）</summary>
        public const long RootDeptOID = 5000;
        /// <summary>部门管理员的基本岗位（ConstData.GetDepAdminUnderlyingpostOid）</summary>
        public const long DepAdminUnderlyingPostOID = 10100;

        private readonly DatabaseHelper _db;

        /// <summary>数据库取 ECOServices.config 的连接串（服务程序中）</summary>
        public GdFlowData()
            : this(SrvHelper.LoadDatabaseHelperForECOServices())
        {
        }

        public GdFlowData(DatabaseHelper db)
        {
            _db = db;
        }

        /// <summary>服务对象常驻，不因租约到期而被回收</summary>
        public override object InitializeLifetimeService()
        {
            // A null lease means .NET Remoting never expires this server object, so callers can
            // hold the proxy indefinitely.
            return null;
        }

        private DataTable Query(string sql, params object[] values)
        {
            return _db.ExecuteDataTable(sql, values);
        }

        private DataSet QuerySet(string sql, params object[] values)
        {
            return Query(sql, values).DataSet;
        }

        private object Scalar(string sql, params object[] values)
        {
            DataTable dt = Query(sql, values);
            // No row or no column gives null. A row whose value is NULL gives DBNull, and callers
            // test for both.
            return dt.Rows.Count == 0 || dt.Columns.Count == 0 ? null : dt.Rows[0][0];
        }

        private long ScalarInt64(string sql, long none, params object[] values)
        {
            object o = Scalar(sql, values);
            // Both "no row" and a NULL value fall back to none. A count(*) always returns a row,
            // so there none only guards a NULL.
            return o == null || o == DBNull.Value ? none : Convert.ToInt64(o);
        }

        private long NewOID(string objectType)
        {
            // The database function hands out the next OID for the given object type name.
            return Convert.ToInt64(Scalar("select pkg_public_getobjectid(@p0)", objectType));
        }

        #region 组织机构与用户
        public DataSet GetDepartMentTop()
        {
            return QuerySet("select oid, parentoid, shortname, longname, code from eng_department " +
                "where parentoid is null and isdeleted = 0 and isgroup = 0 order by orderid, oid");
        }

        public DataSet GetDepartMentChild(long depOid)
        {
            return QuerySet("select oid, parentoid, shortname, longname, code from eng_department " +
                "where parentoid = @p0 and isdeleted = 0 and isgroup = 0 order by orderid, oid", depOid);
        }

        public DataSet GetDepartMentPost(long depOid)
        {
            return QuerySet("select oid, name from eng_actualpost where departmentoid = @p0 and isdeleted = 0 order by oid", depOid);
        }

        /// <summary>岗位上的用户</summary>
        public DataSet GetDepartMentUser(long postOid)
        {
            return QuerySet("select u.oid, u.name from eng_user u inner join eng_userpost up on up.useroid = u.oid " +
                "where up.postoid = @p0 and u.delflag = 0 order by u.orderid, u.oid", postOid);
        }

        public DataSet GetDepartMentTwolist()
        {
            // Second-level departments are the direct children of the fixed root 5000.
            return QuerySet("select oid, shortname from eng_department where parentoid = @p0 and isdeleted = 0 and isgroup = 0 " +
                "order by orderid, oid", RootDeptOID);
        }

        /// <summary>用户所在部门向上直到根机构的下一级（二级部门）；用户在根机构时为根机构</summary>
        public long GetDepartMentTopOid(long userOid)
        {
            // The walk starts at the user's own department as level 0 and climbs one parent per
            // level. It stops growing once the current row is the root or its parent is. Example:
            // user in D3, D3 under D2, D2 under 5000 gives rows D3 (0) and D2 (1), so the result
            // is D2. A user in 5000 gets 5000. A chain ending in a null parent without meeting the
            // root returns its topmost department. An unknown user returns MinValue.
            return ScalarInt64("with recursive t as (select d.oid, d.parentoid, 0 as lvl from eng_department d " +
                "inner join eng_user u on u.departmentoid = d.oid where u.oid = @p0 " +
                "union all select d.oid, d.parentoid, t.lvl + 1 from eng_department d inner join t on d.oid = t.parentoid " +
                "where t.oid <> @p1 and t.parentoid <> @p1) select oid from t order by lvl desc limit 1", long.MinValue, userOid, RootDeptOID);
        }

        public string GetDepartMentCNName(long depOid)
        {
            object o = Scalar("select shortname from eng_department where oid = @p0", depOid);
            // A missing department gives null, as the interface states. GetUserCNName gives ""
            // instead.
            return o == null || o == DBNull.Value ? null : o.ToString();
        }

        public long GetUserOID(string userId)
        {
            // Deleted users are not found. The result is MinValue when no user matches.
            return ScalarInt64("select oid from eng_user where id = @p0 and delflag = 0", long.MinValue, userId);
        }

        public string GetUserCNName(long userOid)
        {
            object o = Scalar("select name from eng_user where oid = @p0", userOid);
            return o == null || o == DBNull.Value ? "" : o.ToString();
        }

        /// <summary>担任根机构的部门管理员岗位</summary>
        public bool IsSuperMange(long userOid)
        {
            // Admin means holding a non-deleted post in the root department whose underlying post
            // is 10100.
            return ScalarInt64("select count(*) from eng_userpost up inner join eng_actualpost p on p.oid = up.postoid " +
                "where up.useroid = @p0 and p.departmentoid = @p1 and p.underlyingpostoid = @p2 and p.isdeleted = 0", 0,
                userOid, RootDeptOID, DepAdminUnderlyingPostOID) > 0;
        }

        /// <summary>担任根机构的岗位</summary>
        public bool IsSuperPost(long userOid)
        {
            return ScalarInt64("select count(*) from eng_userpost up inner join eng_actualpost p on p.oid = up.postoid " +
                "where up.useroid = @p0 and p.departmentoid = @p1 and p.isdeleted = 0", 0, userOid, RootDeptOID) > 0;
        }
        #endregion

        #region 业务规划与业务
        public DataSet GetBusinessTop()
        {
            // A null parent and a parent of 0 both count as top level.
            return QuerySet("select oid, code, name from eng_businesscatalog where coalesce(parentoid, 0) = 0 order by orderid, oid");
        }

        public DataSet GetBussinessChild(long catalogOid)
        {
            return QuerySet("select oid, code, name from eng_businesscatalog where parentoid = @p0 order by orderid, oid", catalogOid);
        }

        /// <summary>规划下有流程的业务（非自定义业务）：公共的、部门 deptOid 的；根机构看到所有部门的</summary>
        public DataSet GetBussinessInfo(long catalogOid, long userOid, long deptOid)
        {
            // A null department marks a common business. When deptOid is the root, @p1 = @p2 holds
            // and every department's businesses are listed. A NULL iscustbiz counts as not custom.
            return QuerySet("select oid, code, name, coalesce(state, 0) as state, coalesce(creatoroid, 0) as creatoroid, departmentoid " +
                "from eng_business where catalogoid = @p0 and coalesce(iscustbiz, 0) = 0 " +
                "and (departmentoid is null or departmentoid = @p1 or @p1 = @p2) order by orderid, oid", catalogOid, deptOid, RootDeptOID);
        }

        public DataSet GetDepBussinessInfo(long userOid)
        {
            // For an unknown user the top OID is MinValue, which matches no department, so the set
            // is empty.
            return QuerySet("select oid, code, name, coalesce(state, 0) as state, coalesce(creatoroid, 0) as creatoroid, departmentoid " +
                "from eng_business where departmentoid = @p0 and coalesce(iscustbiz, 0) = 0 order by orderid, oid", GetDepartMentTopOid(userOid));
        }

        public DataSet GetAllBusiness()
        {
            return QuerySet("select a.oid, a.name, a.departmentoid as deptoid, c.shortname as deptname from eng_business a " +
                "left join eng_department c on a.departmentoid = c.oid where coalesce(a.iscustbiz, 0) = 0 order by a.orderid, a.oid");
        }

        /// <summary>启用业务的已发布版本</summary>
        public bool SetProcessVersion(long bizOid, long bizDefOid)
        {
            // The update only happens when the definition exists, has the business's name and has
            // state 1. It is true only if a row was updated.
            return _db.ExecuteDataTable("update eng_business b set definitionoid = d.oid from eng_businessdefinition d " +
                "where b.oid = @p0 and d.oid = @p1 and d.name = b.name and d.state = 1 returning b.oid", bizOid, bizDefOid).Rows.Count > 0;
        }
        public DataSet GetBussiness(long bizOid)
        {
            return QuerySet("select oid, code, name, coalesce(state, 0) as state, catalogoid, departmentoid, memo from eng_business where oid = @p0", bizOid);
        }

        /// <summary>业务的流程版本与它同名，改名时版本随之改名</summary>
        public long SaveBussinessInfo(long bizOid, long catalogOid, string code, string name, int state, string memo, long deptOid, long userOid)
        {
            // Names are unique across businesses. The business itself is excluded, and a new one
            // (MinValue) excludes nothing. The check returns before any write.
            if (ScalarInt64("select count(*) from eng_business where name = @p0 and oid <> @p1", 0, name, bizOid) > 0) return long.MinValue;
            if (bizOid == long.MinValue)
            {
                bizOid = NewOID("ENG_BUSINESS");
                // orderid continues the catalog's sequence: the first business in a catalog gets
                // 1. MinValue for catalog or department is stored as NULL. With a NULL catalog,
                // "catalogoid = @p5" matches nothing, so orderid is 1.
                Query("insert into eng_business (oid, code, name, state, memo, catalogoid, departmentoid, creatoroid, createtime, iscustbiz, orderid) " +
                    "values (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, localtimestamp, 0, " +
                    "(select coalesce(max(orderid), 0) + 1 from eng_business where catalogoid = @p5))",
                    bizOid, code, name, state, memo, catalogOid == long.MinValue ? (object)null : catalogOid, deptOid == long.MinValue ? (object)null : deptOid, userOid);
                return bizOid;
            }
            // Versions must be renamed first. The subquery reads the business's current name, and
            // after the business update it would find the new name and leave the versions on the
            // old one.
            Query("update eng_businessdefinition set name = @p1 where name = (select name from eng_business where oid = @p0)", bizOid, name);
            Query("update eng_business set code = @p1, name = @p2, state = @p3, memo = @p4 where oid = @p0", bizOid, code, name, state, memo);
            return bizOid;
        }
        #endregion

        #region 表单与业务数据表
        public DataSet GetFormBusinessTop()
        {
            return GetBusinessTop();
        }

        public DataSet GetFormBussinessChild(long catalogOid)
        {
            return GetBussinessChild(catalogOid);
        }

        public DataSet GetXForms(long catalogOid)
        {
            // Columns are shaped for the editor. code, domainnames and tablename are always null,
            // and xformtype comes back as bizfromtype with NULL read as 0.
            return QuerySet("select oid, name, null as code, catalogoid, coalesce(xformtype, 0) as bizfromtype, null as domainnames, " +
                "null as tablename from eng_xformdefinition where catalogoid = @p0 order by name", catalogOid);
        }

        /// <summary>表单设计器随表单保存的扩展设置（ENG_FORMDEFINITION.DATAOBJECT，序列化的 FormExtHost，含数据域）；没有时为 null</summary>
        public byte[] GetFormExtendHost(long formOid)
        {
            // No row, a NULL value or a non-binary value all give null.
            return Scalar("select dataobject from eng_formdefinition where oid = @p0", formOid) as byte[];
        }

        /// <summary>业务数据表（XBIZ_ 开头的为大数据表）的列</summary>
        public DataSet getBizColDic(string bizTableName)
        {
            // The prefix test ignores case. Only one of two fixed table names is put into the SQL,
            // and the caller's name goes in as a parameter. A null name throws.
            string table = bizTableName.ToUpper().StartsWith("XBIZ_") ? "eng_xbiztablecolumn" : "eng_bizcolumn";
            return QuerySet("select columnname, cnname, 0 as isbuildincol from " + table +
                " where upper(tablename) = upper(@p0) order by orderid, columnname", bizTableName);
        }

        /// <summary>复合表单所在分类中的大数据表</summary>
        public Dictionary<string, string> GetUsedBizTables(List<long> xBizFormOids, List<long> xFormOids)
        {
            // Null lists count as empty. Both kinds of form OID are resolved the same way, so they
            // are merged.
            List<long> oids = new List<long>(xBizFormOids ?? new List<long>());
            oids.AddRange(xFormOids ?? new List<long>());
            Dictionary<string, string> tables = new Dictionary<string, string>();
            // With no OIDs the query is skipped and an empty dictionary is returned.
            if (oids.Count == 0) return tables;
            // "= any(@p0)" matches against the whole array in one query.
            foreach (DataRow row in Query("select t.tablename, t.cnname from eng_xbiztable t where t.catalogoid in " +
                "(select catalogoid from eng_xformdefinition where oid = any(@p0)) order by t.tablename", oids.ToArray()).Rows)
            {
                // Keyed by table name, so a name listed twice keeps its last description.
                tables[row["tablename"].ToString()] = row["cnname"].ToString();
            }
            return tables;
        }

        public DataSet GetDataSet(string sql)
        {
            return _db.ExecuteDataSet(sql);
        }
        #endregion

        #region 其它
        /// <summary>考核的满分（CON_PARAMS.EVALTS）</summary>
        public int GetEvalTotalScore()
        {
            // A missing row or a value that is not an integer gives 0.
            object o = Scalar("select pval from con_params where pname = 'evalts'");
            int score;
            return o != null && int.TryParse(o.ToString(), out score) ? score : 0;
        }

        public DataSet GetEvalPropertyItems()
        {
            return QuerySet("select code, name from con_evalprop order by code");
        }

        /// <summary>证书不在本系统中保存：没有证书类型与证书</summary>
        public DataSet GetCertificateTypeList()
        {
            // "where false" returns no rows but keeps the typed columns oid (bigint) and name
            // (varchar), so callers still get the schema.
            return QuerySet("select null::bigint as oid, null::varchar as name where false");
        }

        public DataSet GetCertificateList(string typeName)
        {
            // The type name is ignored. The result is the same empty, typed set.
            return GetCertificateTypeList();
        }

        /// <summary>
        /// 自定义处理程序：ECOServices.config 的 ECOServices.CustomHandlersPath（默认为服务根目录下的 handlers）
        /// 中各程序集（文件名）及其公开的类
        /// </summary>
        public Dictionary<string, List<string>> GetAvailableCustomHandlers()
        {
            Dictionary<string, List<string>> handlers = new Dictionary<string, List<string>>();
            string dir = SrvHelper.GetECOServicesCfg("ECOServices.CustomHandlersPath");
            // An empty setting falls back to "handlers" under the service root.
            if (string.IsNullOrEmpty(dir)) dir = Path.Combine(SrvHelper.ECOServicesRootPath, "handlers");
            if (!Directory.Exists(dir)) return handlers;
            foreach (string file in Directory.GetFiles(dir, "*.dll"))
            {
                List<string> types = new List<string>();
                // Assembly.LoadFrom loads each file into the service process. A file that cannot
                // be loaded throws out of the whole method, and no partial list is returned.
                foreach (Type t in Assembly.LoadFrom(file).GetExportedTypes())
                {
                    if (t.IsClass && !t.IsAbstract) types.Add(t.FullName);
                }
                // Keyed by file name without its directory.
                handlers[Path.GetFileName(file)] = types;
            }
            return handlers;
        }

        /// <summary>操作日志（CON_OPLOGO）</summary>
        public void WriteOperatorLog(string module, string objectType, string operation, string objectName, string memo, long userOid, string ip)
        {
            // Selecting from "(select 1)" left-joined to the user always inserts exactly one row.
            // An unknown user OID leaves userid and username NULL. objectName goes to opobject and
            // operation goes to optype.
            Query("insert into con_oplogo (userid, username, useroid, ip, opmodel, oplocation, opobject, optype, opdes, logtype, optime) " +
                "select u.id, u.name, @p0, @p1, @p2, @p3, @p4, @p5, @p6, '操作日志', localtimestamp from (select 1) x " +
                "left join eng_user u on u.oid = @p0", userOid, ip, module, objectType, objectName, operation, memo);
        }
        #endregion
    }
}
