-- Seed data: the root department, the administrator (login admin, password ecos123), his post, the rights and parameters
-- the code names.

-- root department (ConstData.GetDepRoot)
insert into eng_department (oid, parentoid, shortname, longname, code, isgroup, isdeleted, orderid, levelno)
values (5000, null, '总部', '总部', '5000', 0, 0, 0, 1);

-- base post of the department administrators (ConstData.GetDepAdminUnderlyingpostOid), at the highest level: only the
-- root department picks it (common/UserControl/SelUnderlyingPost.aspx)
insert into eng_underlyingpost (oid, name, levelno, isparty, isdeleted) values (10100, '部门管理员', 40, 0, 0);

-- the root administrator post in the root department
insert into eng_actualpost (oid, name, code, departmentoid, departmentname, underlyingpostoid, isdeleted)
values (10200, '根机构管理员岗位', '10200', 5000, '总部', 10100, 0);

-- the system administrator (ConstBll.GetSysAdminOid). The password is stored as the login code stores it:
-- EncryptPassword(password, "MD5"), the upper-case hex MD5 of its UTF-8 bytes.
insert into eng_user (oid, id, name, pwd, departmentoid, delflag, islocked, orderid)
values (10000, 'admin', '系统管理员', upper(md5('ecos123')), 5000, 0, 0, 0);
insert into eng_userpost (useroid, postoid, priority, userpriority) values (10000, 10200, 1, 1);

-- rights (CON_RIGHT.NAME as the code asks for them). RIGHTTYPE: '1x' root organisation rights ('11', '12' may also be
-- granted by department administrators), '2x' department rights.
insert into con_right (oid, name, righttype, orderid, deftopost) values
    (1001, '通知公告发布权', '11', 1, null),
    (1002, '知识共享维护权', '11', 2, null),
    (1003, '通知公告检索权', '12', 3, null),
    (1004, '定时消息设置权', '12', 4, null),
    (1005, '业务数据相关设置权', '13', 5, null),
    (1006, '表单设计权', '13', 6, null),
    (1007, '根机构工作代理权', '13', 7, null),
    (1008, '根机构退回次数统计权', '13', 8, null),
    (1009, '根机构流转监控权', '13', 9, null),
    (1010, '根机构延时统计权', '13', 10, null),
    (1011, '根机构工作统计权', '13', 11, null),
    (1012, '根机构工作改派权', '13', 12, null),
    (1013, '根机构业务检索权', '13', 13, null),
    (1014, '根机构业务数据查看权', '13', 14, null),
    (1015, '流程检索权', '21', 15, null),
    (1016, '流程发起权', '21', 16, null),
    (1017, '部门工作代理权', '21', 17, null),
    (1018, '部门工作改派权', '21', 18, null),
    (1019, '归档附件修改权', '21', 19, null),
    (1020, '归档环节明细查看权', '21', 20, null),
    (1021, '延时统计权(无明细)', '21', 21, null),
    (1022, '业务检索权(无明细)', '21', 22, null),
    (1023, '办理时限修改权', '21', 23, null),
    (1024, '删除业务权', '21', 24, null),
    (1025, '修改过程附件', '21', 25, null),
    (1026, '部门业务数据查看权', '21', 26, null);

-- the root administrator post holds every right
insert into con_postright (postoid, rightoid, createpostoid) select 10200, oid, 10200 from con_right;

-- parameters: exclusivehost null = no restriction; evalts = full evaluation score
insert into con_params (pname, pval) values ('exclusivehost', null), ('evalts', '100');

-- tables the generic code-table editor may change
insert into con_tables (tablename, cnname, isallowedit) values
    ('CON_IMPLEVEL', '重要程度', 1),
    ('CON_UNDERLYINGPOSTLEVEL', '岗位级别', 1),
    ('CON_EVALPROP', '考核指标', 1),
    ('CON_FRIENDHYPERLINK', '友情链接', 1);

-- the root category of the public files
insert into frm_publicfilecat (oid, name, parentoid, orderid, creatoroid, createtime) values (1, '知识共享', null, 0, 10000, localtimestamp);

-- the public department catalog (Web.config PublicDeptCatalogOID = 1, PublicDeptCatalogText), a root catalog of the root department
insert into eng_deptbusinesscatalog (oid, name, code, departmentoid, parentoid, orderid) values (1, '共享分类', '1', 5000, null, 0);
