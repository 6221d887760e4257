-- Address book (FRM_CONTACTS) and knowledge library (FRM_PUBLICFILE, FRM_PUBLICFILECAT).

-- The file list joins the folder tree by OID and shows its NAMEPATH: the folder names from the
-- starting folder down, joined by "\" (as the Oracle form of the list builds it).
drop function if exists dbo.pkg_con_common_msfungetpubfilecattree(bigint);
create function dbo.pkg_con_common_msfungetpubfilecattree(catoid bigint)
returns table (oid bigint, parentoid bigint, name varchar, orderid integer, oidpath text, namepath text)
language sql stable as $$
    with recursive t as (
        select c.oid, c.parentoid, c.name, c.orderid, '\' || c.oid::text as oidpath, c.name::text as namepath
        from frm_publicfilecat c where c.oid = catoid
        union all
        select c.oid, c.parentoid, c.name, c.orderid, t.oidpath || '\' || c.oid::text, t.namepath || '\' || c.name
        from frm_publicfilecat c join t on c.parentoid = t.oid
    )
    select * from t
$$;

-- view and download counters start at 0 (the download adds 1 to DLTIMES)
alter table frm_publicfile alter column vwtimes set default 0;
alter table frm_publicfile alter column dltimes set default 0;
