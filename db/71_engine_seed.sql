-- A published two-step flow to start work with, and a second user to hand work to. The process editor publishes
-- definitions into the same tables: ENG_BUSINESSDEFINITION (FORWARDPATHS2: one path a line, activity ids and the end point
-- last), ENG_ACTIVITYDEFINITION, and the flow registered in the business plan (ENG_BUSINESS, enabled version DEFINITIONOID).

-- the approver: login shenpi, password ecos123, on the approval post (basic post 职员) of the business department
insert into eng_department (oid, parentoid, shortname, longname, code, isgroup, isdeleted, orderid, levelno)
values (7010, 5000, '业务部', '业务部', '7010', 0, 0, 1, 2);
insert into eng_actualpost (oid, name, code, departmentoid, departmentname, underlyingpostoid, isdeleted)
values (7020, '审批岗', '7020', 7010, '业务部', 10101, 0);
insert into eng_user (oid, id, name, pwd, departmentoid, delflag, islocked, orderid)
values (7030, 'shenpi', '审批人', upper(md5('ecos123')), 7010, 0, 0, 1);
insert into eng_userpost (useroid, postoid, priority, userpriority) values (7030, 7020, 1, 1);

-- a business plan catalog (ENG_BUSINESSCATALOG) that processes may be archived under
insert into eng_businesscatalog (oid, code, name, parentoid, orderid) values (7045, '7045', '综合业务', null, 1);

-- the flow: 拟稿 by the initiator, then 审批 on the approval post, then the end
insert into eng_deptbusinesscatalog (oid, name, code, departmentoid, parentoid, orderid) values (7040, '综合业务', '7040', 5000, null, 1);
insert into eng_businessdefinition (oid, name, version, state, releaseroid, releasetime, forwardpaths2)
values (7050, '两步审批', 1, 1, 10000, localtimestamp, 'A1,A2,END');
insert into eng_activitydefinition (bizdefoid, activityid, activityname, isfirst, islast, participanttype, participantdata, activitytype, flowpattern)
values (7050, 'A1', '拟稿', 1, 0, 5, null, 1, 1),
       (7050, 'A2', '审批', 0, 1, 7, '7020', 1, 1);
insert into eng_business (oid, name, code, definitionoid, catalogoid, departmentoid, state, orderid, version, createtime, creatoroid, usesmpui, iscustbiz)
values (7060, '两步审批', '7060', 7050, 7040, 5000, 1, 1, 1, localtimestamp, 10000, 0, 0);
