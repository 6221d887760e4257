-- Sign-in and portal: the login and exception logs, the online-user details, the code-table list
-- and the rights that decide the top bar's buttons and the menus.

create table if not exists con_loginfo (
    oid bigint primary key,
    userid varchar(100),
    logintime timestamp,
    logofftime timestamp,
    success varchar(20),
    ip varchar(255),
    loginlocation varchar(255),
    usertag varchar(255),
    reson varchar(2000),
    serverip varchar(255),
    memoinfo varchar(2000)
);

create table if not exists con_exception (
    oid bigint primary key,
    useroid bigint,
    userip varchar(255),
    pageurl varchar(2000),
    message text,
    extype varchar(255),
    extime timestamp
);

alter table con_onlineuser add column if not exists logintime timestamp;
alter table con_onlineuser add column if not exists location varchar(255);
alter table con_onlineuser add column if not exists lastactivetime timestamp;
alter table con_onlineuser add column if not exists ip varchar(255);
alter table con_onlineuser add column if not exists serverip varchar(255);
alter table con_onlineuser add column if not exists usertag varchar(255);
alter table con_onlineuser add column if not exists clientversion varchar(255);

alter table con_tables add column if not exists cnname varchar(200);
alter table con_tables add column if not exists isallowedit integer not null default 0;

alter table eng_user add column if not exists allowdialog integer not null default 0;

-- memos (PersonalMemoData; TipInfo shows TITLE)
alter table frm_memo add column if not exists title varchar(200);
alter table frm_memo add column if not exists createdate timestamp;
alter table frm_memo add column if not exists content text;

-- The rights the pages check by name that 09_seed.sql does not list (righttype as there: '1x' root
-- organisation, '2x' department); the root administrator post holds them too.
insert into con_right (oid, name, righttype, orderid) values
    (1101, '根机构归档查看权', '13', 101),
    (1102, '部门归档查看权', '21', 102),
    (1103, '部门流转监控权', '21', 103),
    (1104, '根机构拒签次数统计权', '13', 104),
    (1105, '根机构评分统计权', '13', 105),
    (1106, '部门评分统计权', '21', 106);
insert into con_postright (postoid, rightoid, createpostoid) select 10200, oid, 10200 from con_right where oid between 1101 and 1106;

-- The administrator also works in the portal: the portal admits only users with a business post
-- (a post whose base post is not the administrators' 10100).
insert into eng_underlyingpost (oid, name, levelno, isparty, isdeleted) values (10101, '职员', 10, 0, 0);
insert into eng_actualpost (oid, name, code, departmentoid, departmentname, underlyingpostoid, isdeleted)
values (10201, '综合岗', '10201', 5000, '总部', 10101, 0);
insert into eng_userpost (useroid, postoid, priority, userpriority) values (10000, 10201, 2, 1);
insert into con_postright (postoid, rightoid, createpostoid) select 10201, oid, 10200 from con_right where name = '流程发起权';
