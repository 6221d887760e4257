-- Console (departments, posts, users): the history of the organisation, the business systems
-- mapped to the users, the departments' clerk (收发文员) posts.

-- 组织结构的历史：每一段有效期（begindate 到 enddate）；现行的行从 createtime 起有效。
-- 修改或删除现行的行时，由触发器把旧的一段记入历史表（新增的行没有 createtime 时记为当时）。
alter table eng_department add column if not exists createtime timestamp default now();
alter table eng_actualpost add column if not exists createtime timestamp default now();
alter table eng_userpost add column if not exists createtime timestamp default now();

create table if not exists eng_departmenthis (
    oid bigint,
    parentoid bigint,
    shortname varchar(200),
    longname varchar(255),
    isgroup integer not null default 0,
    levelno integer,
    orderid integer,
    begindate timestamp,
    enddate timestamp
);

create table if not exists eng_actualposthis (
    oid bigint,
    departmentoid bigint,
    name varchar(200),
    superioroid bigint,
    underlyingpostoid bigint,
    begindate timestamp,
    enddate timestamp
);

create table if not exists eng_userposthis (
    useroid bigint,
    postoid bigint,
    userpriority integer,
    begindate timestamp,
    enddate timestamp
);

create or replace function eng_department_his() returns trigger language plpgsql as $$
begin
    if tg_op = 'INSERT' then
        new.createtime := coalesce(new.createtime, now());
        return new;
    end if;
    if tg_op = 'UPDATE' and (old.parentoid, old.shortname, old.longname, old.isgroup, old.levelno, old.isdeleted)
        is not distinct from (new.parentoid, new.shortname, new.longname, new.isgroup, new.levelno, new.isdeleted) then
        return new;
    end if;
    if old.isdeleted = 0 then
        insert into eng_departmenthis values (old.oid, old.parentoid, old.shortname, old.longname, old.isgroup,
            old.levelno, old.orderid, old.createtime, now());
    end if;
    if tg_op = 'DELETE' then return old; end if;
    new.createtime := now();
    return new;
end $$;

create or replace function eng_actualpost_his() returns trigger language plpgsql as $$
begin
    if tg_op = 'INSERT' then
        new.createtime := coalesce(new.createtime, now());
        return new;
    end if;
    if tg_op = 'UPDATE' and (old.departmentoid, old.name, old.superioroid, old.underlyingpostoid, old.isdeleted)
        is not distinct from (new.departmentoid, new.name, new.superioroid, new.underlyingpostoid, new.isdeleted) then
        return new;
    end if;
    if old.isdeleted = 0 then
        insert into eng_actualposthis values (old.oid, old.departmentoid, old.name, old.superioroid,
            old.underlyingpostoid, old.createtime, now());
    end if;
    if tg_op = 'DELETE' then return old; end if;
    new.createtime := now();
    return new;
end $$;

create or replace function eng_userpost_his() returns trigger language plpgsql as $$
begin
    if tg_op = 'INSERT' then
        new.createtime := coalesce(new.createtime, now());
        return new;
    end if;
    if tg_op = 'UPDATE' and (old.useroid, old.postoid) is not distinct from (new.useroid, new.postoid) then
        return new;
    end if;
    insert into eng_userposthis values (old.useroid, old.postoid, old.userpriority, old.createtime, now());
    if tg_op = 'DELETE' then return old; end if;
    new.createtime := now();
    return new;
end $$;

create trigger eng_department_his before insert or update or delete on eng_department for each row execute function eng_department_his();
create trigger eng_actualpost_his before insert or update or delete on eng_actualpost for each row execute function eng_actualpost_his();
create trigger eng_userpost_his before insert or update or delete on eng_userpost for each row execute function eng_userpost_his();

-- 业务系统及用户在各业务系统中的映射用户
create table if not exists con_bizsystem (
    oid bigint primary key,
    name varchar(200),
    url varchar(1000),
    orderid integer
);

create table if not exists con_bizsystemuser (
    bizsystemoid bigint,
    useroid bigint,
    mappinguserid varchar(100),
    primary key (bizsystemoid, useroid)
);

-- 部门的收发文员岗位
create table if not exists con_retransmitpost (
    depoid bigint primary key,
    postoid bigint
);
