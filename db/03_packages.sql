-- Package routines of the platform. On PostgreSQL PKG_X.Proc is the function pkg_x_proc; DatabaseHelper calls it as
-- select * from pkg_x_proc(<input parameters in order>) and reads OUT parameters (a refcursor is fetched into a table).

-- PKG_PUBLIC.GETOBJECTID: a new unique id for an object type (a table name, or 'TABLE|COLUMN').
-- One sequence serves every type, so ids are unique across tables.
create function pkg_public_getobjectid(v_objecttype varchar, out v_oid bigint)
language sql as $$ select nextval('seq_objectid') $$;

-- PKG_PUBLIC.GetPagedRecordSet: one page of the rows of v_sql.
-- v_colnames: select list over the rows (null or '' = *); v_orderby: order by clause of v_sql (may be null);
-- v_pagenumber: the page wanted, returned clamped to [1, last page]; v_pagesize: rows per page (null or <= 0 = all);
-- v_totalrecordcount: number of rows of v_sql; v_refcur: the page.
create function pkg_public_getpagedrecordset(v_sql text, v_colnames text, v_orderby text, inout v_pagenumber integer,
    v_pagesize integer, out v_totalrecordcount integer, out v_refcur refcursor)
language plpgsql as $$
declare
    lastpage integer;
    q text;
begin
    execute 'select count(*) from (' || v_sql || ') t_' into v_totalrecordcount;
    q := v_sql;
    if coalesce(trim(v_orderby), '') <> '' then
        q := q || ' order by ' || v_orderby;
    end if;
    if v_pagesize is not null and v_pagesize > 0 then
        lastpage := greatest(1, ceil(v_totalrecordcount::numeric / v_pagesize)::integer);
        v_pagenumber := least(greatest(coalesce(v_pagenumber, 1), 1), lastpage);
        q := q || ' limit ' || v_pagesize || ' offset ' || (v_pagenumber - 1) * v_pagesize;
    else
        v_pagenumber := 1;
    end if;
    open v_refcur for execute 'select ' || coalesce(nullif(trim(v_colnames), ''), '*') || ' from (' || q || ') t_';
end
$$;
