-- SQL Server forms that the code sends on its PostgreSQL path, provided as database objects.
-- (convert(type, x[, style]), [names], WITH without RECURSIVE, identity/datetime/nvarchar in DDL and seq.nextval
-- are adapted by DatabaseHelper.AdaptSql instead: PostgreSQL cannot express them as objects.)

-- getdate(): current local date and time
create function getdate() returns timestamp language sql stable as $$ select localtimestamp $$;

-- isnull(x, y): y when x is null
create function isnull(anycompatible, anycompatible) returns anycompatible language sql immutable as $$ select coalesce($1, $2) $$;

-- len(s): length without trailing blanks
create function len(text) returns integer language sql immutable as $$ select length(rtrim($1)) $$;

-- charindex(find, s[, start]): 1-based position of find in s from start, 0 when absent
create function charindex(text, text, integer default 1) returns integer language sql immutable as $$
    select case when strpos(substr($2, greatest($3, 1)), $1) = 0 then 0
                else strpos(substr($2, greatest($3, 1)), $1) + greatest($3, 1) - 1 end
$$;

-- isnumeric(s): 1 when s reads as a number
create function isnumeric(text) returns integer language sql immutable as $$
    select case when $1 ~ '^\s*[-+]?(\d+\.?\d*|\.\d+)([eE][-+]?\d+)?\s*$' then 1 else 0 end
$$;

-- year(d), month(d), day(d)
create function year(timestamp) returns integer language sql immutable as $$ select extract(year from $1)::integer $$;
create function month(timestamp) returns integer language sql immutable as $$ select extract(month from $1)::integer $$;
create function day(timestamp) returns integer language sql immutable as $$ select extract(day from $1)::integer $$;

-- to_char(n) with one argument (Oracle): the number as text
create function to_char(bigint) returns text language sql immutable as $$ select $1::text $$;

-- + between strings (and a string and a number): concatenation
create function text_plus(text, text) returns text language sql immutable as $$ select $1 || $2 $$;
create operator + (leftarg = text, rightarg = text, function = text_plus);
create function text_plus_int(text, integer) returns text language sql immutable as $$ select $1 || $2::text $$;
create operator + (leftarg = text, rightarg = integer, function = text_plus_int);
create function text_plus_bigint(text, bigint) returns text language sql immutable as $$ select $1 || $2::text $$;
create operator + (leftarg = text, rightarg = bigint, function = text_plus_bigint);
create function text_plus_numeric(text, numeric) returns text language sql immutable as $$ select $1 || $2::text $$;
create operator + (leftarg = text, rightarg = numeric, function = text_plus_numeric);

-- SQL Server table functions are called as dbo.<name>(...)
create schema dbo;

-- Department tree under rootOID (the root included).
-- groupFlag: 0 departments only, 1 work groups only, 2 both (the root is always kept);
-- withDeleted: 0 leaves deleted departments out, 1 keeps them.
-- oidpath / namepath: '\'-separated OIDs / short names from the root; level: 1 for the root.
create function dbo.pkg_con_common_msfungetdepttree(rootoid bigint, groupflag integer, withdeleted integer)
returns table (oid bigint, parentoid bigint, shortname varchar, isgroup integer, isdeleted integer, orderid integer,
               level integer, oidpath text, namepath text)
language sql stable as $$
    with recursive t as (
        select d.oid, d.parentoid, d.shortname, d.isgroup, d.isdeleted, d.orderid, 1 as level,
               '\' || d.oid::text as oidpath, '\' || coalesce(d.shortname, '') as namepath
        from eng_department d where d.oid = rootoid
        union all
        select d.oid, d.parentoid, d.shortname, d.isgroup, d.isdeleted, d.orderid, t.level + 1,
               t.oidpath || '\' || d.oid::text, t.namepath || '\' || coalesce(d.shortname, '')
        from eng_department d join t on d.parentoid = t.oid
    )
    select * from t
    where (withdeleted = 1 or t.isdeleted = 0)
      and (t.oid = rootoid or groupflag = 2 or (groupflag = 0 and t.isgroup = 0) or (groupflag = 1 and t.isgroup <> 0))
$$;

create function dbo.pkg_con_common_msfungetdepttree2(deptoid bigint, groupflag integer, withdeleted integer)
returns table (oid bigint, parentoid bigint, shortname varchar, isgroup integer, isdeleted integer, orderid integer,
               level integer, oidpath text, namepath text)
language sql stable as $$
    select * from dbo.pkg_con_common_msfungetdepttree(deptoid, groupflag, withdeleted)
$$;

