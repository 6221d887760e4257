-- Process control, send-back, downstream processes, diagram and scoring.

-- what the engine keeps on a process that is suspended (who, when, why) or aborted (ENDEROID/ENDTIME and the reason)
alter table eng_process add column if not exists suspenduseroid bigint;
alter table eng_process add column if not exists suspendtime timestamp;
alter table eng_process add column if not exists suspendmsg varchar(2000);
alter table eng_process add column if not exists info varchar(2000);

-- 两步审批 as the process editor publishes it: where its activities are drawn in the flow diagram (left,top,right,bottom),
-- the downstream business that may be started from a finished process, and the evaluation rules by which the approver
-- scores the drafter (the share of the full score each rule carries, in per cent)
update eng_activitydefinition set locationinimage = '40,40,160,90' where bizdefoid = 7050 and activityid = 'A1';
update eng_activitydefinition set locationinimage = '240,40,360,90' where bizdefoid = 7050 and activityid = 'A2';
update eng_businessdefinition set subbizoids = '7160' where oid = 7050;
insert into con_evalprop (code, name) select 1, '工作质量' where not exists (select 1 from con_evalprop where code = 1);
insert into con_evalprop (code, name) select 2, '工作效率' where not exists (select 1 from con_evalprop where code = 2);
insert into eng_activitydefevalrules (oid, bizdefoid, activityid, ruleoid, ruledesc, rulescore, rulepropcode, orderid)
values (7070, 7050, 'A1', 7071, '拟稿内容完整、准确', 60, 1, 1),
       (7072, 7050, 'A1', 7073, '按时提交', 40, 2, 2);

-- the downstream business: 后续办理, one activity whose initiator is chosen from the holders of the approval post and 综合岗
insert into eng_businessdefinition (oid, name, version, state, releaseroid, releasetime, forwardpaths2)
values (7150, '后续办理', 1, 1, 10000, localtimestamp, 'B1,END');
insert into eng_activitydefinition (bizdefoid, activityid, activityname, isfirst, islast, participanttype, participantdata, activitytype, flowpattern, locationinimage)
values (7150, 'B1', '办理', 1, 1, 7, '7020,10201', 1, 1, '40,40,160,90');
insert into eng_business (oid, name, code, definitionoid, catalogoid, departmentoid, state, orderid, version, createtime, creatoroid, usesmpui, iscustbiz)
values (7160, '后续办理', '7160', 7150, 7040, 5000, 1, 2, 1, localtimestamp, 10000, 0, 0);
