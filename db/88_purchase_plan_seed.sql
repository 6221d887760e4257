-- The customer's goods purchase plan (Customer/pelnelia): a flow 物品采购计划 (拟稿 by the initiator, 审批 on the
-- approval post of 业务部 seeded in 71_engine_seed.sql) registered as a customised business whose data table is
-- XBIZ_WPCGJHB, and its custom form (the page pplans.aspx) on both steps: the drafter adds, edits and deletes rows,
-- the approver sees the full list with the applying department and the person who entered each row.
insert into eng_businessdefinition (oid, name, version, state, releaseroid, releasetime, forwardpaths2)
values (86050, '物品采购计划', 1, 1, 10000, localtimestamp, 'A1,A2,END');
insert into eng_activitydefinition (bizdefoid, activityid, activityname, isfirst, islast, participanttype, participantdata, activitytype, flowpattern)
values (86050, 'A1', '拟稿', 1, 0, 5, null, 1, 1),
       (86050, 'A2', '审批', 0, 1, 7, '7020', 1, 1);
insert into eng_business (oid, name, code, definitionoid, catalogoid, departmentoid, state, orderid, version, createtime, creatoroid, usesmpui, iscustbiz, biztbname)
values (86060, '物品采购计划', '86060', 86050, 7040, 5000, 1, 2, 1, localtimestamp, 10000, 0, 1, 'XBIZ_WPCGJHB');
insert into eng_xformdefinition (oid, name, custompage, fullycustomized, ispublic, defaultvisible, createtime, creatoroid)
values (86070, '物品采购计划', 'pelnelia/pplans.aspx', 0, 0, 1, localtimestamp, 10000);
insert into eng_activitydefxform (bizdefoid, activityid, xformoid, canadd, candelete, canedit, customtag)
values (86050, 'A1', 86070, 1, 1, 1, null),
       (86050, 'A2', 86070, 0, 0, 0, 'fulllist');
insert into eng_businessdefxform (bizdefoid, xformoid, customtag) values (86050, 86070, 'fulllist');
insert into eng_xbiztable (tablename, cnname, catalogoid, ispublic, hasoidpk, defaultvisible) values ('XBIZ_WPCGJHB', '物品采购计划', 7045, 0, 1, 0);
insert into eng_xbiztablecolumn (tablename, columnname, cnname, orderid, hidecol, colvaltype, sumcol, avgcol, multiline, selvalonly, textboxtype) values
    ('XBIZ_WPCGJHB', 'WPMC', '物品名称', 1, 0, 0, 0, 0, 0, 0, 1),
    ('XBIZ_WPCGJHB', 'GGXH', '规格/型号', 2, 0, 0, 0, 0, 0, 0, 1),
    ('XBIZ_WPCGJHB', 'JSDW', '单位', 3, 0, 0, 0, 0, 0, 0, 1),
    ('XBIZ_WPCGJHB', 'CGSL', '数量', 4, 0, 0, 0, 0, 0, 0, 1);
