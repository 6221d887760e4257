-- Form designer: a business category with a business data table (leave requests) whose columns forms can bind.
insert into eng_businesscatalog (oid, code, name, parentoid, orderid) values (79001, 'HR', '人事业务', null, 1);
insert into eng_biztable (tablename, name, cnname, catalogoid, oid, ispublic, defaultvisible) values ('BIZ_LEAVE', 'BIZ_LEAVE', '请假单', 79001, 79002, 0, 0);
insert into eng_bizcolumn (tablename, columnname, cnname, orderid) values
    ('BIZ_LEAVE', 'APPLICANT', '申请人', 1),
    ('BIZ_LEAVE', 'DAYS', '天数', 2),
    ('BIZ_LEAVE', 'REASON', '事由', 3);
create table biz_leave (
    id varchar(50) not null,
    processoid bigint not null,
    formtitle varchar(255) not null,
    applicant varchar(100),
    days integer,
    reason varchar(2000),
    primary key (id, processoid, formtitle)
);
