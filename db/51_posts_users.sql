-- Actual posts and users in the department-admin console.
-- Display order of the posts of a department (ActualPost/ModifyOrder.aspx).
alter table eng_actualpost add column if not exists orderid integer;
-- Rights granted to posts only by hand (DEFTOPOST 0): "search posts by right" lists the posts that have them.
update con_right set deftopost = '0' where deftopost is null;
-- PKG_BIZ_COMMON.IsUserUsedInIMSettings (called as PKG_BIZ_COMMON_IsUserUsedInIMSettings): the business-message
-- settings naming the user as receiver, null when none. Those settings belong to the event module, whose tables
-- this database does not hold, so no user is named in any.
create or replace function pkg_biz_common_isuserusedinimsettings(v_useroid bigint, out v_bizinfo varchar)
language sql stable as $$ select null::varchar $$;
