-- Data management (mis/data, mis/admin): what its pages need beyond 01_schema.sql.

-- The subject and text of a data-change notice (HandlerBll.RegMISEmail).
alter table ims_email add column if not exists title varchar(255);
alter table ims_email add column if not exists content text;

-- The pages insert catalog tables and columns without an OID.
alter table mis_tb alter column oid set default nextval('seq_objectid');
alter table mis_tbcol alter column oid set default nextval('seq_objectid');

-- procMISCreateOrUpdateCatalog: adds a folder of data tables under v_parentoid (null = top level, placed last)
-- when v_oid is null, else renames folder v_oid; returns the folder's OID in v_oid.
create or replace function procmiscreateorupdatecatalog(v_name varchar, v_parentoid bigint, inout v_oid bigint)
language plpgsql as $$
begin
    if v_oid is null then
        v_oid := nextval('seq_objectid');
        insert into mis_tbcatalog (oid, name, parentoid, orderid)
        values (v_oid, v_name, v_parentoid,
            (select coalesce(max(orderid), 0) + 1 from mis_tbcatalog where parentoid is not distinct from v_parentoid));
    else
        update mis_tbcatalog set name = v_name, parentoid = v_parentoid where oid = v_oid;
    end if;
end $$;

-- Columns and rights the pages leave out of their inserts start as 0 (off).
alter table mis_tbcol alter column textboxtype set default 0;
alter table mis_tbcol alter column iskeycol set default 0;
alter table mis_tbcol alter column hidecol set default 0;
alter table mis_tbcatdeptright alter column canview set default 0;
alter table mis_tbcatdeptright alter column canmod set default 0;
alter table mis_tbcatdeptright alter column candel set default 0;
alter table mis_tbcatdeptright alter column canexp set default '0';