-- Business catalog tree of a department (catalogs without parent are the roots), with oidpath.
create function dbo.pkg_con_common_msfungetdeptbizcattreebydeptoid(deptoid bigint)
returns table (oid bigint, code varchar, departmentoid bigint, memo varchar, name varchar, orderid integer, parentoid bigint,
               t1 varchar, t2 varchar, oidpath text) language sql stable as $$
    with recursive t as (
        select c.oid, c.code, c.departmentoid, c.memo, c.name, c.orderid, c.parentoid, c.t1, c.t2, '\' || c.oid::text as oidpath from eng_deptbusinesscatalog c
        where c.departmentoid = deptoid and c.parentoid is null
        union all
        select c.oid, c.code, c.departmentoid, c.memo, c.name, c.orderid, c.parentoid, c.t1, c.t2, t.oidpath || '\' || c.oid::text from eng_deptbusinesscatalog c join t on c.parentoid = t.oid
    )
    select * from t
$$;

-- A business catalog and its whole subtree, with oidpath.
create function dbo.pkg_con_common_msfungetdeptbizcattreebydeptbizcatoid(catoid bigint)
returns table (oid bigint, code varchar, departmentoid bigint, memo varchar, name varchar, orderid integer, parentoid bigint,
               t1 varchar, t2 varchar, oidpath text) language sql stable as $$
    with recursive t as (
        select c.oid, c.code, c.departmentoid, c.memo, c.name, c.orderid, c.parentoid, c.t1, c.t2, '\' || c.oid::text as oidpath from eng_deptbusinesscatalog c where c.oid = catoid
        union all
        select c.oid, c.code, c.departmentoid, c.memo, c.name, c.orderid, c.parentoid, c.t1, c.t2, t.oidpath || '\' || c.oid::text from eng_deptbusinesscatalog c join t on c.parentoid = t.oid
    )
    select * from t
$$;

-- Workflow catalog tree (ENG_BUSINESSCATALOG) from rootOID, or from all roots when null.
create function dbo.pkg_con_common_msfungetbizcattree(rootoid bigint)
returns table (oid bigint, parentoid bigint, name varchar, orderid integer, oidpath text)
language sql stable as $$
    with recursive t as (
        select c.oid, c.parentoid, c.name, c.orderid, '\' || c.oid::text as oidpath from eng_businesscatalog c
        where (rootoid is null and c.parentoid is null) or c.oid = rootoid
        union all
        select c.oid, c.parentoid, c.name, c.orderid, t.oidpath || '\' || c.oid::text
        from eng_businesscatalog c join t on c.parentoid = t.oid
    )
    select * from t
$$;

-- A public-file category and its whole subtree.
create function dbo.pkg_con_common_msfungetpubfilecattree(catoid bigint)
returns table (oid bigint, parentoid bigint, name varchar, orderid integer, oidpath text)
language sql stable as $$
    with recursive t as (
        select c.oid, c.parentoid, c.name, c.orderid, '\' || c.oid::text as oidpath from frm_publicfilecat c where c.oid = catoid
        union all
        select c.oid, c.parentoid, c.name, c.orderid, t.oidpath || '\' || c.oid::text
        from frm_publicfilecat c join t on c.parentoid = t.oid
    )
    select * from t
$$;

-- PKG_BIZ_COMMON.funGetEvalTotalScore, called as dbo.PKG_BIZ_COMMON_funGetEvalTotalScore(): the full evaluation score
-- (CON_PARAMS 'evalts', 100 when unset).
create function dbo.pkg_biz_common_fungetevaltotalscore() returns integer language sql stable as $$
    select coalesce((select cast(pval as integer) from con_params where lower(pname) = 'evalts'), 100)
$$;

-- SQL Server catalog views the table designers query (sys.tables, sys.columns, sys.indexes, sys.index_columns) over the
-- tables of the current schema. Names are given in upper case, as this code creates its tables.
create schema sys;

create view sys.tables as
    select upper(c.relname)::varchar as name, c.oid::bigint as object_id
    from pg_class c join pg_namespace n on n.oid = c.relnamespace
    where c.relkind in ('r', 'p') and n.nspname = current_schema();

create view sys.columns as
    select a.attrelid::bigint as object_id, a.attnum::integer as column_id, upper(a.attname)::varchar as name
    from pg_attribute a join sys.tables t on t.object_id = a.attrelid
    where a.attnum > 0 and not a.attisdropped;

create view sys.indexes as
    select i.indrelid::bigint as object_id, i.indexrelid::bigint as index_id, upper(c.relname)::varchar as name,
           case when i.indisprimary then 1 else 0 end as is_primary_key, case when i.indisunique then 1 else 0 end as is_unique
    from pg_index i join pg_class c on c.oid = i.indexrelid join sys.tables t on t.object_id = i.indrelid;

create view sys.index_columns as
    select i.indrelid::bigint as object_id, i.indexrelid::bigint as index_id, k.attnum::integer as column_id,
           k.ord::integer as index_column_id
    from pg_index i join sys.tables t on t.object_id = i.indrelid
    cross join lateral unnest(i.indkey::smallint[]) with ordinality as k(attnum, ord);
