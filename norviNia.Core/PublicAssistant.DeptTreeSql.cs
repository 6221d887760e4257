namespace norviNia.Core
{
    public static partial class PublicAssistant
    {
        /// <summary>
        /// SQL of the departments rootDeptOID and under it (columns of eng_department), to join as a table
        /// (a parenthesised recursive query of PostgreSQL), with the name path without the root department in column "namepath" (as GetDeptTreeData
        /// gives it) and the path of OIDs from the root in column "oidpath". Deleted ones only with includeDeleted; the other arguments as GetDeptTreeData takes them.
        /// </summary>
        public static string GetDeptTreeDataSql(long rootDeptOID, int treeMode, bool includeDeleted, bool withNamePath, bool groupsOnly, bool ordered)
        {
            string deleted = includeDeleted ? "" : " where t.isdeleted = 0";
            string rootPath = DeptPath(DeptTable(null), rootDeptOID, false).Replace("'", "''");
            return string.Format("(with recursive t as (select d.*, cast('{2}' as varchar(4000)) as namepath, cast('\\' || d.oid as varchar(4000)) as oidpath from eng_department d where d.oid = {0} " +
                "union all select d.*, cast(case when p.namepath = '' then d.shortname else p.namepath || '\\' || d.shortname end as varchar(4000)), cast(p.oidpath || '\\' || d.oid as varchar(4000)) " +
                "from eng_department d inner join t p on d.parentoid = p.oid) select t.* from t{1})", rootDeptOID, deleted, rootPath);
        }
    }
}
