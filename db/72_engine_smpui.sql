-- A flow handled in the simplified work page: 简约审批 is registered with USESMPUI = 1 and has one form (费用申请单,
-- 80002 of db/80_form.sql) and no form of business data, so CurWork/main.aspx turns to CurWork/smain.aspx for its work items.
insert into eng_businessdefinition (oid, name, version, state, releaseroid, releasetime, forwardpaths2)
values (7250, '简约审批', 1, 1, 10000, localtimestamp, 'S1,S2,END');
insert into eng_activitydefinition (bizdefoid, activityid, activityname, isfirst, islast, participanttype, participantdata, activitytype, flowpattern)
values (7250, 'S1', '拟稿', 1, 0, 5, null, 1, 1),
       (7250, 'S2', '审批', 0, 1, 7, '7020', 1, 1);
insert into eng_businessdefform (bizdefoid, formdefoid) values (7250, 80002);
insert into eng_business (oid, name, code, definitionoid, catalogoid, departmentoid, state, orderid, version, createtime, creatoroid, usesmpui, iscustbiz)
values (7260, '简约审批', '7260', 7250, 7040, 5000, 1, 3, 1, localtimestamp, 10000, 1, 0);
