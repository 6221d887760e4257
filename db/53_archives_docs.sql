-- Archives, documents and published process documents.

-- PKG_PUBLIC.GetPagedRecordSet called with NUMERIC page number and size (pubcat/main.aspx passes
-- norviNiaDataType.Numeric): the same paging as the integer form of 03_packages.sql.
create or replace function pkg_public_getpagedrecordset(v_sql text, v_colnames text, v_orderby text, inout v_pagenumber numeric,
    v_pagesize numeric, out v_totalrecordcount integer, out v_refcur refcursor)
language plpgsql as $$
declare
    p integer;
begin
    select * into p, v_totalrecordcount, v_refcur
    from pkg_public_getpagedrecordset(v_sql, v_colnames, v_orderby, v_pagenumber::integer, v_pagesize::integer);
    v_pagenumber := p;
end
$$;

-- ENG_PROCESS: the posts the initiator started and the ender finished the process with, the ender, and the archive
-- catalogue chosen when archiving (written by the workflow engine; shown with an archived business).
alter table eng_process add column if not exists initiatorpostoid bigint;
alter table eng_process add column if not exists enderoid bigint;
alter table eng_process add column if not exists enderpostoid bigint;
alter table eng_process add column if not exists archivescatalogoid bigint;
