-- Supervision notices, the personal assistant (personal info, common phrases, login history, messages) and the
-- special review rights.

-- supervision notices (HastnInfo): the work item's process, the SMS flag; content and receipt up to 500 characters
alter table frm_hastninfo add column if not exists activityoid bigint;
alter table frm_hastninfo add column if not exists issendphone integer;
alter table frm_hastninfo alter column content type varchar(500);
alter table frm_hastninfo alter column lastreason type varchar(500);

-- personal info: the sex is kept as the page's list shows it (男/女)
alter table eng_user alter column sex type varchar(10) using sex::varchar;

-- common phrases: the page edits rows by their key OID and checks SORTID as a number
alter table frm_officelanguage alter column sortid type integer using sortid::integer;
do $$ begin
    if not exists (select 1 from pg_constraint where conrelid = 'frm_officelanguage'::regclass and contype = 'p') then
        alter table frm_officelanguage add primary key (oid);
    end if;
end $$;

-- messages: sender names as the IM server writes them, the SMS table and the message types (TYPEID as
-- norviNia.InstanceMessage.Common.MessageType, names as MsgTypeCommon gives them)
alter table ims_message add column if not exists sendername varchar(200);
alter table ims_message add column if not exists senderdeptname varchar(500);

create table if not exists sms_message (
    oid bigint primary key,
    senderoid bigint,
    sendername varchar(200),
    senderdeptname varchar(500),
    receiveroid bigint,
    receiverid varchar(100),
    receivermobile varchar(100),
    context text,
    sendtime timestamp,
    state integer,
    priority integer,
    typeid integer,
    imsource text
);

create table if not exists ims_messagetype (
    typeid integer primary key,
    typename varchar(50)
);
insert into ims_messagetype (typeid, typename) values (0, '办公'), (1, '委托'), (2, '督办'), (3, '通知公告'), (99, '其它')
on conflict (typeid) do nothing;

-- special review rights (ReviewSpecRightData): one current (not cancelled) setting per user; the cancelled ones are its history
create table if not exists frm_reviewspecright (
    oid bigint primary key,
    useroid bigint,
    depoid bigint,
    postoid bigint,
    retransmituseroid bigint,
    createoruseroid bigint,
    createtime timestamp,
    verpostoid bigint,
    veruseroid bigint,
    vertime timestamp,
    ispassed integer not null default 0,
    reason varchar(2000),
    iscancel integer not null default 0,
    cancelispass integer not null default 0
);
