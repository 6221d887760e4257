-- Business data query and statistics (Biz/*, custbizdata/*).

-- Columns the query pages read from the table and column definitions.
alter table eng_xbiztable add column if not exists rowfilter text;
alter table eng_xbiztable add column if not exists defaultorderby varchar(255);
alter table eng_xbiztable add column if not exists idcolcnname varchar(255);
alter table eng_xbiztablecolumn add column if not exists avgcol integer;
alter table eng_xbiztablecolumn add column if not exists dataformat varchar(255);
alter table eng_xbiztablecolumn add column if not exists textboxtype integer;
alter table eng_xbiztablecolumn add column if not exists iskeycol integer;
alter table eng_xbiztablecolumn add column if not exists oplogkeycol varchar(255);
alter table eng_xbiztablecolumn add column if not exists isbzitem integer;
alter table eng_bizcolumn add column if not exists isbzitem integer;

-- PKG_CON_COMMON.GetUserXBizObjects: the business data tables (xbiztype 0: XBIZ_, 10: BIZ_) with the
-- user's grant (ENG_USERXBIZ: departments and row filter); the page decides by ispublic/deptoids/defaultvisible.
create or replace function pkg_con_common_getuserxbizobjects(v_useroid bigint, out v_refcur refcursor)
as $$
begin
    open v_refcur for
    select t.catalogoid, 0 as xbiztype, upper(t.tablename) as xbizname, t.cnname as xbizcnname, '' as custompage,
           coalesce(u.deptoids, '') as deptoids, 0 as fullycustomized, coalesce(t.ispublic, 0) as ispublic,
           u.enablerowfilter, coalesce(t.defaultvisible, 0) as defaultvisible
      from eng_xbiztable t
      left join eng_userxbiz u on upper(u.xbizname) = upper(t.tablename) and u.useroid = v_useroid
    union all
    select t.catalogoid, 10, upper(t.tablename), t.cnname, '', coalesce(u.deptoids, ''), 0, coalesce(t.ispublic, 0),
           u.enablerowfilter, coalesce(t.defaultvisible, 0)
      from eng_biztable t
      left join eng_userxbiz u on upper(u.xbizname) = upper(t.tablename) and u.useroid = v_useroid
    order by 4;
end;
$$ language plpgsql;
