-- PKG_BIZ_COMMON.GetRunningProcByAct (flow/actwork): the running or suspended processes of a definition in
-- which the activity v_actid stands as v_flag asks (-2 cancelled, -1 not reached yet: a running activity is one before
-- it, 0 being handled, 1 done: it was left and a running activity is one after it). v_procstateflag: 0 running and
-- suspended, 1 running, 2 suspended. v_backwardactids, v_forwardactids: the activities before and after it on the
-- definition's paths, comma-separated. Only processes in which a user of the department v_deptoid (or the user
-- v_useroid) has work or which they started; one page of them (all when v_pagenumber is null), newest first. The
-- parameters keep the names (and letter case) the page gives them, as the driver passes them by name.
create or replace function pkg_biz_common_getrunningprocbyact("v_bizDefOID" bigint, "v_actID" text, "v_procStateFlag" integer,
    "v_backwardActIDs" text, "v_forwardActIDs" text, v_flag integer, v_subjects text, "v_leftTime" timestamp, "v_rightTime" timestamp,
    "v_deptOID" bigint, "v_userOID" bigint, v_importance integer, "v_tagFilter" text, inout "v_pageNumber" integer, "v_pageSize" integer,
    out "v_totalRecordCount" integer, out "v_procOIDs" bigint[])
language plpgsql as $$
declare
    lastpage integer;
begin
    create temporary table if not exists t_actwork (oid bigint, starttime timestamp) on commit drop;
    delete from t_actwork;
    insert into t_actwork
    select p.oid, p.starttime from eng_process p
    where p.definitionoid = "v_bizDefOID"
      and p.state in (select unnest(case "v_procStateFlag" when 1 then array[2] when 2 then array[4] else array[2, 4] end))
      and (v_subjects is null or p.subject like '%' || v_subjects || '%')
      and ("v_leftTime" is null or p.starttime >= "v_leftTime")
      and ("v_rightTime" is null or p.starttime <= "v_rightTime")
      and (v_importance is null or p.importance = v_importance)
      and ("v_userOID" is null or p.initiatoroid = "v_userOID" or exists (select 1 from eng_assignment a join eng_activity b on a.activityoid = b.oid
           where b.processoid = p.oid and a.performeroid = "v_userOID"))
      and ("v_deptOID" is null or "v_deptOID" = 5000 or exists (select 1 from eng_assignment a join eng_activity b on a.activityoid = b.oid
           join eng_actualpost ap on a.postoid = ap.oid where b.processoid = p.oid
           and ap.departmentoid in (select t.oid from dbo.pkg_con_common_msfungetdepttree("v_deptOID", 2, 1) t)))
      and case
          when v_flag < -1 then exists (select 1 from eng_activity b where b.processoid = p.oid and b.activityid = "v_actID" and b.state = 14)
          when v_flag < 0 then not exists (select 1 from eng_activity b where b.processoid = p.oid and b.activityid = "v_actID" and b.state <> 20)
               and exists (select 1 from eng_activity b where b.processoid = p.oid and b.state in (1, 2)
                   and b.activityid = any (string_to_array(coalesce("v_backwardActIDs", ''), ',')))
          when v_flag = 0 then exists (select 1 from eng_activity b where b.processoid = p.oid and b.activityid = "v_actID" and b.state in (1, 2))
          else exists (select 1 from eng_activity b where b.processoid = p.oid and b.activityid = "v_actID" and b.state = 10)
               and exists (select 1 from eng_activity b where b.processoid = p.oid and b.state in (1, 2)
                   and b.activityid = any (string_to_array(coalesce("v_forwardActIDs", ''), ',')))
          end;
    select count(*) into "v_totalRecordCount" from t_actwork;
    if "v_pageNumber" is null or "v_pageSize" is null or "v_pageSize" <= 0 then
        select array(select oid from t_actwork order by starttime desc, oid desc) into "v_procOIDs";
    else
        lastpage := greatest(1, ceil("v_totalRecordCount"::numeric / "v_pageSize")::integer);
        "v_pageNumber" := least(greatest("v_pageNumber", 1), lastpage);
        select array(select oid from t_actwork order by starttime desc, oid desc limit "v_pageSize" offset ("v_pageNumber" - 1) * "v_pageSize") into "v_procOIDs";
    end if;
end
$$;

-- The goods purchase plan (Customer/pelnelia): a new row takes its OID from the id sequence (the page sets it only on
-- Oracle), and quantities and prices are numbers, as the reports sum them.
alter table xbiz_wpcgjhb alter column oid set default nextval('seq_objectid');
alter table xbiz_wpcgjhb alter column cgsl type integer using nullif(cgsl, '')::integer;
alter table xbiz_wpcgjhb alter column ckdj type numeric(18, 2) using nullif(ckdj, '')::numeric;
