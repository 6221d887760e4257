-- The tables that the statistics of a department with sub-departments (WorkInfoTotal/Main.aspx) and the monitoring page
-- of a department without sub-departments (WorkMonitoring/MonitorMainForBasicLeader.aspx) read, written for another
-- product's entity-relation model: views over the site's users, departments and work items.

-- SPTASKLIST: the work items (ENG_ASSIGNMENT) with their process, performer, the department of their post and when they
-- came in; ISDELAY 1 when the process is past its time limit (an unfinished one counted up to now), ISHASTENED 1 when
-- the process has been hastened (FRM_HASTNINFO), as the work statistics count them.
create view sptasklist as
select a.oid, b.processoid, a.performeroid as useroid, ap.departmentoid, a.entertime as receivedate,
       case when p.limitdate is not null and coalesce(p.endtime, localtimestamp) > p.limitdate then 1 else 0 end as isdelay,
       case when exists (select 1 from frm_hastninfo h join eng_assignment ha on ha.oid = h.assignmentoid
                         join eng_activity hb on hb.oid = ha.activityoid where hb.processoid = p.oid) then 1 else 0 end as ishastened
from eng_assignment a
join eng_activity b on b.oid = a.activityoid
join eng_process p on p.oid = b.processoid
left join eng_actualpost ap on ap.oid = a.postoid;

-- LESYSUSER: the users (USERID the login name).
create view lesysuser as
select u.oid, u.id as userid, u.name as username, u.departmentoid, u.orderid from eng_user u where u.delflag = 0;

-- LERELATION: ENTITYNAME/ENTITYID (= ENTITYOID) is related to RELATIONNAME/RELATIONOID, PROPERTYVALUE '$' and the
-- related OID. A USER belongs to each DEPARTMENT he holds a post in, the DEPARTMENT holds those USERs, and a
-- BODEPARTMENT (a department as the organisation of a business) holds every DEPARTMENT of its tree, itself included.
create view lerelation as
with recursive tree(root, oid) as (
    select d.oid, d.oid from eng_department d where d.isdeleted = 0
    union all
    select t.root, d.oid from tree t join eng_department d on d.parentoid = t.oid and d.isdeleted = 0
), member(useroid, deptoid) as (
    select distinct up.useroid, ap.departmentoid from eng_userpost up
    join eng_actualpost ap on ap.oid = up.postoid and ap.isdeleted = 0
    join eng_user u on u.oid = up.useroid and u.delflag = 0
)
select 'USER'::varchar as entityname, useroid as entityid, useroid as entityoid, 'DEPARTMENT'::varchar as relationname,
       deptoid as relationoid, '$' || deptoid as propertyvalue from member
union all
select 'DEPARTMENT', deptoid, deptoid, 'USER', useroid, '$' || useroid from member
union all
select 'BODEPARTMENT', root, root, 'DEPARTMENT', oid, '$' || oid from tree;

-- LEENTITY: the rows of the other tables, ENTITYNAME the table. BODEPARTMENT the departments (OID, TITLE); MCSUSER the
-- users; USER the work items of each user (OID the user) as they came in (CREATEDATE); DEPARTMENT the work items of
-- each department's sub-departments (ENTITYID the department, DEPTOID and TITLE the sub-department holding the item
-- in its tree, OID the department and the work item).
create view leentity as
with recursive sub(ancestor, child, oid) as (
    select d.parentoid, d.oid, d.oid from eng_department d where d.parentoid is not null and d.isdeleted = 0
    union all
    select s.ancestor, s.child, d.oid from sub s join eng_department d on d.parentoid = s.oid and d.isdeleted = 0
)
select 'BODEPARTMENT'::varchar as entityname, d.oid as entityid, d.oid::varchar as oid, d.shortname as title, d.oid as deptoid,
       null::timestamp as createdate, null::bigint as processoid, 0 as isdelay, 0 as ishastened
from eng_department d where d.isdeleted = 0
union all
select 'MCSUSER', u.oid, u.oid::varchar, u.username, u.departmentoid, null, null, 0, 0 from lesysuser u
union all
select 'USER', t.useroid, t.useroid::varchar, null, t.departmentoid, t.receivedate, t.processoid, t.isdelay, t.ishastened from sptasklist t
union all
select 'DEPARTMENT', s.ancestor, s.ancestor || ':' || t.oid, c.shortname, s.child, t.receivedate, t.processoid, t.isdelay, t.ishastened
from sub s join eng_department c on c.oid = s.child join sptasklist t on t.departmentoid = s.oid;

-- XTBG_DEPT: the departments, PARENT_ID 0 for the root department, ROOT_ID the root of the tree, DEPT_SORT the order.
create view xtbg_dept as
with recursive t as (
    select d.oid as root_id, d.* from eng_department d where d.parentoid is null
    union all
    select t.root_id, d.* from t join eng_department d on d.parentoid = t.oid
)
select root_id, coalesce(parentoid, 0) as parent_id, oid as dept_id, shortname as dept_name, orderid as dept_sort
from t where isdeleted = 0;
