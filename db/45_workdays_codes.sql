-- Working days and hours, login restriction and unlocking, system code tables.

-- Working hours of a period of the year (FROMDAY, TODAY as "MM-dd"): "HH:mm-HH:mm[,HH:mm-HH:mm...]"
-- (PublicAssistant.getWorkTimeSettings reads it as text).
alter table con_worktimesetinfo alter column worktimes type varchar(255) using worktimes::varchar;

-- PKG_CON_WORKDATESET.SetWorkDates: marks each day of v_dates (comma list of yyyy-mm-dd) as a working day (v_isworkday 1)
-- or a rest day (0) in CON_WORKDATESETINFO; returns the number of days set.
create or replace function pkg_con_workdateset_setworkdates(v_dates text, v_isworkday integer) returns integer language sql as $$
    with s as (
        insert into con_workdatesetinfo (workdate, isworkdate)
        select distinct cast(trim(d) as timestamp), v_isworkday from unnest(string_to_array(v_dates, ',')) d where trim(d) <> ''
        on conflict (workdate) do update set isworkdate = excluded.isworkdate
        returning 1
    )
    select count(*)::integer from s
$$;

-- Edit lock of an activity attachment (the user and work item holding it), as ENG_ACTIVITYFORM has for forms;
-- the console's unlock releases these with the work items' locks.
alter table frm_activityattach add column if not exists edituseroid bigint;
alter table frm_activityattach add column if not exists editassignoid bigint;

-- System code tables (SysAdmin/DictionaryManage/Main.aspx): a post level is keyed by its level number and an
-- evaluation property by its integer code, which the evaluation rules and results refer to.
alter table con_underlyingpostlevel drop column if exists oid;
alter table con_underlyingpostlevel add primary key (levelno);
-- the levels of the seeded base posts (the page's rule: 10 for ordinary staff, higher numbers for higher posts)
insert into con_underlyingpostlevel (levelno, name) values (10, '一般职员'), (40, '总经理级');
alter table con_evalprop drop column if exists oid;
alter table con_evalprop drop column if exists isgroup;
alter table con_evalprop alter column code type integer using code::integer;
alter table con_evalprop add primary key (code);
alter table eng_activitydefevalrules alter column rulepropcode type integer using rulepropcode::integer;
alter table eng_freeprocactevalrules alter column rulepropcode type integer using rulepropcode::integer;
alter table eng_assignevaldetails alter column rulepropcode type integer using rulepropcode::integer;

-- Column captions shown by the code-table editor
comment on column con_implevel.code is '编号';
comment on column con_implevel.name is '名称';
comment on column con_implevel.orderid is '显示顺序';
comment on column con_underlyingpostlevel.levelno is '级别序号';
comment on column con_underlyingpostlevel.name is '级别名称';
comment on column con_evalprop.code is '编号';
comment on column con_evalprop.name is '名称';
comment on column con_friendhyperlink.name is '名称';
comment on column con_friendhyperlink.url is '链接地址';
comment on column con_friendhyperlink.orderid is '显示顺序';

-- A new code table starts with one item added without an order (common/dicitems.aspx); the list reads the order as a number.
alter table con_dicitems alter column orderid set default 0;
